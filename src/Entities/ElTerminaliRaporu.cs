using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as group rows and detail rows. Both row types carry HAREKETTIPID and
    /// BELGETIPI, so details can be matched to their group. Neither list is created here.
    /// </summary>
    public class ElTerminaliRaporu
    {
        public List<ElTerminaliGrupRow> ElTerminaliGrupRows { get; set; }
        public List<ElTerminaliDetayRow> ElTerminaliDetayRows { get; set; }
    }

    public class ElTerminaliGrupRow
    {
        public int HAREKETTIPID { get; set; }
        public string BELGETIPI { get; set; }
        /// <summary>
        /// ADET is an assigned integer and is not counted from ElTerminaliDetayRows.
        /// </summary>
        public int ADET { get; set; }
    }

    public class ElTerminaliDetayRow
    {
        public int BELGEID { get; set; }
        public int HAREKETTIPID { get; set; }
        public string BELGETIPI { get; set; }
        public string BELGEKODU { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public string DURUMU { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string DEPOKODU { get; set; }
        public string ACIKLAMA { get; set; }
        /// <summary>
        /// CREATEDATE is a second timestamp kept apart from BELGETARIHI.
        /// </summary>
        public DateTime CREATEDATE { get; set; }
        public string USERCODE { get; set; }
    }
}
