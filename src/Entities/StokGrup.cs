/*
 * Holds a stock group's int number, its name and a GRUPADIADET string.
 */
using System;

namespace TallaTia.Entities
{
    public class StokGrup
    {
        public int GRUPNO { get; set; }
        public String GRUPADI { get; set; }
        public String GRUPADIADET { get; set; }
    }
}
