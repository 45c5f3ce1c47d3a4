/*
 * Models FIS documents and the values a view model carries. FisList holds FIS rows and works out
 * its totals on every property read by looping over all rows, so the values follow the current
 * ROWS but cost a full pass each time. POSDBFISMAIN maps its numeric TIP to the same BELGETIPI
 * strings that FisList and KasaTutarList compare against, chiefly GPS, whose amounts are
 * subtracted. POSDBFISDETAY and POSDBFISODEME are plain rows, and POSFISRAPORUVIEWMODEL holds
 * filter values and option lists.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class FisList
    {
        public FisList()
        {
            // ROWS starts empty, so every total below returns 0 until rows are added.
            this.ROWS = new List<FIS>();
        }
        ~FisList()
        {
            this.ROWS = null;
        }

        public List<FIS> ROWS { get; set; }

        /// <summary>
        /// Adds FISTUTARI for every row except GPS rows, whose FISTUTARI is subtracted. For
        /// example, FIS 100, GPS 30 and BIP 20 give 90.
        /// </summary>
        public double TOPLAMTUTAR
        {
            get
            {
                double result = 0;
                foreach (var row in this.ROWS)
                {
                    if (row.BELGETIPI == "GPS")
                    {
                        result = result - row.FISTUTARI;
                    }
                    else
                    {
                        result = result + row.FISTUTARI;
                    }

                }

                return result;
            }
        }

        /// <summary>
        /// Sums payments whose KREDINO is above zero and subtracts those on GPS rows. NAKITTUTAR
        /// takes KREDINO zero, so a negative KREDINO lands in neither total.
        /// </summary>
        public double KREDITUTAR
        {
            get
            {
                double result = 0;
                foreach (var fisrow in this.ROWS)
                {
                    foreach (var odemerow in fisrow.ODEMEROWS)
                    {
                        if (odemerow.KREDINO > 0)
                        {
                            if (fisrow.BELGETIPI == "GPS")
                            {
                                result = result - odemerow.TUTAR;
                            }
                            else
                            {
                                result = result + odemerow.TUTAR;
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Payments with KREDINO zero count as cash, and the sign follows the receipt type the same
        /// way as TOPLAMTUTAR.
        /// </summary>
        public double NAKITTUTAR
        {
            get
            {
                double result = 0;
                foreach (var fisrow in this.ROWS)
                {
                    foreach (var odemerow in fisrow.ODEMEROWS)
                    {
                        if (odemerow.KREDINO == 0)
                        {
                            if (fisrow.BELGETIPI == "GPS")
                            {
                                result = result - odemerow.TUTAR;
                            }
                            else
                            {
                                result = result + odemerow.TUTAR;
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Reads INDIRIMROW of every sales row without a null check, so each sales row must have
        /// one. Amounts are signed by document type, as in TOPLAMTUTAR.
        /// </summary>
        public double INDIRIMTOPLAM
        {
            get
            {
                double result = 0;
                foreach (var fisrow in this.ROWS)
                {
                    foreach (var satisrow in fisrow.SATISROWS)
                    {
                        if (fisrow.BELGETIPI == "GPS")
                        {
                            result = result - satisrow.INDIRIMROW.INDIRIMTUTARI;
                        }
                        else
                        {
                            result = result + satisrow.INDIRIMROW.INDIRIMTUTARI;
                        }

                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Adds cancelled-line amounts as stored, with no sign change for GPS and no Math.Abs,
        /// unlike ADDKASATUTAR. Lines of -5 and 3 therefore sum to -2 here but 8 there.
        /// </summary>
        public double IPTALTOPLAM
        {
            get
            {
                double result = 0;
                foreach (var fisrow in this.ROWS)
                {
                    foreach (var satisrow in fisrow.SATISROWS)
                    {
                        foreach (var iptalrow in satisrow.IPTALROWS)
                        {
                            result = result + iptalrow.TUTAR;
                        }
                    }
                }
                return result;
            }
        }
    }

    public class POSDBFISMAIN
    {
        public int ID { get; set; }
        public int SUBEID { get; set; }
        public string SUBEKODU { get; set; }
        public string KASAKODU { get; set; }
        public string BELGEKODU { get; set; }
        public DateTime BELGETARIHI { get; set; }
        public DateTime TARIH { get; set; }
        public string SAAT { get; set; }
        public int TIP { get; set; }
        public string CARIKODU { get; set; }
        public double TUTAR { get; set; }
        public double INDTUTAR { get; set; }
        public double ARTTUTAR { get; set; }
        public string KASIYERKODU { get; set; }
        public string ACIKLAMA { get; set; }
        public DateTime CREATEDATE { get; set; }
        public bool ISEFATURA { get; set; }
        public string EFATURAKODU { get; set; }
        public string EFATURAUUID { get; set; }

        /// <summary>
        /// Maps TIP 0, 1, 2, 3 and 8 to FIS, FAT, GPS, BIP and IRS. Any other value, such as 5 or
        /// -1, also yields FIS, so code that checks for FIS treats it like TIP 0.
        /// </summary>
        public string BELGETIPI
        {
            get
            {
                if (this.TIP == 0)
                {
                    return "FIS";
                }
                else if (this.TIP == 1)
                {
                    return "FAT";
                }
                else if (this.TIP == 2)
                {
                    return "GPS";
                }
                else if (this.TIP == 3)
                {
                    return "BIP";
                }
                else if (this.TIP == 8)
                {
                    return "IRS";
                }
                else
                {
                    return "FIS";
                }
            }
        }
    }

    public class POSDBFISDETAY
    {
        public int ID { get; set; }
        public int FISID { get; set; }
        public int SATIRNO { get; set; }
        public string TIP { get; set; }
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public double KDV { get; set; }
        public int DEPARTMAN { get; set; }
        public double MIKTAR { get; set; }
        public double FIYAT { get; set; }
        public double TUTAR { get; set; }
        public double INDTUTAR { get; set; }
        public double ARTTUTAR { get; set; }
    }

    public class POSDBFISODEME
    {
        public int ID { get; set; }
        public int FISID { get; set; }
        public int KREDINO { get; set; }
        public double TUTAR { get; set; }
    }

    public class POSFISRAPORUVIEWMODEL
    {
        /// <summary>
        /// The three lists start empty so they can be enumerated or added to without a null check.
        /// </summary>
        public POSFISRAPORUVIEWMODEL()
        {
            this.SUBELIST = new List<Sube>();
            this.KASALIST = new List<KASA>();
            this.ODEMETIPLIST = new List<ODEMETIPI>();
        }
        ~POSFISRAPORUVIEWMODEL()
        {
            this.SUBELIST = null;
            this.KASALIST = null;
            this.ODEMETIPLIST = null;
        }
        /// <summary>
        /// TARIH and TARIHARALIGI are strings, so any date use needs parsing, whereas ILKSAAT and
        /// SONSAAT are DateTime values, unlike the string IlkSaat and SonSaat in KASATUTAR.
        /// </summary>
        public string TARIH { get; set; }
        public string TARIHARALIGI { get; set; }
        public string SUBEKODU { get; set; }
        public int KREDINO { get; set; }
        public List<Sube> SUBELIST { get; set; }
        public string BELGETIPI { get; set; }
        public string HAREKETTIPI { get; set; }
        public DateTime ILKSAAT { get; set; }
        public DateTime SONSAAT { get; set; }
        public List<KASA> KASALIST { get; set; }
        public List<ODEMETIPI> ODEMETIPLIST { get; set; }

    }
    public class Sube
    {
        /// <summary>
        /// ID is nullable, so a Sube can exist without one.
        /// </summary>
        public int? ID { get; set; }
        public string SUBEADI { get; set; }
        public string SUBEKODU { get; set; }
    }




}
