/*
 * Holds a report result made of a product list and three tutar or fis list objects.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class PosSubeKasaRaporuResult
    {
        /// <summary>
        /// URUNLER is a public field rather than a property, and the constructor assigns it from
        /// its argument.
        /// </summary>
        public List<Stok> URUNLER;

        public FisList FisList { get; set; }
        public KasaTutarList KasaTutarList { get; set; }
        public SubeTutarList SubeTutarList { get; set; }
        public PosSubeKasaRaporuResult(List<Stok> _URUNLER)
        {
            URUNLER = _URUNLER;
        }

        /// <summary>
        /// PosXZLogResult is only nested here and shares no state with the outer class.
        /// </summary>
        public class PosXZLogResult
        {

            public string TIP { get; set; }
            public string FISNO { get; set; }
            public DateTime TARIH { get; set; }
            public int KASANO { get; set; }

        }
    }
}
