/*
 * Plain request shape of settable strings plus an int MESAJTIPI, with no logic; it carries SUBEADI
 * and KASAKODU where MesajDepartmanRequest carries DEPARTMAN.
 */
namespace TallaTia.Entities
{
    public class MesajRequest
    {
        public string GUID { get; set; }
        public string KIMDEN { get; set; }
        public string SUBEADI { get; set; }
        public string KASAKODU { get; set; }
        public string MESAJ { get; set; }
        public int MESAJTIPI { get; set; }
        public string DURUM { get; set; }
        public string PROGRAMTIPI { get; set; }
    }
}
