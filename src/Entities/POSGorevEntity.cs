/*
 * Holds the data shapes for Gorev list rows and Gorev requests, with no behavior of their own:
 * every member is an auto-property. GorevListItem and GorevTodoListItem are flat rows.
 * GorevListeResult pairs a list of GorevMainRow with a list of GorevDetayRow, and
 * GorevDetayRequest and GorevOlusturRequest carry input values. List properties stay null until a
 * caller assigns them. DURUM is an int in GorevListItem, a bool in GorevTodoListItem and a string
 * in the main and detail rows.
 */
using System;
using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Each row carries up to four SORUMLU slots. Slot 1 uses non-nullable ints, so it reads 0
    /// rather than null when unset, while the IDs and SURE values of slots 2 and 3 can be null.
    /// </summary>
    public class GorevListItem
    {
        public int ID { get; set; }
        public int DEPOID { get; set; }
        public string DEPOADI { get; set; }
        public int? GOREVID { get; set; }
        public string GOREV { get; set; }
        public string ACIKLAMA { get; set; }
        public int DURUM { get; set; }
        public string DURUMACIKLAMA { get; set; }
       
        public int SORUMLU1ID { get; set; }
        public string SORUMLU1 { get; set; }
        public int SORUMLU1SURE { get; set; }
     
        public int? SORUMLU2ID { get; set; }
        public string SORUMLU2 { get; set; }
        public int? SORUMLU2SURE { get; set; }
        public int? SORUMLU3ID { get; set; }
        public string SORUMLU3 { get; set; }
        public int? SORUMLU3SURE { get; set; }
        /// <summary>
        /// Slot 4 has an ID and a name but no SURE value, unlike slots 1 to 3.
        /// </summary>
        public int? SORUMLU4ID { get; set; }
        public string SORUMLU4 { get; set; }
        public string QRKOD { get; set; }
        public DateTime CREATEDATE { get; set; }
        public int CREATEUSERID { get; set; }
        public string CREATEUSER { get; set; }
        /// <summary>
        /// CHANGEDATE and CHANGEUSERID are nullable, unlike their CREATE counterparts, so they can
        /// stay null while CREATEDATE and CREATEUSERID always hold a value.
        /// </summary>
        public DateTime? CHANGEDATE { get; set; }
        public int? CHANGEUSERID { get; set; }
        public string CHANGEUSER { get; set; }
        public int? ISLEMUSERID { get; set; }
        public string ISLEMUSER { get; set; }
        public DateTime? ISLEMBASLANGICTARIHI { get; set; }
        public DateTime? ISLEMBITISTARIHI { get; set; }
        public string ISLEMACIKLAMA { get; set; }
        /// <summary>
        /// LAT and LON are strings rather than numbers, so any numeric use of them needs parsing
        /// first.
        /// </summary>
        public bool KONUM { get; set; }
        public string LAT { get; set; }
        public string LON { get; set; }
        public DateTime? GOREVBASLANGICTARIHI { get; set; }
    }


    public class GorevTodoListItem
    {
        public int ID { get; set; }
        public int GOREVLENDIRMEID { get; set; }
        public string ISLEM { get; set; }
        public string QRKOD { get; set; }
        public bool DURUM { get; set; }
        public DateTime? ISLEMBASLANGICTARIHI { get; set; }
        public DateTime? ISLEMBITISTARIHI { get; set; }
        public string ISLEMACIKLAMA { get; set; }
        public string QRKODACIKLAMA { get; set; }
        public string DURUMACIKLAMA { get; set; }
    }

   
    public class GorevListeResult
    {
        /// <summary>
        /// Both lists start as null, so a reader must check for null before iterating.
        /// </summary>
        public List<GorevMainRow> MainRows { get; set; }
        public List<GorevDetayRow> DetayRows { get; set; }
    }


    public class GorevMainRow
    {
        public int ID { get; set; }
        public DateTime CREATEDATE { get; set; }
        public int CREATEUSERID { get; set; }
        public string CREATEUSERNAME { get; set; }
        public string TIP { get; set; }
        public int ONCELIK { get; set; }
        public string TANIM { get; set; }
        public int DEPOID { get; set; }
        public DateTime BASLANGICTARIHI { get; set; }
        public DateTime BITISTARIHI { get; set; }
        public bool ISLOKASYON { get; set; }
        public string DURUM { get; set; }
        public string ACIKLAMA { get; set; }
        public string QRKOD { get; set; }
        public bool ISGOREV { get; set; }
        public int USERID { get; set; }
        public string USERNAME { get; set; }
        public DateTime GOREVBASLANGICTARIHI { get; set; }
        public DateTime GOREVBITISTARIHI { get; set; }
    }

    public class GorevDetayRow
    {
        public int ID { get; set; }
        public int GOREVID { get; set; }
        public int TANIMID { get; set; }
        public string TANIM { get; set; }
        public string TANIMACIKLAMA { get; set; }
        public string DURUM { get; set; }
        public string ACIKLAMA { get; set; }
        public DateTime BITISTARIHI { get; set; }
        public int USERID { get; set; }
        public string USERNAME { get; set; }
        /// <summary>
        /// DEGER is a float here and in GorevDetayRequest, so it keeps only about seven significant
        /// digits.
        /// </summary>
        public float DEGER { get; set; }
        public string QRKOD { get; set; }
    }

    public class GorevDetayRequest
    {
        /// <summary>
        /// DetayId, Durum, Aciklama and Deger line up with ID, DURUM, ACIKLAMA and DEGER of
        /// GorevDetayRow, with matching types.
        /// </summary>
        public int DetayId { get; set; }
        public string Durum { get; set; }
        public string Aciklama { get; set; }
        public float Deger { get; set; }
    }

    public class GorevOlusturRequest
    {
        public int KimeUserId { get; set; }
        public string Tip { get; set; }
        public int Oncelik { get; set; }
        public string Tanim { get; set; }
        /// <summary>
        /// DepoId is nullable so a request can leave it out, while KimeUserId and Oncelik read 0
        /// when not set.
        /// </summary>
        public int? DepoId { get; set; }
    }
}
