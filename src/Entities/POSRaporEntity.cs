/*
 * Folds FIS records into running totals per KasaNo and date, then per SubeKodu.
 * KasaTutarList.ADDKASATUTAR is called once per FIS and merges it into the matching KASATUTAR row,
 * creating that row the first time its key appears. Payments are split by looking up each KREDINO
 * in the ODEMETIPI list given to the constructor. GetSubeTutarList then sums those rows into
 * SUBETUTAR rows keyed by SubeKodu, so it has to run after every FIS has been added. The remaining
 * classes, such as KASA, Cari, Stok and Kullanici, are plain records.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class KASA
    {
        /// <summary>
        /// CHECKED starts as true, so every new KASA is marked unless a caller clears it.
        /// </summary>
        public KASA()
        {
            this.CHECKED = true;
        }
        public int KASAID { get; set; }
        public string KASANO { get; set; }
        public string PATHHAREKET { get; set; }
        public int KASATIPI { get; set; }
        public string KASAKODU { get; set; }
        public string KASAADI { get; set; }
        public string SUBEKODU { get; set; }

        public bool CHECKED { get; set; }
        
        public bool ISPOSDB { get; set; }
    }


    public class KASATUTAR
    {
        /// <summary>
        /// Amounts start at zero, and IlkSaat and SonSaat start at opposite ends of the day so that
        /// the first FIS added replaces both through the min and max checks in ADDKASATUTAR. For
        /// example, a first SAAT of 09:15:00 is earlier than 23:59:59 and later than 00:00:01, so
        /// both become 09:15:00.
        /// </summary>
        public KASATUTAR()
        {
            this.ToplamTutar = 0;
            this.SatisTutar = 0;
            this.NakitTutar = 0;
            this.KrediTutar = 0;
            this.KrediKartTutar = 0;
            this.VeresiyeTutar = 0;
            this.TicketTutar = 0;
            this.FisIptalTutar = 0;
            this.SatirIptalTutar = 0;
            this.FisSayisi = 0;
            this.IlkSaat = "23:59:59";
            this.SonSaat = "00:00:01";
        }
        /// <summary>
        /// KasaNo is a string, which FINDKASATUTAR pads to three digits before comparing.
        /// </summary>
        public string KasaNo { get; set; }

        /// <summary>
        /// IlkSaat and SonSaat hold clock times as text and are parsed with Convert.ToDateTime on
        /// every comparison, so they must stay in a form that parser accepts under the current
        /// culture.
        /// </summary>
        public string IlkSaat { get; set; }

        public string SonSaat { get; set; }

        public DateTime Tarih { get; set; }

        public double ToplamTutar { get; set; }

        public double SatisTutar { get; set; }

        public double NakitTutar { get; set; }

        public double KrediTutar { get; set; }

        /// <summary>
        /// IadeTutar, FisIndirimTutari and FatIndirimTutari are not set in the constructor, but as
        /// doubles they still start at 0.
        /// </summary>
        public double IadeTutar { get; set; }

        public double SatirIptalTutar { get; set; }

        public double FisIptalTutar { get; set; }

        public double FisIndirimTutari { get; set; }

        public double FatIndirimTutari { get; set; }

        public double KrediKartTutar { get; set; }

        public double VeresiyeTutar { get; set; }

        public double TicketTutar { get; set; }

        public string SubeKodu { get; set; }

        public int FisSayisi { get; set; }
    }


    public class SUBETUTAR
    {
        /// <summary>
        /// As in KASATUTAR, IlkSaat and SonSaat start at the far ends of the day so the first
        /// KASATUTAR merged sets both. The amounts left out here default to 0 anyway.
        /// </summary>
        public SUBETUTAR()
        {
            this.ToplamTutar = 0;
            this.SatisTutar = 0;
            this.NakitTutar = 0;
            this.KrediTutar = 0;
            this.IlkSaat = "23:59:59";
            this.SonSaat = "00:00:01";
        }

        public string SubeKodu { get; set; }

        public string IlkSaat { get; set; }

        public string SonSaat { get; set; }

        public double ToplamTutar { get; set; }

        public double SatisTutar { get; set; }

        public double NakitTutar { get; set; }

        public double KrediTutar { get; set; }

        public double IadeTutar { get; set; }

        public double SatirIptalTutar { get; set; }

        public double FisIptalTutar { get; set; }

        public double FisIndirimTutari { get; set; }

        public double FatIndirimTutari { get; set; }

        /// <summary>
        /// KrediKartiTutar and YemekCekiTutar receive KASATUTAR's KrediKartTutar and TicketTutar
        /// under these different names in ADDSUBETUTAR.
        /// </summary>
        public double KrediKartiTutar { get; set; }

        public double VeresiyeTutar { get; set; }

        public double YemekCekiTutar { get; set; }

        public int FisSayisi { get; set; }
    }

    public class KasaTutarList
    {
        /// <summary>
        /// ODEMETIPLERI is stored as given. ADDKASATUTAR calls Find on it for each payment, so it
        /// must not be null once a FIS with payments is added.
        /// </summary>
        public KasaTutarList(List<ODEMETIPI> _ODEMETIPLERI)
        {
            this.Rows = new List<KASATUTAR>();
            this.ODEMETIPLERI = _ODEMETIPLERI;
        }

        ~KasaTutarList()
        {
            this.Rows = null;
        }
        public List<KASATUTAR> Rows { get; set; }
        public List<ODEMETIPI> ODEMETIPLERI { get; set; }
        /// <summary>
        /// Scans Rows in order and returns the first row whose KasaNo and Tarih match, or null if
        /// none does. Both sides are left-padded with zeros to three characters, so a stored "7" or
        /// "007" matches the number 7. Tarih must match exactly, time of day included. The search
        /// is linear, so each add costs one pass over all rows.
        /// </summary>
        public KASATUTAR FINDKASATUTAR(int _KasaNo, DateTime _Tarih)
        {
            foreach (var k in this.Rows)
            {
                string tempKASANO = k.KasaNo.PadLeft(3, '0');
                string tempKasaNo = _KasaNo.ToString().PadLeft(3, '0');
                if(tempKASANO == tempKasaNo && k.Tarih == _Tarih)
                {
                    return k;
                }
            }
            return null;
        }
        /// <summary>
        /// Folds one FIS into its row. GPS documents are subtracted from ToplamTutar, NakitTutar,
        /// KrediTutar and both discount totals and are added to IadeTutar, while every other type
        /// adds to those totals. For example, a FIS of 100 followed by a GPS of 30 on the same
        /// KasaNo and date leaves ToplamTutar at 70 and IadeTutar at 30.
        /// </summary>
        public void ADDKASATUTAR(FIS fis)
        {
            // Convert.ToInt32 throws FormatException when KASANO is not numeric, and turns a null
            // KASANO into 0, which matches a row padded to "000".
            var r = FINDKASATUTAR(System.Convert.ToInt32(fis.KASANO), fis.TARIH);
            if (r == null)
            {
                r = new KASATUTAR();
                // The new row is added to Rows before any field is set, and KasaNo is assigned a
                // few steps below, before anything else searches Rows.
                this.Rows.Add(r);
            }
            if (fis.BELGETIPI == "GPS")
            {
                r.FisIndirimTutari = r.FisIndirimTutari - fis.FisIndirimTutari;
                r.FatIndirimTutari = r.FatIndirimTutari - fis.FatIndirimTutari;
            }
            else
            {
                r.FisIndirimTutari = r.FisIndirimTutari + fis.FisIndirimTutari;
                r.FatIndirimTutari = r.FatIndirimTutari + fis.FatIndirimTutari;
            }
            
            // Tarih, KasaNo and SubeKodu are overwritten on each add, so SubeKodu ends up as that
            // of the last FIS folded into the row.
            r.Tarih = fis.TARIH;
            r.KasaNo = fis.KASANO;
            r.SubeKodu = fis.SUBEKODU;
            foreach (var satir in fis.SATISROWS)
            {
                foreach (var iptal in satir.IPTALROWS)
                {
                    // Math.Abs makes every cancelled line raise the total whatever its sign, so
                    // lines of -5 and 3 add 8.
                    r.SatirIptalTutar = r.SatirIptalTutar + Math.Abs(iptal.TUTAR);
                }
            }
            foreach (var o in fis.ODEMEROWS)
            {
                // Payments are matched to ODEMETIPLERI by KREDINO and added without regard to
                // document type, so payments on GPS documents also raise these totals.
                var odeme = this.ODEMETIPLERI.Find(m => m.KREDINO == o.KREDINO);
                if (odeme == null)
                {
                    // A KREDINO with no entry in the list goes to KrediKartTutar unrounded, while
                    // known types are rounded.
                    r.KrediKartTutar = r.KrediKartTutar + o.TUTAR;
                }
                else
                {
                    // TIP 1, 2 and 3 go to KrediKartTutar, TicketTutar and VeresiyeTutar, rounded
                    // to two decimals by Math.Round's default round-half-to-even rule. Any other
                    // TIP value is not added anywhere.
                    if (odeme.TIP == 1)
                    {
                        r.KrediKartTutar = r.KrediKartTutar + Math.Round(o.TUTAR, 2);
                    }
                    if (odeme.TIP == 2)
                    {
                        r.TicketTutar = r.TicketTutar + Math.Round(o.TUTAR, 2);
                    }
                    if (odeme.TIP == 3)
                    {
                        r.VeresiyeTutar = r.VeresiyeTutar + Math.Round(o.TUTAR, 2);
                    }
                }
            }
            // Both sides are parsed as the current date with the given time, so the comparison
            // comes down to time of day.
            if (System.Convert.ToDateTime(fis.SAAT) < System.Convert.ToDateTime(r.IlkSaat))
            {
                r.IlkSaat = fis.SAAT;
            }
            if (System.Convert.ToDateTime(fis.SAAT) > System.Convert.ToDateTime(r.SonSaat))
            {
                r.SonSaat = fis.SAAT;
            }
            // Only FIS documents are counted, and every other BELGETIPI leaves FisSayisi
            // unchanged.
            if (fis.BELGETIPI == "FIS")
            {
                r.FisSayisi = r.FisSayisi + 1;
            }

            if (fis.BELGETIPI == "GPS")
            {
                r.IadeTutar = r.IadeTutar + fis.FISTUTARI;
            }
            // BIP amounts go into FisIptalTutar and, because they are not GPS, into ToplamTutar as
            // well.
            if (fis.BELGETIPI == "BIP")
            {
                r.FisIptalTutar = r.FisIptalTutar + fis.FISTUTARI;
            }

            if (fis.BELGETIPI != "GPS")
            {
                r.ToplamTutar = r.ToplamTutar + fis.FISTUTARI;
            }
            else
            {
                r.ToplamTutar = r.ToplamTutar - fis.FISTUTARI;
            }

            // SatisTutar only ever grows: GPS documents are skipped rather than subtracted.
            if (fis.BELGETIPI != "GPS")
            {
                r.SatisTutar = r.SatisTutar + fis.SATISTUTAR;
            }

            if (fis.BELGETIPI != "GPS")
            {
                r.NakitTutar = r.NakitTutar + fis.NAKITTUTAR;
            }
            else
            {
                r.NakitTutar = r.NakitTutar - fis.NAKITTUTAR;
            }

            if (fis.BELGETIPI != "GPS")
            {
                r.KrediTutar = r.KrediTutar + fis.KREDITUTAR;
            }
            else
            {
                r.KrediTutar = r.KrediTutar - fis.KREDITUTAR;
            }
        }
        /// <summary>
        /// Builds a new SubeTutarList from scratch on each call, so calling it twice does not
        /// double the totals. Rows added to this list afterwards do not appear in a list that was
        /// already returned.
        /// </summary>
        public SubeTutarList GetSubeTutarList()
        {
            SubeTutarList temp = new SubeTutarList();
            foreach (var k in this.Rows)
            {
                temp.ADDSUBETUTAR(k);
            }
            return temp;
        }
    }

    public class SubeTutarList
    {
        public SubeTutarList()
        {
            this.ROWS = new List<SUBETUTAR>();
        }

        ~SubeTutarList()
        {
            this.ROWS = null;
        }

        public List<SUBETUTAR> ROWS { get; set; }

        /// <summary>
        /// Linear scan using ordinal string equality, so codes that differ only in case or padding
        /// become separate rows. A null code matches a row whose SubeKodu is null.
        /// </summary>
        public SUBETUTAR FINDSUBETUTAR(string _SubeKodu)
        {
            foreach (var k in this.ROWS)
            {
                if (k.SubeKodu == _SubeKodu)
                {
                    return k;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds one KASATUTAR into the row for its SubeKodu and returns that row. Every amount and
        /// FisSayisi is summed, while IlkSaat and SonSaat keep the earliest and latest times. For
        /// example, rows with IlkSaat 08:00:00 and 09:30:00 under one SubeKodu give an IlkSaat of
        /// 08:00:00.
        /// </summary>
        public SUBETUTAR ADDSUBETUTAR(KASATUTAR kt)
        {
            var r = FINDSUBETUTAR(kt.SubeKodu);
            if (r == null)
            {
                r = new SUBETUTAR();
                this.ROWS.Add(r);
            }
            r.FisIndirimTutari = r.FisIndirimTutari + kt.FisIndirimTutari;
            r.FatIndirimTutari = r.FatIndirimTutari + kt.FatIndirimTutari;
            r.SubeKodu = kt.SubeKodu;
            r.FisSayisi = r.FisSayisi + kt.FisSayisi;
            if (System.Convert.ToDateTime(kt.IlkSaat) < System.Convert.ToDateTime(r.IlkSaat))
            {
                r.IlkSaat = kt.IlkSaat;
            }
            if (System.Convert.ToDateTime(kt.SonSaat) > System.Convert.ToDateTime(r.SonSaat))
            {
                r.SonSaat = kt.SonSaat;
            }
            r.IadeTutar = r.IadeTutar + kt.IadeTutar;
            r.FisIptalTutar = r.FisIptalTutar + kt.FisIptalTutar;
            r.SatirIptalTutar = r.SatirIptalTutar + kt.SatirIptalTutar;
            r.ToplamTutar = r.ToplamTutar + kt.ToplamTutar;
            r.SatisTutar = r.SatisTutar + kt.SatisTutar;
            r.NakitTutar = r.NakitTutar + kt.NakitTutar;
            r.KrediTutar = r.KrediTutar + kt.KrediTutar;
            r.KrediKartiTutar = r.KrediKartiTutar + kt.KrediKartTutar;
            r.VeresiyeTutar = r.VeresiyeTutar + kt.VeresiyeTutar;
            r.YemekCekiTutar = r.YemekCekiTutar + kt.TicketTutar;
            return r;
        }
    }

    public class ODEMETIPI
    {
        public int ID { get; set; }
        /// <summary>
        /// ADDKASATUTAR matches payments on KREDINO and uses TIP 1, 2 or 3 to pick their total.
        /// List.Find returns the first entry, so any later entry with the same KREDINO is never
        /// used.
        /// </summary>
        public int KREDINO { get; set; }
        public string ACIKLAMA { get; set; }
        public int TIP { get; set; }
        public bool ISTICKET { get; set; }

    }

    public class Cari
    {
        public int ID { get; set; }
        public string CARIKODU { get; set; }
        public string CARIADI { get; set; }
    }

    public class CariGrup
    {
        public int ID { get; set; }
        public string GRUPADI { get; set; }
    }

    public class Stok
    {
        public int ID { get; set; }
        public int PLUNO { get; set; }
        public string BARKOD { get; set; }
        public string STOKADI { get; set; }
        public int GRUPTIPID { get; set; }
        public string GRUPTIPI { get; set; }
        public int ALTGRUPTIPID { get; set; }
        public string ALTGRUPTIPI { get; set; }
        public bool ISUSERSTOK { get; set; }
    }

    public class Kullanici
    {
        /// <summary>
        /// ID is a string here, while User in the same namespace uses an int ID.
        /// </summary>
        public string ID { get; set; }
        public string USERCODE { get; set; }
        public string PASSWORD { get; set; }
        public string DESCRIPTION { get; set; }
        public bool ADMIN { get; set; }
        public bool AKTIF { get; set; }
        public string GRUPADI { get; set; }
    }
}
