using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as group rows and detail rows. Both carry GIRISCIKIS, HAREKETTIPID and
    /// HAREKETTIPI, so details can be matched to a group. Neither list is created here.
    /// </summary>
    public class FaturaRaporu
    {
        public List<FaturaGrupRow> FaturaGrupRows { get; set; }
        public List<FaturaDetayRow> FaturaDetayRows { get; set; }
    }

    public class FaturaGrupRow
    {
        public string GIRISCIKIS { get; set; }
        public int HAREKETTIPID { get; set; }
        public string HAREKETTIPI { get; set; }
        /// <summary>
        /// TUTAR and ADET are assigned values, not sums computed from FaturaDetayRows.
        /// </summary>
        public double TUTAR { get; set; }
        public int ADET { get; set; }        
    }

    public class FaturaDetayRow
    {
        public int BELGEID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string DEPOKODU { get; set; }
        public string BELGEKODU { get; set; }
        public string GIRISCIKIS { get; set; }
        public int HAREKETTIPID { get; set; }
        public string HAREKETTIPI { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public DateTime VADETARIHI { get; set; }
        /// <summary>
        /// KDVHARICTUTAR, KDVTUTARI, INDIRIMTUTARI and TOPLAMTUTAR are each stored separately.
        /// TOPLAMTUTAR is not derived from the other three.
        /// </summary>
        public double KDVHARICTUTAR { get; set; }
        public double KDVTUTARI { get; set; }
        public double INDIRIMTUTARI { get; set; }
        public double TOPLAMTUTAR { get; set; }
        public string ACIKLAMA { get; set; }
        public string SUBEADI { get; set; }
        public string PLASIYERADI { get; set; }
        public string EFATURAKODU { get; set; }
        /// <summary>
        /// ISEFATURA is a separate flag, not worked out from whether EFATURAKODU is empty.
        /// </summary>
        public bool ISEFATURA { get; set; }
    }
}
