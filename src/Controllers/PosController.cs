/*
 * Serves Pos reports as bearer-protected GET endpoints under api/Pos. Each action reads its
 * filters from the query string, forwards them unchanged to the matching _u.PosServis method, and
 * awaits the base class's IslemYap, which wraps the report in IslemSonucu. Six of the reports
 * share one window: ilkTarih and sonTarih as dates, ilkSaat and sonSaat as strings, and an
 * isVardiya flag.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using TallaTia.Islemci;
using System.Threading.Tasks;
using TallaTia.Entities;
using Microsoft.AspNetCore.Authorization;
using TallaTia.Servis;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class PosController : CyrirelCepRaporWebApiControllerTemel
    {

        public PosController(UnitOfWork u) : base(u)
        {
        }

        [HttpGet("GetSubeList")]
        public async Task<IslemSonucu<List<Sube>>> GetSubeList()
        {
            // The explicit type argument selects the Func<Task<T>> overload, because the delegate
            // returns a task of the list.
            return await IslemYap<List<Sube>>(() => _u.PosServis.GetSubeList());
        }


        [HttpGet("GetPosSubeKasaRaporu")]
        public async Task<IslemSonucu<PosSubeKasaRaporuResult>> GetPosSubeKasaRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, int isDetay)
        {
            // isDetay is an int rather than a bool and is passed through exactly as given.
            return await IslemYap(() => _u.PosServis.GetPosSubeKasaRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya, isDetay));
        }

        [HttpGet("GetOdemeTipRaporu")]
        public async Task<IslemSonucu<PosOdemeTipRaporuResult>> GetOdemeTipRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            // Missing bool or date query values bind as false or the default DateTime rather than
            // failing the request.
            return await IslemYap(() => _u.PosServis.GetOdemeTipRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya));
        }

        [HttpGet("GetPosMusteriSatislariRaporu")]
        public async Task<IslemSonucu<PosMusteriSatislariResult>> GetPosMusteriSatislariRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            return await IslemYap(() => _u.PosServis.GetPosMusteriSatislariRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya));
        }

        [HttpGet("GetPosIptalFisleriRaporu")]
        public async Task<IslemSonucu<PosIptalFisleriResult>> GetPosIptalFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            return await IslemYap(() => _u.PosServis.GetPosIptalFisleriRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya));
        }

        [HttpGet("GetPosIndirimFisleriRaporu")]
        public async Task<IslemSonucu<PosIndirimFisleriResult>> GetPosIndirimFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya)
        {
            return await IslemYap(() => _u.PosServis.GetPosIndirimFisleriRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya));
        }

        [HttpGet("GetPosSatisAdetleriRaporu")]
        public async Task<IslemSonucu<PosSatisAdetleriResult>> GetPosSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, string subeKodu, int siralama, int grupTipi, int altGrupTipi)
        {
            // On top of the shared window, this report takes subeKodu, siralama, grupTipi and
            // altGrupTipi, all forwarded in the same order.
            return await IslemYap(() => _u.PosServis.GetPosSatisAdetleriRaporu(ilkTarih, sonTarih, ilkSaat, sonSaat, isVardiya, subeKodu, siralama, grupTipi, altGrupTipi));
        }

        [HttpGet("GetPosXZLog")]
        public async Task<IslemSonucu<List<PosSubeKasaRaporuResult.PosXZLogResult>>> GetPosXZLog()
        {
            // This report takes no filters, and its list element type is nested inside
            // PosSubeKasaRaporuResult.
            return await IslemYap(() => _u.PosServis.GetPosXZLog());
        }
    }
}
