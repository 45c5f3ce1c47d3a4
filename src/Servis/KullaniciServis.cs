/*
 * Handles user sign-in, user lookup, per-day activity reports and device registration by calling
 * stored procedures through Dapper on the connection held by the base class. Login and
 * GetKullanici both call the same user-list procedure with different parameters. Login also asks
 * U.JwtTokenServis for a token for the matched user. UpdateDevice writes to the row of
 * U.AktifKullanici and reports its outcome through Basarili or Hata rather than returning a value.
 */
using TallaTia.DTO;
using TallaTia.Entities;
using TallaTia.Helpers;
using TallaTia.Servis;
using Dapper;
using Enums;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace TallaTia.Servis
{
    public class KullaniciServis : ServisTemel
    {
        IConfiguration _config;
        public KullaniciServis(UnitOfWork u, IConfiguration config, IDbConnection connection, JwtSecenekleri jwtSecenekleri) : base(u, config, connection)
        {
            _config = config;
        }

        /// <summary>
        /// Three outcomes: NotAllowed with the user and no token when the first match is inactive;
        /// Failed with the user when token creation gives null or empty; Failed with a null user
        /// when no row matches.
        /// </summary>
        public (SignInResult result, Kullanici kullanici, string token) Login(string kod, string sifre ) {
            var param = new DynamicParameters();
            param.Add("@USERCODE", kod);
            param.Add("@PASSWORD", sifre);

            // Only the first returned row is used below, even if the code and password match
            // several users.
            List<Kullanici> kullanici = conn.Query<Kullanici>("SP_USER_MAIN_LIST", param, commandTimeout: 600, commandType: CommandType.StoredProcedure).ToList();
            if (kullanici.Count>0)
            {
                if (!kullanici[0].AKTIF) {
                    return (SignInResult.NotAllowed, kullanici[0], null);
                }
                string token = U.JwtTokenServis.Olustur(kullanici[0]);
                if (string.IsNullOrEmpty(token))  
                {
                    return (SignInResult.Failed, kullanici[0], null);
                }
                return (SignInResult.Success, kullanici[0], token);
            }
            return (SignInResult.Failed, null, null);
        }
        public List<Kullanici> GetKullanici(string id, string kod ) {

            var param = new DynamicParameters();
            // A non-empty id wins, so id "5" with kod "abc" sends only @ID; the code is sent only
            // when id is null or empty.
            if (!string.IsNullOrEmpty(id))
            {
                param.Add("@ID", id);

            }
            else {
                param.Add("@USERCODE", kod);
            }

            var values = conn.Query<Kullanici>("SP_USER_MAIN_LIST", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            // An empty result gives null, not an empty list, so callers must check for null.
            if (values.ToList().Count<=0 ) {
                return null;
            }
            return values.ToList();
        }
        public async Task<KullaniciLogRaporu> GetKullaniciLogRaporu(DateTime tarih, int userID )
        {
            var param = new DynamicParameters();
            param.Add("@TARIH", tarih);
            param.Add("@USERID", userID);

            using var db = await conn.QueryMultipleAsync("SP_MOBILE_LOG_REPORT", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);

            // The reads must follow the order of the procedure's result sets (totals, form rows,
            // then log rows), and all three happen before the reader is disposed.
            return new KullaniciLogRaporu
            {
                TotalRows = db.Read<KullaniciTotalRow>().ToList(),
                FormRows = db.Read<KullaniciFormRow>().ToList(),
                LogRows = db.Read<KullaniciLogRow>().ToList()
            };
        }

        public async Task UpdateDevice(UpdateDevice device) {

            try
            {
                var param = new DynamicParameters();
                // The row updated is always the signed-in user's, never one named in the request.
                param.Add("@ID", U.AktifKullanici.Id);
                param.Add("@DEVICEID", device.DeviceId);
                param.Add("@ISANDROID", device.IsAndroid);
                param.Add("@DEVICESDK", device.DeviceSdk);
                param.Add("@DEVICESDK2", device.DeviceSdk2);

                await conn.ExecuteAsync("SP_USER_MAIN_DEVICE_UPDATE", param, commandType: CommandType.StoredProcedure);
                Basarili("OK");
            }
            catch (System.Exception ex)
            {
                Hata(ex.Message);
            }
        }
    }
}
