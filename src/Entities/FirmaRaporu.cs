using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as group rows and detail rows that share GENEL, AY and YIL. Detail rows add
    /// TIP. Neither list is created here.
    /// </summary>
    public class FirmaRaporu
    {
        public List<FirmaGrupRow> FirmaGrupRows { get; set; }
        public List<FirmaDetayRow> FirmaDetayRows { get; set; }
    }

    public class FirmaGrupRow
    {
        /// <summary>
        /// GENEL is an int on both row types, which allows group and detail rows to be matched on
        /// it.
        /// </summary>
        public int GENEL { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        public string AYADI { get; set; }
        public string ACIKLAMA { get; set; }
        public double TUTAR { get; set; }

    }

    public class FirmaDetayRow
    {
        public int GENEL { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        public int TIP { get; set; }
        public string ACIKLAMA { get; set; }
        public double TUTAR { get; set; }

    }
}
