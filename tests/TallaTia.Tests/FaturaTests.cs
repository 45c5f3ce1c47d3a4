/*
 * Integration tests for the Fatura reports and the invoice pre-record endpoints. The constructor
 * seeds the movement types every test relies on. Each test then inserts its own documents, calls
 * an endpoint through Al, and compares selected fields. Liste reduces a response to its row list,
 * and Kod reduces that list to compact 'code|field' strings.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests;

public class FaturaTests : IClassFixture<Api>
{
    private readonly Api _api;

    public FaturaTests(Api api)
    {
        _api = api;
        // xUnit builds a new instance for every test, so this runs before each one; INSERT IGNORE
        // stops the fixed IDs from failing as duplicates. Types 10 and 20 are outgoing, 11 is
        // incoming, and 40/41 are the hand-terminal types used below.
        _api.Sql(@"INSERT IGNORE INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS, STOKHAREKETI) VALUES (10,'Satış','FAT','C',1),(11,'Alış','FAT','G',1),
            (20,'İrsaliye','IRS','C',1),(30,'Sipariş','SIP','C',0),(40,'Talep','ELT','G',0),(41,'Sayım','ELT','G',0)");
    }

    private Task<JToken> Al(string url) => _api.Al("api/Fatura/" + url);
    /// <summary>
    /// Takes the value of the response object's last property, relying on the row list being placed
    /// after named parts such as FaturaGrupRows.
    /// </summary>
    private async Task<JToken> Liste(string url) => ((JObject)await Al(url)).Properties().Last().Value;
    /// <summary>
    /// Each row becomes BELGEKODU followed by the requested fields, joined with '|'; for example,
    /// field DURUMU yields 'I2|Açık'.
    /// </summary>
    private async Task<string[]> Kod(string url, params string[] a) => (await Liste(url)).Select(r => string.Join("|", a.Prepend("BELGEKODU").Select(x => r[x]))).ToArray();

    [Fact]
    public async Task Fatura_raporu()
    {
        // F4 has a February document date but a January creation date, and F2 the reverse. This
        // lets the document-date and create-date filters select different sets. User 99 is linked
        // only to depo 2.
        _api.Sql(@"INSERT INTO BELGE (HAREKETTIPID,BELGEKODU,DEPOID,BELGETARIHI,TOPLAMTUTAR,CREATEDATE) VALUES (10,'F1',1,'2026-01-02',100,'2026-01-02'),
            (10,'F2',2,'2026-01-03',50,'2026-02-01'),(11,'F3',1,'2026-01-04',30,'2026-01-04'),(10,'F4',1,'2026-02-01',70,'2026-01-05');
            INSERT INTO USER_DEPO VALUES (99,2)");
        var u = "GetFaturaRaporu?ilkTarih=2026-01-01&sonTarih=2026-01-31&userID=";
        // For January by document date, type 10 sums F1 100 + F2 50 = 150 over 2 documents, and
        // type 11 is F3 alone.
        Assert.Equal(new[] { "C10:150:2", "G11:30:1" }, (await Al(u + 1))["FaturaGrupRows"].Select(g => $"{g["GIRISCIKIS"]}{g["HAREKETTIPID"]}:{g["TUTAR"]}:{g["ADET"]}"));
        // isCreateDate applies the range to CREATEDATE, which drops F2 (created 1 February) and
        // admits F4 (created 5 January).
        Assert.Equal(new[] { "F1", "F3", "F4" }, await Kod(u + "1&isCreateDate=true"));
        Assert.Equal(new[] { "F1", "F3" }, await Kod(u + "1&depoID=1"));
        Assert.Equal(new[] { "F2" }, await Kod(u + 99));
    }

    [Fact]
    public async Task Irsaliye_ve_siparis_raporu()
    {
        _api.Sql(@"INSERT INTO BELGE (HAREKETTIPID,BELGEKODU,BELGETARIHI,TOPLAMTUTAR,DURUMU,DONUSENBELGEID) VALUES (20,'I1','2026-02-02',10,0,500),
            (20,'I2','2026-02-03',15,1,NULL),(30,'S1','2026-02-02',7,0,501),(30,'S2','2026-02-03',8,0,NULL); INSERT INTO BELGEDURUMU VALUES ('IRS',1,'Açık')");
        var u = "?ilkTarih=2026-02-01&sonTarih=2026-02-28&userID=1";
        // Both delivery notes are in February and share type 20, so the single group totals 10 +
        // 15 = 25.
        Assert.Equal(25, (double)(await Al("GetIrsaliyeRaporu" + u))["IrsaliyeGrupRows"].Single()["TUTAR"]);
        // Only I2 has no DONUSENBELGEID. Its DURUMU 1 is shown through the IRS entry in
        // BELGEDURUMU.
        Assert.Equal(new[] { "I2|Açık" }, await Kod("GetIrsaliyeRaporu" + u + "&isFaturalasmamis=true", "DURUMU"));
        u = "GetSiparisRaporu" + u + "&donusumDurumu=";
        // donusumDurumu 0 keeps both orders, 1 keeps S1 (which has a DONUSENBELGEID), and 2 keeps
        // S2 (which has none).
        Assert.Equal(2, (int)(await Al(u + 0))["SiparisGrupRows"].Single()["ADET"]);
        Assert.Equal(new[] { "S1" }, await Kod(u + 1));
        Assert.Equal(new[] { "S2" }, await Kod(u + 2));
    }

    [Fact]
    public async Task El_terminali_raporu()
    {
        _api.Sql(@"INSERT INTO BELGE (HAREKETTIPID,BELGEKODU,DEPOID,BELGETARIHI,DURUMU,CREATEUSERID) VALUES (40,'E1',1,'2026-03-02',0,NULL),
            (40,'E2',1,'2026-03-03',1,1),(41,'E3',2,'2026-03-04',1,NULL);
            INSERT INTO BELGEDURUMU VALUES ('ELT',1,'Onaylandı')");
        var u = "GetElTerminaliRaporu?ilkTarih=2026-03-01&sonTarih=2026-03-31";
        // Groups follow the movement type name: E1 and E2 are Talep, E3 is Sayım.
        Assert.Equal(new[] { "Talep:2", "Sayım:1" }, (await Al(u))["ElTerminaliGrupRows"].Select(g => $"{g["BELGETIPI"]}:{g["ADET"]}"));
        // durumu=1 drops E1. USERCODE follows CREATEUSERID, so E2 shows the code of user ID 1, and
        // E3, whose creator is NULL, shows an empty string.
        Assert.Equal(new[] { "E2|Onaylandı|test", "E3|Onaylandı|" }, await Kod(u + "&durumu=1", "DURUMU", "USERCODE"));
    }

    [Fact]
    public async Task Belge_detaylari()
    {
        _api.Sql(@"INSERT INTO STOK (ID,STOKKODU) VALUES (50,'K50'),(51,'K51'); INSERT INTO BELGE (ID,HAREKETTIPID,BELGEKODU,BELGETARIHI) VALUES (50,10,'D','2026-06-01');
            INSERT INTO BELGEDETAY (BELGEID,KALEMNO,STOKID,MIKTAR,TUTAR) VALUES (50,2,51,3,6),(50,1,50,1,5)");
        Assert.Equal(new[] { "K50:5", "K51:6" }, (await Liste("GetBelgeDetaylari?belgeID=50&hareketTipID=10")).Select(d => $"{d["STOKKODU"]}:{d["TUTAR"]}"));
        Assert.Empty(await Liste("GetBelgeDetaylari?belgeID=50&hareketTipID=11"));
    }

    [Fact]
    public async Task El_terminali_belge_detayi()
    {
        // Stock S is held in depo 61 (document 67's depo), depo 62 (the ISMERKEZ depo) and depo
        // 63, and one KOLI holds 4 units. Document 67 is the Talep whose line has 10 requested and
        // 8 approved.
        _api.Sql(@"INSERT INTO DEPO (ID,DEPOKODU,ISMERKEZ) VALUES (61,'SB',0),(62,'MRK',1),(63,'DGR',0); INSERT INTO STOK (ID,STOKKODU,BIRIM2,CARPAN2) VALUES (60,'S','KOLI',4);
            INSERT INTO BELGE (ID,HAREKETTIPID,BELGEKODU,DEPOID,BELGETARIHI) VALUES (61,11,'A',61,'2026-07-01'),(62,11,'B',62,'2026-07-01'),
            (63,11,'C',63,'2026-07-01'),(64,10,'D',61,'2026-07-05'),(65,10,'E',63,'2026-07-06'),(66,10,'F',61,'2026-06-01'),(67,40,'T',61,'2026-07-10'),(68,12,'G',61,'2026-07-05');
            INSERT IGNORE INTO HAREKETTIPI VALUES (12,'Alış iadesi','FAT','C',1,1);
            INSERT INTO BELGEDETAY (BELGEID,KALEMNO,STOKID,MIKTAR,BIRIM,ONAYMIKTARI) VALUES (61,1,60,20,0,0),(62,1,60,100,0,0),(63,1,60,8,0,0),
            (64,1,60,5,0,0),(65,1,60,3,0,0),(66,1,60,2,0,0),(67,1,60,10,'AD',8),(68,1,60,4,0,0)");
        var u = "GetElTerminaliBelgeDetaylari?ilkTarih=2026-07-01&sonTarih=2026-07-10&belgeID=67&hareketTipID=40";
        var k = (await Liste(u)).Single();
        var alan = "SUBEBAKIYE MERKEZBAKIYE GENELBAKIYE SATISMIKTARI SDG TOPLAMSDG TALEPMIKTARI ONAYMIKTARI MIKTAR2 HOLUNITE".Split(' ');
        // Counts days since 5 July, the last sale in depo 61. The value depends on today's date,
        // so the SDG expectations move daily.
        var gun = (DateTime.Today - new DateTime(2026, 7, 5)).Days;
        // Depo 61 holds 20 - 5 (D) - 2 (F) - 4 (G) = 9, and the merkez depo holds 100. All depos
        // total 20 + 100 + 8 - 5 - 3 - 2 - 4 = 114. In-range sales at depo 61 are D's 5 only,
        // since G's type 12 is not counted. TOPLAMSDG counts from E's 6 July sale in depo 63.
        // MIKTAR2 = 10 / 4 = 2.5, and HOLUNITE splits 10 into 2 KOLI and 2 AD.
        Assert.Equal($"9 100 114 5 {gun} {gun - 1} 10 8 2.5 2 KOLI 2 AD", string.Join(" ", alan.Select(a => k[a])));
        // With isSdgGenel, SDG uses the latest sale in any depo, so it equals TOPLAMSDG.
        k = (await Liste(u + "&isSdgGenel=true")).Single();
        Assert.Equal($"{gun - 1} {gun - 1}", $"{k["SDG"]} {k["TOPLAMSDG"]}");
    }

    [Fact]
    public async Task On_kayit_ekle_guncelle_listele_sil()
    {
        _api.Sql("INSERT INTO CARI (ID,CARIKODU,CARIADI) VALUES (70,'C70','Deniz Ticaret'),(71,'C71','Kara'); INSERT INTO DEPO (ID,DEPOKODU) VALUES (70,'D70')");
        const string kaydet = "api/Fatura/FaturaOnKayitEkleGuncelle", l = "FaturaOnKayitListesi?";
        // With no Id the endpoint inserts a row. The later call with Id updates that same row.
        await _api.Gonder(kaydet, new { BelgeKodu = "OK1", CariId = 70, BelgeTarihi = "2026-04-01", DepoId = 70, Tutar = 100 });
        await _api.Gonder(kaydet, new { BelgeKodu = "OK2", CariId = 71, BelgeTarihi = "2026-04-02", DepoId = 70, Tutar = 200 });
        // CariAdi matches 'Deniz Ticaret' case-insensitively. The list carries CARI and DEPO codes
        // and reports Tutar as TOPLAMTUTAR.
        Assert.Equal(new[] { "OK1|C70|D70|100" }, await Kod(l + "CariAdi=deniz", "CARIKODU", "DEPOKODU", "TOPLAMTUTAR"));
        var id = (int)(await Liste(l + "BelgeKodu=OK1")).Single()["ID"];
        Assert.Equal(new[] { "OK2" }, await Kod(l + "Tutar=200"));
        Assert.Equal(new[] { "OK1" }, await Kod(l + "BelgeTarihi=2026-04-01"));
        await _api.Gonder(kaydet, new { Id = id, BelgeKodu = "OK1", CariId = 70, BelgeTarihi = "2026-04-01", DepoId = 70, Aciklama = "yeni", Tutar = 150 });
        Assert.Equal(new[] { "OK1|150|yeni" }, await Kod(l + "BelgeKodu=OK1", "TOPLAMTUTAR", "ACIKLAMA"));
        // Deletion goes through the client returned by Yetkili; only OK1 disappears.
        await (await _api.Yetkili()).DeleteAsync("api/Fatura/FaturaOnKayitSil?Id=" + id);
        Assert.Empty(await Kod(l + "BelgeKodu=OK1"));
        Assert.Single(await Kod(l + "BelgeKodu=OK2"));
    }

    [Fact]
    public async Task On_kayit_raporu_her_durum()
    {
        // R1's pre-record matches its document exactly, and R2's amount differs (190 against 200).
        // R3's pre-record names cari 80 while its document names cari 81, so R3 finds no
        // pre-record.
        _api.Sql(@"INSERT INTO BELGE (HAREKETTIPID,BELGEKODU,CARIID,DEPOID,BELGETARIHI,TOPLAMTUTAR) VALUES (10,'R1',80,80,'2026-05-01',100),
            (10,'R2',80,80,'2026-05-02',200),(11,'R3',81,81,'2026-05-03',50); INSERT INTO FATURAONKAYIT (BELGEKODU,CARIID,BELGETARIHI,DEPOID,TUTAR)
            VALUES ('R1',80,'2026-05-01',80,100),('R2',80,'2026-05-02',80,190),('R3',80,'2026-05-03',81,50)");
        var u = "FaturaOnKayitRaporu?ilkTarih=2026-05-01&sonTarih=2026-05-31";
        // A document without a matching pre-record gets status 3 and a pre-record amount of 0.
        Assert.Equal(new[] { "R1|1|Eşleşti|100", "R2|2|Tutar farklı|190", "R3|3|Ön kaydı yok|0" }, await Kod(u, "DURUM", "DURUMACIKLAMA", "ONKAYITTUTARI"));
        Assert.Equal(new[] { "R2" }, await Kod(u + "&durum=2"));
        Assert.Equal(new[] { "R3" }, await Kod(u + "&depoId=81"));
    }
}
