/*
 * Serves Stok lists and reports as bearer-protected GET endpoints under api/Stok. Each action
 * passes its query values unchanged to a _u.StokServis method through the base class's async
 * IslemYap and returns the IslemSonucu it builds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class StokController : CyrirelCepRaporWebApiControllerTemel
    {
        public StokController(UnitOfWork u) : base(u)
        {
        }

        [HttpGet("GetStokList")]
        public async Task<IslemSonucu<List<Stok>>> GetStokList(int grupTipi=0)
        {
            // grupTipi defaults to 0 when the query omits it, and this endpoint always passes 0 as
            // the second argument to GetStokList.
            return await IslemYap<List<Stok>>(() => _u.StokServis.GetStokList(grupTipi,0));
        }

        [HttpGet("GetStokBilgiRaporu")]
        public async Task<IslemSonucu<StokBilgiRaporu>> GetStokBilgiRaporu(string kod, int userID)
        {
            // This report looks up the stock by the kod string, while GetStokHareketRaporu takes a
            // numeric stokID.
            return await IslemYap(() => _u.StokServis.GetStokBilgiRaporu(kod, userID));
        }

        [HttpGet("GetStokHareketRaporu")]
        public async Task<IslemSonucu<StokHareketRaporu>> GetStokHareketRaporu(int stokID)
        {
            return await IslemYap(() => _u.StokServis.GetStokHareketRaporu(stokID));
        }

        [HttpGet("GetStokEnvanterRaporu")]
        public async Task<IslemSonucu<StokEnvanterRaporu>> GetStokEnvanterRaporu(DateTime tarih, int fiyatTipID, int userID, int grupTipi, int? depoID)
        {
            // depoID is nullable, so leaving it out of the query passes null to the service.
            return await IslemYap(() => _u.StokServis.GetStokEnvanterRaporu(tarih, fiyatTipID, userID, grupTipi, depoID));
        }


        [HttpGet("GetSatisAdetleriRaporu")]
        public async Task<IslemSonucu<SatisAdetleriRaporu>> GetSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int grupTipi, int userID)
        {
            return await IslemYap(() => _u.StokServis.GetSatisAdetleriRaporu(ilkTarih, sonTarih, grupTipi, userID));
        }

        [HttpGet("GetStokFiyatDegisimRaporu")]
        public async Task<IslemSonucu<StokFiyatDegisimRaporu>> GetStokFiyatDegisimRaporu(DateTime ilkTarih, DateTime sonTarih, int fiyatTipID, int userID)
        {
            return await IslemYap(() => _u.StokServis.GetStokFiyatDegisimRaporu(ilkTarih, sonTarih, fiyatTipID, userID));
        }

        [HttpGet("GetStokGrupList")]
        public async Task<IslemSonucu<List<StokGrup>>> GetStokGrupList()
        {
            // Like GetStokList, this uses the explicit type argument to pick the task-returning
            // overload.
            return await IslemYap<List<StokGrup>>(() => _u.StokServis.GetStokGrupList());
        }
    }
}
