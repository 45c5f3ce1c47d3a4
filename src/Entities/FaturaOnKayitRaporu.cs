using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as one list of rows that each pair an invoice amount and description with a
    /// second amount and description. There is no constructor, so the list is null until assigned.
    /// </summary>
    public class FaturaOnKayitRaporu
    {
        public List<FaturaOnKayitRaporRow> FaturaOnKayitRaporRows { get; set; }
    }

    public class FaturaOnKayitRaporRow
    {
        public int BELGEID { get; set; }
        public int HAREKETTIPID { get; set; }
        public string BELGEKODU { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string DEPOADI { get; set; }
        /// <summary>
        /// FATURATUTARI and ONKAYITTUTARI are doubles, while FaturaOnKayit stores its amount as a
        /// decimal.
        /// </summary>
        public double FATURATUTARI { get; set; }
        public double ONKAYITTUTARI { get; set; }
        public string FATURAACIKLAMA { get; set; }
        public string ONKAYITACIKLAMA { get; set; }
        /// <summary>
        /// DURUM is a number stored next to its DURUMACIKLAMA text. Nothing here maps one to the
        /// other.
        /// </summary>
        public int DURUM { get; set; }
        public string DURUMACIKLAMA { get; set; }

    }
}
