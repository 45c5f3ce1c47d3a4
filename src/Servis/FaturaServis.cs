using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class FaturaServis : ServisTemel
    {
        public FaturaServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<FaturaRaporu> GetFaturaRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isCreateDate) => throw new NotImplementedException();

        public Task<IrsaliyeRaporu> GetIrsaliyeRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, bool isFaturalasmamis) => throw new NotImplementedException();

        public Task<SiparisRaporu> GetSiparisRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int userID, int donusumDurumu) => throw new NotImplementedException();

        public Task<ElTerminaliRaporu> GetElTerminaliRaporu(DateTime ilkTarih, DateTime sonTarih, int? depoID, int? durumu) => throw new NotImplementedException();

        public Task<BelgeDetayi> GetBelgeDetaylari(int belgeID, int hareketTipID) => throw new NotImplementedException();

        public Task<ElTerminaliBelgeDetayi> GetElTerminaliBelgeDetaylari(DateTime ilkTarih, DateTime sonTarih, int belgeID, int hareketTipID, bool isSdgGenel) => throw new NotImplementedException();

        public Task<FaturaOnKayitList> FaturaOnKayitListesi(string BelgeKodu, DateTime? BelgeTarihi, string CariAdi, decimal Tutar) => throw new NotImplementedException();

        public Task FaturaOnKayitEkleGuncelle(FaturaOnKayit param) => throw new NotImplementedException();

        public Task FaturaOnKayitSil(int Id) => throw new NotImplementedException();

        public Task<FaturaOnKayitRaporu> FaturaOnKayitRaporu(DateTime ilkTarih, DateTime sonTarih, int? durum, int? depoId, int? cariId) => throw new NotImplementedException();
    }
}
