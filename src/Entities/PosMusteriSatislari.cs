/*
 * Groups receipts by customer. AddFis turns each FIS into a MusteriFis that carries the customer
 * name, payment entries with resolved names and named sale lines, then appends it to
 * MusteriFisleri. Musteriler is rebuilt on every read from the receipts gathered so far. The three
 * lookup lists come in through the constructor, are marked IgnoreDataMember, and must be non-null,
 * because AddFis queries them without checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TallaTia.Entities
{
    public class PosMusteriSatislariResult
    {
        [IgnoreDataMember]
        public List<ODEMETIPI> ODEMETIPLERI;
        [IgnoreDataMember]
        public List<Stok> URUNLER;
        [IgnoreDataMember]
        List<Cari> CARILER;

        public PosMusteriSatislariResult(List<ODEMETIPI> _ODEMETIPLERI, List<Stok> _URUNLER, List<Cari> _CARILER)
        {
            this.ODEMETIPLERI = _ODEMETIPLERI;
            this.URUNLER = _URUNLER;
            this.CARILER = _CARILER;
            this.MusteriFisleri = new List<MusteriFis>();
        }

        public List<MusteriFis> MusteriFisleri { get; set; }
        public List<Musteri> Musteriler
        {
            get
            {
                List<Musteri> list = new List<Musteri>();
                foreach (var fis in MusteriFisleri)
                {
                    // Customers are deduplicated by CARIKODU against the list built so far, so the
                    // first receipt's name wins, and an empty name becomes the fallback name.
                    if (list.Where(m => m.CARIKODU == fis.CARIKODU).Count() <= 0)
                        list.Add(new Musteri() { CARIKODU=fis.CARIKODU,CARIADI=fis.CARIADI == ""?"BİLİNMİYOR":fis.CARIADI});
                }
                // string.CompareTo orders names by the current culture's rules, which affects
                // where Turkish letters sort.
                list.Sort((a, b) => a.CARIADI.CompareTo(b.CARIADI));
                return list;
            }
        }

        public void AddFis(FIS fis)
        {
            // Receipts of type GPS get carpan -1, so a FISTUTARI of 50 is stored as TUTAR -50, and
            // every other type keeps its sign. Only TUTAR is multiplied; payment and line amounts
            // are copied as given.
            int carpan = 1;

            if (fis.BELGETIPI == "GPS")
                carpan = -1;
            else
                carpan = 1;

            MusteriFis mfis = new MusteriFis();
            mfis.BELGETIPI = fis.BELGETIPI;
            mfis.BELGENO = fis.BELGENO;
            mfis.CARIKODU = fis.CARIKODU;
            mfis.KASANO = fis.KASANO;
            mfis.SUBEKODU = fis.SUBEKODU;
            mfis.SAAT = fis.SAAT;
            mfis.TARIH = fis.TARIH;
            mfis.TUTAR = carpan * fis.FISTUTARI;
            mfis.CARIADI = "BİLİNMİYOR";
            // CARILER is scanned linearly for each receipt, and an unmatched CARIKODU keeps the
            // fallback name.
            var cari = CARILER.Where(m => m.CARIKODU == fis.CARIKODU).FirstOrDefault();
            if (cari != null)
                mfis.CARIADI = cari.CARIADI;
            foreach (var odeme in fis.ODEMEROWS)
            {
                OdemeTipi odemeTipi = new OdemeTipi();
                // Each payment starts with one fixed label for KREDINO 0 and another for every
                // other number. The ACIKLAMA of a matching ODEMETIPI replaces either label, so a
                // configured entry for 0 also wins.
                odemeTipi.TipAdi = odeme.KREDINO == 0 ? "NAKİT" : "BİLİNMMİYOR";
                odemeTipi.Tutar = odeme.TUTAR;
                var odtip = ODEMETIPLERI.Where(m => m.KREDINO == odeme.KREDINO).FirstOrDefault();
                if (odtip != null)
                    odemeTipi.TipAdi = odtip.ACIKLAMA;
                mfis.Odeme.Add(odemeTipi);
            }
            foreach (var row in fis.SATISROWS)
            {
                // Zero-quantity lines are dropped. The product lookup tries the barcode when it is
                // non-empty, then PLUNO when it is non-zero, and a match supplies the name and
                // overwrites the barcode.
                if (row.MIKTAR != 0 )
                {
                    var model = new MusteriFisDetay();
                    model.BARKOD = row.BARKOD;
                    model.PLUNO = row.PLUNO;
                    model.MIKTAR = row.MIKTAR;
                    model.URUNADI = "BİLİNMİYOR";
                    model.TUTAR = row.TUTAR;

                    Stok urun = null;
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
            MusteriFisleri.Add(mfis);
        }
    }
    public class Musteri
    {
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
    }
    public class MusteriFis
    {
        public MusteriFis()
        {
            this.Detay = new List<MusteriFisDetay>();
            Odeme = new List<OdemeTipi>();
        }
        public DateTime TARIH { get; set; }
        public string KASANO { get; set; }
        public string SUBEKODU { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
        public string BELGETIPI { get; set; }
        public string SAAT { get; set; }
        public string BELGENO { get; set; }
        public double TUTAR { get; set; }
        public string ODEMETIPI { get; set; }
        public List<MusteriFisDetay> Detay { get; set; }
        public List<OdemeTipi> Odeme { get; set; }
    }

    public class MusteriFisDetay
    {
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public string URUNADI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }
    public class OdemeTipi
    {
        public string TipAdi { get; set; }
        public double Tutar { get; set; }
    }
}
