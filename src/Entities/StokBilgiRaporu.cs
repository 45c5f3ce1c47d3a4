/*
 * Holds a stock report as two lists, one row per stock item and its price rows. STOKID is on both
 * types, so each price row links back to its item.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class StokBilgiRaporu
    {
        public List<StokBilgiRow> StokRows { get; set; }

        public List<StokFiyatRow> FiyatRows { get; set; }
    }

    public class StokBilgiRow
    {
        public int STOKID { get; set; }
        public string STOKKODU { get; set; }
        public string BARKOD { get; set; }
        public string STOKADI { get; set; }
        public double FIYAT { get; set; }
        /// <summary>
        /// SONALISTARIHI and SONSATISTARIHI are strings, not DateTime, so their format depends
        /// entirely on whatever fills them.
        /// </summary>
        public string SONALISTARIHI { get; set; }
        public string SONSATISTARIHI { get; set; }
        public double SIPBLOKEMIKTARI { get; set; }
        public double GIRENMIKTAR { get; set; }
        public double CIKANMIKTAR { get; set; }
        public double BAKIYE { get; set; }
        public double MALIYETFIYATI { get; set; }
    }

    public class StokFiyatRow
    {
        public int STOKID { get; set; }
        public string FIYATTIPI { get; set; }
        public double KDVHARIC { get; set; }
        public double KDVDAHIL { get; set; }
        public double KARYUZDE { get; set; }
        /// <summary>
        /// TIP is an int code whose values are not defined here.
        /// </summary>
        public int TIP { get; set; }
    }
}
