/*
 * Runs the cash, bank, credit card, cheque, expense and company reports. Each method sends its
 * filters, opens one QueryMultipleAsync and reads the procedure's result sets in a fixed order
 * into a report object, totals first and movements after. The Read calls must follow the order in
 * which the procedure returns its sets. Every call allows 600 seconds before timing out, and the
 * reader is disposed when the method returns.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class FinansServis : ServisTemel
    {
        public FinansServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        /// <summary>
        /// isPos is forwarded unchanged; its effect lies in SP_KASA_HAREKET_RAPORU.
        /// </summary>
        public async Task<KasaHareketRaporu> GetKasaRaporu(DateTime ilkTarih, DateTime sonTarih, bool isPos)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@ISPOS", isPos);

            using var db = await conn.QueryMultipleAsync("SP_KASA_HAREKET_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new KasaHareketRaporu { TotalRows = db.Read<KasaHareketTotalRow>().ToList(), HareketRows = db.Read<KasaHareketRow>().ToList() };
        }

        public async Task<BankaHareketRaporu> GetBankaRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);

            // Unlike the cash report there is no POS switch; only the date range is sent.
            using var db = await conn.QueryMultipleAsync("SP_BANKA_HAREKET_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new BankaHareketRaporu { TotalRows = db.Read<BankaHareketTotalRow>().ToList(), HareketRows = db.Read<BankaHareketRow>().ToList() };
        }

        public async Task<KrediKartRaporu> GetKrediKartRaporu()
        {
            // Passing null sends no parameters; with no date range given, the procedure alone
            // decides which rows appear.
            using var db = await conn.QueryMultipleAsync("SP_KREDIKART_RAPORU", null, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new KrediKartRaporu { TotalRows = db.Read<KrediKartTotalRow>().ToList(), HareketRows = db.Read<KredKartHareketRow>().ToList() };
        }

        /// <summary>
        /// isBelgeTarih and userID go along with the date range; which date the range applies to is
        /// decided by the procedure from isBelgeTarih.
        /// </summary>
        public async Task<CekRaporu> GetCekRaporu(DateTime ilkTarih, DateTime sonTarih, bool isBelgeTarih, int userID)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@ISBELGETARIH", isBelgeTarih);
            param.Add("@USERID", userID);

            using var db = await conn.QueryMultipleAsync("SP_CEK_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new CekRaporu { TotalRows = db.Read<CekTotalRow>().ToList(), HareketRows = db.Read<CekHareketRow>().ToList() };
        }

        /// <summary>
        /// Only the user id is sent, with no date range.
        /// </summary>
        public async Task<CekAyRaporu> GetCekAyRaporu(int userID)
        {
            var param = new DynamicParameters();
            param.Add("@USERID", userID);

            using var db = await conn.QueryMultipleAsync("SP_CEK_AY_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new CekAyRaporu { TotalRows = db.Read<CekAyTotalRow>().ToList(), HareketRows = db.Read<CekAyHareketRow>().ToList() };
        }

        public async Task<MasrafRaporu> GetMasrafRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);

            using var db = await conn.QueryMultipleAsync("SP_MASRAF_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            // Three result sets are read here: overall totals, per-expense totals and movement
            // rows. Adding or reordering a set in the procedure means changing these reads.
            return new MasrafRaporu
            {
                TotalRows = db.Read<TotalRow>().ToList(),
                MasrafTotalRows = db.Read<MasrafTotalRow>().ToList(),
                HareketRows = db.Read<MasrafHareketRow>().ToList()
            };
        }

        public async Task<FirmaRaporu> GetFirmaRaporu()
        {
            // Reads group rows then detail rows, with no parameters sent.
            using var db = await conn.QueryMultipleAsync("SP_FIRMA_RAPORU", null, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new FirmaRaporu { FirmaGrupRows = db.Read<FirmaGrupRow>().ToList(), FirmaDetayRows = db.Read<FirmaDetayRow>().ToList() };
        }

        public async Task<FirmaKarZararMaliyetRaporu> GetFirmaKarZararSonMaliyetRaporu()
        {
            // Same two-set pattern as the company report, run against the profit-and-loss
            // procedure.
            using var db = await conn.QueryMultipleAsync("SP_FIRMA_KARZARAR_SONMALIYET_RAPORU", null, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new FirmaKarZararMaliyetRaporu
            {
                FirmaKarZararGrupRows = db.Read<FirmaKarZararGrupRow>().ToList(),
                FirmaKarZararDetayRows = db.Read<FirmaKarZararDetayRow>().ToList()
            };
        }
    }
}
