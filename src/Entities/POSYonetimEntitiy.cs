/*
 * Declares report and management records with no logic. DagilimListItem is a flat row,
 * GorevYonetim carries fields that can each be left unset, and IrsaliyeRaporu pairs grouped totals
 * with detail rows.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class DagilimListItem {
        public int ID { get; set; }
        public int BELGEID { get; set; }
        public string BELGEKODU { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public int DEPOID { get; set; }
        public string DEPOADI { get; set; }
        public int STOKID { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        /// <summary>
        /// Quantities such as SIPARISMIKTARI, BIRIMCARPAN and BAKIYE are floats with about seven
        /// significant digits, while the amounts in the Irsaliye rows are doubles.
        /// </summary>
        public float SIPARISMIKTARI { get; set; }
        public int BIRIMID { get; set; }
        public string BIRIM { get; set; }
        public float BIRIMCARPAN { get; set; }
        public float BAKIYE { get; set; }
        public int SATISGUN { get; set; }
        public float SATISMIKTARI { get; set; }
        public int DEPONO { get; set; }
        /// <summary>
        /// STOK DEGİSİM GUNU (KAÇ GÜN ÜSTÜ DEGİSİTİRMİŞ)
        /// </summary>
        public int SDG { get; set; }
        public string REFERANSKOD { get; set; }
        /// <summary>
        /// TOPLAMSIPARIS is stored with the row, not summed here from SIPARISMIKTARI.
        /// </summary>
        public float TOPLAMSIPARIS { get; set; }
    }

    /// <summary>
    /// Every field but ID is nullable, so an instance can carry an ID with any subset of DURUM and
    /// the SORUMLU values set. SORUMLU4 has no SURE field.
    /// </summary>
    public class GorevYonetim
    {
        public int ID { get; set; }
        public int? DURUM { get; set; }
        public int? SORUMLU1ID { get; set; }
        public int? SORUMLU1SURE { get; set; }
        public int? SORUMLU2ID { get; set; }
        public int? SORUMLU2SURE { get; set; }
        public int? SORUMLU3ID { get; set; }
        public int? SORUMLU3SURE { get; set; }
        public int? SORUMLU4ID { get; set; }
    }

    public class IrsaliyeRaporu
    {
        /// <summary>
        /// Both lists start as null until assigned.
        /// </summary>
        public List<IrsaliyeGrupRow> IrsaliyeGrupRows { get; set; }
        public List<IrsaliyeDetayRow> IrsaliyeDetayRows { get; set; }
    }

    /// <summary>
    /// HAREKETTIPID appears in both row types, so a group row can be paired with the detail rows
    /// that share its value.
    /// </summary>
    public class IrsaliyeGrupRow
    {
        public int HAREKETTIPID { get; set; }
        public string HAREKETTIPI { get; set; }
        /// <summary>
        /// TUTAR and ADET are stored values, not computed here from detail rows.
        /// </summary>
        public double TUTAR { get; set; }
        public int ADET { get; set; }
    }

    public class IrsaliyeDetayRow
    {
        public int BELGEID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string DEPOKODU { get; set; }
        public string BELGEKODU { get; set; }
        public int HAREKETTIPID { get; set; }
        public string HAREKETTIPI { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public DateTime VADETARIHI { get; set; }
        public double INDIRIMTUTARI { get; set; }
        public double TOPLAMTUTAR { get; set; }
        public string ACIKLAMA { get; set; }
        public string DURUMU { get; set; }
    }
}
