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
        public FaturaController(UnitOfWork u) : base(u)
        { }

        [HttpGet("GetFaturaRaporu")]
        public async Task<IslemSonucu<FaturaRaporu>> GetFaturaRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isCreateDate)
        {
            var ret = await IslemYap<FaturaRaporu>(() => _u.FaturaServis.GetFaturaRaporu(ilkTarih, sonTarih, depoID, userID, isCreateDate));
            return ret;
        }

        [HttpGet("GetIrsaliyeRaporu")]
        public async Task<IslemSonucu<IrsaliyeRaporu>> GetIrsaliyeRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isFaturalasmamis)
        {
            var ret = await IslemYap<IrsaliyeRaporu>(() => _u.FaturaServis.GetIrsaliyeRaporu(ilkTarih, sonTarih, depoID, userID, isFaturalasmamis));
            return ret;
        }

        [HttpGet("GetSiparisRaporu")]
        public async Task<IslemSonucu<SiparisRaporu>> GetSiparisRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, int donusumDurumu)
        {
            var ret = await IslemYap<SiparisRaporu>(() => _u.FaturaServis.GetSiparisRaporu(ilkTarih, sonTarih, depoID, userID, donusumDurumu));
            return ret;
        }

        [HttpGet("GetElTerminaliRaporu")]
        public async Task<IslemSonucu<ElTerminaliRaporu>> GetElTerminaliRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int? durumu)
        {
            var ret = await IslemYap<ElTerminaliRaporu>(() => _u.FaturaServis.GetElTerminaliRaporu(ilkTarih, sonTarih, depoID, durumu));
            return ret;
        }

        [HttpGet("GetBelgeDetaylari")]
        public async Task<IslemSonucu<BelgeDetayi>> GetBelgeDetaylari(int belgeID, int hareketTipID)
        {
            var ret = await IslemYap<BelgeDetayi>(() => _u.FaturaServis.GetBelgeDetaylari(belgeID, hareketTipID));
            return ret;
        }

        [HttpGet("GetElTerminaliBelgeDetaylari")]
        public async Task<IslemSonucu<ElTerminaliBelgeDetayi>> GetElTerminaliBelgeDetaylari(DateTime ilkTarih, DateTime sonTarih, int belgeID, int hareketTipID, bool isSdgGenel)
        {
            var ret = await IslemYap<ElTerminaliBelgeDetayi>(() => _u.FaturaServis.GetElTerminaliBelgeDetaylari(ilkTarih, sonTarih, belgeID, hareketTipID, isSdgGenel));
            return ret;
        }

        /*Fatura Onkayit*/
        [HttpGet("FaturaOnKayitListesi")]
        public async Task<IslemSonucu<FaturaOnKayitList>> FaturaOnKayitListesi(string BelgeKodu, DateTime? BelgeTarihi, string CariAdi,decimal Tutar)
        {
            var ret = await IslemYap<FaturaOnKayitList>(() => _u.FaturaServis.FaturaOnKayitListesi(BelgeKodu, BelgeTarihi, CariAdi, Tutar));
            return ret;
        }
        [HttpPost("FaturaOnKayitEkleGuncelle")]
        public async Task<IslemSonucu> FaturaOnKayitEkleGuncelle(FaturaOnKayit param)
        {
            var ret = await IslemYap( () => _u.FaturaServis.FaturaOnKayitEkleGuncelle(param));
            return ret;
        }
        [HttpDelete("FaturaOnKayitSil")]
        public async Task<IslemSonucu> FaturaOnKayitSil(int Id)
        {
            var ret = await IslemYap(() => _u.FaturaServis.FaturaOnKayitSil(Id));
            return ret;
        }
        [HttpGet("FaturaOnKayitRaporu")]
        public async Task<IslemSonucu<FaturaOnKayitRaporu>> FaturaOnKayitRaporu(DateTime ilkTarih, DateTime sonTarih, int? durum, int? depoId, int? cariId)
        {
            var ret = await IslemYap<FaturaOnKayitRaporu>(() => _u.FaturaServis.FaturaOnKayitRaporu(ilkTarih, sonTarih, durum, depoId, cariId));
            return ret;
        }
    }
}
