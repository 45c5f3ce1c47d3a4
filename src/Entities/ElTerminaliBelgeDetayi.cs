using System.Collections.Generic;

namespace TallaTia.Entities
{
   /// <summary>
   /// Wraps a list of line rows for one document. Each row holds several stock balances, quantities
   /// and a second unit with its multiplier.
   /// </summary>
   public class ElTerminaliBelgeDetayi
   {
        /// <summary>
        /// The property name is lowercase, unlike the rest of these entities. With no constructor,
        /// the list is null until assigned.
        /// </summary>
        public List<ElTerminaliKalem> detaylar { get; set; }
    }

    public class ElTerminaliKalem
    {
        public int STOKID { get; set; }
        public int KALEMNO { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public double SUBEBAKIYE { get; set; }
        public double MERKEZBAKIYE { get; set; }
        public double GENELBAKIYE { get; set; }
        public double SATISMIKTARI { get; set; }
        public double SDG { get; set; }
        public double TOPLAMSDG { get; set; }
        public double TALEPMIKTARI { get; set; }
        public double ONAYMIKTARI { get; set; }
        public string BIRIM { get; set; }
        public double MIKTAR2 { get; set; }
        public string BIRIM2 { get; set; }
        /// <summary>
        /// CARPAN2 is a stored value, and nothing here converts between MIKTAR2 and the other
        /// quantities.
        /// </summary>
        public double CARPAN2 { get; set; }
        public string HOLUNITE { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
