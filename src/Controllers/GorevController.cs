using System;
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
    public class GorevController : CyrirelCepRaporWebApiControllerTemel
    {
        public GorevController(UnitOfWork u) : base(u)
        { }

        [HttpGet("GetGorevList")]
        public async Task<IslemSonucu<List<GorevListItem>>> GetGorevList(int? Durum, int? Id, int? DepoId, string QrCode)
        {
            var ret = await IslemYap<List<GorevListItem>>(() => _u.GorevServis.GetGorevList(Durum, Id, DepoId, QrCode));
            return ret;
        }

        [HttpGet("GetGorevTodoList")]
        public async Task<IslemSonucu<List<GorevTodoListItem>>> GetGorevTodoList(int? Id)
        {
            var ret = await IslemYap<List<GorevTodoListItem>>(() => _u.GorevServis.GetGorevTodoList(Id));
            return ret;
        }

        [HttpPost("GorevAciklamaUpdate")]
        public async Task<IslemSonucu> GorevAciklamaUpdate(int Id, string Aciklama)
        {
            var ret = await IslemYap(() => _u.GorevServis.GorevAciklamaUpdate(Id, Aciklama));
            return ret;
        }

        [HttpPost("GoreveBasla")]
        public async Task<IslemSonucu> GoreveBasla(int Id)
        {
            var ret = await IslemYap(() => _u.GorevServis.GoreveBasla(Id));
            return ret;
        }

        [HttpPost("GoreviBitir")]
        public async Task<IslemSonucu> GoreviBitir(int Id, int Durum, string Aciklama)
        {
            var ret = await IslemYap(() => _u.GorevServis.GoreviBitir(Id, Durum, Aciklama));
            return ret;
        }

        [HttpPost("TodoGoreveBasla")]
        public async Task<IslemSonucu> TodoGoreveBasla(int Id, DateTime BaslangicDateTime)
        {
            var ret = await IslemYap(() => _u.GorevServis.TodoGoreveBasla(Id, BaslangicDateTime));
            return ret;
        }

        [HttpPost("TodoGoreviBitir")]
        public async Task<IslemSonucu> TodoGoreviBitir(int Id, DateTime BitisDateTime, string Aciklama)
        {
            var ret = await IslemYap(() => _u.GorevServis.TodoGoreviBitir(Id, BitisDateTime, Aciklama));
            return ret;
        }

        [HttpPost("GorevYonetimUpdate")]
        public async Task<IslemSonucu> GorevYonetimUpdate(GorevYonetim param)
        {
            var ret = await IslemYap(() => _u.GorevServis.GorevYonetimUpdate(param));
            return ret;
        }

        [HttpGet("GetDagilimOnayList")]
        public async Task<IslemSonucu<List<DagilimListItem>>> GetDagilimOnayList()
        {
            var ret = await IslemYap<List<DagilimListItem>>(() => _u.GorevServis.GetDagilimOnayList());
            return ret;
        }

        [HttpPost("DagilimOnayKayit")]
        public async Task<IslemSonucu> DagilimOnayKayit(List<DagilimListItem> items)
        {
            var ret = await IslemYap(() => _u.GorevServis.DagilimOnayKayit(items));
            return ret;
        }
    }
}
