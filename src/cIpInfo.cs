using System;
using System.Net;

namespace AMP1_8_M
{
    /// <summary>
    /// A unit's name and IP settings. BytesLsoFirst is their wire form for TCP_GET_IP and
    /// TCP_SET_IP (UnitCommands.tsIpInfo): address and mask, each least significant octet first,
    /// then the flags byte.
    /// </summary>
    public class cIpInfo
    {
        public string Name = "";
        public IPAddress IpAddress = IPAddress.Any;
        public IPAddress IpMask = IPAddress.Any;
        public teIpFlags IpFlags = teIpFlags.NO_IP_FLAGS;

        public cIpInfo()
        {
        }

        public cIpInfo(cIpInfo Other)
        {
            Name = Other.Name;
            IpAddress = Other.IpAddress;
            IpMask = Other.IpMask;
            IpFlags = Other.IpFlags;
        }

        /// <summary>
        /// An address of 0.0.0.0 asks the unit to get its address by DHCP.
        /// </summary>
        public bool IsDhcp()
        {
            return IPAddress.Any.Equals(IpAddress);
        }

        /// <summary>
        /// The subnet in the form MainForm.CheckSubnetForLocalMatch compares.
        /// </summary>
        public UInt32 GetSubnet()
        {
            return BitConverter.ToUInt32(IpAddress.GetAddressBytes(), 0) & BitConverter.ToUInt32(IpMask.GetAddressBytes(), 0);
        }

        public byte[] BytesLsoFirst
        {
            get
            {
                byte[] RetVal = new byte[9];
                Array.Copy(Class.UnitConversion.getIPtoBytes(IpAddress.ToString()), 0, RetVal, 0, 4);
                Array.Copy(Class.UnitConversion.getIPtoBytes(IpMask.ToString()), 0, RetVal, 4, 4);
                RetVal[8] = (byte)IpFlags;
                return RetVal;
            }
            set
            {
                IpAddress = IPAddress.Parse(Class.UnitConversion.getIPtoString(new byte[] { value[0], value[1], value[2], value[3] }));
                IpMask = IPAddress.Parse(Class.UnitConversion.getIPtoString(new byte[] { value[4], value[5], value[6], value[7] }));
                IpFlags = (teIpFlags)value[8];
            }
        }

        public override bool Equals(object obj)
        {
            cIpInfo Other = obj as cIpInfo;
            return Other != null && Name == Other.Name && IpAddress.Equals(Other.IpAddress)
                && IpMask.Equals(Other.IpMask) && IpFlags == Other.IpFlags;
        }

        public override int GetHashCode()
        {
            return IpAddress.GetHashCode() ^ IpMask.GetHashCode() ^ (int)IpFlags;
        }
    }
}
