/*
 * Seeds one small POS data set and checks each report endpoint against hand-worked totals. The
 * constructor inserts only when SUBE is empty, because xUnit builds a new class instance for every
 * test but shares the fixture database. Most reports use the one-day window in Gun, which leaves
 * out the three W receipts used by the time-window test. D and Ds read numbers from a JSON token
 * by key.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class PosTests : IClassFixture<Api>
    {
        private readonly Api _api;
        const string Gun = "ilkTarih=2026-03-02&sonTarih=2026-03-02&ilkSaat=00:00&sonSaat=23:59&isVardiya=false";

        // 2 Mar: F1 S1 sale (discounts, cancelled line, cash+card), F2 S2 (voucher), F3 S1 GPS, F4 S1 BIP,
        // F5 S2 surcharge and unknown product (credit). W1-W3 for the time window.
        public PosTests(Api api)
        {
            _api = api;
            // A second run of this insert would double every total the tests expect.
            if (_api.Oku<int>("SELECT COUNT(*) FROM SUBE") > 0) return;
            // KASAKODU K1 exists in both branches, so a receipt's register must match on branch
            // and code together: F1 (S1, K1) must give KASANO "1" and F5 (S2, K2) KASATIPI 4.
            _api.Sql(@"INSERT INTO SUBE (SUBEKODU, SUBEADI) VALUES ('S2','Sahil'),('S1','Merkez');
                INSERT INTO KASA (KASANO, KASAKODU, KASATIPI, SUBEKODU) VALUES ('3','K1',5,'S2'),('1','K1',0,'S1'),('2','K2',4,'S2');
                INSERT INTO ODEMETIPI (KREDINO, ACIKLAMA, TIP) VALUES (1,'VISA',1),(2,'TICKET',2),(3,'VERESIYE',3);
                INSERT INTO STOKGRUP (GRUPNO, GRUPADI, USTGRUPNO) VALUES (1,'GIDA',NULL),(2,'ICECEK',NULL),(3,'SUT',1);
                INSERT INTO STOK (ID, STOKKODU, PLUNO, BARKOD, STOKADI, GRUPTIPID, ALTGRUPTIPID) VALUES (1,'E',10,'869A','Ekmek',1,3),(2,'S',20,'869B','Su',2,0);
                INSERT INTO CARI (CARIKODU, CARIADI) VALUES ('C1','Ali');
                INSERT INTO POSDBFISMAIN (ID, SUBEKODU, KASAKODU, BELGEKODU, TARIH, SAAT, TIP, CARIKODU, TUTAR, INDTUTAR, ARTTUTAR) VALUES
                (1,'S1','K1','F1','2026-03-02','10:00',0,'C1',15,3,0),(2,'S2','K2','F2','2026-03-02','11:00',0,'C2',15,0,0),
                (3,'S1','K1','F3','2026-03-02','12:00',2,'C1',10,0,0),(4,'S1','K1','F4','2026-03-02','13:00',3,NULL,20,0,0),
                (5,'S2','K2','F5','2026-03-02','14:00',0,NULL,18,0,3),(6,'S1','K1','W1','2026-03-10','23:30',0,NULL,1,0,0),
                (7,'S1','K1','W2','2026-03-11','01:00',0,NULL,2,0,0),(8,'S1','K1','W3','2026-03-11','12:00:30',0,NULL,4,0,0);
                INSERT INTO POSDBFISDETAY (FISID, SATIRNO, TIP, PLUNO, BARKOD, MIKTAR, TUTAR, INDTUTAR) VALUES
                (1,1,'S',10,'869A',2,20,2),(1,2,'S',20,'869B',1,10,0),(1,3,'I',20,'869B',1,10,0),(2,1,'S',20,'869B',3,15,0),
                (3,1,'S',10,'869A',1,10,0),(4,1,'S',20,'869B',2,20,0),(5,1,'S',10,'869A',1,10,0),(5,2,'S',99,'',1,5,0);
                INSERT INTO POSDBFISODEME (FISID, KREDINO, TUTAR) VALUES (1,0,5),(1,1,10),(2,2,15),(3,0,10),(5,3,18);");
        }

        static double D(JToken t, string k) => (double)t[k];
        static double[] Ds(JToken t, params string[] k) => k.Select(x => (double)t[x]).ToArray();

        [Fact]
        public async Task Satirlar_fise_donusur()
        {
            var liste = (await _api.Al("api/Pos/GetPosSubeKasaRaporu?isDetay=1&" + Gun))["FisList"];
            // Cash is 5 from F1 minus 10 from the type 2 receipt F3, giving -5; the other payments
            // are VISA 10 + TICKET 15 + VERESIYE 18 = 43.
            Assert.Equal(new[] { -5.0, 43 }, Ds(liste, "NAKITTUTAR", "KREDITUTAR"));
            var fisler = liste["ROWS"];
            Assert.Equal(new[] { "FIS", "FIS", "GPS", "BIP", "FIS" }, fisler.Select(f => (string)f["BELGETIPI"]));
            var f1 = fisler[0];
            Assert.Equal(new[] { "F1", "1", "S1", "10:00:00", "C1" }, new[] { "BELGENO", "KASANO", "SUBEKODU", "SAAT", "CARIKODU" }.Select(k => (string)f1[k]));
            Assert.True((bool)f1["ISSATIRINDIRIM"] && (bool)f1["ISARATOPLAMINDIRIM"]);
            // F1's receipt discount of 5 is the header discount 3 plus the line discount 2 on
            // Ekmek.
            Assert.Equal(new[] { 15.0, 15, 5, 10, 5, 3 }, Ds(f1, "FISTUTARI", "SATISTUTAR", "NAKITTUTAR", "KREDITUTAR", "FisIndirimTutari").Append(D(f1["INDIRIMROW"], "INDIRIMTUTARI")));
            var (ekmek, su) = (f1["SATISROWS"][0], f1["SATISROWS"][1]);
            // Ekmek's net 15 is 20 minus its line discount 2 minus the whole header discount 3, so
            // the header discount falls on Ekmek here.
            Assert.Equal(new[] { 2.0, 15, 20, 2 }, Ds(ekmek, "MIKTAR", "TUTAR", "INDSIZTUTAR").Append(D(ekmek["INDIRIMROW"], "INDIRIMTUTARI")));
            // Su was sold once and cancelled once (line type I), so it nets to quantity 0 and
            // amount 0 and keeps the 10 as an IPTALROWS entry.
            Assert.Equal(new[] { 0.0, 0, 10 }, Ds(su, "MIKTAR", "TUTAR").Append(D(su["IPTALROWS"].Single(), "TUTAR")));
            // F5's surcharge 3 is spread in proportion over its 15 of lines: Ekmek 10 + 10×3/15 =
            // 12, and the unknown PLU 5 + 5×3/15 = 6.
            Assert.Equal(new[] { 4, 12.0, 6 }, fisler[4]["SATISROWS"].Select(s => D(s, "TUTAR")).Prepend(D(fisler[4], "KASATIPI")));
        }

        [Fact]
        public async Task Saat_araligi_gunluk_ve_vardiya()
        {
            async Task<double> Toplam(string ilk, string son, bool vardiya) => D((await _api.Al(
                $"api/Pos/GetPosSubeKasaRaporu?isDetay=1&ilkTarih=2026-03-10&sonTarih=2026-03-11&ilkSaat={ilk}&sonSaat={son}&isVardiya={vardiya}"))["FisList"], "TOPLAMTUTAR");
            // W1 is late on the first day (1), W2 at 01:00 next day (2) and W3 just past 12:00
            // next day (4). Daily mode applies the hours to each day, so 00:00–12:00 takes W2 and
            // W3 = 6, with W3's extra seconds still inside.
            Assert.Equal(6, await Toplam("00:00", "12:00", false));
            Assert.Equal(1, await Toplam("22:00", "23:59", false));
            // Shift mode treats the first day's start hour to the last day's end hour as one span:
            // 00:00–12:00 takes all three = 7, and 22:00–02:00 takes W1 and W2 = 3.
            Assert.Equal(7, await Toplam("00:00", "12:00", true));
            Assert.Equal(3, await Toplam("22:00", "02:00", true));
        }

        [Fact]
        public async Task Sube_listesi()
        {
            Assert.Equal(new[] { "Merkez", "Sahil" }, (await _api.Al("api/Pos/GetSubeList")).Select(s => (string)s["SUBEADI"]));
        }

        [Fact]
        public async Task Sube_kasa_raporu()
        {
            var r = await _api.Al("api/Pos/GetPosSubeKasaRaporu?isDetay=0&" + Gun);
            Assert.Equal(JTokenType.Null, r["FisList"].Type);
            var k1 = r["KasaTutarList"]["Rows"].Single(k => (string)k["KasaNo"] == "1");
            // Register 1 holds F1, F3 and F4: the 10 return and the 20 cancelled receipt show as
            // IadeTutar and FisIptalTutar, and FisSayisi counts only the sale F1.
            Assert.Equal(new[] { 25.0, 35, -5, 10, 10, 20, 10, 5, 1 }, Ds(k1, "ToplamTutar", "SatisTutar", "NakitTutar", "KrediKartTutar", "IadeTutar",
                "FisIptalTutar", "SatirIptalTutar", "FisIndirimTutari", "FisSayisi"));
            // SonSaat is F4's time, so the cancelled receipt still counts toward the latest time.
            Assert.Equal("13:00:00", (string)k1["SonSaat"]);
            var s2 = r["SubeTutarList"]["ROWS"].Single(s => (string)s["SubeKodu"] == "S2");
            // S2 holds F2 (TICKET 15) and F5 (VERESIYE 18), 33 in all, split into YemekCekiTutar
            // and VeresiyeTutar.
            Assert.Equal(new[] { 33.0, 33, 15, 18, 2 }, Ds(s2, "ToplamTutar", "SatisTutar", "YemekCekiTutar", "VeresiyeTutar", "FisSayisi"));
        }

        [Fact]
        public async Task Odeme_tip_raporu()
        {
            var r = await _api.Al("api/Pos/GetOdemeTipRaporu?" + Gun);
            Assert.Equal(33, D(r["subeTutarList"]["ROWS"].Single(s => (string)s["SubeKodu"] == "S2"), "ToplamTutar"));
            var satirlar = r["odemeBilgisiList"]["ROWS"].Select(o => $"{o["SUBEKODU"]}/{o["ODEMETIPI"]}/{o["ODEMETUTAR"]}");
            // Each branch row for a payment type is followed by a row with empty SUBEKODU carrying
            // that type's total. KREDINO 0 has no ODEMETIPI row yet comes out as NAKİT.
            Assert.Equal(new[] { "S1/NAKİT/-5", "/NAKİT/-5", "S1/VISA/10", "/VISA/10", "S2/TICKET/15", "/TICKET/15", "S2/VERESIYE/18", "/VERESIYE/18" }, satirlar);
        }

        [Fact]
        public async Task Musteri_satislari()
        {
            var r = await _api.Al("api/Pos/GetPosMusteriSatislariRaporu?" + Gun);
            // C2 has no CARI row, so F2's customer shows as BİLİNMİYOR. F4 (cancelled) and F5 (no
            // CARIKODU) are left out, and the type 2 receipt F3 counts as -10.
            Assert.Equal(new[] { "Ali", "BİLİNMİYOR" }, r["Musteriler"].Select(m => (string)m["CARIADI"]));
            Assert.Equal(new[] { 15.0, 15, -10 }, r["MusteriFisleri"].Select(f => D(f, "TUTAR")));
            var f1 = r["MusteriFisleri"][0];
            Assert.Equal("Ekmek/2/15", string.Join("|", f1["Detay"].Select(d => $"{d["URUNADI"]}/{d["MIKTAR"]}/{d["TUTAR"]}")));
            Assert.Equal("NAKİT/5|VISA/10", string.Join("|", f1["Odeme"].Select(o => $"{o["TipAdi"]}/{o["Tutar"]}")));
        }

        [Fact]
        public async Task Iptal_fisleri()
        {
            var r = await _api.Al("api/Pos/GetPosIptalFisleriRaporu?" + Gun);
            var fis = r["IptalFisleri"].Single();
            // Only F4 has receipt type 3, so it is the single cancelled receipt, with its 2 Su for
            // 20.
            Assert.Equal("F4/20/Su/2", $"{fis["BELGENO"]}/{fis["TUTAR"]}/{fis["Detay"][0]["URUNADI"]}/{fis["Detay"][0]["MIKTAR"]}");
            Assert.Equal("Merkez/20", string.Join("|", r["IptalSubeler"].Select(s => $"{s["SUBEADI"]}/{s["TUTAR"]}")));
        }

        [Fact]
        public async Task Indirim_fisleri()
        {
            var r = await _api.Al("api/Pos/GetPosIndirimFisleriRaporu?" + Gun);
            var fis = r["IndirimFisleri"].Single();
            // ARATOPINDTUTAR is F1's header discount 3 and SATIRINDTUTAR its line discount 2; no
            // other receipt has a discount.
            Assert.Equal("F1/15/3/2", $"{fis["BELGENO"]}/{fis["TUTAR"]}/{fis["ARATOPINDTUTAR"]}/{fis["SATIRINDTUTAR"]}");
            Assert.Equal("Merkez/3/2", string.Join("|", r["IndirimSubeler"].Select(s => $"{s["SUBEADI"]}/{s["ARATOPINDTUTAR"]}/{s["SATIRINDTUTAR"]}")));
        }

        [Fact]
        public async Task Satis_adetleri()
        {
            static string Yaz(JToken r) => string.Join("|", r["SatisRows"].Select(s => $"{s["URUNADI"]}/{s["MIKTAR"]}/{s["TUTAR"]}"));
            async Task<string> Al(string ek) => Yaz(await _api.Al("api/Pos/GetPosSatisAdetleriRaporu?" + Gun + ek));
            // Ekmek 2/17 is F1 (2, 15) plus F5 (1, 12) minus the type 2 receipt F3 (1, 10). Order
            // 0 sorts by quantity (3, 2, 1) and order 1 by amount (17, 15, 6).
            Assert.Equal("Su/3/15|Ekmek/2/17|BİLİNMİYOR/1/6", await Al("&siralama=0"));
            Assert.Equal("Ekmek/2/17|Su/3/15|BİLİNMİYOR/1/6", await Al("&siralama=1"));
            Assert.Equal("Su/3/15|Ekmek/1/12|BİLİNMİYOR/1/6", await Al("&subeKodu=S2"));
            Assert.Equal("Ekmek/2/17", await Al("&grupTipi=1&altGrupTipi=3"));
            _api.Sql("INSERT INTO USER_STOK (USERID, STOKID) SELECT ID, 1 FROM USER_MAIN WHERE USERCODE = 'test'");
            var r = await _api.Al("api/Pos/GetPosSatisAdetleriRaporu?siralama=1&" + Gun);
            // The USER_STOK row is removed before asserting, so a failed assertion cannot leave it
            // narrowing the stock seen by other tests.
            _api.Sql("DELETE FROM USER_STOK");
            Assert.Equal("Ekmek/2/17", Yaz(r));
            Assert.Equal("GIDA/SUT/17", string.Join("|", r["GrupRows"].Select(g => $"{g["GRUPTIPI"]}/{g["ALTGRUPTIPI"]}/{g["TUTAR"]}")));
        }

        [Fact]
        public async Task XZ_log()
        {
            _api.Sql("INSERT INTO POSXZLOG (TIP, FISNO, TARIH, KASANO) VALUES ('X','11','2026-03-02 12:00',1),('Z','12','2026-03-02 23:00',1),('Z','7','2026-03-01 23:00',2)");
            var log = await _api.Al("api/Pos/GetPosXZLog");
            // The expected order follows TARIH from newest to oldest, not FISNO or KASANO.
            Assert.Equal(new[] { "Z12/1", "X11/1", "Z7/2" }, log.Select(l => $"{l["TIP"]}{l["FISNO"]}/{l["KASANO"]}"));
        }
    }
}
