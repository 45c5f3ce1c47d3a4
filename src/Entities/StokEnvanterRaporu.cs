/*
 * Holds an inventory report as group totals and per-item detail rows. GRUPTIPID on both types ties
 * each detail row to its group row.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class StokEnvanterRaporu
    {
        public List<StokEnvanterGrupRow> GrupRows { get; set; }
        public List<StokEnvanterDetayRow> DetayRows { get; set; }
    }

    public class StokEnvanterGrupRow
    {
        public int GRUPTIPID { get; set; }

        public string GRUPTIPI { get; set; }

        /// <summary>
        /// BAKIYE and BAKIYETUTAR are doubles, so sums over them can carry floating-point rounding.
        /// </summary>
        public double BAKIYE { get; set; }

        public double BAKIYETUTAR { get; set; }
    }

    public class StokEnvanterDetayRow
    {
        public int GRUPTIPID { get; set; }

        public int STOKID { get; set; }

        public string STOKKODU { get; set; }

        public string STOKADI { get; set; }

        public double BAKIYE { get; set; }

        public string BIRIM { get; set; }

        public double BAKIYETUTAR { get; set; }
    }
}
