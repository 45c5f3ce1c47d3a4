using FirebaseAdmin.Messaging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;

namespace TallaTia.Servis
{
    /// <summary>
    /// Sends a message row through the default Firebase app: the sender as title, the message as
    /// body and the row's GUID as data.
    /// </summary>
    public class NotificationService : INotificationService
    {
        public async Task<IslemSonucu> SendNotification(MesajRow mesaj, string clientToken)
        {
            try
            {
                var message = new Message()
                {
                    Token = clientToken,
                    Notification = new Notification()
                    {
                        Title = mesaj.KIMDEN,
                        Body = mesaj.MESAJ,
                    },
                    Data = new Dictionary<string, string> { { "GUID", mesaj.GUID.ToString() } }
                };
                var ret = await FirebaseMessaging.DefaultInstance.SendAsync(message);
                return new IslemSonucu { Basarili = true, Mesaj = ret };
            }
            catch (Exception ex)
            {
                return new IslemSonucu { Basarili = false, Mesaj = ex.Message };
            }
        }
    }
}
