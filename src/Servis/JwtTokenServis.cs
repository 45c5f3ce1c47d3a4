/*
 * Builds signed bearer tokens. Olustur puts the user's ID and display name into claims, sets the
 * expiry to the current UTC time plus HatirlamaSuresi, and signs with HMAC-SHA256. Anahtar derives
 * the symmetric key from the UTF-8 bytes of Secret.
 */
using Microsoft.IdentityModel.Tokens;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Text;
using TallaTia.DTO;
using TallaTia.Entities;

namespace TallaTia.Servis
{
    /// <summary>
    /// Signs the bearer token of a signed-in user with JwtSecenekleri.Secret.
    /// </summary>
    public class JwtTokenServis
    {
        private readonly JwtSecenekleri _jwtSecenekleri;

        public JwtTokenServis(JwtSecenekleri jwtSecenekleri)
        {
            _jwtSecenekleri = jwtSecenekleri;
        }

        public static SymmetricSecurityKey Anahtar(JwtSecenekleri secenekler) =>
            new SymmetricSecurityKey(Encoding.UTF8.GetBytes(secenekler.Secret));

        public string Olustur(Kullanici kullanici)
        {
            // The name claim falls back from DESCRIPTION to USERCODE, then to an empty string.
            // Only claims, expiry and signature are set; the token has no issuer or audience.
            var token = new JwtSecurityToken(
                claims: new[]
                {
                    new Claim(ClaimTypes.NameIdentifier, kullanici.ID),
                    new Claim(ClaimTypes.Name, kullanici.DESCRIPTION ?? kullanici.USERCODE ?? "")
                },
                expires: DateTime.UtcNow.Add(_jwtSecenekleri.HatirlamaSuresi),
                signingCredentials: new SigningCredentials(Anahtar(_jwtSecenekleri), SecurityAlgorithms.HmacSha256));
            return new JwtSecurityTokenHandler().WriteToken(token);
        }
    }
}
