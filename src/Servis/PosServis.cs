using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class PosServis : ServisTemel
    {
        public PosServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<Sube>> GetSubeList() => throw new NotImplementedException();

        public Task<PosSubeKasaRaporuResult> GetPosSubeKasaRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, int isDetay) => throw new NotImplementedException();

        public Task<PosOdemeTipRaporuResult> GetOdemeTipRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya) => throw new NotImplementedException();

        public Task<PosMusteriSatislariResult> GetPosMusteriSatislariRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya) => throw new NotImplementedException();

        public Task<PosIptalFisleriResult> GetPosIptalFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya) => throw new NotImplementedException();

        public Task<PosIndirimFisleriResult> GetPosIndirimFisleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya) => throw new NotImplementedException();

        public Task<PosSatisAdetleriResult> GetPosSatisAdetleriRaporu(DateTime ilkTarih, DateTime sonTarih, string ilkSaat, string sonSaat, bool isVardiya, string subeKodu, int siralama, int grupTipi, int altGrupTipi) => throw new NotImplementedException();

        public Task<List<PosSubeKasaRaporuResult.PosXZLogResult>> GetPosXZLog() => throw new NotImplementedException();
    }
}
