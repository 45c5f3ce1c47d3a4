/*
 * Reads invoice, waybill, order and hand-terminal reports and keeps pre-registered invoices. Donem
 * builds the shared date range and optional depot parameters, and five methods add their own
 * filters on top of it. The two-set reports read group rows first and detail rows second from one
 * QueryMultipleAsync, so that order must match the order in which the procedure emits them. Heavy
 * report calls allow 600 seconds before timing out, while the pre-registration list, save and
 * delete use the default timeout.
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
    public class FaturaServis : ServisTemel
    {
        public FaturaServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        /// <summary>
        /// A null depoID is sent as NULL. Callers add parameters to the returned object, so each
        /// call must get a fresh one, as here.
        /// </summary>
        private DynamicParameters Donem(DateTime ilkTarih, DateTime sonTarih, int? depoID)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@DEPOID", depoID);
            return param;
        }

        public async Task<FaturaRaporu> GetFaturaRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isCreateDate)
        {
            var param = Donem(ilkTarih, sonTarih, depoID);
            param.Add("@USERID", userID);
            param.Add("@ISCREATEDATE", isCreateDate);
            // The grid reader stays open until the method returns; both Read calls finish inside
            // the object initializer before it is disposed.
            using var db = await conn.QueryMultipleAsync("SP_FATURA_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            // Each Read consumes the next result set, so reading out of order would map detail
            // columns onto group rows.
            return new FaturaRaporu { FaturaGrupRows = db.Read<FaturaGrupRow>().ToList(), FaturaDetayRows = db.Read<FaturaDetayRow>().ToList() };
        }

        public async Task<IrsaliyeRaporu> GetIrsaliyeRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isFaturalasmamis)
        {
            var param = Donem(ilkTarih, sonTarih, depoID);
            param.Add("@USERID", userID);
            // isFaturalasmamis is forwarded as a boolean; the waybill selection it causes lives in
            // SP_IRSALIYE_RAPORU.
            param.Add("@ISFATURALASMAMIS", isFaturalasmamis);
            using var db = await conn.QueryMultipleAsync("SP_IRSALIYE_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new IrsaliyeRaporu { IrsaliyeGrupRows = db.Read<IrsaliyeGrupRow>().ToList(), IrsaliyeDetayRows = db.Read<IrsaliyeDetayRow>().ToList() };
        }

        public async Task<SiparisRaporu> GetSiparisRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, int donusumDurumu)
        {
            var param = Donem(ilkTarih, sonTarih, depoID);
            param.Add("@USERID", userID);
            param.Add("@DONUSUMDURUMU", donusumDurumu);
            using var db = await conn.QueryMultipleAsync("SP_SIPARIS_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new SiparisRaporu { SiparisGrupRows = db.Read<SiparisGrupRow>().ToList(), SiparisDetayRows = db.Read<SiparisDetayRow>().ToList() };
        }

        /// <summary>
        /// Unlike the three reports above, no user id is sent, and durumu may be null.
        /// </summary>
        public async Task<ElTerminaliRaporu> GetElTerminaliRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int? durumu)
        {
            var param = Donem(ilkTarih, sonTarih, depoID);
            param.Add("@DURUMU", durumu);
            using var db = await conn.QueryMultipleAsync("SP_EL_TERMINALI_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new ElTerminaliRaporu { ElTerminaliGrupRows = db.Read<ElTerminaliGrupRow>().ToList(), ElTerminaliDetayRows = db.Read<ElTerminaliDetayRow>().ToList() };
        }

        /// <summary>
        /// Returns a single result set of item lines for one document, chosen by its id and
        /// movement type.
        /// </summary>
        public async Task<BelgeDetayi> GetBelgeDetaylari(int belgeID, int hareketTipID)
        {
            var param = new DynamicParameters();
            param.Add("@BELGEID", belgeID);
            param.Add("@HAREKETTIPID", hareketTipID);
            var rows = await conn.QueryAsync<DetayRow>("SP_BELGE_DETAYLARI", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new BelgeDetayi { detaylar = rows.ToList() };
        }

        /// <summary>
        /// Same item-line lookup for hand-terminal documents, which additionally takes a date range
        /// and the isSdgGenel switch.
        /// </summary>
        public async Task<ElTerminaliBelgeDetayi> GetElTerminaliBelgeDetaylari(DateTime ilkTarih, DateTime sonTarih, int belgeID, int hareketTipID, bool isSdgGenel)
        {
            var param = new DynamicParameters();
            param.Add("@ILKTARIH", ilkTarih);
            param.Add("@SONTARIH", sonTarih);
            param.Add("@BELGEID", belgeID);
            param.Add("@HAREKETTIPID", hareketTipID);
            param.Add("@ISSDGGENEL", isSdgGenel);
            var rows = await conn.QueryAsync<ElTerminaliKalem>("SP_EL_TERMINALI_BELGE_DETAYLARI", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new ElTerminaliBelgeDetayi { detaylar = rows.ToList() };
        }

        /// <summary>
        /// Tutar is a non-nullable decimal and is always sent, even as 0, while a null BelgeTarihi
        /// goes as NULL.
        /// </summary>
        public async Task<FaturaOnKayitList> FaturaOnKayitListesi(string BelgeKodu, DateTime? BelgeTarihi, string CariAdi, decimal Tutar)
        {
            var param = new DynamicParameters();
            param.Add("@BELGEKODU", BelgeKodu);
            param.Add("@BELGETARIHI", BelgeTarihi);
            param.Add("@CARIADI", CariAdi);
            param.Add("@TUTAR", Tutar);
            var rows = await conn.QueryAsync<FaturaOnKayitRow>("SP_FATURAONKAYIT_LISTE", param, commandType: CommandType.StoredProcedure);
            return new FaturaOnKayitList { FaturaOnKayitRows = rows.ToList() };
        }

        /// <summary>
        /// Insert and update share one procedure, which receives ID along with the other fields;
        /// the branch between them is made in the procedure.
        /// </summary>
        public async Task FaturaOnKayitEkleGuncelle(FaturaOnKayit param)
        {
            var p = new DynamicParameters();
            p.Add("@ID", param.Id);
            p.Add("@BELGEKODU", param.BelgeKodu);
            p.Add("@CARIID", param.CariId);
            p.Add("@BELGETARIHI", param.BelgeTarihi);
            p.Add("@DEPOID", param.DepoId);
            p.Add("@ACIKLAMA", param.Aciklama);
            p.Add("@TUTAR", param.Tutar);
            await conn.ExecuteAsync("SP_FATURAONKAYIT_EKLE_GUNCELLE", p, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// ExecuteAsync's affected-row count is discarded, so an ID that matches nothing completes
        /// without error.
        /// </summary>
        public async Task FaturaOnKayitSil(int Id)
        {
            var param = new DynamicParameters();
            param.Add("@ID", Id);
            await conn.ExecuteAsync("SP_FATURAONKAYIT_SIL", param, commandType: CommandType.StoredProcedure);
        }

        public async Task<FaturaOnKayitRaporu> FaturaOnKayitRaporu(DateTime ilkTarih, DateTime sonTarih, int? durum, int? depoId, int? cariId)
        {
            // Reuses Donem, so the depot filter and date range carry the same names as in the
            // other reports.
            var param = Donem(ilkTarih, sonTarih, depoId);
            param.Add("@DURUM", durum);
            param.Add("@CARIID", cariId);
            var rows = await conn.QueryAsync<FaturaOnKayitRaporRow>("SP_FATURAONKAYIT_RAPORU", param, commandTimeout: 600, commandType: CommandType.StoredProcedure);
            return new FaturaOnKayitRaporu { FaturaOnKayitRaporRows = rows.ToList() };
        }
    }
}
