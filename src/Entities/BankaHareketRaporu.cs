/*
 * Holds a report as two lists: total rows keyed by BANKAID and movement rows that also carry a
 * BANKAID. There is no constructor, so both lists stay null until a caller assigns them.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class BankaHareketRaporu
    {
        public List<BankaHareketTotalRow> TotalRows { get; set; }
        public List<BankaHareketRow> HareketRows { get; set; }
    }

    public class BankaHareketTotalRow
    {
        public int BANKAID { get; set; }
        public string BANKAADI { get; set; }
        public double DEVIRBORC { get; set; }
        public double DEVIRALACAK { get; set; }
        /// <summary>
        /// This value is computed on every read as DEVIRBORC minus DEVIRALACAK and has no setter.
        /// For example, 300 and 120 give 180, and it changes as soon as either input changes.
        /// </summary>
        public double DEVIRBAKIYE { get { return this.DEVIRBORC - this.DEVIRALACAK; } }
        public double DONEMICIBORC { get; set; }
        public double DONEMICIALACAK { get; set; }
        /// <summary>
        /// Derived the same way from the period amounts. 50 and 80 give -30, so a negative value
        /// means DONEMICIALACAK is larger.
        /// </summary>
        public double DONEMICIBAKIYE { get { return this.DONEMICIBORC - this.DONEMICIALACAK; } }
        public double TOPLAMBORC { get; set; }
        public double TOPLAMALACAK { get; set; }
        /// <summary>
        /// Unlike the two balances above, TOPLAMBAKIYE is a stored value. It is not computed from
        /// TOPLAMBORC and TOPLAMALACAK, so it keeps whatever was assigned.
        /// </summary>
        public double TOPLAMBAKIYE { get; set; }
    }

    public class BankaHareketRow
    {
        public DateTime BELGETARIHI { get; set; }
        public string HAREKETACIKLAMA { get; set; }
        public double TUTAR { get; set; }
        public double BAKIYE { get; set; }
        public int BANKAID { get; set; }
        public string MASRAFMERKEZI { get; set; }
        public string BELGEKODU { get; set; }
        public string DOVIZADI { get; set; }
        public double DOVIZTUTARI { get; set; }
        public string ACIKLAMA { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
    }
}
