/*
 * Totals payments per branch and payment number. ADDROW walks one FIS's payment rows and adds each
 * amount, negated for GPS receipts, to a row keyed by SUBEKODU and KREDINO and to an all-branch
 * row keyed by an empty SUBEKODU. Rows are created on first use, with a name and TIP taken from
 * ODEMETIPLERI. ADDTUMODEMETIPLERIROW rebuilds the empty-code rows from the branch rows, and both
 * finders scan ROWS linearly. PosOdemeTipRaporuResult bundles this list with a SubeTutarList.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class PosOdemeTipRaporuResult
    {
        public SubeTutarList subeTutarList { get; set; }
        public OdemeBilgisiList odemeBilgisiList { get; set; }
    }

    public class OdemeTipItem
    {
        public int KREDINO { get; set; }
        public string ACIKLAMA { get; set; }
        public int TIP { get; set; }
    }

    public class OdemeBilgisi
    {
        public string SUBEKODU { get; set; }
        public int ODEMETIPNO { get; set; }
        public string ODEMETIPI { get; set; }
        public double ODEMETUTAR { get; set; }
        public int TIP { get; set; }
    }

    public class OdemeBilgisiList
    {
        public List<OdemeBilgisi> ROWS { get; set; }
        public List<ODEMETIPI> ODEMETIPLERI { get; set; }

        ~OdemeBilgisiList()
        {
            this.ROWS = null;
            this.ODEMETIPLERI = null;
        }

        /// <summary>
        /// ROWS starts empty and keeps the same ODEMETIPLERI list object. That list must be
        /// non-null by the time ADDROW meets a payment number that has no row yet.
        /// </summary>
        public OdemeBilgisiList(List<ODEMETIPI> _ODEMETIPLERI)
        {
            this.ROWS = new List<OdemeBilgisi>();
            this.ODEMETIPLERI = _ODEMETIPLERI;
        }

        public void ADDROW(FIS fis)
        {
            int carpan = 1;

            foreach (var odeme in fis.ODEMEROWS)
            {
                // carpan depends only on the receipt, so it is the same for each of its payments.
                // For example, a GPS receipt paying 30 on KREDINO 0 lowers both the branch row and
                // the all-branch row for 0 by 30.
                if (fis.BELGETIPI == "GPS")
                    carpan = -1;
                else
                    carpan = 1;

                var row = FINDROW(fis.SUBEKODU, odeme.KREDINO);
                if (row == null)
                {
                    var odemeTipModel = this.ODEMETIPLERI.Find(m => m.KREDINO == odeme.KREDINO);
                    row = new OdemeBilgisi();
                    row.ODEMETIPNO = odeme.KREDINO;
                    row.SUBEKODU = fis.SUBEKODU;
                    // A new row is named as follows. KREDINO 0 always gets the fixed label and TIP
                    // 0, even if ODEMETIPLERI has an entry for 0. A number with no entry gets the
                    // bracketed placeholder and TIP 1. Otherwise ACIKLAMA and TIP come from the
                    // entry.
                    if (odeme.KREDINO == 0)
                    {
                        row.ODEMETIPI = "NAKİT";
                        row.TIP = 0;
                    }
                    else if (odemeTipModel == null)
                    {
                        row.ODEMETIPI = "<TANIMSIZ>";
                        row.TIP = 1;
                    }
                    else
                    {
                        row.ODEMETIPI = odemeTipModel.ACIKLAMA;
                        row.TIP = odemeTipModel.TIP;
                    }
                    this.ROWS.Add(row);
                }
                row.ODEMETUTAR += carpan * odeme.TUTAR;
                ///Tüm Şubeler
                row = FINDROW("", odeme.KREDINO);
                // Each payment is counted twice, once per branch and once under "". For example,
                // receipts paying 100 on KREDINO 0 at branch 01 and 40 at branch 02 leave rows
                // (01,0)=100, (02,0)=40 and ("",0)=140.
                if (row == null)
                {
                    var odemeTipModel = this.ODEMETIPLERI.Find(m => m.KREDINO == odeme.KREDINO);
                    row = new OdemeBilgisi();
                    row.ODEMETIPNO = odeme.KREDINO;
                    row.SUBEKODU = "";
                    if (odeme.KREDINO == 0)
                    {
                        row.ODEMETIPI = "NAKİT";
                        row.TIP = 0;
                    }
                    else if (odemeTipModel == null)
                    {
                        row.ODEMETIPI = "<TANIMSIZ>";
                        row.TIP = 1;
                    }
                    else
                    {
                        row.ODEMETIPI = odemeTipModel.ACIKLAMA;
                        row.TIP = odemeTipModel.TIP;
                    }
                    this.ROWS.Add(row);
                }
                row.ODEMETUTAR += carpan * odeme.TUTAR;
            }
        }

        /// <summary>
        /// Folds every branch row into its "" row; the "" rows start again from 0, so after ADDROW
        /// they hold the same all-branch totals.
        /// </summary>
        public void ADDTUMODEMETIPLERIROW()
        {
            this.ROWS.FindAll(m => m.SUBEKODU == "").ForEach(m => m.ODEMETUTAR = 0);
            // An index loop is used because new "" rows are appended to ROWS during the pass, and
            // a foreach would throw on that change. The appended rows are then skipped by the
            // SUBEKODU check.
            for (int i = 0; i < this.ROWS.Count; i++)
            {
                var row = this.ROWS[i];
                if (row.SUBEKODU == "")
                    continue;
                var ustRow = FINDROW("", row.ODEMETIPNO);
                if (ustRow == null)
                {
                    // A missing all-branch row copies its name and TIP from the first branch row
                    // seen for that payment number.
                    ustRow = new OdemeBilgisi();
                    ustRow.ODEMETIPNO = row.ODEMETIPNO;
                    ustRow.SUBEKODU = "";
                    ustRow.ODEMETIPI = row.ODEMETIPI;
                    ustRow.TIP = row.TIP;
                    this.ROWS.Add(ustRow);
                }
                ustRow.ODEMETUTAR += row.ODEMETUTAR;
            }
        }

        /// <summary>
        /// Returns the first row with this number in ROWS order, whatever its branch. When ROWS was
        /// built by ADDROW, that is the row of the first branch that used the number, not the
        /// all-branch row.
        /// </summary>
        public OdemeBilgisi FINDROWBYODEMETIPNO(int _ODEMETIPNO)
        {
            foreach (OdemeBilgisi row in this.ROWS)
            {
                if (row.ODEMETIPNO == _ODEMETIPNO)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Both keys must match exactly, and "" selects the all-branch row. The method returns null
        /// when no row matches, and ADDROW and ADDTUMODEMETIPLERIROW use that null to decide when
        /// to create a row.
        /// </summary>
        public OdemeBilgisi FINDROW(string _SUBEKODU, int _ODEMETIPNO)
        {
            foreach (OdemeBilgisi row in this.ROWS)
            {
                if (row.SUBEKODU == _SUBEKODU && row.ODEMETIPNO == _ODEMETIPNO)
                    return row;
            }
            return null;
        }
    }


}
