using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// Check for Updates (USB tab) -> DoCheckForUpdates against the update server stand-in that
    /// the lab serves at updates.example from /tmp/amp-lab/ftp (stubs/ftpfiles.py lays it out:
    /// 848200 V01.16, 848311 V01.12, 848308 V05.30, 848310 V03.03, 848313 V01.00, Readme and
    /// Manual V01.00, manager V05.30). "Update as Needed" is the designer's default choice.
    /// </summary>
    public class UpdateCheckTests
    {
        private const string Served = "/tmp/amp-lab/ftp/ProdUpdate/AMP1-8-M";

        [Fact]
        public void UpdateAsNeededReplacesOnlyTheOlderFilesAndReloadsTheVersions()
        {
            // An older main FPGA and bootloader; the other files at the served versions but
            // written with another date, so a replaced file shows in its bytes.
            string[] Local = PrepareLocal("--main-fpga 01.10 --pic-bl 03.02 --stamp '20200101 00:00'");
            foreach (string Doc in Directory.GetFiles(Served, "*.pdf"))
            {
                File.Copy(Doc, Path.Combine(cProgrammingFiles.ResourcePath, Path.GetFileName(Doc)));
            }
            byte[] OldPicApp = File.ReadAllBytes(Local.Single(f => f.Contains("848308")));

            string Log = CheckForUpdates();

            Assert.Equal(new[] { "Update complete!: Update Complete" }, App.Messages.ToArray());
            Assert.Equal(new[] { "848200_MAIN_FPGA_V01.16.woh", "848310_PIC_8_BL_INST_V03.03.woh" },
                Regex.Matches(Log, @" -- Getting file (\S+)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray());
            Assert.Equal(ServedBytes("848200_MAIN_FPGA_V01.16.woh"), LocalBytes("848200_MAIN_FPGA_V01.16.woh"));
            Assert.Equal(ServedBytes("848310_PIC_8_BL_INST_V03.03.woh"), LocalBytes("848310_PIC_8_BL_INST_V03.03.woh"));
            Assert.Equal(OldPicApp, LocalBytes("848308_PIC_8_MAIN_V05.30.woh"));
            Assert.Equal(5, Directory.GetFiles(cProgrammingFiles.ProgrammingPath).Length);
            Assert.Equal("01.16", Versions().MainFpga.VString);
            Assert.Equal("03.03", Versions().PicBootloader.VString);
        }

        [Fact]
        public void UpdateAsNeededWithNoLocalFilesDownloadsThemAllAndReloadsTheVersions()
        {
            PrepareLocal(null);

            CheckForUpdates();

            Assert.Equal(new[] { "Update complete!: Update Complete" }, App.Messages.ToArray());
            foreach (string Name in Directory.GetFiles(Served).Select(Path.GetFileName).Where(n => !n.EndsWith(".txt")))
            {
                string Folder = Name.EndsWith(".pdf") ? cProgrammingFiles.ResourcePath : cProgrammingFiles.ProgrammingPath;
                Assert.Equal(ServedBytes(Name), File.ReadAllBytes(Path.Combine(Folder, Name)));
            }
            Assert.Equal("01.16", Versions().MainFpga.VString);
            Assert.Equal("01.12", Versions().Graphics.VString);
            Assert.Equal("05.30", Versions().PicApp.VString);
            Assert.Equal("03.03", Versions().PicBootloader.VString);
            Assert.Equal("01.00", Versions().PicFactorySet.VString);
        }

        [Fact]
        public void ADownloadThatFailsAfterTheOlderFileWasDeletedIsReportedAndTheVersionsReloaded()
        {
            PrepareLocal("--main-fpga 01.10");
            // The newer main FPGA file is listed, but the server cannot send it.
            string Main = Path.Combine(Served, "848200_MAIN_FPGA_V01.16.woh");
            File.Delete(Main);
            Directory.CreateDirectory(Main);
            try
            {
                string Log = CheckForUpdates();

                Assert.Equal(new[] { "FTP Update Failed: One or more of the FTP updates failed.  See log for details." }, App.Messages.ToArray());
                Assert.Contains(" -- Getting file 848200_MAIN_FPGA_V01.16.woh", Log);
                Assert.Empty(Directory.GetFiles(cProgrammingFiles.ProgrammingPath, "848200_*"));
                Assert.Equal("N/A", Versions().MainFpga.VString);
            }
            finally
            {
                Directory.Delete(Main);
            }
        }

        [Fact]
        public void AServerThatDoesNotAnswerIsReportedAndTheProgramGoesOn()
        {
            string[] Local = PrepareLocal("--main-fpga 01.10");
            TestEnv.Run("ip", "-n amp-ftp link set eth0 down");
            try
            {
                string Log = CheckForUpdates();

                Assert.Equal(new[] { "FTP Update Failed: One or more of the FTP updates failed.  See log for details." }, App.Messages.ToArray());
                Assert.Contains(" -- Error: FTP Update Check Failed.", Log);
                Assert.Equal(Local, Directory.GetFiles(cProgrammingFiles.ProgrammingPath).OrderBy(f => f).ToArray());
                Assert.True(App.Get<Button>("btnCheckForUpdatesUsb").Enabled);
            }
            finally
            {
                TestEnv.Run("ip", "-n amp-ftp link set eth0 up");
            }
        }

        /// <summary>
        /// Serves the default set, empties the install's ProgrammingFiles and Resources folders,
        /// writes the programming files there with the ftpfiles.py options given (none when
        /// null) and has the program read their versions. Returns the local files.
        /// </summary>
        private static string[] PrepareLocal(string Options)
        {
            TestEnv.Init();
            TestEnv.Run("/usr/bin/python3", "stubs/ftpfiles.py /tmp/amp-lab/ftp");
            foreach (string Folder in new[] { cProgrammingFiles.ProgrammingPath, cProgrammingFiles.ResourcePath })
            {
                Directory.Delete(Folder, true);
                Directory.CreateDirectory(Folder);
            }
            if (Options != null)
            {
                TestEnv.Run("/usr/bin/python3", "stubs/ftpfiles.py --prog-only " + Options + " '" + cProgrammingFiles.ProgrammingPath + "'");
            }
            App.Run(() => App.Get<cProgrammingFiles>("ProgrammingFiles").Initialize());
            return Directory.GetFiles(cProgrammingFiles.ProgrammingPath).OrderBy(f => f).ToArray();
        }

        /// <summary>
        /// Clicks Check for Updates with "Update as Needed" chosen; returns the log it wrote.
        /// </summary>
        private static string CheckForUpdates()
        {
            App.Run(() => App.Get<RadioButton>("rdoFileUpdateNeeded").Checked = true);
            int Start = App.Log().Length;
            App.Messages.Clear();
            App.Answer = null;
            App.Call("btnCheckForUpdatesUsb_Click", null, EventArgs.Empty);
            return App.Log().Substring(Start);
        }

        private static cVersionSetProgrammingFiles Versions()
        {
            return App.Get<cProgrammingFiles>("ProgrammingFiles").VsProgFiles;
        }

        private static byte[] ServedBytes(string Name)
        {
            return File.ReadAllBytes(Path.Combine(Served, Name));
        }

        private static byte[] LocalBytes(string Name)
        {
            return File.ReadAllBytes(Path.Combine(cProgrammingFiles.ProgrammingPath, Name));
        }
    }
}
