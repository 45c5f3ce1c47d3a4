/*
 * Serves shared lookups and small writes: depots, price types, permission checks, users, cashiers,
 * tills and settings, each through one stored procedure. Most methods return the rows as a list.
 * DepoGuncelle writes a depot's coordinates and then sets the reply message, and YetkiKontrol
 * reads the signed-in user from U instead of taking an id.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class GenelServis : ServisTemel
    {
        public GenelServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public async Task<List<Depo>> GetDepoList(int userID, bool? isRapor)
        {
            var param = new DynamicParameters();
            param.Add("@USERID", userID);
            // isRapor may be null and is then sent as NULL.
            param.Add("@ISRAPOR", isRapor);
            return (await conn.QueryAsync<Depo>("SP_DEPO_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task DepoGuncelle(int depoid, string latitude, string longitude)
        {
            var param = new DynamicParameters();
            param.Add("@DEPOID", depoid);
            // Latitude and longitude travel as strings exactly as received; no parsing or range
            // check happens here.
            param.Add("@LATITUDE", latitude);
            param.Add("@LONGITUDE", longitude);
            await conn.ExecuteAsync("SP_DEPO_KONUM_GUNCELLE", param, commandType: CommandType.StoredProcedure);
            // Reached only if the procedure call did not throw, so a failed update never carries
            // this message.
            Basarili("OK");
        }

        public async Task<FiyatTipleri> GetFiyatTipList(string alisSatis, string gecerliFiyat)
        {
            var param = new DynamicParameters();
            param.Add("@ALISSATIS", alisSatis);
            param.Add("@GECERLIFIYAT", gecerliFiyat);
            var liste = await conn.QueryAsync<FiyatTipi>("SP_FIYATTIPI_LIST", param, commandType: CommandType.StoredProcedure);
            // The list is wrapped in FiyatTipleri under the lowercase fiyattipi property, which is
            // the name the JSON keeps.
            return new FiyatTipleri { fiyattipi = liste.ToList() };
        }

        public async Task<Yetki> YetkiKontrol(string formAdi)
        {
            var param = new DynamicParameters();
            param.Add("@USERID", U.AktifKullanici.Id);
            param.Add("@FORMADI", formAdi);
            // QuerySingleAsync throws unless the procedure returns exactly one row, so a missing
            // permission row surfaces as an exception rather than null.
            return await conn.QuerySingleAsync<Yetki>("SP_YETKI_KONTROL", param, commandType: CommandType.StoredProcedure);
        }

        public async Task<List<User>> GetUserList() =>
            (await conn.QueryAsync<User>("SP_USER_LIST", commandType: CommandType.StoredProcedure)).ToList();

        public async Task<List<Kasiyer>> GetKasiyerList() =>
            (await conn.QueryAsync<Kasiyer>("SP_KASIYER_LIST", commandType: CommandType.StoredProcedure)).ToList();

        public async Task<List<Kasa>> GetKasaList() =>
            (await conn.QueryAsync<Kasa>("SP_KASA_LIST", commandType: CommandType.StoredProcedure)).ToList();

        public async Task<List<SettingsResponse>> SettingsList(int recordcount, int id, string name)
        {
            var param = new DynamicParameters();
            param.Add("@RECORDCOUNT", recordcount);
            param.Add("@ID", id);
            param.Add("@NAME", name);
            return (await conn.QueryAsync<SettingsResponse>("SP_SETTINGS_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }
    }
}
