/*
 * Holds a stock movement report as per-depot totals and individual movement rows. The two row
 * types share no numeric key: StokHareketSubeRow has DEPONO, while StokHareketRow has only
 * DEPOKODU. Matching a movement row to its depot therefore goes by DEPOKODU.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class StokHareketRaporu
    {
        public List<StokHareketSubeRow> SubeRows { get; set; }
        public List<StokHareketRow> HareketRows { get; set; }
    }

    public class StokHareketSubeRow
    {
        public int DEPONO { get; set; }

        public string DEPOKODU { get; set; }

        public double GIREN { get; set; }

        public double CIKAN { get; set; }

        public double BAKIYE { get; set; }
    }

    public class StokHareketRow
    {
        public string DEPOKODU { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public string HAREKETTIPI { get; set; }
        public double MIKTAR { get; set; }
        /// <summary>
        /// Each movement row stores its own BAKIYE, so nothing here computes a running balance.
        /// </summary>
        public double BAKIYE { get; set; }
        public double TUTAR { get; set; }
        public string BELGEKODU { get; set; }
        public string BIRIM { get; set; }
        public double BIRIMFIYAT { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
