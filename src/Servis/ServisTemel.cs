using Microsoft.Extensions.Configuration;
using System.Data;

namespace TallaTia.Servis
{
    /// <summary>
    /// Base of the services: the request's UnitOfWork, the settings and the shared connection, and
    /// the message of the result being built.
    /// </summary>
    public abstract class ServisTemel
    {
        protected readonly UnitOfWork U;
        protected readonly IDbConnection conn;

        protected ServisTemel(UnitOfWork u, IConfiguration config, IDbConnection connection)
        {
            U = u;
            conn = connection;
        }

        protected void Basarili(string mesaj) => U.IslemServis.Basarili(mesaj);

        protected void Hata(string mesaj) => U.IslemServis.Hata(mesaj);
    }
}
