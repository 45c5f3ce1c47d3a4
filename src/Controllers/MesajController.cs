/*
 * Offers one bearer-protected POST, api/Mesaj/SendNotification. It passes a
 * SendNotificationRequest to _u.MesajServis.SendNotification through the base class's IslemYap,
 * which wraps the outcome in an IslemSonucu.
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
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class MesajController : CyrirelCepRaporWebApiControllerTemel
    {
        public MesajController(UnitOfWork u) : base(u)
        {
        }


        [HttpPost("SendNotification")]
        // Mesaj gönder
        public async Task<IslemSonucu> SendNotification(SendNotificationRequest req)
        {
            return await IslemYap(() => _u.MesajServis.SendNotification(req));
        }
    }
}
