using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class AdisyonServis : ServisTemel
    {
        public AdisyonServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<AdisyonKuryeRaporuResult>> GetAdisyonKuryeRaporu(DateTime ilkTarih, DateTime sonTarih, int tip, int adisyonDurumu) => throw new NotImplementedException();

        public Task<List<AdisyonKuryeRaporDetayResult>> GetAdisyonKuryeRaporDetay(int adisyonId, int adisyonTipi) => throw new NotImplementedException();

        public Task<List<AdisyonIkramReporResult>> GetAdisyonIkramRaporu(DateTime ilkTarih, DateTime sonTarih) => throw new NotImplementedException();

        public Task<List<GarsonSatisAdetleriRaporResult>> GetGarsonSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, int islemTipi, string stokGrupNos, string kasiyerNos, string depoIds) => throw new NotImplementedException();

        public Task<List<RestowayGunSonuRaporResult>> GetRestowayGunSonuRaporu(DateTime ilkTarih, DateTime sonTarih, int kasaNo) => throw new NotImplementedException();

        public Task<List<GetFaturaVadeRaporResult>> GetFaturaVadeRaporu(FaturaVadeRaporRequest faturaVadeRaporRequest) => throw new NotImplementedException();

        public Task<List<GetMasrafMerkezResult>> GetMasrafMerkezRaporu() => throw new NotImplementedException();
    }
}
