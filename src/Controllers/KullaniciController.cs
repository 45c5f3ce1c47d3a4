/*
 * Exposes two bearer-protected endpoints under api/Kullanici. They forward a user log report query
 * and a device update to _u.KullaniciServis through the base class's IslemYap.
 */
using System;
using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes ="Bearer")]
    public class KullaniciController : CyrirelCepRaporWebApiControllerTemel
    {
        public KullaniciController(UnitOfWork u) : base(u)
        {

        }

        [HttpGet("GetKullaniciLogRaporu")]
        public async Task<IslemSonucu<KullaniciLogRaporu>> GetKullaniciLogRaporu(DateTime tarih, int userID)
        {
            // tarih and userID are bound from the query string, and the report comes back inside
            // IslemSonucu<KullaniciLogRaporu>.
            return await this.IslemYap(() => _u.KullaniciServis.GetKullaniciLogRaporu(tarih, userID));
        }

        [HttpPost("UpdateDevice")]

        public async Task<IslemSonucu> UpdateDevice([FromBody] UpdateDevice device)
        {
            // The device data is read from the JSON request body.
            return await IslemYap(() => _u.KullaniciServis.UpdateDevice(device));
        }
    }
}
