/*
 * Defines plain property records with no logic. FiyatTipleri wraps a list of FiyatTipi, Yetki
 * holds five flags, and IdItem, User, Kasiyer, Kasa and SettingsResponse each carry a single row.
 */
using System.Collections.Generic;
using TallaTia.Entities;

namespace TallaTia.Entities
{
    public class FiyatTipleri
    {
        /// <summary>
        /// The list is null until assigned, and the property name is lower case, unlike the rest of
        /// these classes.
        /// </summary>
        public List<FiyatTipi> fiyattipi { get; set; }
    }

    public class FiyatTipi
    {
        public int ID { get; set; }
        public string FIYATTIPI { get; set; }
        public string ALISSATIS { get; set; }
        public string KDVDURUMU { get; set; }
    }

    /// <summary>
    /// Each flag is independent, so any mix of the five can be set, and none implies another.
    /// </summary>
    public class Yetki
    {
        public bool ISBROWSE { get; set; }
        public bool ISDELETE { get; set; }
        public bool ISUPDATE { get; set; }
        public bool ISINSERT { get; set; }
        public bool ISPRINT { get; set; }
    }

    public class IdItem
    {
        public int ID { get; set; }
    }

    public class User
    {
        public int ID { get; set; }
        public bool AKTIF { get; set; }
        public string USERCODE { get; set; }
        public string DESCRIPTION { get; set; }
        public bool ADMIN { get; set; }
        public string GRUPADI { get; set; }
    }

    public class Kasiyer
    {
        /// <summary>
        /// KASIYERNO is a string rather than an int, and YETKI here is a single string rather than
        /// a Yetki object.
        /// </summary>
        public string KASIYERNO { get; set; }
        public string KASIYERADI { get; set; }
        public string YETKI { get; set; }
        public bool AKTIF { get; set; }
    }

    public class Kasa
    {
        public string KASAKODU { get; set; }
        public string KASAADI { get; set; }
        public int TIPID { get; set; }
    }
    public class SettingsResponse
    {
        public int ID { get; set; }
        public string NAME { get; set; }
        public string PARAMETRE { get; set; }
        public string DESCRIPTION { get; set; }
        /// <summary>
        /// VALUE is text, so callers must convert it to whatever type a setting needs.
        /// </summary>
        public string VALUE { get; set; }
    }
}
