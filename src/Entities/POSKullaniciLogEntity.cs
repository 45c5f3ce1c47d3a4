/*
 * Defines input, report and message shapes with no logic. UpdateDevice carries device details,
 * KullaniciLogRaporu bundles three row lists at different levels of detail, and MesajResult and
 * MesajRow carry message data. The report lists stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class UpdateDevice
    {
        public string DeviceId { get; set; }
        public bool IsAndroid { get; set; }
        public string DeviceSdk { get; set; }
        public string DeviceSdk2 { get; set; }
    }

    public class KullaniciLogRaporu
    {
        /// <summary>
        /// All three row types carry USERID, and the form and log rows also share FORMID and
        /// ISLEMTIPI.
        /// </summary>
        public List<KullaniciTotalRow> TotalRows { get; set; }
        public List<KullaniciFormRow> FormRows { get; set; }
        public List<KullaniciLogRow> LogRows { get; set; }
    }

    public class KullaniciTotalRow
    {
        public int USERID { get; set; }
        public string USERCODE { get; set; }
        public int INSERTCOUNT { get; set; }
        public int UPDATECOUNT { get; set; }
        public int DELETECOUNT { get; set; }
        /// <summary>
        /// TOTAL is a stored value, not computed here from INSERTCOUNT, UPDATECOUNT and
        /// DELETECOUNT, so nothing in this class keeps it equal to their sum.
        /// </summary>
        public int TOTAL { get; set; }
    }

    public class KullaniciFormRow
    {
        public int USERID { get; set; }
        public string ISLEMTIPI { get; set; }
        public string ISLEMTIPIACIKLAMA { get; set; }
        public int FORMID { get; set; }
        public string FORM { get; set; }
        public int ISLEMSAYISI { get; set; }
    }

    public class KullaniciLogRow
    {
        public int USERID { get; set; }
      
        public int FORMID { get; set; }
        public string ISLEMTIPI { get; set; }
        public string ONCEKIKOD { get; set; }
        public string YENIKOD { get; set; }
        public DateTime ISLEMTARIHI { get; set; }
    }

    public class MesajResult
    {
        public string DURUM { get; set; }
    }

    public class MesajRow
    {
        public int ID { get; set; }
        /// <summary>
        /// GUID is a Guid struct, so it can never be null, unlike the string fields beside it.
        /// </summary>
        public Guid GUID { get; set; }
        public string KIMDEN { get; set; }
        public string KIME { get; set; }
        public string CLIENTTOKEN { get; set; }
        public string SUBEADI { get; set; }
        public string KASAKODU { get; set; }
        public string MESAJ { get; set; }
        public int MESAJTIPI { get; set; }
        public string DURUM { get; set; }
        public DateTime MESAJTARIHI { get; set; }
        public string PROGRAMTIPI { get; set; }
    }
}
