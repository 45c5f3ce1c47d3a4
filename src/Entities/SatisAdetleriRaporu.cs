/*
 * Shapes the SatisAdetleriRaporu as three lists: one row per depot, one per group and one per
 * item. All three row types carry DEPOID, and the group and detail rows also share GRUPTIPID.
 * These keys let a detail row be placed under its group and depot.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class SatisAdetleriRaporu
    {
        public List<SatisAdetSubeRow> SubeRows { get; set; }
        public List<SatisAdetGrupRow> GrupRows { get; set; }
        public List<SatisAdetDetayRow> DetayRows { get; set; }
    }

    public class SatisAdetSubeRow
    {
        public int DEPOID { get; set; }
        public string DEPOKODU { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }

    public class SatisAdetDetayRow
    {
        public int DEPOID { get; set; }
        public int GRUPTIPID { get; set; }
        public string GRUPTIPI { get; set; }
        public string BARKOD { get; set; }
        public string STOKADI { get; set; }
        public double MIKTAR { get; set; }
        public string BIRIM { get; set; }
        /// <summary>
        /// Detail rows carry two separate price doubles, STOKFIYAT and FIYAT.
        /// </summary>
        public double STOKFIYAT { get; set; }
        public double FIYAT { get; set; }
        public double TUTAR { get; set; }
        public double BAKIYE { get; set; }
    }

    public class SatisAdetGrupRow
    {
        public int DEPOID { get; set; }
        public int GRUPTIPID { get; set; }
        public string GRUPTIPI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
        /// <summary>
        /// URUNSAYISI is an int count, unlike the double MIKTAR and TUTAR.
        /// </summary>
        public int URUNSAYISI { get; set; }
    }
}
