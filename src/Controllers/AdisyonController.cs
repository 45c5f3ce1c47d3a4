/*
 * Exposes the Adisyon report endpoints under api/Adisyon. Because the Authorize attribute sits on
 * the class, every action requires a Bearer-authenticated caller. Each action reads its inputs
 * from the request and wraps one call to _u.AdisyonServis in a lambda. It hands that lambda to the
 * inherited IslemYap and awaits the IslemSonucu it returns. The constructor passes the UnitOfWork
 * to the base class, which is where _u comes from.
 */
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class AdisyonController : CyrirelCepRaporWebApiControllerTemel
    {
        /// <summary>
        /// Hands the injected UnitOfWork to the base constructor, and every action reaches its
        /// service through that object.
        /// </summary>
        public AdisyonController(UnitOfWork u) : base(u)
        {

        }

        [HttpGet("GetAdisyonKuryeRaporu")]
        public async Task<IslemSonucu<List<AdisyonKuryeRaporuResult>>> GetAdisyonKuryeRaporu(DateTime ilkTarih, DateTime sonTarih, int tip, int adisyonDurumu)
        {
            // The lambda defers the service call, so it runs only when IslemYap invokes it, and
            // the four filter values go through unchanged.
            return await IslemYap(() => _u.AdisyonServis.GetAdisyonKuryeRaporu(ilkTarih, sonTarih, tip, adisyonDurumu));
        }

        [HttpGet("GetAdisyonKuryeRaporDetay")]
        public async Task<IslemSonucu<List<AdisyonKuryeRaporDetayResult>>> GetAdisyonKuryeRaporDetay(int adisyonId, int adisyonTipi)
        {
            return await IslemYap(() => _u.AdisyonServis.GetAdisyonKuryeRaporDetay(adisyonId, adisyonTipi));
        }

        [HttpGet("GetAdisyonIkramRaporu")]
        public async Task<IslemSonucu<List<AdisyonIkramReporResult>>> GetAdisyonIkramRaporu(DateTime ilkTarih, DateTime sonTarih)
        {
            return await IslemYap(() => _u.AdisyonServis.GetAdisyonIkramRaporu(ilkTarih, sonTarih));
        }

        [HttpGet("GetGarsonSatisAdetleriRaporu")]
        public async Task<IslemSonucu<List<GarsonSatisAdetleriRaporResult>>> GetGarsonSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int islemTipi, string stokGrupNos, string kasiyerNos, string depoIds)
        {
            // The three string arguments are forwarded as single strings and are not split or
            // checked here.
            return await IslemYap(() => _u.AdisyonServis.GetGarsonSatisAdetleriRaporu(ilkTarih, sonTarih, islemTipi, stokGrupNos, kasiyerNos, depoIds));
        }
        [HttpGet("GetRestowayGunSonuRaporu")]
        public async Task<IslemSonucu<List<RestowayGunSonuRaporResult>>> GetRestowayGunSonuRaporu(DateTime ilkTarih, DateTime sonTarih, int kasaNo)
        {
            return await IslemYap(() => _u.AdisyonServis.GetRestowayGunSonuRaporu(ilkTarih, sonTarih, kasaNo));
        }

        /// <summary>
        /// The FromBody attribute makes the whole FaturaVadeRaporRequest come from the request
        /// body, which is why this report uses POST.
        /// </summary>
        [HttpPost("GetFaturaVadeRaporu")]
        public async Task<IslemSonucu<List<GetFaturaVadeRaporResult>>> GetFaturaVadeRaporu([FromBody] FaturaVadeRaporRequest faturaVadeRaporRequest)
        {
            return await IslemYap(() => _u.AdisyonServis.GetFaturaVadeRaporu(faturaVadeRaporRequest));
        }

        [HttpGet("GetMasrafMerkeziList")]
        public async Task<IslemSonucu<List<GetMasrafMerkezResult>>> GetMasrafMerkeziList()
        {
            // Takes no filters and forwards to GetMasrafMerkezRaporu, whose name differs from this
            // route's.
            return await IslemYap(() => _u.AdisyonServis.GetMasrafMerkezRaporu());
        }
    }
}
