using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Models a FIS as SATISROW and ODEMEROW lists that are filled through ADDSATISROW and
    /// IPTALSATISROW, both of which locate lines with FINDSATISROW. Assigning FISTUTARI rescales
    /// every line TUTAR by the receipt-level INDIRIMROW and ARTIRIMROW, so those rows and all lines
    /// must already be in place. NAKITTUTAR, KREDITUTAR and SATISTUTAR are recomputed from the
    /// lists on every read.
    /// </summary>
    public class FIS
    {
        /// <summary>
        /// Creates INDIRIMROW, ARTIRIMROW and both lists up front. The FISTUTARI setter and the
        /// summing properties use them without null checks.
        /// </summary>
        public FIS()
        {
            INDIRIMROW = new INDIRIMROW();
            ARTIRIMROW = new ARTIRIMROW();
            SATISROWS = new List<SATISROW>();
            ODEMEROWS = new List<ODEMEROW>();
            ISYMK = false;
            FisIndirimTutari = 0;
            FatIndirimTutari = 0;
            ISSATIRINDIRIM = false;
            ISARATOPLAMINDIRIM = false;
            ISERROR = false;
        }
        ~FIS()
        {
            SATISROWS = null;
            ODEMEROWS = null;
        }
        public bool ISERROR { get; set; }
        public string BELGETIPI { get; set; }
        public string KASIYERNO { get; set; }
        public string KASANO { get; set; }
        public int KASATIPI { get; set; }
        public string BELGENO { get; set; }
        public string SUBEKODU { get; set; }
        public DateTime TARIH { get; set; }
        public DateTime ILKTARIH { get; set; }
        public DateTime SONTARIH { get; set; }
        public string SAAT { get; set; }
        public string CARIKODU { get; set; }
        public bool ISSATIRINDIRIM { get; set; }
        public bool ISARATOPLAMINDIRIM { get; set; }
        double fFISTUTARI;
        /// <summary>
        /// The setter stores the value before rescaling, so this.FISTUTARI inside it already
        /// returns the new total. Each assignment rescales the lines again, so it should be set
        /// only once, after all lines and adjustments exist.
        /// </summary>
        public double FISTUTARI
        {
            get
            {
                return fFISTUTARI;
            }
            set
            {
                fFISTUTARI = value;

                if (INDIRIMROW.INDIRIMTUTARI > 0)
                {
                    foreach (SATISROW x in this.SATISROWS)
                    {
                        // Takes each line's share of the discount off it, using FISTUTARI +
                        // discount - surcharge as the total before adjustment. For example, a
                        // total of 90 with a discount of 10 gives 100, so a line of 50 drops to
                        // 45. If that total is zero, the double division yields infinity or NaN
                        // instead of throwing.
                        x.TUTAR = x.TUTAR - (x.TUTAR * (INDIRIMROW.INDIRIMTUTARI / (this.FISTUTARI + INDIRIMROW.INDIRIMTUTARI - ARTIRIMROW.ARTIRIMTUTARI)));
                    }
                }

                // When both amounts are positive, this runs after the discount, so the surcharge
                // scales the already reduced lines.
                if (ARTIRIMROW.ARTIRIMTUTARI > 0)
                {
                    foreach (SATISROW x in this.SATISROWS)
                    {
                        // Adds the surcharge in proportion; with a total of 110 and a surcharge of
                        // 10, every line gains 10/100 of itself.
                        x.TUTAR = x.TUTAR + (x.TUTAR * (ARTIRIMROW.ARTIRIMTUTARI / (this.FISTUTARI - ARTIRIMROW.ARTIRIMTUTARI)));
                    }
                }
            }
        }
        /// <summary>
        /// Sums the payments whose KREDINO is 0. KREDITUTAR sums all the others, so together the
        /// two count every ODEMEROW exactly once.
        /// </summary>
        public double NAKITTUTAR
        {
            get
            {
                double nTemp = 0;

                foreach (ODEMEROW x in this.ODEMEROWS)
                {
                    if (x.KREDINO == 0)
                    {
                        nTemp += x.TUTAR;
                    }
                }

                return nTemp;
            }
        }
        public double KREDITUTAR
        {
            get
            {
                double nTemp = 0;

                foreach (ODEMEROW x in this.ODEMEROWS)
                {
                    if (x.KREDINO != 0)
                    {
                        nTemp += x.TUTAR;
                    }
                }

                return nTemp;
            }
        }
        /// <summary>
        /// Reads the current line amounts, so the result reflects any rescaling by FISTUTARI and
        /// any amounts removed by IPTALSATISROW.
        /// </summary>
        public double SATISTUTAR
        {
            get
            {
                double nTemp = 0;

                foreach (SATISROW x in this.SATISROWS)
                {
                    nTemp += x.TUTAR;
                }

                return nTemp;
            }
        }
        public double FisIndirimTutari { get; set; }
        public double FatIndirimTutari { get; set; }
        public string FATURATURU { get; set; }
        public INDIRIMROW INDIRIMROW { get; set; }
        public ARTIRIMROW ARTIRIMROW { get; set; }
        public List<SATISROW> SATISROWS { get; set; }
        public List<ODEMEROW> ODEMEROWS { get; set; }
        public bool ISYMK { get; set; }
        /// <summary>
        /// A positive PLUNO matches on PLUNO alone and ignores BARKOD. A PLUNO of 0 or below
        /// matches BARKOD by string equality. The first match is returned, or null if there is
        /// none.
        /// </summary>
        public SATISROW FINDSATISROW(int PLUNO, string BARKOD)
        {
            if (PLUNO > 0)
            {
                foreach (SATISROW x in this.SATISROWS)
                {
                    if (PLUNO == x.PLUNO)
                    {
                        return x;
                    }
                }
            }
            else
            {
                foreach (SATISROW x in this.SATISROWS)
                {
                    if (BARKOD == x.BARKOD)
                    {
                        return x;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the first row with that KREDINO, or null. Passing 0 finds the first payment that
        /// NAKITTUTAR counts.
        /// </summary>
        public ODEMEROW FINDODEMEROW(int KREDINO)
        {
            foreach (ODEMEROW x in this.ODEMEROWS)
            {
                if (KREDINO == x.KREDINO)
                {
                    return x;
                }
            }

            return null;
        }
        /// <summary>
        /// Merges into an existing line instead of adding a duplicate. For example, adding PLUNO 5
        /// twice with MIKTAR 1 and TUTAR 10 gives one line with MIKTAR 2 and TUTAR 20. On a merge,
        /// _DEPARTMAN is ignored and the line keeps its first value.
        /// </summary>
        public SATISROW ADDSATISROW(int _PLUNO, string _BARKOD, int _DEPARTMAN, double _MIKTAR, double _TUTAR, double _INDSIZTUTAR)
        {
            SATISROW x = this.FINDSATISROW(_PLUNO, _BARKOD);

            if (x == null)
            {
                x = new SATISROW();
                x.BARKOD = _BARKOD;
                x.PLUNO = _PLUNO;
                x.DEPARTMAN = _DEPARTMAN;
                x.MIKTAR = _MIKTAR;
                x.TUTAR = _TUTAR;
                x.INDSIZTUTAR = _INDSIZTUTAR;
                this.SATISROWS.Add(x);
            }
            else
            {
                x.MIKTAR += _MIKTAR;
                x.TUTAR += _TUTAR;
                x.INDSIZTUTAR += _INDSIZTUTAR;
            }

            return x;
        }

        /// <summary>
        /// Subtracts the amounts from the matching line and logs them in its IPTALROWS, without
        /// INDSIZTUTAR. If no line matches, nothing changes. The line stays in SATISROWS even when
        /// MIKTAR reaches zero or goes negative.
        /// </summary>
        public void IPTALSATISROW(int _PLUNO, string _BARKOD, int _DEPARTMAN, double _MIKTAR, double _TUTAR, double _INDSIZTUTAR)
        {
            SATISROW x = this.FINDSATISROW(_PLUNO, _BARKOD);

            if (x != null)
            {
                x.MIKTAR -= _MIKTAR;
                x.TUTAR -= _TUTAR;
                x.INDSIZTUTAR -= _INDSIZTUTAR;
                x.IPTALROWS.Add(new IPTALROW() { PLUNO = _PLUNO, BARKOD = _BARKOD, DEPARTMAN = _DEPARTMAN, MIKTAR = _MIKTAR, TUTAR = _TUTAR });
            }
        }
    }

    public class SATISROW
    {
        public double MIKTAR { get; set; }
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public double DEPARTMAN { get; set; }
        public double TUTAR { get; set; }
        public double INDSIZTUTAR { get; set; }
        public INDIRIMROW INDIRIMROW { get; set; }
        public ARTIRIMROW ARTIRIMROW { get; set; }
        public List<IPTALROW> IPTALROWS { get; set; }
        /// <summary>
        /// Creates the nested rows and IPTALROWS so that IPTALSATISROW can add to the list without
        /// a null check.
        /// </summary>
        public SATISROW()
        {
            INDIRIMROW = new INDIRIMROW();
            ARTIRIMROW = new ARTIRIMROW();
            IPTALROWS = new List<IPTALROW>();
        }
        ~SATISROW()
        {
            INDIRIMROW = null;
            ARTIRIMROW = null;
            IPTALROWS = null;
        }
    }

    public class IPTALROW
    {
        public double MIKTAR { get; set; }
        public int PLUNO { get; set; }
        public double DEPARTMAN { get; set; }
        public double TUTAR { get; set; }
        public string BARKOD { get; set; }
    }

    public class ODEMEROW
    {
        public int KREDINO { get; set; }
        public string TAKSITADETI { get; set; }
        public double TUTAR { get; set; }
    }
    public class INDIRIMROW
    {
        public int INDIRIMYUZDESI { get; set; }
        public double INDIRIMTUTARI { get; set; }
    }
    public class ARTIRIMROW
    {
        public int ARTIRIMYUZDESI { get; set; }
        public double ARTIRIMTUTARI { get; set; }
    }
}
