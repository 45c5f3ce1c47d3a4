/*
 * Builds a discount report from receipts. Each AddFis call filters one FIS, copies it into an
 * IndirimliFis with its detail lines, and adds its discounts to a running per-branch IndirimSube
 * total. The Stok and Sube lists passed to the constructor are used only to resolve product and
 * branch names, and IgnoreDataMember keeps them out of serialization. Nothing in the class resets
 * the two result lists, so they accumulate across every call on one instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TallaTia.Entities
{
    public class PosIndirimFisleriResult
    {
        [IgnoreDataMember]
        public List<Stok> URUNLER;
        [IgnoreDataMember]
        public List<Sube> SUBELER;

        /// <summary>
        /// Both lookup lists must be non-null before AddFis runs, because Find and Where are called
        /// on them without checks.
        /// </summary>
        public PosIndirimFisleriResult(List<Stok> _URUNLER, List<Sube> _SUBELER)
        {
            this.URUNLER = _URUNLER;
            this.SUBELER = _SUBELER;
            this.IndirimFisleri = new List<IndirimliFis>();
            this.IndirimSubeler = new List<IndirimSube>();
        }

        public List<IndirimliFis> IndirimFisleri { get; set; }
        public List<IndirimSube> IndirimSubeler { get; set; }

        public void AddFis(FIS fis)
        {
            // A receipt is skipped when neither discount flag is set, or when its BELGETIPI is not
            // one of the two accepted codes. A skipped receipt changes no totals.
            if (!fis.ISARATOPLAMINDIRIM && !fis.ISSATIRINDIRIM)
                return;

            if (fis.BELGETIPI != "FIS" && fis.BELGETIPI != "FAT")
                return;

            var mfis = new IndirimliFis();
            mfis.BELGETIPI = fis.BELGETIPI;
            mfis.BELGENO = fis.BELGENO;
            mfis.KASANO = fis.KASANO;
            mfis.SUBEKODU = fis.SUBEKODU;
            mfis.SAAT = fis.SAAT;
            mfis.TARIH = fis.TARIH;

            mfis.ARATOPINDTUTAR = 0;
            if (fis.ISARATOPLAMINDIRIM)
                mfis.ARATOPINDTUTAR = fis.INDIRIMROW.INDIRIMTUTARI;
            mfis.TUTAR = fis.FISTUTARI;

            // The branch row is matched by SUBEKODU with a linear Find. The first receipt of a
            // branch creates the row, taking its name from SUBELER or keeping the fallback name
            // when no Sube matches.
            var sube = IndirimSubeler.Find((m) => { return m.SUBEKODU == mfis.SUBEKODU; });
            if (sube == null)
            {
                sube = new IndirimSube() { SUBEKODU = mfis.SUBEKODU, SUBEADI = "BİLİNMİYOR", ARATOPINDTUTAR = 0, SATIRINDTUTAR = 0 };
                var subeModel = SUBELER.Find(m => m.SUBEKODU == sube.SUBEKODU);
                if (subeModel != null)
                    sube.SUBEADI = subeModel.SUBEADI;
                IndirimSubeler.Add(sube);
            }
            // The branch adds the receipt's own subtotal discount, 0 for a line-discount-only receipt.
            sube.ARATOPINDTUTAR += mfis.ARATOPINDTUTAR;

            foreach (var row in fis.SATISROWS)
            {
                // Zero-quantity lines are dropped. Every other line adds its
                // INDIRIMROW.INDIRIMTUTARI to both the receipt's and the branch's SATIRINDTUTAR,
                // whether or not the line-discount flag is set. For example, lines discounted by 2
                // and 3 raise both totals by 5.
                if (row.MIKTAR != 0)
                {
                    var model = new IndirimliFisDetay();
                    model.BARKOD = row.BARKOD;
                    model.PLUNO = row.PLUNO;
                    model.MIKTAR = row.MIKTAR;
                    model.URUNADI = "BİLİNMİYOR";
                    model.TUTAR = row.TUTAR;
                    model.INDTUTAR = row.INDIRIMROW.INDIRIMTUTARI;
                    mfis.SATIRINDTUTAR += row.INDIRIMROW.INDIRIMTUTARI;
                    sube.SATIRINDTUTAR += row.INDIRIMROW.INDIRIMTUTARI;

                    Stok urun = null;
                    // The product lookup tries the barcode first when it is non-empty, then PLUNO
                    // when it is non-zero. A match sets the name and replaces the detail's barcode
                    // with the product's own.
                    if(row.BARKOD!="")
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
            // The receipt is appended even when every line had zero quantity; in that case its
            // Detay is empty.
            IndirimFisleri.Add(mfis);
        }
    }

    public class IndirimliFis
    {
        public IndirimliFis()
        {
            this.Detay = new List<IndirimliFisDetay>();
        }
        public DateTime TARIH { get; set; }
        public string KASANO { get; set; }
        public string SUBEKODU { get; set; }
        public string BELGETIPI { get; set; }
        public string SAAT { get; set; }
        public string BELGENO { get; set; }
        public double TUTAR { get; set; }
        public double ARATOPINDTUTAR { get; set; }
        public double SATIRINDTUTAR { get; set; }
        public List<IndirimliFisDetay> Detay { get; set; }
    }

    public class IndirimliFisDetay
    {
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public string URUNADI { get; set; }
        public double MIKTAR { get; set; }
        public double INDTUTAR { get; set; }
        public double TUTAR { get; set; }
    }
    public class IndirimSube
    {
        public string SUBEKODU { get; set; }
        public string SUBEADI { get; set; }
        public double SATIRINDTUTAR { get; set; }
        public double ARATOPINDTUTAR { get; set; }
    }
}
