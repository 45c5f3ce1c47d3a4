/*
 * Runs the bill-related report procedures over the shared connection conn. Each method copies its
 * arguments into named parameters, calls one stored procedure and returns its rows as a list of
 * the matching entity. Dapper returns an empty list when the procedure yields no rows, and
 * database errors propagate to the caller.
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
    public class AdisyonServis : ServisTemel
    {
        public AdisyonServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        /// <summary>
        /// tip and adisyonDurumu are passed through unchanged; which values are valid is decided
        /// inside SP_ADISYON_KURYE_RAPORU.
        /// </summary>
        public async Task<List<AdisyonKuryeRaporuResult>> GetAdisyonKuryeRaporu(DateTime ilkTarih, DateTime sonTarih, int tip, int adisyonDurumu)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@TIP", tip);
            param.Add("@ADISYONDURUMU", adisyonDurumu);
            return (await conn.QueryAsync<AdisyonKuryeRaporuResult>("SP_ADISYON_KURYE_RAPORU", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        /// <summary>
        /// Second step of the courier report: the caller passes ADISYONID and ADISYONTIPI from a
        /// row returned by GetAdisyonKuryeRaporu.
        /// </summary>
        public async Task<List<AdisyonKuryeRaporDetayResult>> GetAdisyonKuryeRaporDetay(int adisyonId, int adisyonTipi)
        {
            var param = new DynamicParameters();
            param.Add("@ADISYONID", adisyonId);
            param.Add("@ADISYONTIPI", adisyonTipi);
            return (await conn.QueryAsync<AdisyonKuryeRaporDetayResult>("SP_ADISYON_KURYE_RAPOR_DETAY", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<AdisyonIkramReporResult>> GetAdisyonIkramRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            return (await conn.QueryAsync<AdisyonIkramReporResult>("SP_ADISYON_IKRAM_RAPORU", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        /// <summary>
        /// stokGrupNos, kasiyerNos and depoIds each travel as one text parameter, so several
        /// groups, cashiers or depots must already be packed into a single string in whatever form
        /// the procedure reads.
        /// </summary>
        public async Task<List<GarsonSatisAdetleriRaporResult>> GetGarsonSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int islemTipi, string stokGrupNos, string kasiyerNos, string depoIds)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@ISLEMTIPI", islemTipi);
            param.Add("@STOKGRUPNOS", stokGrupNos);
            param.Add("@KASIYERNOS", kasiyerNos);
            param.Add("@DEPOIDS", depoIds);
            return (await conn.QueryAsync<GarsonSatisAdetleriRaporResult>("SP_ADISYON_GARSON_SATIS_ADETLERI", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<RestowayGunSonuRaporResult>> GetRestowayGunSonuRaporu(DateTime ilkTarih, DateTime sonTarih, int kasaNo)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@KASANO", kasaNo);
            // kasaNo is sent as a plain int alongside the date range; unlike the due-date filters
            // it has no null form.
            return (await conn.QueryAsync<RestowayGunSonuRaporResult>("SP_ADISYON_GUN_SONU", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<GetFaturaVadeRaporResult>> GetFaturaVadeRaporu(FaturaVadeRaporRequest faturaVadeRaporRequest)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", faturaVadeRaporRequest.ILKTARIH);
            param.Add("@SONTARIH", faturaVadeRaporRequest.SONTARIH);
            // A null CARIID or DEPOID goes to the procedure as database NULL.
            param.Add("@CARIID", faturaVadeRaporRequest.CARIID);
            param.Add("@DEPOID", faturaVadeRaporRequest.DEPOID);
            return (await conn.QueryAsync<GetFaturaVadeRaporResult>("SP_ADISYON_FATURA_VADE", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<GetMasrafMerkezResult>> GetMasrafMerkezRaporu()
        {
            // Sends no parameters, so the rows depend only on the procedure.
            return (await conn.QueryAsync<GetMasrafMerkezResult>("SP_ADISYON_MASRAFMERKEZI_LIST", commandType: CommandType.StoredProcedure)).ToList();
        }
    }
}
