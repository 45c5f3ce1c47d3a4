/*
 * Holds a report as two lists: summary rows per HAREKETTIPID with a TUTAR total and an ADET count,
 * and detail rows per document. HAREKETTIPID appears on both row types, so each detail row can be
 * matched to its summary row.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class SiparisRaporu
    {
        public List<SiparisGrupRow> SiparisGrupRows { get; set; }
        public List<SiparisDetayRow> SiparisDetayRows { get; set; }
    }

    public class SiparisGrupRow
    {
        public int HAREKETTIPID { get; set; }
        public string HAREKETTIPI { get; set; }
        public double TUTAR { get; set; }
        public int ADET { get; set; }
    }

    public class SiparisDetayRow
    {
        public int BELGEID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string DEPOKODU { get; set; }
        public string BELGEKODU { get; set; }
        public int HAREKETTIPID { get; set; }
        public String HAREKETTIPI { get; set; }
        /// <summary>
        /// BELGETARIHI and VADETARIHI are non-nullable DateTime values, so an unset date reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime BELGETARIHI { get; set; }
        public DateTime VADETARIHI { get; set; }
        public double INDIRIMTUTARI { get; set; }
        public double TOPLAMTUTAR { get; set; }
        public String ACIKLAMA { get; set; }
        public String DURUMU { get; set; }
    }
}
