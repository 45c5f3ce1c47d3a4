/*
 * Each public report calls Fisler, which runs SP_POS_FIS_LIST and assembles FIS objects through
 * FisOlustur. The report then hands those receipts to a result class, together with lookup lists
 * fetched by Liste. Every report reads its receipts afresh, and nothing is cached between calls.
 * Stoklar depends on the signed-in user from the UnitOfWork.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    /// <summary>
    /// Point-of-sale reports: the receipts of the time window are read as POSDBFISMAIN/DETAY/ODEME
    /// rows, turned into FIS objects and fed to the report classes, which build the figures.
    /// </summary>
    public class PosServis : ServisTemel
    {
        public PosServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<Sube>> GetSubeList() => Liste<Sube>("SP_POS_SUBE_LIST");

        /// <summary>
        /// With isDetay 1, the user's stocks are loaded and the receipts are attached as FisList.
        /// Any other value passes an empty stock list and leaves FisList unset.
        /// </summary>
        public async Task<PosSubeKasaRaporuResult> GetPosSubeKasaRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, int isDetay)
        {
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya);
            // Register totals are built once; SubeTutarList below is derived from them rather than
            // from the receipts again.
            var kasalar = KasaTutarlari(fisler, await Liste<ODEMETIPI>("SP_POS_ODEMETIPI_LIST"));
            var rapor = new PosSubeKasaRaporuResult(isDetay == 1 ? await Stoklar() : new List<Stok>());
            rapor.KasaTutarList = kasalar;
            rapor.SubeTutarList = kasalar.GetSubeTutarList();
            if (isDetay == 1)
                rapor.FisList = new FisList { ROWS = fisler };
            return rapor;
        }

        public async Task<PosOdemeTipRaporuResult> GetOdemeTipRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya);
            var tipler = await Liste<ODEMETIPI>("SP_POS_ODEMETIPI_LIST");
            var odemeler = new OdemeBilgisiList(tipler);
            fisler.ForEach(odemeler.ADDROW);
            return new PosOdemeTipRaporuResult { subeTutarList = KasaTutarlari(fisler, tipler).GetSubeTutarList(), odemeBilgisiList = odemeler };
        }

        public async Task<PosMusteriSatislariResult> GetPosMusteriSatislariRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya);
            var rapor = new PosMusteriSatislariResult(await Liste<ODEMETIPI>("SP_POS_ODEMETIPI_LIST"), await Stoklar(), await Liste<Cari>("SP_POS_CARI_LIST"));
            // Only receipts with a non-empty customer code reach the report. The result class gets
            // payment types, stocks and customers up front.
            fisler.Where(f => !string.IsNullOrEmpty(f.CARIKODU)).ToList().ForEach(rapor.AddFis);
            return rapor;
        }

        public async Task<PosIptalFisleriResult> GetPosIptalFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya);
            var rapor = new PosIptalFisleriResult(await Stoklar(), await GetSubeList());
            // The match on "BIP" is exact and case-sensitive.
            fisler.Where(f => f.BELGETIPI == "BIP").ToList().ForEach(rapor.AddFis);
            return rapor;
        }

        public async Task<PosIndirimFisleriResult> GetPosIndirimFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya);
            var rapor = new PosIndirimFisleriResult(await Stoklar(), await GetSubeList());
            fisler.ForEach(rapor.AddFis);
            return rapor;
        }

        /// <summary>
        /// siralama 1 orders the rows by amount, any other value by quantity, largest first; user-stock
        /// mode is on when the signed-in user has stocks linked (USER_STOK).
        /// </summary>
        public async Task<PosSatisAdetleriResult> GetPosSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, string subeKodu, int siralama, int grupTipi, int altGrupTipi)
        {
            // Only this report narrows the receipts to a branch; the others leave subeKodu null.
            var fisler = await Fisler(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya, subeKodu);
            var stoklar = await Stoklar();
            var rapor = new PosSatisAdetleriResult(stoklar);
            // One stock row marked ISUSERSTOK is enough to switch the whole report into user-stock
            // mode.
            var isUserStok = stoklar.Any(s => s.ISUSERSTOK);
            fisler.ForEach(f => rapor.AddFis(f, isUserStok));
            // The filters run after every receipt has been added, so rows are built from
            // everything and then trimmed; 0 disables a filter. Example: grupTipi 3 with
            // altGrupTipi 0 keeps every group-3 row, whatever its subgroup.
            rapor.SatisRows = rapor.SatisRows.Where(r => (grupTipi == 0 || r.GRUPTIPID == grupTipi) && (altGrupTipi == 0 || r.ALTGRUPTIPID == altGrupTipi))
                .OrderByDescending(r => siralama == 1 ? r.TUTAR : r.MIKTAR).ToList();
            rapor.GrupRows = rapor.GrupRows.Where(r => (grupTipi == 0 || r.GRUPTIPID == grupTipi) && (altGrupTipi == 0 || r.ALTGRUPTIPID == altGrupTipi))
                .OrderByDescending(r => siralama == 1 ? r.TUTAR : r.MIKTAR).ToList();
            return rapor;
        }

        public Task<List<PosSubeKasaRaporuResult.PosXZLogResult>> GetPosXZLog() => Liste<PosSubeKasaRaporuResult.PosXZLogResult>("SP_POS_XZ_LOG");

        /// <summary>
        /// Runs a stored procedure with a 600-second timeout and materialises the rows; a null
        /// param sends no parameters.
        /// </summary>
        async Task<List<T>> Liste<T>(string sp, DynamicParameters param = null) =>
            (await conn.QueryAsync<T>(sp, param, commandTimeout: 600, commandType: CommandType.StoredProcedure)).ToList();

        Task<List<Stok>> Stoklar()
        {
            var param = new DynamicParameters();
            // The id claim is a string and must parse as an int. With no signed-in user,
            // AktifKullanici is null and this line throws.
            param.Add("@USERID", Convert.ToInt32(U.AktifKullanici.Id));
            return Liste<Stok>("SP_POS_STOK_LIST", param);
        }

        static KasaTutarList KasaTutarlari(List<FIS> fisler, List<ODEMETIPI> tipler)
        {
            var kasalar = new KasaTutarList(tipler);
            fisler.ForEach(kasalar.ADDKASATUTAR);
            return kasalar;
        }

        async Task<List<FIS>> Fisler(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, string subeKodu = null)
        {
            var param = new DynamicParameters();
            // Dates are cut to midnight. The time range travels separately as the ilkSaat and
            // sonSaat strings, with isVardiya alongside.
            param.Add("@ILKTARIH", ilkTarih.Date);
            param.Add("@SONTARIH", sonTarih.Date);
            param.Add("@ILKSAAT", ilkSaat);
            param.Add("@SONSAAT", sonSaat);
            param.Add("@ISVARDIYA", isVardiya);
            param.Add("@SUBEKODU", subeKodu);
            // The procedure returns four result sets, which must be read in this order: registers,
            // receipt headers, lines, payments.
            using var db = await conn.QueryMultipleAsync("SP_POS_FIS_LIST", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            var kasalar = db.Read<KASA>().ToList();
            var basliklar = db.Read<POSDBFISMAIN>().ToList();
            // Lines and payments are grouped by FISID. A lookup gives an empty sequence for a
            // missing key, so a receipt with no lines or payments still builds.
            var satirlar = db.Read<POSDBFISDETAY>().ToLookup(d => d.FISID);
            var odemeler = db.Read<POSDBFISODEME>().ToLookup(o => o.FISID);
            // The register is matched on both KASAKODU and SUBEKODU. When none matches, kasa is
            // null and FisOlustur leaves KASANO null and KASATIPI 0.
            return basliklar.Select(m => FisOlustur(m, kasalar.Find(k => k.KASAKODU == m.KASAKODU && k.SUBEKODU == m.SUBEKODU), satirlar[m.ID], odemeler[m.ID])).ToList();
        }

        /// <summary>
        /// Sale lines go in net of their own discount and surcharge, which the line's INDIRIMROW and
        /// ARTIRIMROW keep; the receipt's own ones go to the FIS's rows. FisIndirimTutari (FatIndirimTutari
        /// for an invoice) is the line and subtotal discounts together. FISTUTARI is set last.
        /// </summary>
        static FIS FisOlustur(POSDBFISMAIN m, KASA kasa, IEnumerable<POSDBFISDETAY> satirlar, IEnumerable<POSDBFISODEME> odemeler)
        {
            var fis = new FIS { BELGETIPI = m.BELGETIPI, KASANO = kasa?.KASANO, KASATIPI = kasa?.KASATIPI ?? 0, SUBEKODU = m.SUBEKODU, TARIH = m.TARIH,
                SAAT = m.SAAT, CARIKODU = m.CARIKODU, BELGENO = m.BELGEKODU, KASIYERNO = m.KASIYERKODU };
            // The discount total starts from the header's INDTUTAR and gains the INDTUTAR of each
            // non-voided line below.
            var indirim = m.INDTUTAR;
            foreach (var d in satirlar)
            {
                // Example: TUTAR 100, INDTUTAR 10 and ARTTUTAR 5 give net 95; the gross TUTAR is
                // passed alongside.
                var net = d.TUTAR - d.INDTUTAR + d.ARTTUTAR;
                // Lines of TIP "I" go to IPTALSATISROW and skip the discount bookkeeping, so a
                // voided line's discount is added to no total.
                if (d.TIP == "I")
                {
                    fis.IPTALSATISROW(d.PLUNO, d.BARKOD, d.DEPARTMAN, d.MIKTAR, net, d.TUTAR);
                    continue;
                }
                var satir = fis.ADDSATISROW(d.PLUNO, d.BARKOD, d.DEPARTMAN, d.MIKTAR, net, d.TUTAR);
                satir.INDIRIMROW.INDIRIMTUTARI += d.INDTUTAR;
                satir.ARTIRIMROW.ARTIRIMTUTARI += d.ARTTUTAR;
                fis.ISSATIRINDIRIM |= d.INDTUTAR > 0;
                // Example: a header INDTUTAR of 20 and lines with 10 and 5 give indirim 35.
                indirim += d.INDTUTAR;
            }
            // The receipt's own rows take only the header values; line discounts stay on each
            // line's rows.
            fis.INDIRIMROW.INDIRIMTUTARI = m.INDTUTAR;
            fis.ARTIRIMROW.ARTIRIMTUTARI = m.ARTTUTAR;
            fis.ISARATOPLAMINDIRIM = m.INDTUTAR > 0;
            if (fis.BELGETIPI == "FAT")
                fis.FatIndirimTutari = indirim;
            else
                fis.FisIndirimTutari = indirim;
            fis.ODEMEROWS.AddRange(odemeler.Select(o => new ODEMEROW { KREDINO = o.KREDINO, TUTAR = o.TUTAR }));
            // The receipt total comes from the header's TUTAR, not from summing the lines or
            // payments.
            fis.FISTUTARI = m.TUTAR;
            return fis;
        }
    }
}
