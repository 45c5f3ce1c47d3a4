/*
 * Holds a report as a list of totals per month and year and a list of detail rows. There is no
 * constructor, so both lists are null until assigned.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class CekAyRaporu
    {
        public List<CekAyTotalRow> TotalRows { get; set; }
        public List<CekAyHareketRow> HareketRows { get; set; }
    }

    public class CekAyTotalRow
    {
        /// <summary>
        /// The same ISGIRIS and ISLEMTIPI fields appear on the detail rows, which lets totals and
        /// rows be grouped the same way.
        /// </summary>
        public bool ISGIRIS { get; set; }
        public int ISLEMTIPI { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        /// <summary>
        /// AYYIL is a separate string next to the AY and YIL integers, and nothing here keeps them
        /// consistent.
        /// </summary>
        public string AYYIL { get; set; }
        public double TUTAR { get; set; }
    }

    public class CekAyHareketRow
    {
        public bool ISGIRIS { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        public DateTime VADETARIHI { get; set; }
        public string CEKNO { get; set; }
        public double TUTAR { get; set; }
        public DateTime BELGETARIHI { get; set; }
        /// <summary>
        /// KALANTUTAR is stored next to TUTAR and is not derived from it.
        /// </summary>
        public double KALANTUTAR { get; set; }
        public string CARIADI { get; set; }
        public string BANKAADI { get; set; }
        public int ISLEMTIPI { get; set; }
        public string ISLEMTIPIACIKLAMA { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
