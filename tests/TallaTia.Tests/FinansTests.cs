/*
 * Integration tests for the Finans reports: cash, bank, credit card, cheque, expense and company
 * summaries. Each test seeds rows and calls 'api/Finans/Get' plus a report name through Al. It
 * then compares space-joined fields from S against totals traced from the seed. Cekler and Firma
 * are shared seeders that use INSERT IGNORE with fixed IDs, so any test may call them without
 * duplicate-key failures.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace TallaTia.Tests;

public class FinansTests : IClassFixture<Api>
{
    private readonly Api _api;

    public FinansTests(Api api) => _api = api;

    private Task<JToken> Al(string url) => _api.Al("api/Finans/Get" + url);

    /// <summary>
    /// Reads the named fields of one row and joins their text with spaces; a missing field
    /// contributes an empty piece.
    /// </summary>
    private static string S(JToken j, params string[] k) => string.Join(" ", k.Select(a => j[a]));

    [Fact]
    public async Task Kasa_devir_donem_ayrimi()
    {
        // Kasa 2 has ISPOS 1 and is excluded by isPos=false. The 1 March row lies after the
        // period.
        _api.Sql(@"INSERT INTO KASAKART (ID, KASAADI, ISPOS) VALUES (1, 'Merkez', 0), (2, 'Pos', 1);
        INSERT INTO KASAHAREKET (KASAID, BELGETARIHI, BORC, ALACAK) VALUES (1, '2020-01-05', 500, 0), (1, '2020-01-31', 0, 200),
        (1, '2020-02-01', 100, 0), (1, '2020-02-29', 0, 50), (1, '2020-03-01', 999, 0), (2, '2020-02-05', 70, 0)");
        var r = await Al("KasaRaporu?ilkTarih=2020-02-01&sonTarih=2020-02-29&isPos=false");
        // The opening balance sums rows before 1 February: 500 - 200 = 300. The period adds 100
        // debit and 50 credit, a balance of 50. Totals are 600, 250 and 350.
        Assert.Equal("Merkez 500 200 300 100 50 50 600 250 350", S(r["TotalRows"].Single(), "KASAADI", "DEVIRBORC", "DEVIRALACAK", "DEVIRBAKIYE",
            "DONEMICIBORC", "DONEMICIALACAK", "DONEMICIBAKIYE", "TOPLAMBORC", "TOPLAMALACAK", "TOPLAMBAKIYE"));
        // Amounts are debit minus credit, and the running balance starts from the opening 300: 300
        // + 100 = 400, then 400 - 50 = 350.
        Assert.Equal(new[] { "100 400", "-50 350" }, r["HareketRows"].Select(h => S(h, "TUTAR", "BAKIYE")));
    }

    [Fact]
    public async Task Banka_raporu()
    {
        _api.Sql(@"INSERT INTO BANKA VALUES (1, 'Ziraat');
        INSERT INTO BANKAHAREKET (BANKAID, BELGETARIHI, BORC, ALACAK) VALUES (1, '2020-01-05', 1000, 0), (1, '2020-02-03', 0, 300)");
        var r = await Al("BankaRaporu?ilkTarih=2020-02-01&sonTarih=2020-02-29");
        // The opening debit is the January 1000 and the period credit is 300, leaving 700. Last
        // reads the final row of TotalRows.
        Assert.Equal("Ziraat 1000 300 700", S(r["TotalRows"].Last(), "BANKAADI", "DEVIRBORC", "DONEMICIALACAK", "TOPLAMBAKIYE"));
        Assert.Equal("-300 700", S(r["HareketRows"].Single(), "TUTAR", "BAKIYE"));
    }

    [Fact]
    public async Task Kredi_kart_kalan_limit()
    {
        _api.Sql(@"INSERT INTO BANKA VALUES (2, 'Garanti');
        INSERT INTO KREDIKART (ID, BANKAID, KARTNO, KARTLIMITI) VALUES (1, 2, '1111', 1000);
        INSERT INTO KREDIKARTHAREKET (KREDIKARTID, BELGETARIHI, HARCAMA, ODEME) VALUES (1, '2020-01-03', 300, 0), (1, '2020-02-03', 100, 0), (1, '2020-02-15', 0, 250)");
        var r = await Al("KrediKartRaporu");
        Assert.Equal("Garanti 850", S(r["TotalRows"].Single(), "BANKAADI", "KALANLIMIT"));
        // The remaining limit runs month by month from the 1000 card limit. January gives 1000 -
        // 300 = 700, and February gives 700 - 100 + 250 = 850, which is also the card total.
        Assert.Equal(new[] { "Ocak 300 0 700", "Şubat 100 250 850" }, r["HareketRows"].Select(h => S(h, "AY", "HARCAMA", "ODEME", "KALANLIMIT")));
    }

    /// <summary>
    /// Links user 5 to depo 1 only. A1 is incoming with 60 of 100 left, A2 is fully paid and in
    /// depo 2, and V1 is outgoing (ISGIRIS 0).
    /// </summary>
    private void Cekler() => _api.Sql(@"INSERT IGNORE INTO CEKISLEMTIPI VALUES (1, 'Portföy'), (2, 'Ciro');
        INSERT IGNORE INTO USER_DEPO (USERID, DEPOID) VALUES (5, 1);
        INSERT IGNORE INTO CEK (ID, ISGIRIS, CEKNO, DEPOID, BELGETARIHI, VADETARIHI, TUTAR, KALANTUTAR, ISLEMTIPI) VALUES
        (1, 1, 'A1', 1, '2020-01-10', '2020-03-10', 100, 60, 1), (2, 1, 'A2', 2, '2020-01-15', '2020-01-20', 200, 0, 1),
        (3, 0, 'V1', 1, '2020-01-20', '2020-04-01', 50, 50, 2)");

    [Fact]
    public async Task Cek_tarih_secimi_kullanici_deposu()
    {
        Cekler();
        // Filtering on BELGETARIHI admits all three January cheques, and user 5's depo link
        // removes A2.
        var r = await Al("CekRaporu?ilkTarih=2020-01-01&sonTarih=2020-01-31&isBelgeTarih=true&userID=5");
        Assert.Equal(new[] { "A1", "V1" }, r["HareketRows"].Select(h => (string)h["CEKNO"]));
        // Totals group by direction and ISLEMTIPI and sum the face TUTAR, so A1 counts 100, not
        // its remaining 60.
        Assert.Equal(new[] { "True 1 Portföy 100", "False 2 Ciro 50" }, r["TotalRows"].Select(t => S(t, "ISGIRIS", "ISLEMTIPI", "ISLEMTIPIACIKLAMA", "TUTAR")));
        // With isBelgeTarih=false the range applies to VADETARIHI, and only A2 falls due in
        // January.
        r = await Al("CekRaporu?ilkTarih=2020-01-01&sonTarih=2020-01-31&isBelgeTarih=false&userID=9");
        Assert.Equal("A2", (string)r["HareketRows"].Single()["CEKNO"]);
    }

    [Fact]
    public async Task Cek_ay_acik_cekler()
    {
        Cekler();
        // Totals are per due month and sum KALANTUTAR: A1 60 in March and V1 50 in April. A2 is
        // absent: nothing is left on it and it lies outside user 5's depo.
        var r = await Al("CekAyRaporu?userID=5");
        Assert.Equal(new[] { "Mart 2020 60", "Nisan 2020 50" }, r["TotalRows"].Select(t => S(t, "AYYIL", "TUTAR")));
        Assert.Equal(new[] { "A1", "V1" }, r["HareketRows"].Select(h => (string)h["CEKNO"]));
    }

    [Fact]
    public async Task Masraf_toplamlari()
    {
        _api.Sql(@"INSERT INTO MASRAFMERKEZI (ID, MASRAFMERKEZI) VALUES (1, 'Merkez'), (2, 'Şube');
        INSERT INTO MASRAFTIPI VALUES (1, 'Kira'), (2, 'Elektrik');
        INSERT INTO MASRAFHAREKETTIPI VALUES (1, 'Kasa'), (2, 'Banka');
        INSERT INTO MASRAFHAREKET (TIPID, MASRAFMERKEZIID, MASRAFTIPID, BELGETARIHI, TUTAR) VALUES (1, 1, 1, '2020-05-01', 100),
        (1, 1, 2, '2020-05-02', 40), (2, 2, 1, '2020-05-04', 30)");
        var r = await Al("MasrafRaporu?ilkTarih=2020-05-01&sonTarih=2020-05-31");
        // Rows group by TIPID and expense centre: Merkez 100 + 40 = 140 under type 1, and Şube 30
        // under type 2.
        Assert.Equal(new[] { "1 Merkez 140", "2 Şube 30" }, r["TotalRows"].Select(t => S(t, "TIPID", "MASRAFMERKEZI", "TUTAR")));
        // Kira appears twice, once per centre, rather than as one merged amount.
        Assert.Equal(new[] { "Kira 100", "Elektrik 40", "Kira 30" }, r["MasrafTotalRows"].Select(t => S(t, "MASRAFADI", "TUTAR")));
        // HAREKETTIPI is the MASRAFHAREKETTIPI name matching each movement's TIPID.
        Assert.Equal(new[] { "Kasa", "Kasa", "Banka" }, r["HareketRows"].Select(h => (string)h["HAREKETTIPI"]));
    }

    private void Firma()
    {
        // The reports are called without dates, so the seed is dated in the current year.
        // Previous-year rows supply opening stock and a payment outside the year.
        int y = DateTime.Today.Year;
        // Types 3 and 4 are the ISIADE rows, type 5 has no stock movement, and types 6/7 are URT
        // documents. Stock A costs 5 and B costs 2 by SONMALIYET, and POS item PLUNO 2 is stock B.
        _api.Sql($@"INSERT IGNORE INTO STOKGRUP (GRUPNO, GRUPADI) VALUES (1, 'Gıda'), (2, 'İçecek');
        INSERT IGNORE INTO STOK (ID, STOKKODU, PLUNO, GRUPTIPID, SONMALIYET, BARKOD) VALUES (1, 'A', 1, 1, 5, ''), (2, 'B', 2, 2, 2, '');
        INSERT IGNORE INTO HAREKETTIPI (ID, HAREKETTIPI, BELGETURU, GIRISCIKIS, STOKHAREKETI, ISIADE) VALUES (1, 'A', 'FAT', 'G', 1, 0),
        (2, 'S', 'FAT', 'C', 1, 0), (3, 'AI', 'FAT', 'C', 1, 1), (4, 'SI', 'FAT', 'G', 1, 1), (5, 'H', 'FAT', 'C', 0, 0), (6, 'U', 'URT', 'G', 1, 0), (7, 'US', 'URT', 'C', 1, 0);
        INSERT IGNORE INTO BELGE (ID, HAREKETTIPID, BELGEKODU, BELGETARIHI, KDVHARICTUTAR) VALUES (1, 1, 'B', '{y - 1}-06-01', 90), (2, 1, 'B', '{y}-01-10', 30),
        (3, 2, 'B', '{y}-01-15', 100), (4, 3, 'B', '{y}-01-16', 6), (5, 4, 'B', '{y}-01-17', 12), (6, 5, 'B', '{y}-01-20', 40), (7, 6, 'B', '{y}-01-21', 0), (8, 7, 'B', '{y}-01-21', 0);
        INSERT IGNORE INTO BELGEDETAY (ID, BELGEID, KALEMNO, STOKID, MIKTAR, TUTAR) VALUES (1, 1, 1, 1, 10, 50), (2, 1, 2, 2, 20, 40),
        (3, 2, 1, 1, 5, 30), (4, 3, 1, 1, 8, 100), (5, 4, 1, 1, 1, 6), (6, 5, 1, 1, 1, 12), (7, 7, 1, 1, 2, 0), (8, 8, 1, 2, 3, 0);
        INSERT IGNORE INTO POSDBFISMAIN (ID, SUBEKODU, KASAKODU, TARIH, SAAT, TUTAR, INDTUTAR) VALUES (1, 'S', 'K', '{y}-01-22', '10:00', 30, 6);
        INSERT IGNORE INTO POSDBFISDETAY (ID, FISID, SATIRNO, PLUNO, MIKTAR, TUTAR) VALUES (1, 1, 1, 2, 5, 30), (2, 1, 2, 0, 1, 6);
        INSERT IGNORE INTO MASRAFHAREKET (ID, TIPID, MASRAFMERKEZIID, MASRAFTIPID, BELGETARIHI, TUTAR) VALUES (100, 1, 1, 1, '{y}-01-25', 12);
        INSERT IGNORE INTO CARIHAREKET (ID, CARIID, ISLEMTURU, BELGETARIHI, ALACAK) VALUES (1, 1, 'TAH', '{y}-01-26', 80), (2, 1, 'ODM', '{y - 1}-12-26', 30)");
    }

    [Fact]
    public async Task Firma_aylik_gruplar()
    {
        Firma();
        var r = await Al("FirmaRaporu");
        // January sales are 100 - 12 + 40 = 128 from types 2, 4 and 5. Purchases are 30 - 6 = 24
        // from types 1 and 3. The TAH row gives 80 and the expense gives 12. The previous-year
        // purchase and ODM payment are left out.
        Assert.Equal(new[] { "1 1 Satışlar 128", "2 1 Alışlar 24", "3 1 Tahsilatlar 80", "5 1 Masraflar 12" }, r["FirmaGrupRows"].Select(g => S(g, "GENEL", "AY", "ACIKLAMA", "TUTAR")));
        // Return types carry negative amounts, and the collection appears under TIP 0.
        Assert.Equal(new[] { "1 2 100", "1 4 -12", "1 5 40", "2 1 30", "2 3 -6", "3 0 80", "5 1 12" }, r["FirmaDetayRows"].Select(d => S(d, "GENEL", "TIP", "TUTAR")));
    }

    [Fact]
    public async Task Kar_zarar_hesabi()
    {
        Firma();
        var r = await Al("FirmaKarZararSonMaliyetRaporu");
        var g = r["FirmaKarZararGrupRows"];
        // No stock moves after January, so month-end stock stays 69 through the current month.
        Assert.Equal(DateTime.Today.Month + " 69", S(g.Last(), "AY", "AYSONUSTOK"));
        // Opening stock is 10×5 + 20×2 = 90. Production in is 2 units of A at 5 = 10, and
        // production out is 3 units of B at 2 = 6. Stock plus purchases is 90 + 30 - 6 + 10 = 124,
        // and sales total 100 + 6 + 25 - 12 = 119. Closing stock is 9 A × 5 + 12 B × 2 = 69. Gross
        // profit is 119 - (124 - 69) = 64, and net is 64 + 40 service - 12 expense = 92.
        Assert.Equal("Ocak 90 30 6 10 124 100 6 25 12 119 69 64 40 12 92", S(g[0], "AYADI", "AYBASISTOK", "ALIS", "ALISIADE", "URETIMGIRIS", "AYBASISTOKVEALISTOPLAMI",
            "SATIS", "URETIMCIKIS", "POSSATIS", "SATISIADE", "SATISTOPLAMI", "AYSONUSTOK", "BRUTKAR", "HIZMETTUTAR", "MASRAFTUTAR", "NETKAR"));
        // The groups split the 64 gross profit. Gıda sells 100 - 12 = 88 and uses 84 - 45 = 39 of
        // stock, giving 49. İçecek sells 6 + 25 = 31 and uses 40 - 24 = 16, giving 15.
        Assert.Equal(new[] { "Gıda 49", "İçecek 15" }, r["FirmaKarZararDetayRows"].Where(d => (int)d["AY"] == 1).Select(d => S(d, "GRUPTIPI", "BRUTKAR")));
    }
}
