using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class StokServis : ServisTemel
    {
        public StokServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<Stok>> GetStokList(int grupTipi, int userID) => throw new NotImplementedException();

        public Task<StokBilgiRaporu> GetStokBilgiRaporu(string kod, int userID) => throw new NotImplementedException();

        public Task<StokHareketRaporu> GetStokHareketRaporu(int stokID) => throw new NotImplementedException();

        public Task<StokEnvanterRaporu> GetStokEnvanterRaporu(DateTime tarih, int fiyatTipID, int userID, int grupTipi, int? depoID) => throw new NotImplementedException();

        public Task<SatisAdetleriRaporu> GetSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int grupTipi, int userID) => throw new NotImplementedException();

        public Task<StokFiyatDegisimRaporu> GetStokFiyatDegisimRaporu(DateTime ilkTarih, DateTime sonTarih, int fiyatTipID, int userID) => throw new NotImplementedException();

        public Task<List<StokGrup>> GetStokGrupList() => throw new NotImplementedException();
    }
}
