using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as totals per ISGIRIS and ISLEMTIPI pair plus detail rows carrying the same
    /// pair. It matches CekAyRaporu without the month and year fields, and there is no constructor,
    /// so both lists start null.
    /// </summary>
    public class CekRaporu
    {
        public List<CekTotalRow> TotalRows { get; set; }
        public List<CekHareketRow> HareketRows { get; set; }
    }

    public class CekTotalRow
    {
        public bool ISGIRIS { get; set; }
        public int ISLEMTIPI { get; set; }
        /// <summary>
        /// The descriptive text is stored next to the numeric ISLEMTIPI. Nothing here maps one to
        /// the other.
        /// </summary>
        public string ISLEMTIPIACIKLAMA { get; set; }
        public double TUTAR { get; set; }
    }

    public class CekHareketRow
    {
        public bool ISGIRIS { get; set; }
        public DateTime VADETARIHI { get; set; }
        public string CEKNO { get; set; }
        public double TUTAR { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public double KALANTUTAR { get; set; }
        public string CARIADI { get; set; }
        public string BANKAADI { get; set; }
        public int ISLEMTIPI { get; set; }
        public string ISLEMTIPIACIKLAMA { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
