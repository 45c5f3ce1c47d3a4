/*
 * A flat row of one account code and its amounts.
 */
namespace TallaTia.Entities
{
    public class CariKrediRrow
    {
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public double BORC { get; set; }
        public double ALACAK { get; set; }
        public double BAKIYE { get; set; }
        public double IRSALIYELIBAKIYE { get; set; }
        public double KREDILIMITI { get; set; }
        public double RISKLIMITI { get; set; }
        public double CEKGIRISTUTARI { get; set; }
        /// <summary>
        /// Both KULLANILABILIR values are stored as assigned. Nothing here derives them from the
        /// limits, balances or CEKGIRISTUTARI.
        /// </summary>
        public double KULLANILABILIRKREDILIMITI { get; set; }
        public double KULLANILABILIRRISKLIMITI { get; set; }
    }
}
