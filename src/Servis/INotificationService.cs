using System.Threading.Tasks;
using TallaTia.Entities;
using TallaTia.Islemci;

namespace TallaTia.Servis
{
    /// <summary>
    /// Sends a message row to one device token as a push message.
    /// </summary>
    public interface INotificationService
    {
        Task<IslemSonucu> SendNotification(MesajRow mesaj, string clientToken);
    }
}
