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
        /// <summary>
        /// The injected UnitOfWork goes to the base class, which exposes it to the actions as _u.
        /// </summary>
        public GorevController(UnitOfWork u) : base(u)
        { }

        [HttpGet("GetGorevList")]
        public async Task<IslemSonucu<List<GorevListItem>>> GetGorevList(int? Durum, int? Id, int? DepoId, string QrCode)
        {
            // All four filters are optional. Omitted nullable ints and an omitted QrCode reach the
            // service as null.
            return await IslemYap<List<GorevListItem>>(() => _u.GorevServis.GetGorevList(Durum, Id, DepoId, QrCode));
        }

        [HttpGet("GetGorevTodoList")]
        public async Task<IslemSonucu<List<GorevTodoListItem>>> GetGorevTodoList(int? Id)
        {
            return await IslemYap<List<GorevTodoListItem>>(() => _u.GorevServis.GetGorevTodoList(Id));
        }

        [HttpPost("GorevAciklamaUpdate")]
        public async Task<IslemSonucu> GorevAciklamaUpdate(int Id, string Aciklama)
        {
            return await IslemYap(() => _u.GorevServis.GorevAciklamaUpdate(Id, Aciklama));
        }

        [HttpPost("GoreveBasla")]
        public async Task<IslemSonucu> GoreveBasla(int Id)
        {
            return await IslemYap(() => _u.GorevServis.GoreveBasla(Id));
        }

        [HttpPost("GoreviBitir")]
        public async Task<IslemSonucu> GoreviBitir(int Id, int Durum, string Aciklama)
        {
            // Durum is a plain int, so an omitted value reaches the service as 0 rather than null.
            return await IslemYap(() => _u.GorevServis.GoreviBitir(Id, Durum, Aciklama));
        }

        [HttpPost("TodoGoreveBasla")]
        public async Task<IslemSonucu> TodoGoreveBasla(int Id, DateTime BaslangicDateTime)
        {
            // The start time comes from the caller rather than the server clock, and it is
            // forwarded exactly as the client sent it.
            return await IslemYap(() => _u.GorevServis.TodoGoreveBasla(Id, BaslangicDateTime));
        }

        [HttpPost("TodoGoreviBitir")]
        public async Task<IslemSonucu> TodoGoreviBitir(int Id, DateTime BitisDateTime, string Aciklama)
        {
            return await IslemYap(() => _u.GorevServis.TodoGoreviBitir(Id, BitisDateTime, Aciklama));
        }

        [HttpPost("GorevYonetimUpdate")]
        public async Task<IslemSonucu> GorevYonetimUpdate(GorevYonetim param)
        {
            // GorevYonetim is a complex type, so with ApiController it is read from the JSON
            // request body.
            return await IslemYap(() => _u.GorevServis.GorevYonetimUpdate(param));
        }

        [HttpGet("GetDagilimOnayList")]
        public async Task<IslemSonucu<List<DagilimListItem>>> GetDagilimOnayList()
        {
            return await IslemYap<List<DagilimListItem>>(() => _u.GorevServis.GetDagilimOnayList());
        }

        [HttpPost("DagilimOnayKayit")]
        public async Task<IslemSonucu> DagilimOnayKayit(List<DagilimListItem> items)
        {
            // The whole list is read from the JSON body and handed to DagilimOnayKayit in a single
            // service call.
            return await IslemYap(() => _u.GorevServis.DagilimOnayKayit(items));
        }
    }
}
