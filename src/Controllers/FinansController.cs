using System;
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
    public class FinansController : CyrirelCepRaporWebApiControllerTemel
    {
        public FinansController(UnitOfWork u) : base(u)
        { }

        /*Finans Rapor İşlemleri*/

        [HttpGet("GetKasaRaporu")]
        public async Task<IslemSonucu<KasaHareketRaporu>> GetKasaRaporu(DateTime ilkTarih, DateTime sonTarih, bool isPos)
        {
            var ret = await IslemYap<KasaHareketRaporu>(() => _u.FinansServis.GetKasaRaporu(ilkTarih, sonTarih, isPos));
            return ret;
        }

        [HttpGet("GetBankaRaporu")]
        public async Task<IslemSonucu<BankaHareketRaporu>> GetBankaRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            var ret = await IslemYap<BankaHareketRaporu>(() => _u.FinansServis.GetBankaRaporu(ilkTarih, sonTarih));
            return ret;
        }

        [HttpGet("GetKrediKartRaporu")]
        public async Task<IslemSonucu<KrediKartRaporu>> GetKrediKartRaporu()
        {
            var ret = await IslemYap<KrediKartRaporu>(() => _u.FinansServis.GetKrediKartRaporu());
            return ret;
        }

        [HttpGet("GetCekRaporu")]
        public async Task<IslemSonucu<CekRaporu>> GetCekRaporu(DateTime ilkTarih, DateTime sonTarih, bool isBelgeTarih, int userID)
        {
            var ret = await IslemYap<CekRaporu>(() => _u.FinansServis.GetCekRaporu(ilkTarih, sonTarih, isBelgeTarih, userID));
            return ret;
        }

        [HttpGet("GetCekAyRaporu")]
        public async Task<IslemSonucu<CekAyRaporu>> GetCekAyRaporu(int userID)
        {
            var ret = await IslemYap<CekAyRaporu>(() => _u.FinansServis.GetCekAyRaporu(userID));
            return ret;
        }

        [HttpGet("GetMasrafRaporu")]
        public async Task<IslemSonucu<MasrafRaporu>> GetMasrafRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            var ret = await IslemYap<MasrafRaporu>(() => _u.FinansServis.GetMasrafRaporu(ilkTarih, sonTarih));
            return ret;
        }

        [HttpGet("GetFirmaRaporu")]
        public async Task<IslemSonucu<FirmaRaporu>> GetFirmaRaporu()
        {
            var ret = await IslemYap<FirmaRaporu>(() => _u.FinansServis.GetFirmaRaporu());
            return ret;
        }

        [HttpGet("GetFirmaKarZararSonMaliyetRaporu")]
        public async Task<IslemSonucu<FirmaKarZararMaliyetRaporu>> GetFirmaKarZararSonMaliyetRaporu()
        {
            var ret = await IslemYap<FirmaKarZararMaliyetRaporu>(() => _u.FinansServis.GetFirmaKarZararSonMaliyetRaporu());
            return ret;
        }
    }
}
