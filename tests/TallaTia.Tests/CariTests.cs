/*
 * Integration tests for the Cari endpoints. Each test seeds rows through _api.Sql, calls an
 * endpoint through _api.Al, and uses F to flatten the JSON into a string. That string is compared
 * with values traced by hand from the seed, so changing seed rows means recomputing the expected
 * strings.
 */
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class CariTests : IClassFixture<Api>
    {
        private readonly Api _api;

        public CariTests(Api api) => _api = api;

        /// <summary>
        /// An array is rendered element by element and joined with '|'. An object has its
        /// space-separated field names read as strings and joined with spaces. A missing or null
        /// field becomes an empty piece, which is why expected strings such as 'DEVİR   100'
        /// contain runs of spaces.
        /// </summary>
        private static string F(JToken t, string a) => t is JArray d ? string.Join("|", d.Select(x => F(x, a))) : string.Join(" ", a.Split(' ').Select(k => (string)t[k]));

        [Fact]
        public async Task Cari_ve_grup_listesi()
        {
            _api.Sql("INSERT INTO CARIGRUP VALUES (1, 'Toptan'), (2, 'Perakende'); INSERT INTO CARI (CARIKODU, CARIADI, GRUPID) VALUES ('C1', 'Ali Toptan', 1), ('C2', 'Veli', 2), ('X3', 'Bay Toptan', 1)");
            async Task<string> Kodlar(string q) => F(await _api.Al("api/Cari/GetCariList?" + q), "CARIKODU");
            // The search is case-insensitive: 'toptan' hits the two names containing Toptan.
            Assert.Equal("C1|X3", await Kodlar("searchString=toptan"));
            // 'C' hits codes C1 and C2, but not X3, whose code and name lack a C. Adding grupId
            // narrows the result to group 2.
            Assert.Equal("C1|C2", await Kodlar("searchString=C"));
            Assert.Equal("C2", await Kodlar("searchString=C&grupId=2"));
            // An empty search returns every CARI row in code order, so the expectation is read
            // from the table itself rather than fixed.
            Assert.Equal(_api.Oku<string>("SELECT GROUP_CONCAT(CARIKODU ORDER BY CARIKODU SEPARATOR '|') FROM CARI"), await Kodlar("searchString="));
            Assert.Equal("Perakende", F(await _api.Al("api/Cari/GetCariGrupList?grupAdi=rak"), "GRUPADI"));
        }

        [Fact]
        public async Task Ekstre_devir_satiri_ve_yuruyen_bakiye()
        {
            // Cari 10 has A and B before the period, C, D and E inside it and F after it. G
            // belongs to cari 11. Depo 7 gives C its branch name Merkez.
            _api.Sql(@"INSERT INTO SUBE VALUES (7, 'M', 'Merkez'); INSERT INTO DEPO (ID, SUBEID, DEPOKODU) VALUES (7, 7, 'D7');
INSERT INTO CARIHAREKET (CARIID, DEPOID, ISLEMTURU, BELGEKODU, BELGETARIHI, VADETARIHI, BORC, ALACAK) VALUES (10, 0, 'FAT', 'A', '2026-01-10', NULL, 100, 0),
(10, 0, 'TAH', 'B', '2026-01-20', NULL, 0, 30), (10, 7, 'FAT', 'C', '2026-02-05', '2026-03-10', 200, 0), (10, 0, 'TAH', 'D', '2026-02-10', '2026-02-12', 0, 50),
(10, 0, 'FAT', 'E', '2026-02-15', '2026-02-20', 40, 0), (10, 0, 'FAT', 'F', '2026-03-01', NULL, 999, 0), (11, 0, 'FAT', 'G', '2026-02-06', NULL, 5, 0)");
            var url = "api/Cari/GetCariHesapEkstresi?cariID=10&ilkTarih=2026-02-01&sonTarih=2026-02-28&vadeOrtTip=";
            // The opening row carries 100 - 30 = 70. After it, C adds 200 to reach 270, D
            // subtracts 50 to 220, and E adds 40 to 260.
            Assert.Equal("DEVİR   100 30 70| C Merkez 200 0 270| D  0 50 220| E  40 0 260", F(await _api.Al(url + 0), "HAREKETACIKLAMA BELGEKODU SUBEADI BORC ALACAK BAKIYE"));
            // vadeOrtTip=1 orders the period rows by due date (D 02-12, E 02-20, C 03-10), and the
            // running balance follows that order: 70 - 50 = 20, then +40 = 60, then +200 = 260.
            Assert.Equal(" 70|D 20|E 60|C 260", F(await _api.Al(url + 1), "BELGEKODU BAKIYE"));
        }

        [Fact]
        public async Task Borc_alacak_ve_kredi_risk()
        {
            _api.Sql(@"INSERT INTO CARI (ID, CARIKODU, KREDILIMITI, RISKLIMITI) VALUES (20, 'K20', 1000, 1500), (21, 'K21', 0, 0); INSERT INTO USER_DEPO VALUES (50, 5);
INSERT INTO CARIHAREKET (CARIID, DEPOID, ISLEMTURU, BELGETARIHI, BORC, ALACAK) VALUES (20, 5, 'FAT', NOW(), 300, 0), (20, 5, 'TAH', NOW(), 0, 100), (20, 6, 'FAT', NOW(), 1000, 0), (21, 6, 'FAT', NOW(), 70, 0);
INSERT INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS, STOKHAREKETI) VALUES (1, 'S', 'IRS', 'C', 1), (2, 'A', 'IRS', 'G', 1);
INSERT INTO BELGE (HAREKETTIPID, BELGEKODU, CARIID, DEPOID, BELGETARIHI, TOPLAMTUTAR, DONUSENBELGEID) VALUES (1, 'I1', 20, 5, NOW(), 150, NULL), (1, 'I2', 20, 5, NOW(), 80, 99), (2, 'I3', 20, 5, NOW(), 20, NULL), (1, 'I4', 20, 6, NOW(), 500, NULL);
INSERT INTO CEK (ISGIRIS, CEKNO, CARIID, DEPOID, BELGETARIHI, VADETARIHI, TUTAR, KALANTUTAR) VALUES (1, 'Q1', 20, 5, NOW(), NOW(), 300, 250), (0, 'Q2', 20, 5, NOW(), NOW(), 9, 9), (1, 'Q3', 20, 6, NOW(), NOW(), 400, 400)");
            // User 50 is linked only to depo 5, so K20 shows 300 - 100 = 200 there. userID=0 also
            // counts the depo 6 invoice, giving 1200, and brings in K21.
            Assert.Equal("K20 300 100 200", F(await _api.Al("api/Cari/GetCariBorcAlacakRaporu?userID=50"), "CARIKODU BORC ALACAK BAKIYE"));
            Assert.Equal("K20 1200|K21 70", F(await _api.Al("api/Cari/GetCariBorcAlacakRaporu?userID=0"), "CARIKODU BAKIYE"));
            var k = (await _api.Al("api/Cari/GetCariKrediRiskLimitiRaporu?userID=50")).Single(r => (string)r["CARIKODU"] == "K20");
            // For user 50, open delivery notes are I1 150 out minus I3 20 in = 130; I2 has a
            // DONUSENBELGEID and I4 is in depo 6. Cheque inflow is Q1's remaining 250. Credit left
            // is 1000 - 200 - 130 = 670, and risk left is 1500 - 200 - 130 - 250 = 920.
            Assert.Equal("200 130 250 670 920", F(k, "BAKIYE IRSALIYELIBAKIYE CEKGIRISTUTARI KULLANILABILIRKREDILIMITI KULLANILABILIRRISKLIMITI"));
        }
    }
}
