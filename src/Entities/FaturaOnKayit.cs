using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Defines one editable record and a list wrapper for display rows. The record uses mixed-case
    /// names and a decimal amount, while each row adds codes and names for the CARIID and DEPOID
    /// values.
    /// </summary>
    public class FaturaOnKayit
    {
        /// <summary>
        /// Nullable, so a record can exist with no Id at all, as distinct from any numeric Id.
        /// </summary>
        public int? Id { get; set; }
        public string BelgeKodu { get; set; }
        public int CariId { get; set; }
        public DateTime BelgeTarihi { get; set; }
        public int DepoId { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// Tutar is a decimal, not a double as in most of these entities.
        /// </summary>
        public decimal Tutar { get; set; }
    }

    public class FaturaOnKayitList
    {
        public List<FaturaOnKayitRow> FaturaOnKayitRows { get; set; }
    }

    public class FaturaOnKayitRow
    {
        public int ID { get; set; }
        public string BELGEKODU { get; set; }
        public int CARIID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public int DEPOID { get; set; }
        public string DEPOKODU { get; set; }
        public string DEPOADI { get; set; }
        public DateTime BELGETARIHI { get; set; }
        /// <summary>
        /// The matching amount is named TOPLAMTUTAR here, and the property names are uppercase.
        /// </summary>
        public decimal TOPLAMTUTAR { get; set; }
        public string ACIKLAMA { get; set; }
    }
}
