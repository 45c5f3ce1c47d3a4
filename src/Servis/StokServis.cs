/*
 * Runs the stock report stored procedures through Dapper and maps their rows into report objects.
 * Each method builds its parameters and calls one procedure on the shared connection. For
 * multi-table reports, it reads the result sets in a fixed order into the matching row lists. No
 * command timeout is set here, so these calls use the default, unlike the 600 seconds in
 * PosServis.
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
    public class StokServis : ServisTemel
    {
        public StokServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        /// <summary>
        /// ISUSERSTOK marks the stock linked to userID in USER_STOK; userID 0 links none.
        /// </summary>
        public async Task<List<Stok>> GetStokList(int grupTipi, int userID)
        {
            var param = new DynamicParameters();
            param.Add("@GRUPTIPI", grupTipi);
            param.Add("@USERID", userID);
            return (await conn.QueryAsync<Stok>("SP_STOK_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<StokBilgiRaporu> GetStokBilgiRaporu(string kod, int userID)
        {
            var param = new DynamicParameters();
            param.Add("@KOD", kod);
            param.Add("@USERID", userID);
            // The reader is disposed when the method ends, after both sets have been read.
            using var db = await conn.QueryMultipleAsync("SP_STOK_BILGI_RAPORU", param, commandType: CommandType.StoredProcedure);
            // The procedure must return stock rows first and price rows second; reading out of
            // order would map columns onto the wrong type.
            return new StokBilgiRaporu { StokRows = (await db.ReadAsync<StokBilgiRow>()).ToList(), FiyatRows = (await db.ReadAsync<StokFiyatRow>()).ToList() };
        }

        public async Task<StokHareketRaporu> GetStokHareketRaporu(int stokID)
        {
            // Only the stock id is sent; this report takes no user.
            var param = new DynamicParameters();
            param.Add("@STOKID", stokID);
            using var db = await conn.QueryMultipleAsync("SP_STOK_HAREKET_RAPORU", param, commandType: CommandType.StoredProcedure);
            // Branch rows come first, movement rows second.
            return new StokHareketRaporu { SubeRows = (await db.ReadAsync<StokHareketSubeRow>()).ToList(), HareketRows = (await db.ReadAsync<StokHareketRow>()).ToList() };
        }

        public async Task<StokEnvanterRaporu> GetStokEnvanterRaporu(DateTime tarih, int fiyatTipID, int userID, int grupTipi, int? depoID)
        {
            var param = new DynamicParameters();
            // The date is passed with its time, unlike PosServis, which cuts dates to midnight.
            param.Add("@TARIH", tarih);
            param.Add("@FIYATTIPID", fiyatTipID);
            param.Add("@USERID", userID);
            param.Add("@GRUPTIPI", grupTipi);
            // A null depoID is sent as a database NULL.
            param.Add("@DEPOID", depoID);
            using var db = await conn.QueryMultipleAsync("SP_STOK_ENVANTER_RAPORU", param, commandType: CommandType.StoredProcedure);
            return new StokEnvanterRaporu { GrupRows = (await db.ReadAsync<StokEnvanterGrupRow>()).ToList(), DetayRows = (await db.ReadAsync<StokEnvanterDetayRow>()).ToList() };
        }

        public async Task<SatisAdetleriRaporu> GetSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int grupTipi, int userID)
        {
            // Both dates go as given, times included; the procedure decides which ends are
            // inclusive.
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@GRUPTIPI", grupTipi);
            param.Add("@USERID", userID);
            using var db = await conn.QueryMultipleAsync("SP_SATIS_ADETLERI_RAPORU", param, commandType: CommandType.StoredProcedure);
            // Three result sets are read in order: branch, group, then detail rows.
            return new SatisAdetleriRaporu
            {
                SubeRows = (await db.ReadAsync<SatisAdetSubeRow>()).ToList(),
                GrupRows = (await db.ReadAsync<SatisAdetGrupRow>()).ToList(),
                DetayRows = (await db.ReadAsync<SatisAdetDetayRow>()).ToList()
            };
        }

        public async Task<StokFiyatDegisimRaporu> GetStokFiyatDegisimRaporu(DateTime ilkTarih, DateTime sonTarih, int fiyatTipID, int userID)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@FIYATTIPID", fiyatTipID);
            param.Add("@USERID", userID);
            // The procedure returns a single result set, so QueryAsync is enough here.
            var rows = await conn.QueryAsync<StokFiyatDegisimRow>("SP_STOK_FIYAT_DEGISIM_RAPORU", param, commandType: CommandType.StoredProcedure);
            return new StokFiyatDegisimRaporu { Rows = rows.ToList() };
        }

        public async Task<List<StokGrup>> GetStokGrupList()
        {
            // Takes no parameters; every group row the procedure returns is listed.
            return (await conn.QueryAsync<StokGrup>("SP_STOK_GRUP_LIST", commandType: CommandType.StoredProcedure)).ToList();
        }
    }
}
