/*
 * Integration tests for the Gorev endpoints: filtered task lists, the start/note/finish flow of a
 * task and its steps, partial management updates, and the distribution approval list. The
 * constructor seeds two users, two depos and one task definition. Gorev inserts an assignment
 * directly and returns its new ID, and Liste and Tek read assignments back through the API. TestId
 * finds the 'test' user, whom the endpoints record as the actor.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests
{
    public class GorevTests : IClassFixture<Api>
    {
        private readonly Api _api;
        private const string G = "api/Gorev/";

        public GorevTests(Api api)
        {
            _api = api;
            // xUnit runs this constructor before every test and the IDs are fixed, hence INSERT
            // IGNORE.
            _api.Sql(@"INSERT IGNORE INTO USER_MAIN (ID, USERCODE, PASSWORD, DESCRIPTION) VALUES (50, 'ali', 'x', 'Ali'), (51, 'veli', 'x', 'Veli');
                INSERT IGNORE INTO DEPO (ID, DEPOKODU, DEPOADI) VALUES (11, 'S1', 'Sube 1'), (12, 'S2', 'Sube 2');
                INSERT IGNORE INTO GOREVTANIM (ID, GOREV) VALUES (1, 'Temizlik')");
        }

        private int Gorev(int depo, int durum, string qr) => _api.Oku<int>(@"INSERT INTO GOREVLENDIRME (DEPOID, GOREVID, DURUM, SORUMLU1ID, SORUMLU1SURE,
            SORUMLU2ID, SORUMLU2SURE, QRKOD, CREATEUSERID, LAT, LON) VALUES (@depo, 1, @durum, 50, 30, 51, 20, @qr, 51, '41.1', '29.0'); SELECT LAST_INSERT_ID()", new { depo, durum, qr });

        private Task<JToken> Liste(string q) => _api.Al(G + "GetGorevList?" + q);

        /// <summary>
        /// Single throws unless exactly one assignment is returned for the Id.
        /// </summary>
        private async Task<JToken> Tek(int id) => (await Liste($"Id={id}")).Single();

        private int TestId => _api.Oku<int>("SELECT ID FROM USER_MAIN WHERE USERCODE = 'test'");

        [Fact]
        public async Task Gorev_listesi_filtreleri_uygular()
        {
            var a = Gorev(11, 0, "QA"); var b = Gorev(11, 2, "QB"); var c = Gorev(12, 0, "QC");
            var liste = await Liste("DepoId=11");
            // DepoId=11 keeps a and b; c is in depo 12.
            Assert.Equal(new[] { a, b }, liste.Select(g => (int)g["ID"]));
            var g = liste[0];
            // Names come from DEPO, GOREVTANIM and the USER_MAIN descriptions, and durum 0 reads
            // as Bekliyor. KONUM is true for this row, whose LAT and LON are set.
            Assert.Equal(new[] { "Sube 1", "Temizlik", "Bekliyor", "Ali", "Veli", "Veli" }, new[] { "DEPOADI", "GOREV", "DURUMACIKLAMA", "SORUMLU1", "SORUMLU2", "CREATEUSER" }.Select(k => (string)g[k]));
            Assert.True((bool)g["KONUM"]);
            Assert.Equal(b, (int)(await Liste("DepoId=11&Durum=2")).Single()["ID"]);
            Assert.Equal(c, (int)(await Liste("QrCode=QC")).Single()["ID"]);
            Assert.Equal(a, (int)(await Tek(a))["ID"]);
            // Filters combine: a has durum 0, so Id plus Durum=2 returns nothing.
            Assert.Empty(await Liste($"Id={a}&Durum=2"));
        }

        [Fact]
        public async Task Gorev_ve_adimi_baslar_not_alir_biter()
        {
            var id = Gorev(10, 0, null);
            // The step with GOREVLENDIRMEID 0 belongs to another assignment and must not be
            // listed.
            _api.Sql("INSERT INTO GOREVTODO (GOREVLENDIRMEID, ISLEM) VALUES (@id, 'Kapi'), (@id, 'Pencere'), (0, 'Baska')", new { id });
            var adimlar = await _api.Al(G + $"GetGorevTodoList?Id={id}");
            Assert.Equal(new[] { "Kapi", "Pencere" }, adimlar.Select(t => (string)t["ISLEM"]));

            // Read from the database's NOW() just before starting, as a lower bound for the
            // recorded start time.
            var once = _api.Oku<DateTime>("SELECT NOW()");
            await _api.Gonder(G + $"GoreveBasla?Id={id}");
            var g = await Tek(id);
            // Starting sets durum 1 and records the test user (description Test) as the actor. It
            // also stamps the start time and leaves the finish NULL.
            Assert.Equal("1 Başlandı", $"{g["DURUM"]} {g["DURUMACIKLAMA"]}");
            Assert.Equal($"{TestId} Test", $"{g["ISLEMUSERID"]} {g["ISLEMUSER"]}");
            Assert.True((DateTime)g["ISLEMBASLANGICTARIHI"] >= once && g["ISLEMBITISTARIHI"].Type == JTokenType.Null);
            await _api.Gonder(G + $"GorevAciklamaUpdate?Id={id}&Aciklama=not");
            Assert.Equal("not", (string)(await Tek(id))["ISLEMACIKLAMA"]);

            var adim = (int)adimlar[0]["ID"];
            // Step times come from the request, and a started step still has DURUM false.
            await _api.Gonder(G + $"TodoGoreveBasla?Id={adim}&BaslangicDateTime=2026-03-05T09:00:00");
            var t = (await _api.Al(G + $"GetGorevTodoList?Id={id}"))[0];
            Assert.Equal(new DateTime(2026, 3, 5, 9, 0, 0), (DateTime)t["ISLEMBASLANGICTARIHI"]);
            Assert.False((bool)t["DURUM"]);
            await _api.Gonder(G + $"TodoGoreviBitir?Id={adim}&BitisDateTime=2026-03-05T09:30:00&Aciklama=tamam");
            adimlar = await _api.Al(G + $"GetGorevTodoList?Id={id}");
            Assert.Equal(new DateTime(2026, 3, 5, 9, 30, 0), (DateTime)adimlar[0]["ISLEMBITISTARIHI"]);
            // Finishing sets the first step's end time, DURUM true and note; the second step is
            // untouched.
            Assert.Equal(new[] { true, false }, adimlar.Select(x => (bool)x["DURUM"]));
            Assert.Equal("tamam", (string)adimlar[0]["ISLEMACIKLAMA"]);

            // Finishing with Durum=2 gives Tamamlandı and stores the note.
            await _api.Gonder(G + $"GoreviBitir?Id={id}&Durum=2&Aciklama=bitti");
            g = await Tek(id);
            Assert.Equal("Tamamlandı bitti", $"{g["DURUMACIKLAMA"]} {g["ISLEMACIKLAMA"]}");
            Assert.True((DateTime)g["ISLEMBITISTARIHI"] >= (DateTime)g["ISLEMBASLANGICTARIHI"]);
        }

        [Fact]
        public async Task Yonetim_guncelleme_null_alanlari_korur()
        {
            var id = Gorev(10, 0, null);
            // Only ID, SORUMLU1ID and the third responsible pair are sent.
            await _api.Gonder(G + "GorevYonetimUpdate", new { ID = id, SORUMLU1ID = 51, SORUMLU3ID = 50, SORUMLU3SURE = 5 });
            var g = await Tek(id);
            // Unsent fields keep their values: durum 0, SORUMLU1SURE 30 and the second pair 51/20.
            // SORUMLU1ID becomes 51, the third pair is filled, and SORUMLU4ID stays null.
            Assert.Equal(new int?[] { 0, 51, 30, 51, 20, 50, 5, null }, new[] { "DURUM", "SORUMLU1ID", "SORUMLU1SURE", "SORUMLU2ID", "SORUMLU2SURE", "SORUMLU3ID", "SORUMLU3SURE", "SORUMLU4ID" }.Select(k => (int?)g[k]));
            Assert.Equal(TestId, (int)g["CHANGEUSERID"]);
            Assert.NotNull((DateTime?)g["CHANGEDATE"]);
        }

        [Fact]
        public async Task Dagilim_listesi_bakiye_satis_ve_onay()
        {
            // Dates are relative to CURDATE(), so the sale windows give the same results on any
            // run day.
            _api.Sql(@"INSERT INTO STOK (ID, STOKKODU, STOKADI) VALUES (5, 'S5', 'Su');
                INSERT INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS, STOKHAREKETI) VALUES (1, 'A', 'FAT', 'G', 1), (2, 'S', 'FAT', 'C', 1), (3, 'P', 'SIP', 'C', 0), (4, 'I', 'IRS', 'C', 1);
                INSERT INTO BELGE (ID, HAREKETTIPID, BELGEKODU, DEPOID, BELGETARIHI) VALUES (100, 3, 'D1', 10, '2026-01-10'),
                    (101, 1, 'A1', 11, CURDATE() - INTERVAL 20 DAY), (102, 2, 'F1', 11, CURDATE() - INTERVAL 2 DAY),
                    (103, 2, 'F2', 11, CURDATE() - INTERVAL 10 DAY), (104, 4, 'I1', 11, CURDATE() - INTERVAL 3 DAY), (105, 2, 'F3', 12, CURDATE());
                INSERT INTO BELGEDETAY (BELGEID, KALEMNO, STOKID, MIKTAR) VALUES (100, 1, 5, 99), (101, 1, 5, 100), (102, 1, 5, 30), (103, 1, 5, 20), (104, 1, 5, 8), (105, 1, 5, 5);
                INSERT INTO DAGILIM (ID, BELGEID, DEPOID, STOKID, SIPARISMIKTARI, BIRIM, BIRIMCARPAN, SATISGUN, REFERANSKOD, ONAYTARIHI) VALUES
                    (1, 100, 11, 5, 4, 'KOLI', 12, 7, 'R1', NULL), (2, 100, 12, 5, 10, 'ADET', 1, 7, 'R2', NULL), (3, 100, 11, 5, 1, 'ADET', 1, 7, 'R3', NOW())");
            // Only rows without ONAYTARIHI are listed, so row 3 is absent.
            var liste = await _api.Al(G + "GetDagilimOnayList");
            Assert.Equal(new[] { 1, 2 }, liste.Select(d => (int)d["ID"]));
            var d = liste[0];
            Assert.Equal(new[] { "D1", "Sube 1", "Su", "R1" }, new[] { "BELGEKODU", "DEPOADI", "STOKADI", "REFERANSKOD" }.Select(k => (string)d[k]));
            // Row 1 (depo 11) has a balance of 100 in - 30 - 20 sold - 8 on the delivery note =
            // 42. Sales within its 7 SATISGUN days are F1's 30; F2 is 10 days old and I1 is not a
            // sale. SDG 2 counts days since F1, and DEPONO is document 100's depo 10.
            // TOPLAMSIPARIS = 4 KOLI × 12 + 10 + 1 = 59, with approved row 3 included.
            Assert.Equal(new[] { 42f, 30f, 2f, 10f, 59f }, new[] { "BAKIYE", "SATISMIKTARI", "SDG", "DEPONO", "TOPLAMSIPARIS" }.Select(k => (float)d[k]));
            // Row 2 (depo 12) has only today's sale of 5, giving a balance of -5 and SDG 0.
            Assert.Equal(new[] { -5f, 5f, 0f }, new[] { "BAKIYE", "SATISMIKTARI", "SDG" }.Select(k => (float)liste[1][k]));

            // The edited JSON row is posted back as a one-element array.
            d["SIPARISMIKTARI"] = 6;
            Assert.True((bool)(await _api.Gonder(G + "DagilimOnayKayit", new[] { d }))["Basarili"]);
            // Once approved, row 1 leaves the pending list. The new quantity and the approving
            // test user are stored on it.
            Assert.Equal(2, (int)(await _api.Al(G + "GetDagilimOnayList")).Single()["ID"]);
            Assert.Equal($"6 {TestId}", _api.Oku<string>("SELECT CONCAT(SIPARISMIKTARI, ' ', ONAYUSERID) FROM DAGILIM WHERE ID = 1"));
        }
    }
}
