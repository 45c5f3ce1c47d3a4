/*
 * Seeds groups, stock, depots, movement and price types and documents once, then checks the stock
 * reports against balances worked out from those documents. The order document B5 (STOKHAREKETI 0)
 * only blocks stock. USER_DEPO links user 9 to depot 1 alone, so user 9 sees D1 figures and user 0
 * sees both depots. F flattens report rows into one string so each report can be compared in one
 * assertion.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class StokTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public StokTests(Api api)
        {
            _api = api;
            // Seeding runs only when STOK is empty, because each test gets a new class instance
            // over the same fixture database.
            if (_api.Oku<int>("SELECT COUNT(*) FROM STOK") == 0)
                _api.Sql(@"INSERT INTO STOKGRUP VALUES (1, 'Icecek', NULL), (2, 'Gida', NULL), (3, 'Gazli', 1);
INSERT INTO STOK (ID, STOKKODU, BARKOD, STOKADI, GRUPTIPID, ALTGRUPTIPID, KDV) VALUES (1, 'S1', '8691', 'Kola', 1, 3, 20), (2, 'S2', '', 'Su', 1, 0, 10), (3, 'S3', '', 'Ekmek', 2, 0, 1);
INSERT INTO DEPO (ID, DEPOKODU) VALUES (1, 'D1'), (2, 'D2'); INSERT INTO USER_DEPO VALUES (9, 1);
INSERT INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS, STOKHAREKETI) VALUES (1, 'A', 'FAT', 'G', 1), (2, 'S', 'FAT', 'C', 1), (3, 'O', 'SIP', 'C', 0);
INSERT INTO HAREKETTIPI VALUES (4, 'SI', 'FAT', 'G', 1, 1), (5, 'AI', 'FAT', 'C', 1, 1);
INSERT INTO FIYATTIPI VALUES (1, 'S', 'SATIS', 'DAHIL', ''), (2, 'A', 'ALIS', 'HARIC', '');
INSERT INTO STOKFIYAT VALUES (1, 1, 24), (1, 2, 10), (2, 1, 11);
INSERT INTO BELGE (ID, HAREKETTIPID, BELGEKODU, DEPOID, BELGETARIHI) VALUES (1, 1, 'B1', 1, '2026-01-05'), (2, 1, 'B2', 2, '2026-01-06'),
(3, 2, 'B3', 1, '2026-02-10'), (4, 2, 'B4', 2, '2026-02-11'), (5, 3, 'B5', 1, '2026-02-12'), (6, 2, 'B6', 1, '2026-03-05'),
(7, 4, 'B7', 1, '2026-03-06'), (8, 5, 'B8', 1, '2026-02-20'), (9, 5, 'B9', 1, '2026-03-08');
INSERT INTO BELGEDETAY (BELGEID, KALEMNO, STOKID, MIKTAR, FIYAT, TUTAR) VALUES (1, 1, 1, 100, 10, 1000), (2, 1, 1, 50, 12, 600),
(2, 2, 2, 200, 2, 400), (3, 1, 1, 30, 20, 600), (3, 2, 2, 20, 10, 200), (4, 1, 1, 10, 21, 210), (5, 1, 1, 7, 20, 140), (6, 1, 1, 5, 20, 100),
(7, 1, 1, 2, 30, 60), (8, 1, 1, 3, 10, 30), (9, 1, 1, 1, 10, 10), (1, 2, 3, 10, 1, 10)");
        }

        /// <summary>
        /// Arrays are joined element by element with "|". For an object, the space-separated keys
        /// are read and their values joined with spaces, so keys "STOKKODU BAKIYE" over two rows
        /// give "S1 107|S2 180".
        /// </summary>
        private static string F(JToken t, string a) => t is JArray d ? string.Join("|", d.Select(x => F(x, a))) : string.Join(" ", a.Split(' ').Select(k => (string)t[k]));

        [Fact]
        public async Task Stok_ve_grup_listesi()
        {
            Assert.Equal("Ekmek|Kola|Su", F(await _api.Al("api/Stok/GetStokList?grupTipi=0"), "STOKADI"));
            Assert.Equal("Kola Icecek Gazli False", F(await _api.Al("api/Stok/GetStokList?grupTipi=3"), "STOKADI GRUPTIPI ALTGRUPTIPI ISUSERSTOK"));
            Assert.Equal("Gazli (1)|Gida (1)|Icecek (2)", F(await _api.Al("api/Stok/GetStokGrupList"), "GRUPADIADET"));
        }

        [Fact]
        public async Task Stok_bilgi()
        {
            var r = await _api.Al("api/Stok/GetStokBilgiRaporu?kod=8691&userID=9");
            // For depot 1, in is 100 (B1) + 2 (return B7) = 102 and out is 30 + 3 + 5 + 1 = 39,
            // leaving 63. The 7 on order B5 is blocked, not moved.
            Assert.Equal("102 39 63 7 10 20 05.01.2026 05.03.2026", F(r["StokRows"], "GIRENMIKTAR CIKANMIKTAR BAKIYE SIPBLOKEMIKTARI MALIYETFIYATI FIYAT SONALISTARIHI SONSATISTARIHI"));
            // Type S includes KDV, so 24 becomes 20 without the 20% KDV; type A excludes it, so 10
            // becomes 12 with it. KARYUZDE 100 is (20 − 10) / 10.
            Assert.Equal("S 20 24 100|A 10 12 0", F(r["FiyatRows"], "FIYATTIPI KDVHARIC KDVDAHIL KARYUZDE"));
            // kod matches the stock code as well as the barcode, and user 0 spans both depots: 63
            // + 40 = 103.
            Assert.Equal("S1 103", F((await _api.Al("api/Stok/GetStokBilgiRaporu?kod=S1&userID=0"))["StokRows"], "STOKKODU BAKIYE"));
        }

        [Fact]
        public async Task Stok_hareket_yuruyen_bakiye()
        {
            var r = await _api.Al("api/Stok/GetStokHareketRaporu?stokID=1");
            Assert.Equal("D1 102 39 63|D2 50 10 40", F(r["SubeRows"], "DEPOKODU GIREN CIKAN BAKIYE"));
            // Rows run in document date order rather than by ID (B8 sits between B4 and B6), with
            // a running balance over both depots. Order B5 is absent.
            Assert.Equal("B1 100 100|B2 50 150|B3 -30 120|B4 -10 110|B8 -3 107|B6 -5 102|B7 2 104|B9 -1 103", F(r["HareketRows"], "BELGEKODU MIKTAR BAKIYE"));
        }

        [Fact]
        public async Task Envanter()
        {
            var url = "api/Stok/GetStokEnvanterRaporu?tarih=2026-02-28&userID=0&fiyatTipID=";
            var r = await _api.Al(url + "1&grupTipi=0");
            Assert.Equal("Gida 10 0|Icecek 287 4548", F(r["GrupRows"], "GRUPTIPI BAKIYE BAKIYETUTAR"));
            // Cutoff balance times the type 1 price: Kola 107 × 24 = 2568 and Su 180 × 11 = 1980.
            // Ekmek has no price, so 0. Icecek sums Kola and Su to 287 and 4548.
            Assert.Equal("S1 107 2568|S2 180 1980|S3 10 0", F(r["DetayRows"], "STOKKODU BAKIYE BAKIYETUTAR"));
            // Depot 1 alone with the type 2 price gives 100 − 30 − 3 = 67, and 67 × 10 = 670.
            Assert.Equal("S1 67 670", F((await _api.Al(url + "2&grupTipi=3&depoID=1"))["DetayRows"], "STOKKODU BAKIYE BAKIYETUTAR"));
            // With an earlier cutoff and user 9, only B1 has taken place in depot 1, so Kola 100
            // and Ekmek 10; Su arrived in depot 2.
            Assert.Equal("S1 100|S3 10", F((await _api.Al(url.Replace("02-28&userID=0", "01-31&userID=9") + "1&grupTipi=0"))["DetayRows"], "STOKKODU BAKIYE"));
        }

        [Fact]
        public async Task Satis_adetleri()
        {
            var url = "api/Stok/GetSatisAdetleriRaporu?ilkTarih=2026-02-01&sonTarih=2026-02-28&";
            var r = await _api.Al(url + "grupTipi=0&userID=0");
            Assert.Equal("D1 50 800|D2 10 210", F(r["SubeRows"], "DEPOKODU MIKTAR TUTAR"));
            Assert.Equal("1 50 2|2 10 1", F(r["GrupRows"], "DEPOID MIKTAR URUNSAYISI"));
            // FIYAT is TUTAR over MIKTAR (600/30 = 20), and STOKFIYAT is the type 1 price without
            // KDV (24 → 20, 11 → 10). BAKIYE is the depot balance, so Su in depot 1 is −20 after
            // selling 20 it never received.
            Assert.Equal("1 Kola 30 600 20 20 67|1 Su 20 200 10 10 -20|2 Kola 10 210 21 20 40", F(r["DetayRows"], "DEPOID STOKADI MIKTAR TUTAR FIYAT STOKFIYAT BAKIYE"));
            Assert.Equal("1 Kola 30", F((await _api.Al(url + "grupTipi=3&userID=9"))["DetayRows"], "DEPOID STOKADI MIKTAR"));
        }

        [Fact]
        public async Task Fiyat_degisimi()
        {
            _api.Sql(@"INSERT INTO STOKFIYATGECMISI (STOKID, FIYATTIPID, FIYAT, USERID, TARIH) VALUES (1, 1, 22, 1, '2026-01-01'), (1, 1, 24, 1, '2026-02-03'), (2, 1, 11, 1, '2026-02-04'), (1, 2, 10, 1, '2026-02-05')");
            var url = "api/Stok/GetStokFiyatDegisimRaporu?ilkTarih=2026-02-01&sonTarih=2026-02-28&fiyatTipID=1&userID=";
            // Su has no earlier price, so ESKIFIYAT is 0 and ISNEW true. For user 9 the cost is
            // depot 1's 10, and 20 over 10 gives 100.
            Assert.Equal("S1 22 24 10 10 100 100 test False|S2 0 11 0 0 0 0 test True",
                F((await _api.Al(url + 9))["Rows"], "STOKKODU ESKIFIYAT YENIFIYAT MALIYETFIYATI SATINALMAFIYATI MKARYUZDE SKARYUZDE KULLANICI ISNEW"));
            // With user 0 the last purchase price is B2's 12, and 87.5 matches 20 over the
            // weighted cost 1600 / 150 of B1 and B2.
            Assert.Equal("12 87.5", F((await _api.Al(url + 0))["Rows"][0], "SATINALMAFIYATI MKARYUZDE"));
        }
    }
}
