/*
 * Serves finance reports under api/Finans through GET actions only. Each action forwards its query
 * parameters to the same-named FinansServis method on the UnitOfWork held by the base class. The
 * call runs as a lambda inside the base class's IslemYap, and the action returns the resulting
 * IslemSonucu. A JWT bearer token is required by the class-level Authorize attribute.
 */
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
        /// <summary>
        /// The injected UnitOfWork is passed to the base class, which exposes it to the actions as
        /// _u.
        /// </summary>
        public FinansController(UnitOfWork u) : base(u)
        { }

        /*Finans Rapor İşlemleri*/

        [HttpGet("GetKasaRaporu")]
        public async Task<IslemSonucu<KasaHareketRaporu>> GetKasaRaporu(DateTime ilkTarih, DateTime sonTarih, bool isPos)
        {
            // isPos is forwarded as a switch to the service; an omitted value binds as false.
            return await IslemYap<KasaHareketRaporu>(() => _u.FinansServis.GetKasaRaporu(ilkTarih, sonTarih, isPos));
        }

        [HttpGet("GetBankaRaporu")]
        public async Task<IslemSonucu<BankaHareketRaporu>> GetBankaRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            return await IslemYap<BankaHareketRaporu>(() => _u.FinansServis.GetBankaRaporu(ilkTarih, sonTarih));
        }

        [HttpGet("GetKrediKartRaporu")]
        public async Task<IslemSonucu<KrediKartRaporu>> GetKrediKartRaporu()
        {
            // This report takes no parameters, so every request makes the same service call.
            return await IslemYap<KrediKartRaporu>(() => _u.FinansServis.GetKrediKartRaporu());
        }

        [HttpGet("GetCekRaporu")]
        public async Task<IslemSonucu<CekRaporu>> GetCekRaporu(DateTime ilkTarih, DateTime sonTarih, bool isBelgeTarih, int userID)
        {
            // isBelgeTarih and userID are forwarded unchanged alongside the date range.
            return await IslemYap<CekRaporu>(() => _u.FinansServis.GetCekRaporu(ilkTarih, sonTarih, isBelgeTarih, userID));
        }

        [HttpGet("GetCekAyRaporu")]
        public async Task<IslemSonucu<CekAyRaporu>> GetCekAyRaporu(int userID)
        {
            // Only userID is sent, with no date range, unlike GetCekRaporu.
            return await IslemYap<CekAyRaporu>(() => _u.FinansServis.GetCekAyRaporu(userID));
        }

        [HttpGet("GetMasrafRaporu")]
        public async Task<IslemSonucu<MasrafRaporu>> GetMasrafRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            return await IslemYap<MasrafRaporu>(() => _u.FinansServis.GetMasrafRaporu(ilkTarih, sonTarih));
        }

        [HttpGet("GetFirmaRaporu")]
        public async Task<IslemSonucu<FirmaRaporu>> GetFirmaRaporu()
        {
            // Like GetKrediKartRaporu, this report and the next take no caller-supplied filter.
            return await IslemYap<FirmaRaporu>(() => _u.FinansServis.GetFirmaRaporu());
        }

        [HttpGet("GetFirmaKarZararSonMaliyetRaporu")]
        public async Task<IslemSonucu<FirmaKarZararMaliyetRaporu>> GetFirmaKarZararSonMaliyetRaporu()
        {
            return await IslemYap<FirmaKarZararMaliyetRaporu>(() => _u.FinansServis.GetFirmaKarZararSonMaliyetRaporu());
        }
    }
}
