/*
 * ViewModel holds two lists of OdemeGrupTipItem, each item pairing an OdemeTipi string with a
 * double Tutar.
 */
using System.Collections.Generic;

namespace TallaTia.Entities
{
    public class ViewModel
    {
        public List<OdemeGrupTipItem> OdemeGrupTipList { get; set; }
        public List<OdemeGrupTipItem> OdemeTipList { get; set; }
    }

    public class OdemeGrupTipItem
    {
        public string OdemeTipi { get; set; }
        public double Tutar { get; set; }
    }
}
