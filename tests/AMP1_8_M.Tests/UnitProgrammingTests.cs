/*
 * Drives MainForm's programming, update, bulk and settings handlers through App, and checks the
 * message boxes and log text they produce. Each check first notes App.Messages.Count or the log
 * length, then compares only what came after, through MessagesSince and LogSince, so output from
 * earlier tests never affects a result. SelectUnit and RestartUnit1 set UnitChanged, and Dispose
 * then restarts unit 1 with TestEnv.Lab. Dispose also clears the answer hook and the selection,
 * and empties the programming folder. The constructor and Dispose switch tabs, so every test runs
 * on the Programming tab and leaves the Ethernet tab shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AMP1_8_M.Dialogs;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// Programming, reading back, updating and bulk programming a unit's four parts, and moving
    /// its settings both ways, through MainForm's handlers against the unit stand-ins (unit 1 at
    /// 10.77.0.11, unit 2 at 10.77.0.12). Each test that selects unit 1 starts it afresh when it
    /// ends. The tests run with the Programming tab shown, where the program stops refreshing its
    /// log box: on the Ethernet tab every log line reloads the whole session log into the box,
    /// which under Mono costs about a second a line once the log is long.
    /// </summary>
    public class UnitProgrammingTests : IDisposable
    {
        /// <summary>
        /// These three texts must match the shown messages and log lines exactly, character for
        /// character, since they are compared with Equal or counted.
        /// </summary>
        private const string WriteOk = "Flash Write Success: The flash programming operation succeeded.";
        private const string WriteFailed = "Flash Write Failed: The flash programming operation failed.  Check the log for details.  Try again, or contact Ralvoria Technical Support.";
        /// <summary>
        /// Count uses this line to tell how many parts were written and verified: one occurrence
        /// per part.
        /// </summary>
        private const string Match = " -- Data comparison matches between flash and programming file.";
        /// <summary>
        /// Set before a test selects or restarts unit 1, and read only in Dispose.
        /// </summary>
        private bool UnitChanged;

        public UnitProgrammingTests()
        {
            ShowTab("tabProgramming");
        }

        public void Dispose()
        {
            // Clearing the hook stops a handler set by the bulk test from answering dialogs in
            // later tests.
            App.Answer = null;
            // The selection is cleared before unit 1 restarts, the same order RestartUnit1 uses.
            App.Run(() => App.Get<ListView>("UnitsView").SelectedIndices.Clear());
            if (UnitChanged)
            {
                TestEnv.Lab("unit 1");
            }
            // This removes the programming files and read-back files the test wrote; Initialize is
            // then run against the emptied folder.
            foreach (string F in Directory.GetFiles(cProgrammingFiles.ProgrammingPath))
            {
                File.Delete(F);
            }
            App.Run(() => App.Get<cProgrammingFiles>("ProgrammingFiles").Initialize());
            ShowTab("tabEthernet");
        }

        /// <summary>
        /// Each row gives the program handler, the read handler, the part number, the expected
        /// read-back name and the flash size: 1 &lt;&lt; 20 is 1,048,576 bytes, 48 &lt;&lt; 10 is
        /// 49,152 and 384 &lt;&lt; 10 is 393,216.
        /// </summary>
        [Theory]
        [InlineData("btnProgramMainFpga_Click", "btnReadMainFPGA_Click", "848200", "848200_MAIN_FPGA_V01.04.woh", 1 << 20)]
        [InlineData("btnProgramGRPX_Click", "btnReadGrpxFPGA_Click", "848311", "848311_GRPX_8_FPGA_V01.05.woh", 48 << 10)]
        [InlineData("btnProgramPicApp_Click", "btnReadPicApp_Click", "848308", "848308_PIC_8_MAIN_V05.30.woh", 384 << 10)]
        [InlineData("btnProgramPicBlInstaller_Click", "btnReadPicBlInstaller_Click", "848310", "848310_PIC_8_BL_INST_V03.04.woh", 384 << 10)]
        public void AProgrammedPartReadsBackAsItsProgrammingFile(string Program, string Read, string PartNumber, string ReadFile, int ReadSize)
        {
            // File versions differ from the unit's, so the read-back file (named with the unit's
            // version) is told apart from the programming file it replaces; the installer's read-back
            // is named with the bootloader it installed, and told apart by its size.
            TestEnv.MakeProgrammingFiles("--pic-main 05.31 --pic-bl 03.04");
            // The name is null because only the generated programming file of this part exists
            // yet.
            byte[] Image = OpenImage(PartNumber, null);
            SelectUnit(1);

            int Mark = App.Messages.Count;
            App.Call(Program, null, EventArgs.Empty);
            // Programming must show exactly one box, the success one.
            Assert.Equal(new[] { WriteOk }, MessagesSince(Mark));

            Mark = App.Messages.Count;
            App.Call(Read, null, EventArgs.Empty);
            // The read may show other boxes first; only the last one is checked.
            Assert.Equal("Read Ok: The flash read completed successfully.", MessagesSince(Mark).Last());
            // Reading replaces the programming file, so naming ReadFile checks that the one
            // remaining file now carries the read-back name.
            byte[] Back = OpenImage(PartNumber, ReadFile);
            Assert.Equal(ReadSize, Back.Length);
            // The read-back covers the whole region: it must start with the image. For example, a
            // 40,000-byte image in a 49,152-byte region leaves 9,152 bytes that must all be 0xFF.
            Assert.Equal(Image, Back.Take(Image.Length).ToArray());
            Assert.True(Back.Skip(Image.Length).All(b => b == 0xFF), "flash past the image is not blank");
        }

        [Fact]
        public void UpdateAllProgramsTheFourParts()
        {
            TestEnv.MakeProgrammingFiles();
            SelectUnit(1);
            // The finally block resets the mode to update as needed, so later tests start from
            // that mode.
            App.Run(() => App.Get<RadioButton>("rdoUpdateAll").Checked = true);
            try
            {
                string Log = Update("Unit Update Succeeded: The unit update was successful.");
                // Four matches, one for each part written.
                Assert.Equal(4, Count(Log, Match));
                Assert.Contains(" - Writing PIC Bootloader Installer", Log);
                Assert.Contains(" - Writing PIC Application", Log);
                Assert.Contains(" - Writing Graphics Flash", Log);
                Assert.Contains(" - Writing Main FPGA Flash", Log);

                // The unit now reports the files' versions, so an update as needed writes nothing.
                App.Run(() => App.Get<RadioButton>("rdoFileUpdateNeeded").Checked = true);
                // Showing versions refreshes VsUnit from the unit, and only one box is expected.
                Assert.Equal(new[] { "Current Unit Version: " }, Handler("btnProgrammingShowVersions_Click"));
                cVersionSetUnit Unit = App.Get<cVersionSetUnit>("VsUnit");
                // These are the main and graphics versions of the generated files, so the unit now
                // reports what was written.
                Assert.Equal(new[] { "01.16", "01.12" }, new[] { Unit.MainFpgaVersion.VString, Unit.GraphicsFpgaVersion.VString });
                // With every part current nothing is written, so no comparison lines appear.
                Assert.Equal(0, Count(Update("Update not Needed: The software in this unit is already current."), Match));
            }
            finally
            {
                App.Run(() => App.Get<RadioButton>("rdoFileUpdateNeeded").Checked = true);
            }
        }

        [Fact]
        public void UpdateAsNeededProgramsOnlyThePartsOlderThanTheFiles()
        {
            // Files: bootloader 03.03, application 05.30, graphics 01.12, main 01.16.
            RestartUnit1("--app-version", "05.20", "--graphics-version", "01.12", "--main-fpga-version", "01.15");
            TestEnv.MakeProgrammingFiles();
            SelectUnit(1);

            string Log = Update("Unit Update Succeeded: The unit update was successful.");
            Assert.Equal(2, Count(Log, Match));
            Assert.Contains(" - Writing PIC Application", Log);
            Assert.Contains(" - Writing Main FPGA Flash", Log);
            Assert.DoesNotContain(" - Writing PIC Bootloader Installer", Log);
            Assert.DoesNotContain(" - Writing Graphics Flash", Log);
        }

        [Fact]
        public void BulkProgrammingListsBothUnitsAndProgramsTheCheckedOne()
        {
            // Both units report graphics 01.05 and main 01.04, older than the files; application
            // and bootloader are current.
            TestEnv.MakeProgrammingFiles();
            // Bulk programming writes unit 1, so Dispose must restart it.
            UnitChanged = true;
            WaitForUnits();
            List<string[]> Rows = null;
            // The hook sees every box; it copies the grid only while the dialog is open and the
            // completion box is up. A row whose MAC cell has the light green back color counts as
            // "ok".
            App.Answer = F =>
            {
                BulkProgramming D = Application.OpenForms.OfType<BulkProgramming>().FirstOrDefault();
                if (D != null && F.Text.StartsWith("Bulk Programming Operation"))
                {
                    Rows = D.dgvBulkItems.Rows.Cast<DataGridViewRow>().Select(r => new[] {
                        r.Cells["MacCol"].Value.ToString(), r.Cells["GrpxCol"].Value.ToString(), r.Cells["MainCol"].Value.ToString(),
                        r.Cells["PicCol"].Value.ToString(), r.Cells["MacCol"].Style.BackColor == Color.FromArgb(174, 255, 174) ? "ok" : "not" }).ToList();
                }
                return null;
            };
            // The dialog is not modal: a timer on the UI thread unchecks unit 2 and presses Start
            // once the dialog's wait loop runs.
            Timer Starter = null;
            App.Run(() =>
            {
                // The timer polls every 300 ms on the UI thread, so it can touch the dialog
                // directly.
                Starter = new Timer { Interval = 300 };
                Starter.Tick += (s, e) =>
                {
                    BulkProgramming D = Application.OpenForms.OfType<BulkProgramming>().FirstOrDefault();
                    // BulkStartButton is private, so it is read by reflection.
                    Button Start = D == null ? null : (Button)typeof(BulkProgramming).GetField("BulkStartButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(D);
                    // Until the dialog is visible and Start is enabled, this tick does nothing and
                    // the next one tries again.
                    if (Start == null || !D.Visible || !Start.Enabled)
                    {
                        return;
                    }
                    // Stopping first means Start is pressed only once.
                    Starter.Stop();
                    foreach (DataGridViewRow r in D.dgvBulkItems.Rows)
                    {
                        if (r.Cells["MacCol"].Value.ToString() == "00-04-A3-00-00-02")
                        {
                            // Unchecking the program cell of unit 2's row leaves only unit 1 to
                            // program.
                            r.Cells["PgmCol"].Value = false;
                        }
                    }
                    Start.PerformClick();
                };
                Starter.Start();
            });
            int Mark = App.Messages.Count;
            // The handler returns once the bulk run has ended, so the log covers the whole run.
            string Log = LogSince(() => App.Call("btnBulkProgramming_Click", null, EventArgs.Empty));
            // The timer is disposed on the UI thread that created it.
            App.Run(() => Starter.Dispose());

            Assert.Equal(new[] { "Bulk Programming Operation Complete: All units programmed successfully." }, MessagesSince(Mark));
            Assert.Equal(new[] { "00-04-A3-00-00-01", "00-04-A3-00-00-02" }, Rows.Select(r => r[0]).OrderBy(m => m));
            string[] Unit1 = Rows.Single(r => r[0] == "00-04-A3-00-00-01");
            string[] Unit2 = Rows.Single(r => r[0] == "00-04-A3-00-00-02");
            // Unit 1 shows the files' versions and the programmed color, and unit 2 keeps its old
            // versions.
            Assert.Equal(new[] { "01.12", "01.16", "05.30", "ok" }, Unit1.Skip(1));
            Assert.Equal(new[] { "01.05", "01.04", "05.30", "not" }, Unit2.Skip(1));
            // Only graphics and main were older on unit 1, so two parts were verified.
            Assert.Equal(2, Count(Log, Match));
            Assert.Contains(" - Programming unit with IP 10.77.0.11 and MAC 00-04-A3-00-00-01.", Log);
            Assert.DoesNotContain("10.77.0.12 and MAC", Log);
        }

        [Fact]
        public void SettingsSentToTheUnitComeBackWithGet()
        {
            SelectUnit(1);
            MainForm Form = App.Form;

            // A successful Get shows no box.
            Assert.Empty(Handler("btnSetupGet_Click"));
            // Right after selection the unit holds the default image for NvRam version 0x0100.
            Assert.Equal(StandInSettings(0x0100), App.Form.Invoke((Func<byte[]>)(() => Form.UserSettings.GetBytes())));

            App.Run(() =>
            {
                // The option is changed in the settings object, then LoadUserSettingsIntoForms, a
                // private method, is invoked so the form holds the same value.
                tsUserOptions Options = Form.UserSettings.GetUserOptions();
                Options.LeftScreenBrightness = 0x0A;
                Form.UserSettings.SetUserOptions(Options, false);
                typeof(MainForm).GetMethod("LoadUserSettingsIntoForms", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, null);
            });
            Assert.Empty(Handler("btnSetupSend_Click"));
            byte[] Sent = (byte[])App.Form.Invoke((Func<byte[]>)(() => Form.UserSettings.GetBytes()));
            // The full image is 4352 bytes (0x1100).
            Assert.Equal(4352, Sent.Length);
            Assert.Equal(0x0A, Sent[95]);      // tsNvRam.UserOptions.LeftScreenBrightness

            // A fresh settings object means bytes equal to Sent after Get can only have come from
            // the unit.
            App.Run(() => Form.UserSettings = new cUserSettings());
            Assert.Empty(Handler("btnSetupGet_Click"));
            Assert.Equal(Sent, App.Form.Invoke((Func<byte[]>)(() => Form.UserSettings.GetBytes())));
        }

        [Fact]
        public void AUnitWithTheOldNvRamLayoutGivesItsNvRamAndRefusesSettings()
        {
            // The unit reports NvRam version 5, the old layout.
            RestartUnit1("--nvram-version", "5");
            SelectUnit(1);
            MainForm Form = App.Form;
            App.Run(() => Form.UserSettings = new cUserSettings());

            // Get warns but still loads the unit's NvRam.
            Assert.Equal(new[] { "Unit Needs Software Update: The unit contains old firmware.  You should update it first.  Do you want to proceed anyway?" },
                Handler("btnSetupGet_Click"));
            byte[] Got = (byte[])App.Form.Invoke((Func<byte[]>)(() => Form.UserSettings.GetBytes()));
            // The old-layout default image must equal the first 768 bytes of what was loaded.
            Assert.Equal(StandInSettings(5), Got.Take(768).ToArray());

            // Send refuses outright for this layout.
            Assert.Equal(new[] { "Unit Needs Software Update: The unit contains outdated firmware.  Settings cannot be sent until it is updated." },
                Handler("btnSetupSend_Click"));
        }

        [Fact]
        public void AReadBackThatDiffersANakedWriteOrAModeNeverConfirmedFailsTheProgramming()
        {
            TestEnv.MakeProgrammingFiles();

            // With corrupted reads the write succeeds but verification fails.
            RestartUnit1("--corrupt-reads");
            SelectUnit(1);
            string Log = LogSince(() => Assert.Equal(new[] { WriteFailed }, Handler("btnProgramMainFpga_Click")));
            Assert.Contains(" -- Data comparison failed between flash and programming file.", Log);

            // With a NAK the write fails before any comparison, so none is logged.
            RestartUnit1("--nak", "1");
            SelectUnit(1);
            Log = LogSince(() => Assert.Equal(new[] { WriteFailed }, Handler("btnProgramMainFpga_Click")));
            Assert.Contains(" -- Unit NAKed the command.", Log);
            Assert.Contains(" -- Write Failed.  Unit did not respond.", Log);
            Assert.DoesNotContain("Data comparison", Log);

            // After its reset the unit never tells its mode, in any of the three checks.
            RestartUnit1("--nak-after-restart", "32");
            SelectUnit(1);
            Log = LogSince(() => Assert.Equal(new[] { WriteFailed }, Handler("btnProgramGRPX_Click")));
            Assert.Contains(" -- Data comparison matches between flash and programming file.", Log);
            Assert.Contains(" -- Checking Unit Mode (3 of 3).", Log);
            Assert.DoesNotContain(" --- Unit in operational mode.", Log);
        }

        /// <summary>
        /// Shows a tab as a user's click does; the program's tabControl_SelectedIndexChanged runs.
        /// </summary>
        private static void ShowTab(string Tab)
        {
            App.Run(() => App.Get<TabControl>("tabControl").SelectedTab = App.Get<TabPage>(Tab));
        }

        /// <summary>
        /// The image of the one file of this part number in ProgrammingFiles (named Name, if given).
        /// </summary>
        private static byte[] OpenImage(string PartNumber, string Name)
        {
            // Programming files are named with the part number, an underscore and the .woh
            // extension; exactly one must exist.
            string[] Files = Directory.GetFiles(cProgrammingFiles.ProgrammingPath, PartNumber + "_*.woh");
            Assert.Single(Files);
            if (Name != null)
            {
                Assert.Equal(Name, Path.GetFileName(Files[0]));
            }
            cVersion Version;
            // The version read from the file is not needed here.
            return new cProgrammingFiles().Open(Files[0], out Version);
        }

        private static string Update(string Expected)
        {
            string[] Shown = null;
            // The log and the boxes are both captured from the same update call.
            string Log = LogSince(() => Shown = Handler("btnUnitsUpdate_Click"));
            Assert.Equal(new[] { Expected }, Shown);
            return Log;
        }

        /// <summary>
        /// Runs a MainForm handler and gives the message boxes it showed.
        /// </summary>
        private static string[] Handler(string Name)
        {
            int Mark = App.Messages.Count;
            App.Call(Name, null, EventArgs.Empty);
            return MessagesSince(Mark);
        }

        private static string[] MessagesSince(int Mark)
        {
            // Messages is read on the form's thread through Invoke.
            return (string[])App.Form.Invoke((Func<string[]>)(() => App.Messages.Skip(Mark).ToArray()));
        }

        private static string LogSince(Action A)
        {
            // The log only grows, so the text past the old length is what A added.
            int Mark = App.Log().Length;
            A();
            return App.Log().Substring(Mark);
        }

        private static int Count(string Text, string Part)
        {
            // Each non-overlapping occurrence removed shortens the text by Part.Length. For
            // example, "ab ab" with "ab" gives (5 - 1) / 2 = 2.
            return (Text.Length - Text.Replace(Part, "").Length) / Part.Length;
        }

        private static void WaitForUnits()
        {
            ListView View = App.Get<ListView>("UnitsView");
            // This counts rows whose first column starts with the shared address prefix of the two
            // units; both must be listed.
            Func<bool> Both = () => View.Items.Cast<ListViewItem>().Count(i => i.SubItems[0].Text.StartsWith("10.77.0.1")) >= 2;
            // If the rows do not appear within the short wait, a refresh is requested and the
            // default wait applies.
            if (!App.WaitFor(Both, 3))
            {
                App.Call("btnUnitsRefresh_Click", null, EventArgs.Empty);
                Assert.True(App.WaitFor(Both), "the two units are not listed");
            }
        }

        /// <summary>
        /// Selects unit N's row as a user does; the selection handler connects to it.
        /// </summary>
        private void SelectUnit(int N)
        {
            UnitChanged = true;
            WaitForUnits();
            ListView View = App.Get<ListView>("UnitsView");
            App.Run(() =>
            {
                View.SelectedIndices.Clear();
                // The row whose first column ends in 10 + N is picked, so N = 1 gives 11; Single
                // fails if there is no such row or more than one.
                View.Items.Cast<ListViewItem>().Single(i => i.SubItems[0].Text == "10.77.0." + (10 + N)).Selected = true;
            });
            // A UnitIndex other than -1 shows the selection handler connected to the unit.
            Assert.NotEqual(-1, App.Get<int>("UnitIndex"));
        }

        private void RestartUnit1(params string[] Options)
        {
            UnitChanged = true;
            // The selection is cleared first, so the form drops unit 1 before it restarts with the
            // new options.
            App.Run(() => App.Get<ListView>("UnitsView").SelectedIndices.Clear());
            TestEnv.Lab("unit 1 " + string.Join(" ", Options));
        }

        /// <summary>
        /// The settings image unit 1's stand-in starts with.
        /// </summary>
        private static byte[] StandInSettings(int NvRamVersion)
        {
            // This runs python3 with the stubs folder on the module path and writes the unit
            // module's default settings as hex.
            string Hex = TestEnv.Run("/usr/bin/python3", "-c \"import sys; sys.path.insert(0, 'stubs'); import unit; " +
                "sys.stdout.write(unit.default_settings(" + NvRamVersion + ", b'Unit 1', '10.77.0.11', '255.255.255.0').hex())\"");
            // Each pair of hex digits becomes one byte, so "0aff" gives 0x0A, 0xFF.
            return Enumerable.Range(0, Hex.Length / 2).Select(i => Convert.ToByte(Hex.Substring(i * 2, 2), 16)).ToArray();
        }

    }
}
