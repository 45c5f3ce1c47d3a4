/*
 * A flat row keyed by CARIID. BAKIYE is stored as given and is not derived from BORC and ALACAK.
 */
namespace TallaTia.Entities
{
    public class CariBorcAlacakRow
    {
        public int CARIID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public double BORC { get; set; }
        public double ALACAK { get; set; }
        public double BAKIYE { get; set; }
    }
}
