using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as three lists: totals per MASRAFMERKEZIID, totals per MASRAFMERKEZIID and
    /// MASRAFTIPID pair, and movement rows carrying both IDs. None of the lists is created here.
    /// </summary>
    public class MasrafRaporu
    {
        public List<TotalRow> TotalRows { get; set; }
        public List<MasrafTotalRow> MasrafTotalRows { get; set; }
        public List<MasrafHareketRow> HareketRows { get; set; }
    }

    public class TotalRow
    {
        public int TIPID { get; set; }
        /// <summary>
        /// TotalRow and MasrafTotalRow share TIPID and MASRAFMERKEZIID. The second adds MASRAFTIPID
        /// to split each center's total further.
        /// </summary>
        public int MASRAFMERKEZIID { get; set; }
        public string MASRAFMERKEZI { get; set; }
        public double TUTAR { get; set; }
    }

    public class MasrafTotalRow
    {
        public int TIPID { get; set; }
        public int MASRAFMERKEZIID { get; set; }
        public string MASRAFMERKEZI { get; set; }
        public int MASRAFTIPID { get; set; }
        public string MASRAFADI { get; set; }
        public double TUTAR { get; set; }
    }
    public class MasrafHareketRow
    {
        public int MASRAFMERKEZIID { get; set; }
        public int MASRAFTIPID { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public string HAREKETTIPI { get; set; }
        /// <summary>
        /// TUTAR on each movement row is stored separately. Nothing here sums these rows into the
        /// two total lists.
        /// </summary>
        public double TUTAR { get; set; }
        public string CARIADI { get; set; }
        public string MASRAFADI { get; set; }
        public string MASRAFMERKEZI { get; set; }
        public string BELGEKODU { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
