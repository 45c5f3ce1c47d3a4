using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class FinansServis : ServisTemel
    {
        public FinansServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<KasaHareketRaporu> GetKasaRaporu(DateTime ilkTarih, DateTime sonTarih, bool isPos) => throw new NotImplementedException();

        public Task<BankaHareketRaporu> GetBankaRaporu(DateTime ilkTarih, DateTime sonTarih) => throw new NotImplementedException();

        public Task<KrediKartRaporu> GetKrediKartRaporu() => throw new NotImplementedException();

        public Task<CekRaporu> GetCekRaporu(DateTime ilkTarih, DateTime sonTarih, bool isBelgeTarih, int userID) => throw new NotImplementedException();

        public Task<CekAyRaporu> GetCekAyRaporu(int userID) => throw new NotImplementedException();

        public Task<MasrafRaporu> GetMasrafRaporu(DateTime ilkTarih, DateTime sonTarih) => throw new NotImplementedException();

        public Task<FirmaRaporu> GetFirmaRaporu() => throw new NotImplementedException();

        public Task<FirmaKarZararMaliyetRaporu> GetFirmaKarZararSonMaliyetRaporu() => throw new NotImplementedException();
    }
}
