using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections;
using System.Linq;

namespace AMP1_8_M.Class
{
    /// <summary>
    /// PURPOSE: To check the IP Address and its subnet Pair.
    /// </summary>
    static class IPCheck
    {
        /// <summary>
        /// PURPOSE: To return the IPAddress reference if found in the system.
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="subnet"></param>
        /// <returns></returns>
        public static IPAddress GetLocalAddressWithMask( IPAddress ip, IPAddress subnet )
        {
            // Returns the first match across all interfaces, in enumeration order, or null when no
            // unicast entry has this mask.
            NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            foreach( var networkInterface in networkInterfaces )
            {
                var properties = networkInterface.GetIPProperties();
                foreach( UnicastIPAddressInformation x in properties.UnicastAddresses )
                {
                    if( object.Equals( x.IPv4Mask, subnet ) )
                    {
                        return x.Address;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// PURPOSE: To validate the data from the system and get a valid data for the system
        /// </summary>
        /// <param name="IP"></param>
        /// <param name="IPMask"></param>
        /// <returns>True if valid pair, False otherwise</returns>

        public static bool isValidPair(string IP, string IPMask )
        {
            bool valid = true;
            var ipParts = IP.Split( '.' );
            var maskParts = IPMask.Split('.');
            IPAddress ipAddress = null;
            IPAddress ipMask = null;
            uint ThisIp = 0;
            uint ThisMask = 0;

            // At least four dot-separated parts are required because IPAddress.TryParse also
            // accepts short forms such as "10.1".
            if( valid && ipParts.Count() < 4 ) valid = false;
            if( valid && maskParts.Count() < 4 ) valid = false;
            if( valid ) valid = IPAddress.TryParse(IP, out ipAddress);
            if( valid ) valid = IPAddress.TryParse(IPMask, out ipMask);
            if( valid )
            {
                ThisIp = BitConverter.ToUInt32(ipAddress.GetAddressBytes(), 0);
                ThisMask = BitConverter.ToUInt32(ipMask.GetAddressBytes(), 0);
                valid = AdditionalIpValidCheck(ThisIp, ThisMask);
            }

            return valid;
        }

        /// <summary>
        /// PURPOSE: To check the remaining of the IP and subnet if they are valid addresses
        /// </summary>
        /// <param name="ThisIp"> In UInt32 form</param> 
        /// <param name="ThisMask">In UInt32 form</param> 
        /// <returns></returns>
        private static bool AdditionalIpValidCheck(uint ThisIp, uint ThisMask)
        {
            // Both values keep the byte layout of the inputs, so the AND and NOT work whatever the
            // byte order.
            uint HostPart = ThisIp & ~ThisMask;
            uint NetworkPart = ThisIp & ThisMask;

            //The address of any host may not be all zero bits or all one bits (all zeros or all ones).
            if (UInt32.MaxValue == ThisIp) return false;
            if (UInt32.MaxValue == ThisMask) return false;
            if (ThisIp == 0) return false;
            if (ThisMask == 0) return false;

            //Validate the mask. Check for typical error in 255.255.255.125 or similar.
            bool seenNetworkBits = false;
            uint TopMask = 0x80000000;
            uint MaskMsbFirst = BitConverter.ToUInt32(BitConverter.GetBytes(ThisMask).Reverse().ToArray(), 0);
            uint RemainingMask = 0;

            for (int i = 0; i < 32; i++)
            {
                RemainingMask = TopMask & MaskMsbFirst;
                if (!seenNetworkBits)
                {
                    if (RemainingMask == 0)
                    {
                        seenNetworkBits = true;
                    }
                }
                else
                {
                    if (RemainingMask > 0)
                    {
                        return false;
                    }
                }
                TopMask >>= 1;
            }
            //The first octet may be 1 through 223 inclusive
            if (223 < BitConverter.GetBytes(ThisIp).Reverse().ToArray()[3] ||
                      1 > BitConverter.GetBytes(ThisIp).Reverse().ToArray()[3]) return false;

            //You cannot route a subnet 
            if (224 > BitConverter.GetBytes(ThisMask).Reverse().ToArray()[3]) return false;
            //Host section cannot be all zero bits
            if (0 == HostPart) return false;
            //Network section cannot be all zero bits
            if (0 == NetworkPart) return false;
            //Ip-address cannot have all one bits in the host section.
            if ((~ThisMask) == HostPart) return false;
            //Ip-address cannot have all one bits in the network section.
            if (ThisMask == NetworkPart) return false;

            return true;
        }

        /// <summary>
        /// PURPOSE: To count the set bits in the BitArray
        /// </summary>
        /// <param name="ba"></param>
        /// <returns></returns>
        private static int GetSubNetValue(BitArray ba)
        {
            int sum = 0;
            for (int i = 0; i < ba.Count; i++)
            {
                if (ba[i]) sum++;
            }
            return sum;
        }
    }
}
