/*
 * Plain data shapes with no logic: KasaResult and YetkiliResult share ID, KULLANICIADI, TELEFON,
 * DEVICEID and an int ISANDROID, with KasaResult adding KASAKODU and SUBE; UpdateRequest pairs a
 * GUID with a DURUM string.
 */
namespace TallaTia.Entities
{
    public class KasaResult
    {
        public int ID { get; set; }
        public string KULLANICIADI { get; set; }
        public string TELEFON { get; set; }
        public string DEVICEID { get; set; }
        public int ISANDROID { get; set; }
        public string KASAKODU { get; set; }
        public string SUBE { get; set; }
    }

    public class YetkiliResult
    {
        public int ID { get; set; }
        public string KULLANICIADI { get; set; }
        public string TELEFON { get; set; }
        public string DEVICEID { get; set; }
        public int ISANDROID { get; set; }
    }

    public class UpdateRequest
    {
        public string GUID { get; set; }
        public string DURUM { get; set; }
    }

}
