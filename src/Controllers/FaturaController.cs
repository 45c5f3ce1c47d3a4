/*
 * Serves Fatura report and document-detail endpoints under api/Fatura, along with endpoints that
 * list, save, delete and report FaturaOnKayit records. Each action builds a lambda that calls the
 * matching FaturaServis method on the shared UnitOfWork with its bound parameters. It passes that
 * lambda to the base class's IslemYap and returns the IslemSonucu that IslemYap produces. The
 * class-level Authorize attribute requires a JWT bearer token for every action here.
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
    public class FaturaController : CyrirelCepRaporWebApiControllerTemel
    {
        /// <summary>
        /// The UnitOfWork comes from dependency injection and is handed to the base class, which
        /// exposes it to the actions as _u.
        /// </summary>
        public FaturaController(UnitOfWork u) : base(u)
        { }

        [HttpGet("GetFaturaRaporu")]
        public async Task<IslemSonucu<FaturaRaporu>> GetFaturaRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isCreateDate)
        {
            // All arguments bind from the query string. An omitted depoID reaches the service as
            // null, while an omitted userID or isCreateDate binds as 0 or false.
            return await IslemYap<FaturaRaporu>(() => _u.FaturaServis.GetFaturaRaporu(ilkTarih, sonTarih, depoID, userID, isCreateDate));
        }

        [HttpGet("GetIrsaliyeRaporu")]
        public async Task<IslemSonucu<IrsaliyeRaporu>> GetIrsaliyeRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isFaturalasmamis)
        {
            // isFaturalasmamis is forwarded unchanged, in the same slot where the Fatura report
            // takes isCreateDate.
            return await IslemYap<IrsaliyeRaporu>(() => _u.FaturaServis.GetIrsaliyeRaporu(ilkTarih, sonTarih, depoID, userID, isFaturalasmamis));
        }

        [HttpGet("GetSiparisRaporu")]
        public async Task<IslemSonucu<SiparisRaporu>> GetSiparisRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, int donusumDurumu)
        {
            return await IslemYap<SiparisRaporu>(() => _u.FaturaServis.GetSiparisRaporu(ilkTarih, sonTarih, depoID, userID, donusumDurumu));
        }

        [HttpGet("GetElTerminaliRaporu")]
        public async Task<IslemSonucu<ElTerminaliRaporu>> GetElTerminaliRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int? durumu)
        {
            // Unlike the other three reports, this one takes no userID, and its durumu filter is
            // nullable so it can be left out.
            return await IslemYap<ElTerminaliRaporu>(() => _u.FaturaServis.GetElTerminaliRaporu(ilkTarih, sonTarih, depoID, durumu));
        }

        [HttpGet("GetBelgeDetaylari")]
        public async Task<IslemSonucu<BelgeDetayi>> GetBelgeDetaylari(int belgeID, int hareketTipID)
        {
            return await IslemYap<BelgeDetayi>(() => _u.FaturaServis.GetBelgeDetaylari(belgeID, hareketTipID));
        }

        [HttpGet("GetElTerminaliBelgeDetaylari")]
        public async Task<IslemSonucu<ElTerminaliBelgeDetayi>> GetElTerminaliBelgeDetaylari(DateTime ilkTarih, DateTime sonTarih, int belgeID, int hareketTipID, bool isSdgGenel)
        {
            // Unlike GetBelgeDetaylari, this lookup also sends the date range and the isSdgGenel
            // flag, all passed through unchanged.
            return await IslemYap<ElTerminaliBelgeDetayi>(() => _u.FaturaServis.GetElTerminaliBelgeDetaylari(ilkTarih, sonTarih, belgeID, hareketTipID, isSdgGenel));
        }

        /*Fatura Onkayit*/
        [HttpGet("FaturaOnKayitListesi")]
        public async Task<IslemSonucu<FaturaOnKayitList>> FaturaOnKayitListesi(string BelgeKodu, DateTime? BelgeTarihi, string CariAdi,decimal Tutar)
        {
            // BelgeTarihi is nullable so the date filter can be omitted, whereas an omitted Tutar
            // binds as 0 and is still passed to the service.
            return await IslemYap<FaturaOnKayitList>(() => _u.FaturaServis.FaturaOnKayitListesi(BelgeKodu, BelgeTarihi, CariAdi, Tutar));
        }
        [HttpPost("FaturaOnKayitEkleGuncelle")]
        public async Task<IslemSonucu> FaturaOnKayitEkleGuncelle(FaturaOnKayit param)
        {
            // With ApiController, a complex POST parameter such as FaturaOnKayit is read from the
            // JSON body. The non-generic IslemYap overload yields a plain IslemSonucu carrying no
            // data type.
            return await IslemYap( () => _u.FaturaServis.FaturaOnKayitEkleGuncelle(param));
        }
        [HttpDelete("FaturaOnKayitSil")]
        public async Task<IslemSonucu> FaturaOnKayitSil(int Id)
        {
            // Id is taken from the DELETE request's query string.
            return await IslemYap(() => _u.FaturaServis.FaturaOnKayitSil(Id));
        }
        [HttpGet("FaturaOnKayitRaporu")]
        public async Task<IslemSonucu<FaturaOnKayitRaporu>> FaturaOnKayitRaporu(DateTime ilkTarih, DateTime sonTarih, int? durum, int? depoId, int? cariId)
        {
            return await IslemYap<FaturaOnKayitRaporu>(() => _u.FaturaServis.FaturaOnKayitRaporu(ilkTarih, sonTarih, durum, depoId, cariId));
        }
    }
}
