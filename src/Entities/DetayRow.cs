namespace TallaTia.Entities
{
    /// <summary>
    /// A flat line-item row. TUTAR is stored as set and is not computed from MIKTAR, FIYAT, KDV or
    /// INDIRIM. KDV is an int while the other amounts are doubles.
    /// </summary>
    public class DetayRow
    {
        public int STOKID { get; set; }
        public int KALEMNO { get; set; }
        public string STOKKODU { get; set; }
        public string STOKADI { get; set; }
        public double MIKTAR { get; set; }
        public string BIRIM { get; set; }
        public double FIYAT { get; set; }
        public int KDV { get; set; }
        public double INDIRIM { get; set; }
        public double TUTAR { get; set; }
    }
}
