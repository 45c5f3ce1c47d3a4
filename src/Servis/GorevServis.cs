/*
 * Reads and updates tasks, their to-do steps and distribution approvals through stored procedures.
 * List methods return rows as lists, while the update methods run their procedure and return
 * nothing, so any procedure error reaches the caller as an exception. Starting a task, saving task
 * management and approving distributions add the signed-in user's id from U; the other writes take
 * only what the caller passes.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class GorevServis : ServisTemel
    {
        public GorevServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public async Task<List<GorevListItem>> GetGorevList(int? Durum, int? Id, int? DepoId, string QrCode)
        {
            var param = new DynamicParameters();
            param.Add("@DURUM", Durum);
            param.Add("@ID", Id);
            param.Add("@DEPOID", DepoId);
            param.Add("@QRKOD", QrCode);
            return (await conn.QueryAsync<GorevListItem>("SP_GOREV_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task<List<GorevTodoListItem>> GetGorevTodoList(int? Id)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            return (await conn.QueryAsync<GorevTodoListItem>("SP_GOREV_TODO_LIST", param, commandType: CommandType.StoredProcedure)).ToList();
        }

        public async Task GorevAciklamaUpdate(int Id, string Aciklama)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            param.Add("@ACIKLAMA", Aciklama);
            await conn.ExecuteAsync("SP_GOREV_ACIKLAMA_UPDATE", param, commandType: CommandType.StoredProcedure);
        }

        public async Task GoreveBasla(int Id)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            // The user comes from U.AktifKullanici, not from the caller, so this call needs a
            // signed-in user.
            param.Add("@USERID", U.AktifKullanici.Id);
            await conn.ExecuteAsync("SP_GOREV_BASLA", param, commandType: CommandType.StoredProcedure);
        }

        public async Task GoreviBitir(int Id, int Durum, string Aciklama)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            param.Add("@DURUM", Durum);
            param.Add("@ACIKLAMA", Aciklama);
            await conn.ExecuteAsync("SP_GOREV_BITIR", param, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// The start time is supplied by the caller, not taken from the server clock.
        /// </summary>
        public async Task TodoGoreveBasla(int Id, DateTime BaslangicDateTime)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            param.Add("@BASLANGICTARIHI", BaslangicDateTime);
            await conn.ExecuteAsync("SP_GOREV_TODO_BASLA", param, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// As with the start, the caller supplies the end time.
        /// </summary>
        public async Task TodoGoreviBitir(int Id, DateTime BitisDateTime, string Aciklama)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            param.Add("@BITISTARIHI", BitisDateTime);
            param.Add("@ACIKLAMA", Aciklama);
            await conn.ExecuteAsync("SP_GOREV_TODO_BITIR", param, commandType: CommandType.StoredProcedure);
        }

        public async Task GorevYonetimUpdate(GorevYonetim param)
        {
            // DynamicParameters built from an object takes each of its public properties as a
            // parameter named after it; USERID is then added alongside them.
            var p = new DynamicParameters(param);
            p.Add("@USERID", U.AktifKullanici.Id);
            await conn.ExecuteAsync("SP_GOREV_YONETIM_UPDATE", p, commandType: CommandType.StoredProcedure);
        }

        public async Task<List<DagilimListItem>> GetDagilimOnayList() =>
            (await conn.QueryAsync<DagilimListItem>("SP_DAGILIM_ONAY_LIST", commandType: CommandType.StoredProcedure)).ToList();

        public async Task DagilimOnayKayit(List<DagilimListItem> items)
        {
            // Makes one procedure call per item in list order, each awaited before the next. An
            // empty list sends nothing, and an exception stops the loop with later items unsent.
            foreach (var item in items)
            {
                var param = new DynamicParameters();
                param.Add("@ID", item.ID);
                param.Add("@SIPARISMIKTARI", item.SIPARISMIKTARI);
                param.Add("@USERID", U.AktifKullanici.Id);
                await conn.ExecuteAsync("SP_DAGILIM_ONAY_KAYIT", param, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
