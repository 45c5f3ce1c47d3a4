/*
 * Result and request shapes for the reports that AdisyonServis reads from stored procedures.
 * Dapper fills each result class by matching column names to property names, so a property renamed
 * here or a column renamed in a procedure leaves that value at its default without any error.
 * FaturaVadeRaporRequest works the other way: it carries the filter whose values become procedure
 * parameters.
 */
using System;

namespace TallaTia.Entities
{
    /// <summary>
    /// One delivered bill with its courier, customer and address.
    /// </summary>
    public class AdisyonKuryeRaporuResult
    {
        /// <summary>
        /// ADISYONID and ADISYONTIPI are sent together to GetAdisyonKuryeRaporDetay to fetch this
        /// bill's item lines.
        /// </summary>
        public int ADISYONID { get; set; }
        public int ADISYONTIPI { get; set; }
        public string ADISYONNO { get; set; }
        public DateTime TARIH { get; set; }
        public string KURYEADI { get; set; }
        public string MUSTERIADI { get; set; }
        public string ADRES { get; set; }
        public double TUTAR { get; set; }
        public string DURUM { get; set; }
    }

    /// <summary>
    /// One item line of a bill, as returned by GetAdisyonKuryeRaporDetay for an ADISYONID and
    /// ADISYONTIPI pair taken from a courier report row.
    /// </summary>
    public class AdisyonKuryeRaporDetayResult
    {
        public string STOKADI { get; set; }
        public double MIKTAR { get; set; }
        public double FIYAT { get; set; }
        public double TUTAR { get; set; }
    }

    /// <summary>
    /// One complimentary bill line.
    /// </summary>
    public class AdisyonIkramReporResult
    {
        public DateTime TARIH { get; set; }
        public string ADISYONNO { get; set; }
        public string MASAADI { get; set; }
        public string GARSONADI { get; set; }
        public string STOKADI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }

    /// <summary>
    /// Sales row carrying cashier, stock group and stock item together with quantity and amount,
    /// filled from SP_ADISYON_GARSON_SATIS_ADETLERI.
    /// </summary>
    public class GarsonSatisAdetleriRaporResult
    {
        public string KASIYERNO { get; set; }
        public string KASIYERADI { get; set; }
        public string GRUPADI { get; set; }
        public string STOKADI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }

    /// <summary>
    /// End-of-day total of one day, till and payment type.
    /// </summary>
    public class RestowayGunSonuRaporResult
    {
        public DateTime TARIH { get; set; }
        public int KASANO { get; set; }
        public string ODEMETIPI { get; set; }
        public int ADET { get; set; }
        public double TUTAR { get; set; }
    }

    /// <summary>
    /// Filter of the due-date report; CARIID and DEPOID are left out when null.
    /// </summary>
    public class FaturaVadeRaporRequest
    {
        public DateTime ILKTARIH { get; set; }
        public DateTime SONTARIH { get; set; }
        public int? CARIID { get; set; }
        public int? DEPOID { get; set; }
    }

    /// <summary>
    /// Due-date report row filled from SP_ADISYON_FATURA_VADE; GECIKENGUN arrives already set by
    /// the procedure, and nothing here derives it from VADETARIHI.
    /// </summary>
    public class GetFaturaVadeRaporResult
    {
        public int BELGEID { get; set; }
        public string BELGEKODU { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public DateTime VADETARIHI { get; set; }
        public double TOPLAMTUTAR { get; set; }
        public int GECIKENGUN { get; set; }
    }

    /// <summary>
    /// Cost-centre row listed by GetMasrafMerkezRaporu, which takes no filter.
    /// </summary>
    public class GetMasrafMerkezResult
    {
        public int ID { get; set; }
        public string MASRAFMERKEZI { get; set; }
    }
}
