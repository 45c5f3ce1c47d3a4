/*
 * Holds two settable path strings, SourcePath and TargetPath.
 */
using System;

namespace TallaTia.DTO
{
    public class Ayarlar
    {
        public String SourcePath { get; set; }
        public String TargetPath { get; set; }
    }
}
