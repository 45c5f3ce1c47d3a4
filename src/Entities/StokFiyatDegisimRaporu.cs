/*
 * Wraps a single list of StokFiyatDegisimRow records. Each record pairs ESKIFIYAT with YENIFIYAT,
 * along with cost fields, KULLANICI, TARIH and two more doubles.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class StokFiyatDegisimRaporu
    {
        public List<StokFiyatDegisimRow> Rows { get; set; }        
    }

    public class StokFiyatDegisimRow
    {
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public double MALIYETFIYATI { get; set; }
        public double SATINALMAFIYATI { get; set; }
        public double ESKIFIYAT { get; set; }
        public double YENIFIYAT { get; set; }
        public string KULLANICI { get; set; }
        public DateTime TARIH { get; set; }
        /// <summary>
        /// ISNEW is a plain bool and reads false when it is unset.
        /// </summary>
        public bool ISNEW { get; set; }
        public double MKARYUZDE { get; set; }
        public double SKARYUZDE { get; set; }
    }
}
