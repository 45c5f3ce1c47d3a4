/*
 * Exposes Cari endpoints under api/Cari, and only Bearer-authenticated callers can reach them.
 * Every action forwards its query parameters unchanged to one method of _u.CariServis, inside a
 * lambda given to the inherited IslemYap. Each returns the awaited IslemSonucu wrapping a list.
 * The constructor only hands the UnitOfWork to the base class, which supplies _u.
 */
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Net.WebSockets;
using System.Threading.Tasks;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class CariController : CyrirelCepRaporWebApiControllerTemel
    {
        public CariController(UnitOfWork u) : base(u)
        {

        }

        /// <summary>
        /// grupId is nullable but defaults to 0, so leaving it out sends 0 rather than null.
        /// searchString likewise defaults to an empty string.
        /// </summary>
        [HttpGet("GetCariList")]
        public async Task<IslemSonucu<List<Cari>>> GetCariList(string searchString = "", int? grupId = 0)
        {
            return await IslemYap(() => _u.CariServis.GetCariList(searchString, grupId));
        }

        [HttpGet("GetCariHesapEkstresi")]
        public async Task<IslemSonucu<List<CariHesapRow>>> GetCariHesapEkstresi(int cariID, DateTime ilkTarih, DateTime sonTarih, int vadeOrtTip)
        {
            return await IslemYap(() => _u.CariServis.GetCariHesapEkstresi(cariID, ilkTarih, sonTarih, vadeOrtTip));
        }

        [HttpGet("GetCariBorcAlacakRaporu")]
        public async Task<IslemSonucu<List<CariBorcAlacakRow>>> GetCariBorcAlacakRaporu(int userID)
        {
            return await IslemYap(() => _u.CariServis.GetCariBorcAlacakRaporu(userID));
        }

        [HttpGet("GetCariKrediRiskLimitiRaporu")]
        public async Task<IslemSonucu<List<CariKrediRrow>>> GetCariKrediRiskLimitiRaporu(int userID)
        {
            return await IslemYap(() => _u.CariServis.GetCariKrediRiskLimitiRaporu(userID));
        }

        /// <summary>
        /// Leaving out grupAdi passes an empty string, not null.
        /// </summary>
        [HttpGet("GetCariGrupList")]
        public async Task<IslemSonucu<List<CariGrup>>> GetCariGrupList(string grupAdi = "")
        {
            return await IslemYap(() => _u.CariServis.GetCariGrupList(grupAdi));
        }

    }
}
