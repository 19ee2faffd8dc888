using System;
using System.Windows.Forms;

using System.Net.Sockets; 


namespace AMP1_8_M.Class
{
    static class UnitConversion
    {
        /// <summary>
        /// Convert a given IPaddress string into a byte[]
        /// </summary>
        /// <param name="ip">IPaddress</param>
        /// <returns>The IPaddress represented as a byte[4]</returns>
        public static byte[] getIPtoBytes(string ip)
        {
            string[] ipStr= ip.Split('.');  
            byte[] b = { Convert.ToByte(ipStr[3]), Convert.ToByte(ipStr[2]), Convert.ToByte(ipStr[1]), Convert.ToByte(ipStr[0]) };
            return (b);
        }

        /// <summary>
        /// Convert a given byte[] into the IPaddress
        /// </summary>
        /// <param name="b">IPaddress bytes</param>
        /// <returns>The byte[4] represented as an IPaddress</returns>

        public static string getIPtoString(byte[] b)
        {
            return string.Format("{0}.{1}.{2}.{3}", Convert.ToString(b[3]), Convert.ToString(b[2]), Convert.ToString(b[1]), Convert.ToString(b[0]));
        }
    }

}
