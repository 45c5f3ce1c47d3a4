/*
 * Plain request shape of settable strings plus an int MESAJTIPI; it carries DEPARTMAN where
 * MesajRequest carries SUBEADI and KASAKODU.
 */
namespace TallaTia.Entities
{
    public class MesajDepartmanRequest
    {
        public string GUID { get; set; }
        public string KIMDEN { get; set; }
        public string DEPARTMAN { get; set; }
        public string MESAJ { get; set; }
        public int MESAJTIPI { get; set; }
        public string DURUM { get; set; }
        public string PROGRAMTIPI { get; set; }
    }
}
