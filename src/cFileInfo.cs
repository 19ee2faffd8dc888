/*
 * Plain record of a file's type, date and time text and 16-bit version.
 */
using System;

namespace AMP1_8_M
{
    public class cFileInfo
    {
        public string Type;
        public string Date;
        public string Time;
        public UInt16 Version;
    }
}
