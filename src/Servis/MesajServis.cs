/*
 * Sends one push notification to a single device token through the default Firebase Admin
 * messaging instance. The request supplies the title, body and data payload. The string returned
 * by SendAsync goes to Basarili, and any exception's message goes to Hata, so the method never
 * throws to its caller.
 */
using TallaTia.Entities;
using FirebaseAdmin.Messaging;
using Microsoft.Extensions.Configuration;
using System;
using System.Data;
using System.Threading.Tasks;

namespace TallaTia.Servis
{
    public class MesajServis : ServisTemel
    {
        
        public MesajServis(UnitOfWork u, IConfiguration config, IDbConnection connection, INotificationService notificationService) : base(u, config, connection)
        {
        }
        public async Task SendNotification(SendNotificationRequest req) {
            try
            {

               var message = new Message()
                {
                  Token = req.Token,

                  Notification = new Notification()
                    {
                      Title = req.Title,
                      Body = req.Body,
                    },
                    Data = req.Data
                };

                var ret = await FirebaseAdmin.Messaging.FirebaseMessaging.DefaultInstance.SendAsync(message);
                Basarili(ret);

            }
            catch (Exception ex)
            {
                Hata(ex.Message);
            }
        
        }
    }
}
