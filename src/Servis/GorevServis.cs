using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class GorevServis : ServisTemel
    {
        public GorevServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<GorevListItem>> GetGorevList(int? Durum, int? Id, int? DepoId, string QrCode) => throw new NotImplementedException();

        public Task<List<GorevTodoListItem>> GetGorevTodoList(int? Id) => throw new NotImplementedException();

        public Task GorevAciklamaUpdate(int Id, string Aciklama) => throw new NotImplementedException();

        public Task GoreveBasla(int Id) => throw new NotImplementedException();

        public Task GoreviBitir(int Id, int Durum, string Aciklama) => throw new NotImplementedException();

        public Task TodoGoreveBasla(int Id, DateTime BaslangicDateTime) => throw new NotImplementedException();

        public Task TodoGoreviBitir(int Id, DateTime BitisDateTime, string Aciklama) => throw new NotImplementedException();

        public Task GorevYonetimUpdate(GorevYonetim param) => throw new NotImplementedException();

        public Task<List<DagilimListItem>> GetDagilimOnayList() => throw new NotImplementedException();

        public Task DagilimOnayKayit(List<DagilimListItem> items) => throw new NotImplementedException();
    }
}
