/*
 * Checks the Adisyon report endpoints end to end against the shared Api. The constructor seeds
 * stock groups, stocks and cashiers, and each test inserts its own receipts through Masa or raw
 * SQL. It then calls an endpoint and compares the rows flattened by L with an expected string. The
 * database is shared by every test in the class, so each test uses its own IDs and dates outside
 * the other tests' windows.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class AdisyonTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public AdisyonTests(Api api)
        {
            _api = api;
            // INSERT IGNORE lets the seed run again for each new test instance without failing on
            // keys that already exist.
            _api.Sql(@"INSERT IGNORE INTO STOKGRUP (GRUPNO, GRUPADI) VALUES (1, 'Icecek'), (2, 'Yemek');
                INSERT IGNORE INTO STOK (ID, STOKKODU, STOKADI, GRUPTIPID) VALUES (101, 'S1', 'Cay', 1), (102, 'S2', 'Kebap', 2), (103, 'S3', 'Ayran', 1);
                INSERT IGNORE INTO KASIYER (KASIYERNO, KASIYERADI) VALUES ('G1', 'Ali'), ('G2', 'Veli')");
        }

        /// <summary>
        /// Joins the named fields of each row with spaces and the rows with commas. Example: rows
        /// {A:x,B:1} and {A:y,B:2} with keys A,B give "x 1,y 2".
        /// </summary>
        private static string L(JToken v, params string[] k) => string.Join(",", v.Select(r => string.Join(" ", k.Select(x => (string)r[x]))));

        private void Masa(string adisyonlar, string satirlar)
        {
            // INSERT IGNORE lets helpers such as Garson run this several times in one test;
            // repeated rows are skipped.
            _api.Sql("INSERT IGNORE INTO ADISYON (ID, ADISYONNO, TARIH, DEPOID, MASAADI, GARSONNO) VALUES " + adisyonlar
                + "; INSERT IGNORE INTO ADISYONDETAY (ID, ADISYONID, STOKID, MIKTAR, FIYAT, TUTAR, ISLEMTIPI) VALUES " + satirlar);
        }

        [Fact]
        public async Task Kurye_raporu()
        {
            _api.Sql(@"INSERT INTO ADISYON (ID, ADISYONTIPI, DURUM, ADISYONNO, TARIH, KURYEADI, MUSTERIADI, ADRES, TUTAR) VALUES
                (1, 2, 3, 'K1', '2026-01-10 12:00', 'Mehmet', 'Ayse', 'Cad 1', 50), (2, 2, 2, 'K2', '2026-01-11', 'Ahmet', 'Can', 'Sok 2', 30),
                (3, 1, 4, 'M1', '2026-01-10', NULL, NULL, NULL, 80), (4, 3, 3, 'K3', '2026-01-12 20:00', 'Ahmet', 'Ece', 'Sok 3', 20),
                (5, 2, 3, 'K4', '2026-02-01', 'Mehmet', 'Ayse', 'Cad 1', 10)");
            var url = "api/Adisyon/GetAdisyonKuryeRaporu?ilkTarih=2026-01-10&sonTarih=2026-01-12";
            // M1 drops out by its type and K4 by falling after the window. K3, late on the end
            // day, stays. DURUM 2 and 3 come back as Yolda and Teslim Edildi.
            Assert.Equal("K2 Ahmet Can Yolda 30,K3 Ahmet Ece Teslim Edildi 20,K1 Mehmet Ayse Teslim Edildi 50",
                L(await _api.Al(url + "&tip=0&adisyonDurumu=0"), "ADISYONNO", "KURYEADI", "MUSTERIADI", "DURUM", "TUTAR"));
            Assert.Equal("K1 Cad 1", L(await _api.Al(url + "&tip=2&adisyonDurumu=3"), "ADISYONNO", "ADRES"));
        }

        [Fact]
        public async Task Kurye_rapor_detayi()
        {
            Masa("(8, 'X', '2026-01-20', 1, NULL, NULL), (9, 'Y', '2026-01-20', 1, NULL, NULL)", "(1, 9, 101, 2, 5, 10, 1), (2, 9, 102, 1, 40, 40, 2), (3, 8, 103, 1, 5, 5, 1)");
            // Both lines of receipt 9 come back whatever their ISLEMTIPI, and receipt 8's line
            // does not; adisyonTipi 2 yields nothing.
            Assert.Equal("Cay 2 5 10,Kebap 1 40 40", L(await _api.Al("api/Adisyon/GetAdisyonKuryeRaporDetay?adisyonId=9&adisyonTipi=1"), "STOKADI", "MIKTAR", "FIYAT", "TUTAR"));
            Assert.Empty(await _api.Al("api/Adisyon/GetAdisyonKuryeRaporDetay?adisyonId=9&adisyonTipi=2"));
        }

        [Fact]
        public async Task Ikram_raporu()
        {
            Masa("(21, 'M21', '2026-03-05 13:00', 1, 'M4', 'G1'), (22, 'M22', '2026-03-06 23:00', 1, 'Bahce', 'G2'), (23, 'M23', '2026-03-09', 1, 'M4', 'G1')",
                "(21, 21, 101, 1, 5, 5, 2), (22, 21, 102, 1, 40, 40, 1), (23, 22, 103, 2, 3, 6, 2), (24, 23, 101, 1, 5, 5, 2)");
            Assert.Equal("03/05/2026 13:00:00 M21 M4 Ali Cay 1 5,03/06/2026 23:00:00 M22 Bahce Veli Ayran 2 6",
                L(await _api.Al("api/Adisyon/GetAdisyonIkramRaporu?ilkTarih=2026-03-05&sonTarih=2026-03-06"), "TARIH", "ADISYONNO", "MASAADI", "GARSONADI", "STOKADI", "MIKTAR", "TUTAR"));
        }

        private Task<JToken> Garson(string sorgu)
        {
            Masa("(31, 'a', '2026-04-01', 1, 'A', 'G1'), (32, 'b', '2026-04-02', 2, 'B', 'G2'), (33, 'c', '2026-04-02', 2, 'C', 'G1'), (34, 'd', '2026-04-10', 1, 'A', 'G1')",
                "(31, 31, 101, 2, 5, 10, 1), (32, 31, 102, 1, 40, 40, 1), (33, 31, 101, 1, 5, 5, 2), (34, 32, 101, 3, 5, 15, 1), (35, 33, 101, 1, 5, 5, 1), (36, 33, 103, 2, 3, 6, 1), (37, 34, 101, 9, 5, 45, 1)");
            return _api.Al("api/Adisyon/GetGarsonSatisAdetleriRaporu?ilkTarih=2026-04-01&sonTarih=2026-04-02&" + sorgu);
        }

        [Fact]
        public async Task Garson_satis_adetleri()
        {
            // Receipt 34 falls outside the window. G1's Cay is 2 from receipt 31 plus 1 from
            // receipt 33, so 3 for 15. G2's 3 Cay come from receipt 32.
            Assert.Equal("G1 Ali Icecek Ayran 2 6,G1 Ali Icecek Cay 3 15,G1 Ali Yemek Kebap 1 40,G2 Veli Icecek Cay 3 15",
                L(await Garson("islemTipi=1"), "KASIYERNO", "KASIYERADI", "GRUPADI", "STOKADI", "MIKTAR", "TUTAR"));
            Assert.Equal("G1 Cay 1", L(await Garson("islemTipi=2"), "KASIYERNO", "STOKADI", "MIKTAR"));
        }

        [Fact]
        public async Task Garson_satis_virgullu_listeler_suzer()
        {
            async Task<string> S(string sorgu) => L(await Garson("islemTipi=1&" + sorgu), "KASIYERNO", "STOKADI", "MIKTAR");
            // G1 on depot 2 is receipt 33 alone, whose group-1 lines are Ayran 2 and Cay 1.
            Assert.Equal("G1 Ayran 2,G1 Cay 1", await S("stokGrupNos=1&kasiyerNos=G1&depoIds=2"));
            // Empty lists apply no filter, so group 2 alone leaves Kebap.
            Assert.Equal("G1 Kebap 1", await S("stokGrupNos=2&kasiyerNos=&depoIds="));
            Assert.Equal(await S(""), await S("stokGrupNos=1,2&kasiyerNos=G1,G2&depoIds=1,2"));
        }

        [Fact]
        public async Task Gun_sonu_raporu()
        {
            Masa("(41, 'a', '2026-06-01 10:00', 1, 'A', 'G1'), (42, 'b', '2026-06-01 20:00', 1, 'A', 'G1'), (43, 'c', '2026-06-02', 1, 'A', 'G1'), (44, 'd', '2026-06-05', 1, 'A', 'G1')", "(41, 41, 101, 1, 5, 5, 1)");
            _api.Sql(@"INSERT INTO ADISYONODEME (ADISYONID, KASANO, ODEMETIPI, TUTAR) VALUES (41, 1, 'Nakit', 30), (41, 1, 'Kart', 20),
                (42, 1, 'Nakit', 15), (43, 2, 'Nakit', 40), (44, 1, 'Nakit', 70)");
            async Task<string> G(int kasa) => L(await _api.Al("api/Adisyon/GetRestowayGunSonuRaporu?ilkTarih=2026-06-01&sonTarih=2026-06-02&kasaNo=" + kasa), "TARIH", "KASANO", "ODEMETIPI", "ADET", "TUTAR");
            // Payments are summed per day, register and type. On the first day, register 1 Nakit
            // is 30+15 over 2 payments and Kart is 20 over 1; receipt 44 falls after the window.
            // kasaNo 0 shows every register.
            Assert.Equal("06/01/2026 00:00:00 1 Kart 1 20,06/01/2026 00:00:00 1 Nakit 2 45,06/02/2026 00:00:00 2 Nakit 1 40", await G(0));
            Assert.Equal("06/02/2026 00:00:00 2 Nakit 1 40", await G(2));
        }

        [Fact]
        public async Task Fatura_vade_raporu()
        {
            _api.Sql(@"INSERT INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS) VALUES (1, 'Fatura', 'FAT', 'C'), (2, 'Siparis', 'SIP', 'C');
                INSERT INTO CARI (ID, CARIKODU, CARIADI) VALUES (1, 'C001', 'Acme'), (2, 'C002', 'Beta');
                INSERT INTO BELGE (HAREKETTIPID, BELGEKODU, CARIID, DEPOID, BELGETARIHI, VADETARIHI, TOPLAMTUTAR) VALUES
                (1, 'F1', 1, 1, CURDATE(), CURDATE() - INTERVAL 10 DAY, 100), (1, 'F2', 2, 2, CURDATE(), CURDATE() + INTERVAL 5 DAY, 200),
                (2, 'S1', 1, 1, CURDATE(), CURDATE() - INTERVAL 3 DAY, 50), (1, 'F0', 1, 1, CURDATE(), CURDATE() - INTERVAL 40 DAY, 10)");
            async Task<string> R(int? cari, int? depo) => L((await _api.Gonder("api/Adisyon/GetFaturaVadeRaporu",
                new { ILKTARIH = DateTime.Today.AddDays(-20), SONTARIH = DateTime.Today.AddDays(10), CARIID = cari, DEPOID = depo }))["Veri"], "BELGEKODU", "CARIKODU", "CARIADI", "TOPLAMTUTAR", "GECIKENGUN");
            // S1 drops out by its SIP movement type. F0 drops out because its due date, 40 days
            // back, lies before the window. GECIKENGUN is 10 for F1 and 0 for F2, which is not yet
            // due.
            Assert.Equal("F1 C001 Acme 100 10,F2 C002 Beta 200 0", await R(null, null));
            Assert.StartsWith("F2 ", await R(2, null));
            Assert.StartsWith("F1 ", await R(null, 1));
        }

        [Fact]
        public async Task Masraf_merkezi_listesi()
        {
            _api.Sql("INSERT INTO MASRAFMERKEZI (MASRAFMERKEZI) VALUES ('Mutfak'), ('Bar')");
            // Bar, inserted second with ID 2, is expected before Mutfak.
            Assert.Equal("2 Bar,1 Mutfak", L(await _api.Al("api/Adisyon/GetMasrafMerkeziList"), "ID", "MASRAFMERKEZI"));
        }
    }
}
