/*
 * Carries a JWT Secret string and a TimeSpan duration as settable properties.
 */
using System;

namespace TallaTia.DTO
{
    public class JwtSecenekleri
    {
        public string Secret { get; set; }
        public TimeSpan HatirlamaSuresi { get; set; }
    }
}
