/*
 * Reads current-account data through stored procedures: account and group lists, an account
 * statement, and debt/credit and credit-risk reports. Each method maps its arguments to parameters
 * one to one and returns the procedure's rows as a list. The report methods take the user id from
 * the caller rather than from the signed-in user.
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
    public class CariServis : ServisTemel
    {
        public CariServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        /// <summary>
        /// Both filters may be null and are then sent as database NULL; how NULL affects the search
        /// is left to SP_CARI_LIST.
        /// </summary>
        public async Task<List<Cari>> GetCariList(string searchString, int? grupId)
        {
            var param = new DynamicParameters();
            param.Add("@SEARCHSTRING", searchString);
            param.Add("@GRUPID", grupId);
            return (await conn.QueryAsync<Cari>("SP_CARI_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        /// <summary>
        /// vadeOrtTip 1 dates and orders the movements by due date, any other value by document date.
        /// </summary>
        public async Task<List<CariHesapRow>> GetCariHesapEkstresi(int cariID, DateTime ilkTarih, DateTime sonTarih, int vadeOrtTip)
        {
            // vadeOrtTip is only forwarded; the dating and ordering described above happen in the
            // procedure.
            var param = new DynamicParameters();
            param.Add("@CARIID", cariID);
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@VADEORTTIP", vadeOrtTip);
            return (await conn.QueryAsync<CariHesapRow>("SP_CARI_HESAP_EKSTRESI", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<CariBorcAlacakRow>> GetCariBorcAlacakRaporu(int userID)
        {
            var param = new DynamicParameters();
            param.Add("@USERID", userID);
            return (await conn.QueryAsync<CariBorcAlacakRow>("SP_CARI_BORC_ALACAK_RAPORU", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        /// <summary>
        /// Sends the same single USERID parameter as the debt/credit report, but to a different
        /// procedure.
        /// </summary>
        public async Task<List<CariKrediRrow>> GetCariKrediRiskLimitiRaporu(int userID)
        {
            var param = new DynamicParameters();
            param.Add("@USERID", userID);
            return (await conn.QueryAsync<CariKrediRrow>("SP_CARI_KREDI_RISK_LIMITI_RAPORU", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        /// <summary>
        /// grupAdi is forwarded as is; a null name is sent as NULL.
        /// </summary>
        public async Task<List<CariGrup>> GetCariGrupList(string grupAdi)
        {
            var param = new DynamicParameters();
            param.Add("@GRUPADI", grupAdi);
            return (await conn.QueryAsync<CariGrup>("SP_CARI_GRUP_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }
    }
}
