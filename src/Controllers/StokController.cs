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
            var sonuc = await IslemYap<List<Stok>>(() => _u.StokServis.GetStokList(grupTipi,0));
            return sonuc;
        }

        [HttpGet("GetStokBilgiRaporu")]
        public async Task<IslemSonucu<StokBilgiRaporu>> GetStokBilgiRaporu(string kod, int userID)
        {
            var sonuc = await IslemYap(() => _u.StokServis.GetStokBilgiRaporu(kod, userID));
            return sonuc;
        }

        [HttpGet("GetStokHareketRaporu")]
        public async Task<IslemSonucu<StokHareketRaporu>> GetStokHareketRaporu(int stokID)
        {
            var sonuc = await IslemYap(() => _u.StokServis.GetStokHareketRaporu(stokID));
            return sonuc;
        }

        [HttpGet("GetStokEnvanterRaporu")]
        public async Task<IslemSonucu<StokEnvanterRaporu>> GetStokEnvanterRaporu(DateTime tarih, int fiyatTipID, int userID, int grupTipi, int? depoID)
        {
            var sonuc = await IslemYap(() => _u.StokServis.GetStokEnvanterRaporu(tarih, fiyatTipID, userID, grupTipi, depoID));
            return sonuc;
        }


        [HttpGet("GetSatisAdetleriRaporu")]
        public async Task<IslemSonucu<SatisAdetleriRaporu>> GetSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int grupTipi, int userID)
        {
            var sonuc = await IslemYap(() => _u.StokServis.GetSatisAdetleriRaporu(ilkTarih, sonTarih, grupTipi, userID));
            return sonuc;
        }

        [HttpGet("GetStokFiyatDegisimRaporu")]
        public async Task<IslemSonucu<StokFiyatDegisimRaporu>> GetStokFiyatDegisimRaporu(DateTime ilkTarih, DateTime sonTarih, int fiyatTipID, int userID)
        {
            var sonuc = await IslemYap(() => _u.StokServis.GetStokFiyatDegisimRaporu(ilkTarih, sonTarih, fiyatTipID, userID));
            return sonuc;
        }

        [HttpGet("GetStokGrupList")]
        public async Task<IslemSonucu<List<StokGrup>>> GetStokGrupList()
        {
            var sonuc = await IslemYap<List<StokGrup>>(() => _u.StokServis.GetStokGrupList());
            return sonuc;
        }
    }
}
