using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as one total row per KREDIKARTID and a list of monthly rows that carry the
    /// same KREDIKARTID. Neither list is created here.
    /// </summary>
    public class KrediKartRaporu
    {
        public List<KrediKartTotalRow> TotalRows { get; set; }
        public List<KredKartHareketRow> HareketRows { get; set; }
    }

    public class KrediKartTotalRow
    {
        public int KREDIKARTID { get; set; }
        public string BANKAADI { get; set; }
        public string KARTNO { get; set; }
        public string KARTSAHIBI { get; set; }
        public double KARTLIMITI { get; set; }
        public int HESAPKESIMGUNU { get; set; }
        public int ODEMEGUNU { get; set; }
        /// <summary>
        /// KALANLIMIT is stored both here and on each monthly row, and none of these values is
        /// computed from KARTLIMITI, HARCAMA or ODEME.
        /// </summary>
        public double KALANLIMIT { get; set; }
    }

    public class KredKartHareketRow
    {
        public int KREDIKARTID { get; set; }
        /// <summary>
        /// AY is a string here, while YIL and the AY fields of the other reports are ints.
        /// </summary>
        public string AY { get; set; }
        public int YIL { get; set; }
        public double HARCAMA { get; set; }
        public double ODEME { get; set; }
        public double KALANLIMIT { get; set; }
    }
}
