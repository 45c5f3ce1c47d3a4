/*
 * Holds a report as total rows keyed by KASAID and movement rows that also carry KASAID. It has
 * the same shape as BankaHareketRaporu, with an added DEPOADI on the totals. Neither list is
 * created here.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class KasaHareketRaporu
    {
        public List<KasaHareketTotalRow> TotalRows { get; set; }
        public List<KasaHareketRow> HareketRows { get; set; }
    }

    public class KasaHareketTotalRow
    {
        public int KASAID { get; set; }
        public string KASAADI { get; set; }
        public string DEPOADI { get; set; }
        public double DEVIRBORC { get; set; }
        public double DEVIRALACAK { get; set; }
        /// <summary>
        /// Computed on every read as DEVIRBORC minus DEVIRALACAK, with no setter. For example, 200
        /// and 75 give 125.
        /// </summary>
        public double DEVIRBAKIYE { get { return this.DEVIRBORC - this.DEVIRALACAK; } }
        public double DONEMICIBORC { get; set; }
        public double DONEMICIALACAK { get; set; }
        /// <summary>
        /// Derived the same way from the period amounts, so it is negative when DONEMICIALACAK is
        /// larger.
        /// </summary>
        public double DONEMICIBAKIYE { get { return this.DONEMICIBORC - this.DONEMICIALACAK; } }
        public double TOPLAMBORC { get; set; }
        public double TOPLAMALACAK { get; set; }
        /// <summary>
        /// Stored as assigned rather than derived from TOPLAMBORC and TOPLAMALACAK, unlike the two
        /// balances above.
        /// </summary>
        public double TOPLAMBAKIYE { get; set; }
    }

    public class KasaHareketRow
    {
        public DateTime BELGETARIHI { get; set; }
        public string HAREKETACIKLAMA { get; set; }
        public double TUTAR { get; set; }
        public double BAKIYE { get; set; }
        public int KASAID { get; set; }
        public string MASRAFMERKEZI { get; set; }
        public string BELGEKODU { get; set; }
        public string DOVIZADI { get; set; }
        public double DOVIZTUTARI { get; set; }
        public string ACIKLAMA { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
    }
}
