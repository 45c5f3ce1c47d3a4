/*
 * Offers a bearer-protected POST, api/Notification/SendNotification, that hands a MesajRow and a
 * client token to _u.NotificationService.
 */
using System;
using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;

namespace TallaTia.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    [Authorize(AuthenticationSchemes = "Bearer")]
    public class NotificationController : CyrirelCepRaporWebApiControllerTemel
    {
        public NotificationController(UnitOfWork u) : base(u)
        {
        }


        [HttpPost("SendNotification")]

        // New Mesaj gönder
        public async Task<IslemSonucu> SendNotification(MesajRow dataModel,string clientToken)
        {
            // This action bypasses IslemYap, unlike the other base-class controllers, so the
            // IslemSonucu is whatever the service itself returns.
            return await _u.NotificationService.SendNotification(dataModel, clientToken);
        }
    }
}
