using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    public class GenelServis : ServisTemel
    {
        public GenelServis(UnitOfWork u, IConfiguration config, IDbConnection connection) : base(u, config, connection)
        {
        }

        public Task<List<Depo>> GetDepoList(int userID, bool? isRapor) => throw new NotImplementedException();

        public Task DepoGuncelle(int depoid, string latitude, string longitude) => throw new NotImplementedException();

        public Task<FiyatTipleri> GetFiyatTipList(string alisSatis, string gecerliFiyat) => throw new NotImplementedException();

        public Task<Yetki> YetkiKontrol(string formAdi) => throw new NotImplementedException();

        public Task<List<User>> GetUserList() => throw new NotImplementedException();

        public Task<List<Kasiyer>> GetKasiyerList() => throw new NotImplementedException();

        public Task<List<Kasa>> GetKasaList() => throw new NotImplementedException();

        public Task<List<SettingsResponse>> SettingsList(int recordcount, int id, string name) => throw new NotImplementedException();
    }
}
