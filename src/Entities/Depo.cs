/*
 * Declares Depo, a property-only record with integer IDs, two strings and an ISMERKEZ flag, and no
 * logic.
 */
namespace TallaTia.Entities
{
    public class Depo
    {
        public int ID { get; set; }
        public int SUBEID { get; set; }
        public string DEPOKODU { get; set; }
        public string DEPOADI { get; set; }
        public bool ISMERKEZ { get; set; }
        public int MASRAFMERKEZIID { get; set; }
    }
}
