/*
 * Builds a unit's version set, either empty or from a raw reply. The raw bytes are marshalled into
 * tsTcpVersionInfo, and each byte pair is stored in its cVersion object. A reply whose length does
 * not match leaves every version at its new cVersion and leaves UnitName and MacAddress null,
 * because that constructor never assigns them.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AMP1_8_M
{
    /// <summary>
    /// Version information reported by a unit.
    /// </summary>
    public class cVersionSetUnit
    {
        /// <summary>
        /// Name of the unit.
        /// </summary>
        public string UnitName;

        /// <summary>
        /// MAC address of the unit.
        /// </summary>
        public string MacAddress;

        public cVersion ApplicationVersion = new cVersion();
        public cVersion NvRamVersion = new cVersion();
        public cVersion MainFpgaVersion = new cVersion();
        public cVersion GraphicsFpgaVersion = new cVersion();
        public cVersion BootloaderVersion = new cVersion();
        public cVersion MainHardwareVersion = new cVersion();
        public cVersion GraphicsHardwareVersion = new cVersion();

        /// <summary>
        /// Initializer with empty name and address.
        /// </summary>
        public cVersionSetUnit()
        {
            // Name and address become one-character strings holding a NUL, not zero-length
            // strings.
            char[] EmptyText = new char[1];
            EmptyText[0] = '\0';
            UnitName = new string(EmptyText);
            MacAddress = new string(EmptyText);
        }

        /// <summary>
        /// Initializer from the raw version reply of a unit.
        /// </summary>
        /// <param name="Bytes">The received reply.</param>
        public cVersionSetUnit(byte[] Bytes)
        {
            int ExpectedSize = Marshal.SizeOf(typeof(tsTcpVersionInfo));
            // The reply must be exactly the marshalled size of tsTcpVersionInfo; any other length
            // is ignored.
            if (ExpectedSize == Bytes.Length)
            {
                // The bytes are copied into unmanaged memory so that PtrToStructure can lay them
                // out as the struct. The buffer is freed right after.
                IntPtr Buffer = Marshal.AllocHGlobal(Bytes.Length);
                Marshal.Copy(Bytes, 0, Buffer, Bytes.Length);
                tsTcpVersionInfo Info = (tsTcpVersionInfo)Marshal.PtrToStructure(Buffer, typeof(tsTcpVersionInfo));
                Marshal.FreeHGlobal(Buffer);

                ApplicationVersion.SetMsbLsb(Info.ApplicationVersionMsb, Info.ApplicationVersionLsb);
                NvRamVersion.SetMsbLsb(Info.NvRamVersionMsb, Info.NvRamVersionLsb);
                MainFpgaVersion.SetMsbLsb(Info.MainFpgaVersionMsb, Info.MainFpgaVersionLsb);
                GraphicsFpgaVersion.SetMsbLsb(Info.GraphicsFpgaVersionMsb, Info.GraphicsFpgaVersionLsb);
                BootloaderVersion.SetMsbLsb(Info.BootloaderVersionMsb, Info.BootloaderVersionLsb);
                // Hardware versions come as a single byte, so the high byte is set to 0.
                MainHardwareVersion.SetMsbLsb(0, Info.MainHardwareVersion);
                GraphicsHardwareVersion.SetMsbLsb(0, Info.GraphicsHardwareVersion);
                // Decodes with the system default encoding and strips padding spaces and NULs from
                // both ends.
                UnitName = Encoding.Default.GetString(Info.UnitName).Trim(' ', '\0');
                // Produces hyphen-separated hex pairs, for example bytes 0x00 and 0x1A become
                // "00-1A".
                MacAddress = BitConverter.ToString(Info.MacAddress);
            }
        }
    }
}
