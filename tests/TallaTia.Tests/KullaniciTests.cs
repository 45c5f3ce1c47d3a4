/*
 * Drives the user endpoints through the shared Api fixture and checks each response against seeded
 * rows or database reads. It expects a user with code 'test' to exist already. Rows inserted here
 * stay in the fixture database for the class's later tests, because xUnit shares one fixture
 * instance across them.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class KullaniciTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public KullaniciTests(Api api)
        {
            _api = api;
        }

        [Fact]
        public async Task Giris_bilinen_yanlis_ve_pasif_kullanici()
        {
            // The inactive user gets its real password, so its later rejection can come only from
            // AKTIF = 0.
            _api.Sql("INSERT INTO USER_MAIN (USERCODE, PASSWORD, AKTIF, GRUPADI) VALUES ('pasif', 'p', 0, 'KASA')");
            var client = _api.CreateClient();

            var cevap = await client.PostAsync("api/kullanici/Giris", Api.Govde(new { Kod = "test", Sifre = "1234" }));
            var json = await Api.Json(cevap);
            Assert.Equal(HttpStatusCode.OK, cevap.StatusCode);
            // The expected Id is read from the database rather than written as a number, so the
            // check holds whatever ID the 'test' row received.
            Assert.Equal(_api.Oku<int>("SELECT ID FROM USER_MAIN WHERE USERCODE = 'test'"), (int)json["Id"]);
            Assert.Equal("YONETIM", (string)json["Grup"]);
            Assert.True((bool)json["Admin"]);
            Assert.False(string.IsNullOrEmpty((string)json["Token"]));

            // A wrong password and an inactive account both give 400; the bare JSON string body
            // tells them apart, "Failed" here and "NotAllowed" below.
            cevap = await client.PostAsync("api/kullanici/Giris", Api.Govde(new { Kod = "test", Sifre = "yanlis" }));
            Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
            Assert.Equal("Failed", (string)await Api.Json(cevap));

            cevap = await client.PostAsync("api/kullanici/Giris", Api.Govde(new { Kod = "pasif", Sifre = "p" }));
            Assert.Equal(HttpStatusCode.BadRequest, cevap.StatusCode);
            Assert.Equal("NotAllowed", (string)await Api.Json(cevap));
        }

        [Fact]
        public async Task Tokensiz_istek_401_tokenli_calisir()
        {
            var cevap = await _api.CreateClient().GetAsync("api/Kullanici/GetKullaniciLogRaporu?tarih=2026-01-01&userID=1");
            Assert.Equal(HttpStatusCode.Unauthorized, cevap.StatusCode);

            // The URL is the same as in the 401 call, so the two outcomes differ only by the
            // client from Yetkili.
            cevap = await (await _api.Yetkili()).GetAsync("api/Kullanici/GetKullaniciLogRaporu?tarih=2026-01-01&userID=1");
            Assert.Equal(HttpStatusCode.OK, cevap.StatusCode);
        }

        [Fact]
        public async Task Kullanici_log_raporu_gunun_islemlerini_sayar()
        {
            // User 7 has one I, one U and one D on the report day plus a row on the next day; user
            // 8 has one same-day row. Only user 7's same-day rows count, giving 1, 1, 1 and TOTAL
            // 3.
            _api.Sql(@"INSERT INTO MOBILE_LOG (USERID, FORMID, FORM, ISLEMTIPI, ONCEKIKOD, YENIKOD, ISLEMTARIHI) VALUES
                (7, 1, 'Stok', 'I', NULL, 'S1', '2026-03-05 09:00'), (7, 1, 'Stok', 'U', 'S1', 'S2', '2026-03-05 10:00'),
                (7, 2, 'Cari', 'D', 'C1', NULL, '2026-03-05 11:00'), (7, 1, 'Stok', 'I', NULL, 'S3', '2026-03-06 09:00'),
                (8, 1, 'Stok', 'I', NULL, 'S4', '2026-03-05 09:00')");
            // The log rows hold only USERID; these rows with matching explicit IDs supply the
            // USERCODE the report returns.
            _api.Sql("INSERT INTO USER_MAIN (ID, USERCODE, PASSWORD) VALUES (7, 'log', 'x'), (8, 'diger', 'x')");

            var rapor = await _api.Al("api/Kullanici/GetKullaniciLogRaporu?tarih=2026-03-05&userID=7");

            var toplam = rapor["TotalRows"].Single();
            Assert.Equal("log", (string)toplam["USERCODE"]);
            Assert.Equal(new[] { 1, 1, 1, 3 }, new[] { "INSERTCOUNT", "UPDATECOUNT", "DELETECOUNT", "TOTAL" }.Select(k => (int)toplam[k]));
            // FormRows has one entry per form and operation type: Stok/I, Stok/U and Cari/D.
            Assert.Equal(3, rapor["FormRows"].Count());
            Assert.Equal(1, (int)rapor["FormRows"].Single(f => (string)f["FORM"] == "Cari" && (string)f["ISLEMTIPI"] == "D")["ISLEMSAYISI"]);
            // LogRows follow the times of the three same-day rows, so YENIKOD reads S1, S2, then
            // null for the delete.
            Assert.Equal(new[] { "S1", "S2", null }, rapor["LogRows"].Select(l => (string)l["YENIKOD"]));
        }

        [Fact]
        public async Task Cihaz_guncelleme_kaydeder_veritabani_hatasini_bildirir()
        {
            var sonuc = await _api.Gonder("api/Kullanici/UpdateDevice", new { DeviceId = "cihaz-1", IsAndroid = true, DeviceSdk = "34", DeviceSdk2 = "14" });
            Assert.True((bool)sonuc["Basarili"]);
            Assert.Equal("cihaz-1", _api.Oku<string>("SELECT DEVICEID FROM USER_MAIN WHERE USERCODE = 'test'"));
            Assert.Equal("34", _api.Oku<string>("SELECT DEVICESDK FROM USER_MAIN WHERE USERCODE = 'test'"));

            // A 60-character DeviceSdk makes the database write fail. The error comes back as
            // Basarili false with a Mesaj naming the column, and the check below shows DeviceId
            // was not saved either.
            sonuc = await _api.Gonder("api/Kullanici/UpdateDevice", new { DeviceId = "cihaz-2", DeviceSdk = new string('9', 60) });
            Assert.False((bool)sonuc["Basarili"]);
            Assert.Contains("DEVICESDK", (string)sonuc["Mesaj"]);
            Assert.Equal("cihaz-1", _api.Oku<string>("SELECT DEVICEID FROM USER_MAIN WHERE USERCODE = 'test'"));
        }

        [Fact]
        public async Task Api_surumu_tokensiz()
        {
            var cevap = await _api.CreateClient().GetStringAsync("api/Genel/ApiVersion");
            Assert.Equal("V2.0.3", cevap);
        }
    }
}
