/*
 * Provides Depo, FiyatTipleri, User, Kasiyer, Kasa and SettingsResponse lookups under api/Genel,
 * plus a Yetki check, a Depo coordinate update and a version string. Every action except
 * ApiVersion passes a lambda that calls GenelServis on the shared UnitOfWork to the base class's
 * IslemYap and returns its IslemSonucu. The class requires a JWT bearer token, and ApiVersion
 * alone opts out of that requirement.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = JwtBearerDefaults.AuthenticationScheme)]
    public class GenelController : CyrirelCepRaporWebApiControllerTemel
    {
        public GenelController(UnitOfWork u) : base(u)
        { }

        [HttpGet("GetDepoList")]
        public async Task<IslemSonucu<List<Depo>>> GetDepoList(int userID, bool? isRapor)
        {
            // isRapor is nullable, so when callers omit it the service receives null rather than
            // false.
            return await IslemYap<List<Depo>>(() => _u.GenelServis.GetDepoList(userID, isRapor));
        }

        [HttpPost("DepoGuncelle")]
        public async Task<IslemSonucu> DepoGuncelle(int depoid, string latitude, string longitude)
        {
            // On this POST, depoid, latitude and longitude are simple values, so they bind from
            // the query string. The coordinates are forwarded as strings with no parsing or range
            // check here.
            return await IslemYap(() => _u.GenelServis.DepoGuncelle(depoid, latitude, longitude));
        }

        [HttpGet("GetFiyatTipList")]
        public async Task<IslemSonucu<FiyatTipleri>> GetFiyatTipList(string alisSatis, string gecerliFiyat)
        {
            return await IslemYap<FiyatTipleri>(() => _u.GenelServis.GetFiyatTipList(alisSatis, gecerliFiyat));
        }

        [HttpGet("YetkiKontrol")]
        public async Task<IslemSonucu<Yetki>> YetkiKontrol(string formAdi)
        {
            // Only formAdi is sent; unlike GetDepoList, no userID is passed.
            return await IslemYap<Yetki>(() => _u.GenelServis.YetkiKontrol(formAdi));
        }

        [HttpGet("GetUserList")]
        public async Task<IslemSonucu<List<User>>> GetUserList()
        {
            return await IslemYap<List<User>>(() => _u.GenelServis.GetUserList());
        }

        [HttpGet("GetKasiyerList")]
        public async Task<IslemSonucu<List<Kasiyer>>> GetKasiyerList()
        {
            return await IslemYap<List<Kasiyer>>(() => _u.GenelServis.GetKasiyerList());
        }

        [HttpGet("GetKasaList")]
        public async Task<IslemSonucu<List<Kasa>>> GetKasaList()
        {
            return await IslemYap<List<Kasa>>(() => _u.GenelServis.GetKasaList());
        }

        [HttpGet("SettingsList")]
        public async Task<IslemSonucu<List<SettingsResponse>>> SettingsList(int recordcount, int id, string name)
        {
            // recordcount, id and name are forwarded unchanged. Omitted ints bind as 0 and an
            // omitted name binds as null.
            return await IslemYap<List<SettingsResponse>>(() => _u.GenelServis.SettingsList(recordcount, id, name));
        }

        /// <summary>
        /// AllowAnonymous overrides the class-level Authorize, so clients can read the version
        /// without a token. The value is a literal and changes only by editing it here.
        /// </summary>
        [AllowAnonymous]
        [HttpGet("ApiVersion")]
        public string ApiVersion()
        {
            return "V2.0.3";
        }
    }
}
