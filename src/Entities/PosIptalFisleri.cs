/*
 * Collects receipts into a report of IptalFis records with per-branch totals. Each AddFis call
 * copies one FIS, lists its non-zero-quantity lines with resolved product names, and sums each
 * line's TUTAR into both the receipt and its branch's IptalSube. Unlike the discount report, no
 * receipt is filtered out by type or flag. The Stok and Sube lists come in through the
 * constructor, serve only as lookups, and are excluded from serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TallaTia.Entities
{
    public class PosIptalFisleriResult
    {
        [IgnoreDataMember]
        public List<Stok> URUNLER;
        [IgnoreDataMember]
        public List<Sube> SUBELER;

        public PosIptalFisleriResult(List<Stok> _URUNLER, List<Sube> _SUBELER)
        {
            this.URUNLER = _URUNLER;
            this.SUBELER = _SUBELER;
            this.IptalFisleri = new List<IptalFis>();
            this.IptalSubeler = new List<IptalSube>();
        }

        public List<IptalFis> IptalFisleri { get; set; }
        public List<IptalSube> IptalSubeler { get; set; }

        /// <summary>
        /// No sign is applied, so totals keep the sign the rows already have.
        /// </summary>
        public void AddFis(FIS fis)
        {
            // mfis.TUTAR starts at 0 and is built only from the summed lines, never from the
            // receipt's own total. For example, lines of 10 and -4 give 6, and a receipt with no
            // non-zero line gives 0.
            IptalFis mfis = new IptalFis();
            mfis.BELGETIPI = fis.BELGETIPI;
            mfis.BELGENO = fis.BELGENO;
            mfis.KASANO = fis.KASANO;
            mfis.SUBEKODU = fis.SUBEKODU;
            mfis.SAAT = fis.SAAT;
            mfis.TARIH = fis.TARIH;

            // A branch row is created the first time its SUBEKODU is seen and is named from
            // SUBELER when a Sube matches; later receipts of that branch add to the same row.
            var sube = IptalSubeler.Find((m) => { return m.SUBEKODU == mfis.SUBEKODU; });
            if (sube == null)
            {
                sube = new IptalSube() { SUBEKODU = mfis.SUBEKODU, SUBEADI = "BİLİNMİYOR", TUTAR = 0};
                var subeModel = SUBELER.Find(m => m.SUBEKODU == sube.SUBEKODU);
                if (subeModel != null)
                    sube.SUBEADI = subeModel.SUBEADI;
                IptalSubeler.Add(sube);
            }

            foreach (var row in fis.SATISROWS)
            {
                // Zero-quantity lines add nothing to either total and are left out of Detay.
                if (row.MIKTAR != 0)
                {
                    var model = new IptalFisDetay();
                    model.BARKOD = row.BARKOD;
                    model.PLUNO = row.PLUNO;
                    model.MIKTAR = row.MIKTAR;
                    model.URUNADI = "BİLİNMİYOR";
                    model.TUTAR = row.TUTAR;
                    mfis.TUTAR += model.TUTAR;
                    sube.TUTAR += model.TUTAR;

                    Stok urun = null;
                    // The barcode is tried only when it is non-empty, and PLUNO only when it is
                    // non-zero. A found product sets the name and overwrites the barcode;
                    // otherwise the fallback name stays.
                    if (row.BARKOD != "")
                        urun = URUNLER.Where(m => m.BARKOD == row.BARKOD).FirstOrDefault();
                    if (urun == null && row.PLUNO != 0)
                        urun = URUNLER.Where(m => m.PLUNO == row.PLUNO).FirstOrDefault();
                    if (urun != null)
                    {
                        model.URUNADI = urun.STOKADI;
                        model.BARKOD = urun.BARKOD;
                    }
                    mfis.Detay.Add(model);
                }
            }
            // Every receipt is appended, including one whose Detay ends up empty.
            IptalFisleri.Add(mfis);
        }
    }

    public class IptalFis
    {
        public IptalFis()
        {
            this.Detay = new List<IptalFisDetay>();
        }
        public DateTime TARIH { get; set; }
        public string KASANO { get; set; }
        public string SUBEKODU { get; set; }
        public string BELGETIPI { get; set; }
        public string SAAT { get; set; }
        public string BELGENO { get; set; }
        public double TUTAR { get; set; }
        public List<IptalFisDetay> Detay { get; set; }
    }

    public class IptalFisDetay
    {
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public string URUNADI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }
    public class IptalSube
    {
        public string SUBEKODU { get; set; }
        public string SUBEADI { get; set; }
        public double TUTAR { get; set; }
    }
}
