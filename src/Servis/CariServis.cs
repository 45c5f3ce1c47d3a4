using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class CariServis : ServisTemel
    {
        public CariServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<Cari>> GetCariList(string searchString, int? grupId) => throw new NotImplementedException();

        public Task<List<CariHesapRow>> GetCariHesapEkstresi(int cariID, DateTime ilkTarih, DateTime sonTarih, int vadeOrtTip) => throw new NotImplementedException();

        public Task<List<CariBorcAlacakRow>> GetCariBorcAlacakRaporu(int userID) => throw new NotImplementedException();

        public Task<List<CariKrediRrow>> GetCariKrediRiskLimitiRaporu(int userID) => throw new NotImplementedException();

        public Task<List<CariGrup>> GetCariGrupList(string grupAdi) => throw new NotImplementedException();
    }
}
