/*
 * One grouped row with group and subgroup ids and names, double MIKTAR and TUTAR, and an int
 * URUNSAYISI.
 */
namespace TallaTia.Entities
{
    public class GrupRow
    {
        public int GRUPTIPID { get; set; }

        public string GRUPTIPI { get; set; }

        public int ALTGRUPTIPID { get; set; }

        public string ALTGRUPTIPI { get; set; }

        public double MIKTAR { get; set; }
        public double TUTAR { get; set; }
        public int URUNSAYISI { get; set; }
    }
}
