/*
 * Checks the core pieces that sit below the window: a settings image saved through
 * cProgrammingFiles and opened back, a file whose data was altered, a log path that cannot be
 * opened, the unit name in a version reply, and the byte order of IP info. File work goes through
 * App.Run so it happens on the main window's thread.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// The program's files are written and read on the main window's thread, which owns the
    /// log box that cProgrammingFiles logs to.
    /// </summary>
    public class CoreTests
    {
        [Fact]
        public void SettingsFileSavedThenOpenedGivesTheSameImage()
        {
            TestEnv.Init();
            cUserSettings Settings = new cUserSettings();
            Settings.SetVersionToCurrent();
            Settings.SetUnitName("Stage Left");
            // Preset 2 is saved under a name so that the round trip can be checked beyond the
            // header.
            Settings.SavePreset(2, "Evening", true);
            byte[] Image = Settings.GetBytes();
            string File1 = TestEnv.TempFile("roundtrip.wcfg");

            cProgrammingFiles Files = new cProgrammingFiles();
            cVersion Version = null;
            byte[] Back = null;
            App.Run(() =>
            {
                // Save returns false when it succeeds here. The version string "01.00" written
                // into the file comes back from Open as VInt 0x0100.
                Assert.False(Files.Save(File1, Image, cProgrammingFiles.fileTypes.PICSettings, "01.00"));
                Back = Files.Open(File1, out Version);
            });

            // Open strips the file's header and gives back the 4352-byte image alone.
            Assert.Equal(4352, Back.Length);
            Assert.Equal(Image, Back);
            Assert.Equal(0x0100, Version.VInt);
            cUserSettings Loaded = new cUserSettings();
            Loaded.SetStructFromBytes(Back);
            // The preset name sits in a fixed-width field, so trailing zero bytes are trimmed
            // before comparing.
            Assert.Equal("Evening", Loaded.GetPresetName(2).TrimEnd('\0'));
        }

        [Fact]
        public void SettingsFileWithABadChecksumIsRefused()
        {
            TestEnv.Init();
            string File1 = TestEnv.TempFile("corrupt.wcfg");
            cProgrammingFiles Files = new cProgrammingFiles();
            App.Run(() => Files.Save(File1, new cUserSettings().GetBytes(), cProgrammingFiles.fileTypes.PICSettings, "01.00"));
            byte[] Raw = File.ReadAllBytes(File1);
            // Byte 200 lies past the 80-byte header, inside the saved image, and the XOR with 0x5A
            // changes it so the stored checksum no longer matches.
            Raw[200] ^= 0x5A;
            File.WriteAllBytes(File1, Raw);

            cVersion Version;
            Exception Ex = null;
            App.Run(() =>
            {
                try
                {
                    // Open throws instead of returning data, and the exception is caught inside
                    // App.Run so the test thread can inspect it.
                    Files.Open(File1, out Version);
                }
                catch (Exception E)
                {
                    Ex = E;
                }
            });
            Assert.NotNull(Ex);
            Assert.Contains("invalid checksum", Ex.Message);
        }

        [Fact]
        public void ALogFileThatCannotBeOpenedDoesNotHoldTheCaller()
        {
            // A folder stands where the log file should be.
            string Folder = TestEnv.TempFile("log-is-a-folder");
            Directory.CreateDirectory(Folder);
            LogFile Log = new LogFile(Folder, null);
            // WriteToLog runs on a pool thread, so if it never returns the test fails after 20
            // seconds instead of hanging.
            Assert.True(Task.Run(() => Log.WriteToLog("a line")).Wait(TimeSpan.FromSeconds(20)), "WriteToLog did not return");
        }

        [Fact]
        public void AUnitNamePaddedWithZeroBytesIsTakenWithoutThem()
        {
            // tsTcpVersionInfo: five versions, three hardware bytes, the 16-byte name, MAC, 3 spare.
            byte[] Reply = new byte[38];
            // The name starts at offset 13, after five two-byte versions and three hardware bytes,
            // and 13 + 16 + 6 MAC bytes + 3 spare makes 38. The zero bytes after "Stage" must not
            // end up in UnitName.
            System.Text.Encoding.ASCII.GetBytes("Stage").CopyTo(Reply, 13);
            Assert.Equal("Stage", new cVersionSetUnit(Reply).UnitName);
        }

        [Fact]
        public void IpInfoIsTakenFromAndGivenBackInItsWireForm()
        {
            // TCP_GET_IP answers address and mask least significant octet first, then the flags.
            byte[] Wire = { 12, 0, 77, 10, 0, 255, 255, 255, 1 };
            cIpInfo Info = new cIpInfo();
            Info.BytesLsoFirst = Wire;

            Assert.Equal("10.77.0.12", Info.IpAddress.ToString());
            Assert.Equal("255.255.255.0", Info.IpMask.ToString());
            Assert.Equal(teIpFlags.ENABLE_DHCP_SERVER, Info.IpFlags);
            Assert.False(Info.IsDhcp());
            // Reading the bytes back must reverse the octets again and give the exact wire array.
            Assert.Equal(Wire, Info.BytesLsoFirst);
        }
    }
}
