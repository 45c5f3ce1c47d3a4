using System;

namespace TallaTia.Entities
{
    /// <summary>
    /// A flat row with two dates and three amounts. BAKIYE is a plain settable value, so any
    /// running balance must be worked out by whoever fills the row.
    /// </summary>
    public class CariHesapRow
    {
        public DateTime BELGETARIHI { get; set; }
        public DateTime VADETARIHI { get; set; }
        public string BELGEKODU { get; set; }
        public string HAREKETACIKLAMA { get; set; }
        public string ACIKLAMA { get; set; }
        public string SUBEADI { get; set; }
        public double BORC { get; set; }
        public double ALACAK { get; set; }
        public double BAKIYE { get; set; }
    }
}
