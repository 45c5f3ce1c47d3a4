using System.Collections.Generic;

namespace TallaTia.Entities
{
    /// <summary>
    /// Holds a report as monthly group rows and detail rows keyed by TIP, AY and YIL. Group rows
    /// carry AYADI and the HIZMETTUTAR, MASRAFTUTAR and NETKAR amounts, which detail rows do not
    /// have. Detail rows instead add GRUPTIPID and GRUPTIPI. Neither list is created here.
    /// </summary>
    public class FirmaKarZararMaliyetRaporu
    {
        public List<FirmaKarZararGrupRow> FirmaKarZararGrupRows { get; set; }
        public List<FirmaKarZararDetayRow> FirmaKarZararDetayRows { get; set; }
    }

    public class FirmaKarZararGrupRow
    {
        public int TIP { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        public string AYADI { get; set; }
        public double AYBASISTOK { get; set; }
        public double ALIS { get; set; }
        public double ALISIADE { get; set; }
        public double URETIMGIRIS { get; set; }
        /// <summary>
        /// AYBASISTOKVEALISTOPLAMI is stored, not computed from AYBASISTOK, ALIS, ALISIADE and
        /// URETIMGIRIS.
        /// </summary>
        public double AYBASISTOKVEALISTOPLAMI { get; set; }
        public double SATIS { get; set; }
        public double URETIMCIKIS { get; set; }
        public double POSSATIS { get; set; }
        public double SATISIADE { get; set; }
        /// <summary>
        /// SATISTOPLAMI is likewise assigned and not summed from the four amounts above it.
        /// </summary>
        public double SATISTOPLAMI { get; set; }
        public double AYSONUSTOK { get; set; }
        public double BRUTKAR { get; set; }
        public double HIZMETTUTAR { get; set; }
        public double MASRAFTUTAR { get; set; }
        /// <summary>
        /// NETKAR is stored next to BRUTKAR, HIZMETTUTAR and MASRAFTUTAR, and no arithmetic here
        /// links them.
        /// </summary>
        public double NETKAR { get; set; }
    }

    public class FirmaKarZararDetayRow
    {
        public int TIP { get; set; }
        /// <summary>
        /// GRUPTIPID exists only on detail rows. It splits one TIP, AY and YIL group into several
        /// lines.
        /// </summary>
        public int GRUPTIPID { get; set; }
        public string GRUPTIPI { get; set; }
        public int AY { get; set; }
        public int YIL { get; set; }
        public double AYBASISTOK { get; set; }
        public double ALIS { get; set; }
        public double ALISIADE { get; set; }
        public double URETIMGIRIS { get; set; }
        public double AYBASISTOKVEALISTOPLAMI { get; set; }
        public double SATIS { get; set; }
        public double URETIMCIKIS { get; set; }
        public double POSSATIS { get; set; }
        public double SATISIADE { get; set; }
        public double SATISTOPLAMI { get; set; }
        public double AYSONUSTOK { get; set; }
        public double BRUTKAR { get; set; }
    }
}
