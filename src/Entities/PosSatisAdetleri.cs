/*
 * Aggregates sold quantity and amount per product and per product group. Each AddFis call skips
 * BIP receipts, negates GPS ones, and merges every non-zero-quantity line into SatisRows. Lines
 * are keyed by barcode for KASATIPI 4 and by PLUNO otherwise, and the same line is then added to
 * the GrupRow for the product's group and subgroup. Product details come from the Stok list given
 * to the constructor. PosFisRaporuToplamlar and PosFisRaporuSubeBazliListItem are plain property
 * holders with no logic.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace TallaTia.Entities
{
    public class PosFisRaporuToplamlar
    {
        public double ToplamCiro { get; set; }
        public double IptalToplam { get; set; }
        public double IadeToplam { get; set; }
        public double IndirimToplam { get; set; }
        public int FisSayisiToplam { get; set; }
        public double SepetOrtalamaTutari { get; set; }
    }

    public class PosFisRaporuSubeBazliListItem
    {
        public string SubeKodu { get; set; }
        public double SatisTutar { get; set; }
        public double IadeTutar { get; set; }
        public double IptalTutar { get; set; }
        public double NetTutar { get; set; }
        public int FisSayisi { get; set; }
    }
    public class PosSatisAdetleriResult
    {
        [IgnoreDataMember]
        public List<Stok> URUNLER;

        public PosSatisAdetleriResult(List<Stok> _URUNLER)
        {
            this.URUNLER = _URUNLER;
            this.SatisRows = new List<SatisRow>();
            this.GrupRows = new List<GrupRow>();
        }
        public List<SatisRow> SatisRows { get; set; }
        public List<GrupRow> GrupRows { get; set; }
        /// <summary>
        /// Recomputed from SatisRows on every read, so it already reflects the GPS negation.
        /// </summary>
        public double TOPLAMTUTAR
        {
            get
            {
                return this.SatisRows.Sum(m => m.TUTAR);
            }
        }

        /// <summary>
        /// When isUserStok is true, only products found in URUNLER with ISUSERSTOK set are kept;
        /// any other line reaches neither SatisRows nor GrupRows.
        /// </summary>
        public void AddFis(FIS fis, bool isUserStok)
        {
            int carpan = 1;

            if (fis.BELGETIPI == "BIP")
                return;

            if (fis.BELGETIPI == "GPS")
                carpan = -1;

            foreach (var row in fis.SATISROWS)
            {
                if (row.MIKTAR != 0)
                {
                    SatisRow satisRow;
                    // The match key depends on KASATIPI: 4 merges lines by BARKOD, and every other
                    // value merges by PLUNO.
                    if (fis.KASATIPI == 4) // barkod program
                        satisRow = this.SatisRows.Where(m => m.BARKOD == row.BARKOD).FirstOrDefault();
                    else//plu program
                        satisRow = this.SatisRows.Where(m => m.PLUNO == row.PLUNO).FirstOrDefault();
                    if (satisRow == null)
                    {
                        // A new row starts in the 0/0 DIGER group with the fallback name and the
                        // signed line values. For example, a GPS line with quantity 2 and amount
                        // 30 starts at -2 and -30.
                        satisRow = new SatisRow() { GRUPTIPID=0,GRUPTIPI="DIGER",ALTGRUPTIPID=0,ALTGRUPTIPI="DIGER" ,PLUNO = row.PLUNO, BARKOD = row.BARKOD, MIKTAR = (carpan * row.MIKTAR), TUTAR = (carpan * row.TUTAR), URUNADI = "BİLİNMİYOR" };

                        Stok urun = null;
                        // Only barcode-keyed receipts try the barcode. PLUNO is the fallback for
                        // those receipts and the only key otherwise, and it is skipped when it is
                        // 0.
                        if (fis.KASATIPI == 4)// barkod program
                            urun = URUNLER.Where(m => m.BARKOD == row.BARKOD).FirstOrDefault();
                        if (urun == null && row.PLUNO != 0)
                            urun = URUNLER.Where(m => m.PLUNO == row.PLUNO).FirstOrDefault();
                        if (urun != null)
                        {
                            satisRow.GRUPTIPID = urun.GRUPTIPID;
                            satisRow.GRUPTIPI = urun.GRUPTIPI;
                            satisRow.ALTGRUPTIPID = urun.ALTGRUPTIPID;
                            satisRow.ALTGRUPTIPI = urun.ALTGRUPTIPI;
                            satisRow.PLUNO = urun.PLUNO;
                            satisRow.URUNADI = urun.STOKADI;
                            satisRow.BARKOD = urun.BARKOD;
                            // Under the filter, a found product is added only when ISUSERSTOK is
                            // set; otherwise the row is discarded before it reaches the groups.
                            if (isUserStok)
                            {
                                if (urun.ISUSERSTOK)
                                    this.SatisRows.Add(satisRow);
                                else
                                    satisRow = null;
                            }
                        }
                        // Without the filter, every new row is kept whether or not a product was
                        // found. With the filter, a row for an unknown product is discarded, and a
                        // row for a found product was already handled above.
                        if(!isUserStok)
                            this.SatisRows.Add(satisRow);
                        else if (urun == null)
                            satisRow = null;
                    }
                    else
                    {
                        // A row can only exist here if it passed the filter when it was created,
                        // so it simply accumulates the signed values.
                        satisRow.MIKTAR += (carpan * row.MIKTAR);
                        satisRow.TUTAR += (carpan * row.TUTAR);
                    }
                    if (satisRow != null)
                    {
                        // Groups are keyed by GRUPTIPID and ALTGRUPTIPID, so all unmatched
                        // products share the 0/0 row. Each group receives the same signed line
                        // values as the product row.
                        GrupRow grupRow = this.GrupRows.Where(m => m.GRUPTIPID == satisRow.GRUPTIPID && m.ALTGRUPTIPID == satisRow.ALTGRUPTIPID).FirstOrDefault();
                        if (grupRow == null)
                        {
                            grupRow = new GrupRow() { GRUPTIPID = satisRow.GRUPTIPID, GRUPTIPI = satisRow.GRUPTIPI, ALTGRUPTIPID = satisRow.ALTGRUPTIPID, ALTGRUPTIPI = satisRow.ALTGRUPTIPI, MIKTAR = (carpan * row.MIKTAR), TUTAR = (carpan * row.TUTAR), URUNSAYISI = 0 };
                            this.GrupRows.Add(grupRow);
                        }
                        else
                        {
                            grupRow.MIKTAR += (carpan * row.MIKTAR);
                            grupRow.TUTAR += (carpan * row.TUTAR);
                        }
                    }
                }
            }
        }   
    }
    public class SatisRow
    {
        public int GRUPTIPID { get; set; }
        public string GRUPTIPI { get; set; }
        public int ALTGRUPTIPID { get; set; }
        public string ALTGRUPTIPI { get; set; }
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public string URUNADI { get; set; }
        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
    }
}
