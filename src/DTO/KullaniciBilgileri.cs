/*
 * Holds user fields. Id is a string, and Cinsiyet is an int code whose values are not defined
 * here.
 */
using System;

namespace TallaTia.DTO
{
    public class KullaniciBilgileri
    {
        public String Id { get; set; }
        public String Isim { get; set; }
        public String SoyIsim { get; set; }
        public DateTime DogumTarihi { get; set; }
        public int Cinsiyet { get; set; }
    }
}
