/*
 * Holds the per-request dependencies and hands out services that all share them. Each service
 * property creates its service on first read, passing this UnitOfWork, the configuration and the
 * same connection, and returns that instance on later reads. Services reach one another and the
 * shared IslemServis through the UnitOfWork. AktifKullanici reads the current user from the
 * request's claims each time it is read.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using System.Data;
using System.Security.Claims;
using TallaTia.DTO;
using TallaTia.Islemci;

namespace TallaTia.Servis
{
    /// <summary>
    /// One per request: makes each service on first use and gives the signed-in user from the
    /// bearer token's claims.
    /// </summary>
    public class UnitOfWork
    {
        private readonly IConfiguration _config;
        private readonly IDbConnection _connection;
        private readonly JwtSecenekleri _jwtSecenekleri;
        private readonly IHttpContextAccessor _httpContextAccessor;

        public UnitOfWork(IConfiguration config, IDbConnection connection, JwtSecenekleri jwtSecenekleri,
            INotificationService notificationService, IHttpContextAccessor httpContextAccessor)
        {
            _config = config;
            _connection = connection;
            _jwtSecenekleri = jwtSecenekleri;
            NotificationService = notificationService;
            _httpContextAccessor = httpContextAccessor;
        }

        public IConfiguration Config => _config;
        public INotificationService NotificationService { get; }
        /// <summary>
        /// There is one IslemServis for the whole UnitOfWork. ServisTemel's Basarili and Hata write
        /// to it, so every service reports into the same result.
        /// </summary>
        public IslemServis IslemServis { get; } = new IslemServis();

        private JwtTokenServis _jwtTokenServis;
        public JwtTokenServis JwtTokenServis => _jwtTokenServis ??= new JwtTokenServis(_jwtSecenekleri);

        /// <summary>
        /// Builds a fresh object on every read. It is null when there is no HttpContext or no
        /// NameIdentifier claim, and Isim is null when the Name claim is missing. The claims are
        /// the ones JwtTokenServis.Olustur writes: the user's ID and display name.
        /// </summary>
        public KullaniciBilgileri AktifKullanici
        {
            get
            {
                var user = _httpContextAccessor.HttpContext?.User;
                var id = user?.FindFirst(ClaimTypes.NameIdentifier)?.Value;
                if (id == null)
                    return null;
                return new KullaniciBilgileri { Id = id, Isim = user.FindFirst(ClaimTypes.Name)?.Value };
            }
        }

        private KullaniciServis _kullaniciServis;
        /// <summary>
        /// Only KullaniciServis gets the JWT options, and only MesajServis gets the notification
        /// service; the others take the common three arguments.
        /// </summary>
        public KullaniciServis KullaniciServis => _kullaniciServis ??= new KullaniciServis(this, _config, _connection, _jwtSecenekleri);

        private MesajServis _mesajServis;
        public MesajServis MesajServis => _mesajServis ??= new MesajServis(this, _config, _connection, NotificationService);

        private AdisyonServis _adisyonServis;
        public AdisyonServis AdisyonServis => _adisyonServis ??= new AdisyonServis(this, _config, _connection);

        private CariServis _cariServis;
        public CariServis CariServis => _cariServis ??= new CariServis(this, _config, _connection);

        private FaturaServis _faturaServis;
        public FaturaServis FaturaServis => _faturaServis ??= new FaturaServis(this, _config, _connection);

        private FinansServis _finansServis;
        public FinansServis FinansServis => _finansServis ??= new FinansServis(this, _config, _connection);

        private GenelServis _genelServis;
        public GenelServis GenelServis => _genelServis ??= new GenelServis(this, _config, _connection);

        private GorevServis _gorevServis;
        public GorevServis GorevServis => _gorevServis ??= new GorevServis(this, _config, _connection);

        private PosServis _posServis;
        public PosServis PosServis => _posServis ??= new PosServis(this, _config, _connection);

        private StokServis _stokServis;
        public StokServis StokServis => _stokServis ??= new StokServis(this, _config, _connection);
    }
}
