/*
 * Handles sign-in at api/kullanici/Giris by checking Kod and Sifre through KullaniciServis. On
 * success it returns the user's ID, GRUPADI, ADMIN flag and token.
 */
using TallaTia.Entities;
using TallaTia.Servis;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace TallaTia.Controllers
{
    [Route("api/kullanici/[controller]")]
    [ApiController]
    public class GirisController : ControllerBase
    {
        readonly UnitOfWork U;

        public GirisController(UnitOfWork u)
        {
            U = u;
        }

        [AllowAnonymous]
        [HttpPost]
        public IActionResult Login([FromBody]LoginRequest request)
        {
            // user and token are read only after the Success check, so on failure the client just
            // receives the SignInResult value in a 400 response.
            var (result, user, token) = U.KullaniciServis.Login(request.Kod, request.Sifre);

            if (result != Enums.SignInResult.Success)
                return BadRequest(result);

            return Ok(new
            {
                Id = user.ID,
                Grup = user.GRUPADI,
                Admin = user.ADMIN,
                Token = token
            });
        }

        public class LoginRequest
        {
            public string Kod { get; set; }
            public string Sifre { get; set; }
        }
    }
}
