/*
 * Integration tests for the Genel endpoints: depo, price type, permission, user, cashier, till and
 * settings lists, plus the depo location update. Each test seeds its own rows and compares the
 * returned list. Kodlar reduces a result to one field and can drop values lacking a prefix, so
 * rows left by other tests in the class don't enter the comparison.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class GenelTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public GenelTests(Api api)
        {
            _api = api;
        }

        /// <summary>
        /// Reads field alan from every returned row and keeps those starting with onek; the empty
        /// default keeps all of them.
        /// </summary>
        private async Task<string[]> Kodlar(string url, string alan, string onek = "") =>
            (await _api.Al(url)).Select(r => (string)r[alan]).Where(k => k.StartsWith(onek)).ToArray();

        [Fact]
        public async Task Depo_listesi_kullanici_baglantisi_ve_rapor()
        {
            // User 50 is linked to L1 and L3, and L3 is not a report depo.
            _api.Sql(@"INSERT INTO DEPO (ID, DEPOKODU, DEPOADI, ISRAPOR) VALUES (101, 'L2', 'Iki', 1), (102, 'L1', 'Bir', 1), (103, 'L3', 'Uc', 0);
                INSERT INTO USER_DEPO VALUES (50, 102), (50, 103)");
            // Results are ordered by DEPOKODU, not by ID. A linked user sees only linked depos,
            // and isRapor=true then keeps only ISRAPOR rows.
            Assert.Equal(new[] { "L1", "L3" }, await Kodlar("api/Genel/GetDepoList?userID=50", "DEPOKODU", "L"));
            Assert.Equal(new[] { "L1" }, await Kodlar("api/Genel/GetDepoList?userID=50&isRapor=true", "DEPOKODU", "L"));
            // User 51 has no link rows in this seed and gets all three depos, or L1 and L2 with
            // isRapor=true.
            Assert.Equal(new[] { "L1", "L2", "L3" }, await Kodlar("api/Genel/GetDepoList?userID=51&isRapor=false", "DEPOKODU", "L"));
            Assert.Equal(new[] { "L1", "L2" }, await Kodlar("api/Genel/GetDepoList?userID=51&isRapor=true", "DEPOKODU", "L"));
        }

        [Fact]
        public async Task Depo_konumu_kaydedilir()
        {
            _api.Sql("INSERT INTO DEPO (ID, DEPOKODU) VALUES (201, 'K1'), (202, 'K2')");
            // The call must report Basarili true. The coordinates are stored as sent, and depo 202
            // stays untouched.
            Assert.True((bool)(await _api.Gonder("api/Genel/DepoGuncelle?depoid=201&latitude=41.0082&longitude=28.9784"))["Basarili"]);
            Assert.Equal("41.0082/28.9784", _api.Oku<string>("SELECT CONCAT(LATITUDE, '/', LONGITUDE) FROM DEPO WHERE ID = 201"));
            Assert.Null(_api.Oku<string>("SELECT LATITUDE FROM DEPO WHERE ID = 202"));
        }

        [Fact]
        public async Task Fiyat_tipleri_alis_satis_ve_gecerli_fiyata_gore()
        {
            _api.Sql("INSERT INTO FIYATTIPI (FIYATTIPI, ALISSATIS, KDVDURUMU, GECERLIFIYAT) VALUES ('Alis', 'ALIS', 'HARIC', 'E'), ('Perakende', 'SATIS', 'DAHIL', 'E'), ('Eski', 'SATIS', 'DAHIL', 'H')");
            async Task<string[]> Tipler(string sorgu) => (await _api.Al("api/Genel/GetFiyatTipList?" + sorgu))["fiyattipi"].Select(f => $"{f["FIYATTIPI"]}/{f["ALISSATIS"]}/{f["KDVDURUMU"]}").ToArray();
            // Empty alisSatis and gecerliFiyat apply no filter. Each filled parameter restricts
            // the rows, and both together keep only Perakende.
            Assert.Equal(new[] { "Alis/ALIS/HARIC", "Perakende/SATIS/DAHIL", "Eski/SATIS/DAHIL" }, await Tipler("alisSatis=&gecerliFiyat="));
            Assert.Equal(new[] { "Perakende/SATIS/DAHIL", "Eski/SATIS/DAHIL" }, await Tipler("alisSatis=SATIS&gecerliFiyat="));
            Assert.Equal(new[] { "Alis/ALIS/HARIC", "Perakende/SATIS/DAHIL" }, await Tipler("alisSatis=&gecerliFiyat=E"));
            Assert.Equal(new[] { "Perakende/SATIS/DAHIL" }, await Tipler("alisSatis=SATIS&gecerliFiyat=E"));
        }

        [Fact]
        public async Task Yetki_admin_grup_satiri_ve_satirsiz_form()
        {
            _api.Sql("INSERT INTO FORMYETKI (GRUPADI, FORMADI, ISBROWSE, ISPRINT) VALUES ('YONETIM', 'Stok', 1, 1), ('KASA', 'Cari', 1, 1)");
            string[] alanlar = { "ISBROWSE", "ISDELETE", "ISUPDATE", "ISINSERT", "ISPRINT" };
            // Fetches the permission object for a form and reads the five flags in a fixed order.
            async Task<bool[]> Yetki(string form) => alanlar.Select((await _api.Al("api/Genel/YetkiKontrol?formAdi=" + form)).Value<bool>).ToArray();
            // While test is an admin, every flag is true, even for a form with no FORMYETKI row.
            Assert.Equal(new[] { true, true, true, true, true }, await Yetki("Yok"));
            // Admin is switched off for the checks below and restored in finally, so the user is
            // an admin again even if an assertion fails.
            _api.Sql("UPDATE USER_MAIN SET ADMIN = 0 WHERE USERCODE = 'test'");
            try
            {
                // As a non-admin, the YONETIM row for Stok yields only its browse and print flags,
                // and unset columns read false. The KASA row for Cari and a form with no row grant
                // nothing.
                Assert.Equal(new[] { true, false, false, false, true }, await Yetki("Stok"));
                Assert.Equal(new[] { false, false, false, false, false }, await Yetki("Cari"));
                Assert.Equal(new[] { false, false, false, false, false }, await Yetki("Yok"));
            }
            finally { _api.Sql("UPDATE USER_MAIN SET ADMIN = 1 WHERE USERCODE = 'test'"); }
        }

        [Fact]
        public async Task Kullanici_listesi()
        {
            _api.Sql("INSERT INTO USER_MAIN (USERCODE, PASSWORD, DESCRIPTION, ADMIN, AKTIF, GRUPADI) VALUES ('ali', 'x', 'Ali', 0, 0, 'KASA')");
            var liste = await _api.Al("api/Genel/GetUserList");
            // Users are sorted by USERCODE, and no row carries a PASSWORD field.
            Assert.Equal(new[] { "ali", "test" }, liste.Select(u => (string)u["USERCODE"]));
            // ADMIN and AKTIF are returned as booleans.
            Assert.Equal("Ali/KASA/False/False", string.Join("/", new[] { "DESCRIPTION", "GRUPADI", "ADMIN", "AKTIF" }.Select(k => (string)liste[0][k])));
            Assert.Null(liste[0]["PASSWORD"]);
        }

        [Fact]
        public async Task Kasiyer_listesi()
        {
            _api.Sql("INSERT INTO KASIYER VALUES ('002', 'Veli', 'Garson', 0), ('001', 'Ayse', 'Kasiyer', 1)");
            var liste = await _api.Al("api/Genel/GetKasiyerList");
            // Sorted by KASIYERNO, so '001' comes first even though it was inserted second. AKTIF
            // is returned as a boolean.
            Assert.Equal(new[] { "001", "002" }, liste.Select(k => (string)k["KASIYERNO"]));
            Assert.Equal("Ayse/Kasiyer/True", string.Join("/", new[] { "KASIYERADI", "YETKI", "AKTIF" }.Select(k => (string)liste[0][k])));
        }

        [Fact]
        public async Task Kasa_listesi()
        {
            _api.Sql("INSERT INTO KASA (KASAKODU, KASAADI, KASATIPI) VALUES ('K2', 'Ikinci', 3), ('K1', 'Birinci', 2)");
            var liste = await _api.Al("api/Genel/GetKasaList");
            // Sorted by KASAKODU; the KASATIPI column is returned as TIPID.
            Assert.Equal(new[] { "K1/Birinci/2", "K2/Ikinci/3" }, liste.Select(k => $"{k["KASAKODU"]}/{k["KASAADI"]}/{k["TIPID"]}"));
        }

        [Fact]
        public async Task Ayar_listesi_id_ad_ve_kayit_sayisi()
        {
            _api.Sql("INSERT INTO SETTINGS (ID, NAME, PARAMETRE, VALUE) VALUES (1, 'FIRMA_ADI', 'P1', 'Talla'), (2, 'KDV', 'P2', '20'), (3, 'FIRMA_TEL', 'P3', '555')");
            // recordcount=0 and id=0 apply no limit and no id filter. name matches anywhere in
            // NAME, so 'irma' finds both FIRMA rows.
            Assert.Equal(new[] { "FIRMA_ADI", "KDV", "FIRMA_TEL" }, await Kodlar("api/Genel/SettingsList?recordcount=0&id=0&name=", "NAME"));
            Assert.Equal(new[] { "FIRMA_ADI", "FIRMA_TEL" }, await Kodlar("api/Genel/SettingsList?recordcount=0&id=0&name=irma", "NAME"));
            // recordcount=1 caps the result at one row.
            Assert.Equal(new[] { "FIRMA_ADI" }, await Kodlar("api/Genel/SettingsList?recordcount=1&id=0&name=FIRMA", "NAME"));
            Assert.Equal(new[] { "555" }, await Kodlar("api/Genel/SettingsList?recordcount=0&id=3&name=", "VALUE"));
            // Filters combine: id 2 is KDV, which does not contain FIRMA, so nothing is returned.
            Assert.Empty(await Kodlar("api/Genel/SettingsList?recordcount=0&id=2&name=FIRMA", "NAME"));
        }
    }
}
