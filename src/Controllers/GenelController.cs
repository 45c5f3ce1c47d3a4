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
            var ret = await IslemYap<List<Depo>>(() => _u.GenelServis.GetDepoList(userID, isRapor));
            return ret;
        }

        [HttpPost("DepoGuncelle")]
        public async Task<IslemSonucu> DepoGuncelle(int depoid, string latitude, string longitude)
        {
            var ret = await IslemYap(() => _u.GenelServis.DepoGuncelle(depoid, latitude, longitude));
            return ret;
        }

        [HttpGet("GetFiyatTipList")]
        public async Task<IslemSonucu<FiyatTipleri>> GetFiyatTipList(string alisSatis, string gecerliFiyat)
        {
            var ret = await IslemYap<FiyatTipleri>(() => _u.GenelServis.GetFiyatTipList(alisSatis, gecerliFiyat));
            return ret;
        }

        [HttpGet("YetkiKontrol")]
        public async Task<IslemSonucu<Yetki>> YetkiKontrol(string formAdi)
        {
            var ret = await IslemYap<Yetki>(() => _u.GenelServis.YetkiKontrol(formAdi));
            return ret;
        }

        [HttpGet("GetUserList")]
        public async Task<IslemSonucu<List<User>>> GetUserList()
        {
            var ret = await IslemYap<List<User>>(() => _u.GenelServis.GetUserList());
            return ret;
        }

        [HttpGet("GetKasiyerList")]
        public async Task<IslemSonucu<List<Kasiyer>>> GetKasiyerList()
        {
            var ret = await IslemYap<List<Kasiyer>>(() => _u.GenelServis.GetKasiyerList());
            return ret;
        }

        [HttpGet("GetKasaList")]
        public async Task<IslemSonucu<List<Kasa>>> GetKasaList()
        {
            var ret = await IslemYap<List<Kasa>>(() => _u.GenelServis.GetKasaList());
            return ret;
        }

        [HttpGet("SettingsList")]
        public async Task<IslemSonucu<List<SettingsResponse>>> SettingsList(int recordcount, int id, string name)
        {
            var ret = await IslemYap<List<SettingsResponse>>(() => _u.GenelServis.SettingsList(recordcount, id, name));
            return ret;
        }

        [AllowAnonymous]
        [HttpGet("ApiVersion")]
        public string ApiVersion()
        {
            return "V2.0.3";
        }
    }
}
