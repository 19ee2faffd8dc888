/*
 * Drives the main form's unit-list and connection handlers end to end against the lab units, then
 * checks the ListView rows, the selected unit's state, the message captions and the units' own log
 * files. Each test first makes sure units 1 and 2 are listed and takes a Mark of App.Messages, so
 * that it compares only its own messages. Each test also restores the lab and the selection in
 * finally blocks, so the next test starts from the same state. Dialogs are answered through
 * App.Answer callbacks, which fill a dialog's private fields by reflection and press its buttons.
 * Every read or change of form controls goes through Form.Invoke or App.Run, because FindRow does
 * no marshalling of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AMP1_8_M.Dialogs;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// The unit jobs (JOBS.md 2, 3, 4, 5, 7, 8, 14, 21) through MainForm's handlers, against the
    /// lab's unit stand-ins: unit N at 10.77.0.(10+N), MAC 00-04-A3-00-00-0N, name "Unit N".
    /// Every test leaves both units listed, running with their defaults, and nothing selected.
    /// </summary>
    public class UnitLinkTests
    {
        /// <summary>
        /// Ip3 belongs to unit 3, which is not running by default; only the locate test starts it,
        /// and that test stops it again.
        /// </summary>
        private const string Ip1 = "10.77.0.11", Ip2 = "10.77.0.12", Ip3 = "10.77.0.13";

        [Fact]
        public void RefreshDropsAUnitThatStopsAnsweringAndListsItWhenItAnswersAgain()
        {
            EnsureListed();
            try
            {
                // With unit 2 stopped, one Refresh has to drop its row while unit 1's row stays.
                TestEnv.Lab("stop 2");
                App.Call("btnUnitsRefresh_Click", null, EventArgs.Empty);
                Assert.Null(Row(Ip2));
                Assert.NotNull(Row(Ip1));
            }
            finally
            {
                // This runs even when an assertion above fails, so unit 2 is back and listed for
                // the tests that follow.
                TestEnv.Lab("unit 2");
                Assert.True(RefreshUntil(() => Row(Ip2) != null), "unit 2 was not found again");
            }
            // The first four columns are address, name, MAC and type, checked for both rows once
            // unit 2 is found again.
            Assert.Equal(new[] { Ip1, "Unit 1", "00-04-A3-00-00-01", "AMP1-8-M" }, Row(Ip1).Take(4));
            Assert.Equal(new[] { Ip2, "Unit 2", "00-04-A3-00-00-02", "AMP1-8-M" }, Row(Ip2).Take(4));
        }

        [Fact]
        public void RepliesOfOneOrTwoLinesAreListedAsUnitsOfNoKnownType()
        {
            // Another device on the network answers with one line, or with a name and a MAC only,
            // from addresses of its own (added to unit 1's namespace).
            EnsureListed();
            try
            {
                // Both extra addresses are added in unit 1's namespace, so the replies come from
                // addresses that no listed unit has.
                foreach (string Ip in new[] { "10.77.0.51", "10.77.0.52" })
                {
                    TestEnv.Run("ip", "-n amp-u1 addr add " + Ip + "/24 dev eth0");
                }
                Reply("10.77.0.51", "Hello");
                // The C# literal holds backslash-r-backslash-n as plain text, and Python reads
                // them inside its b'...' literal as CR and LF, so this reply is two lines: a name
                // and a MAC.
                Reply("10.77.0.52", "Side\\r\\n00-04-A3-00-00-52");
                // Replies arrive after Reply returns, so the rows are polled for up to 10 seconds
                // instead of being read once.
                Assert.True(App.WaitFor(() => FindRow("10.77.0.51") != null && FindRow("10.77.0.52") != null, 10), "the replies are not listed");
                // A one-line reply leaves the MAC column empty, and both replies show AMP1-16-M in
                // the type column.
                Assert.Equal(new[] { "10.77.0.51", "Hello", "", "AMP1-16-M" }, Row("10.77.0.51").Take(4));
                Assert.Equal(new[] { "10.77.0.52", "Side", "00-04-A3-00-00-52", "AMP1-16-M" }, Row("10.77.0.52").Take(4));
                Assert.NotNull(Row(Ip1));
            }
            finally
            {
                // Cleanup deletes the addresses and removes their rows, so later tests see only
                // units 1 and 2.
                foreach (string Ip in new[] { "10.77.0.51", "10.77.0.52" })
                {
                    TestEnv.Run("ip", "-n amp-u1 addr del " + Ip + "/24 dev eth0");
                    // The null-conditional covers a row that never appeared because the test
                    // failed early; FindRow runs inside App.Run because it touches the ListView.
                    App.Run(() => FindRow(Ip)?.Remove());
                }
            }
        }

        [Fact]
        public void SelectingAUnitConnectsReadsItsVersionsAndEnablesItsButtons()
        {
            TestEnv.MakeProgrammingFiles();
            EnsureListed();
            // Starting with nothing selected makes the disabled buttons below a real baseline
            // before the selection.
            Deselect();
            Assert.False(Enabled("btnUnitsConfigIP"));
            Assert.False(Enabled("btnReadMainFPGA"));
            // Messages before Mark belong to earlier tests; Skip(Mark) below looks only at what
            // this selection shows.
            int Mark = App.Messages.Count;
            try
            {
                Select(Ip1);
                // A healthy unit connects without any message box.
                Assert.Empty(App.Messages.Skip(Mark));
                // UnitIndex must equal the row's position in the ListView, not merely be
                // non-negative.
                Assert.Equal(RowIndex(Ip1), App.Get<int>("UnitIndex"));
                cVersionSetUnit Versions = App.Get<cVersionSetUnit>("VsUnit");
                Assert.Equal("05.30", Versions.ApplicationVersion.VString);
                Assert.Equal("01.04", Versions.MainFpgaVersion.VString);
                Assert.Equal("00-04-A3-00-00-01", Versions.MacAddress);
                Assert.Equal(Ip1, App.Get<Label>("lblAddress").Text);
                foreach (string Button in new[] { "btnUnitsConfigIP", "UnitsUpdate", "btnDisconnectFromRemoteUnit",
                    "btnReadMainFPGA", "btnReadGrpxFPGA", "btnReadBLPICFlash", "btnProgramMainFpga", "btnProgramGRPX" })
                {
                    // The button's name in the failure message tells which one stayed disabled.
                    Assert.True(Enabled(Button), Button + " is not enabled");
                }
                // Running (operate) mode: the installer cannot be read back.
                Assert.False(Enabled("btnReadPicBlInstaller"));
            }
            finally
            {
                Deselect();
            }
        }

        [Fact]
        public void SelectingAUnitWithoutApplicationProgramsTheInstallerAndApplicationOnOk()
        {
            TestEnv.MakeProgrammingFiles();
            EnsureListed();
            Deselect();
            // No application, and a bootloader (1.02) too old for the application: the repair
            // has to run the bootloader installer first.
            TestEnv.Lab("unit 2 --no-app --bl-version 01.02");
            int Mark = App.Messages.Count;
            try
            {
                Select(Ip2);
                // The order matters: the missing-program warning comes first, then the flash
                // success after the repair.
                Assert.Equal(new[] { "Warning", "Flash Write Success" }, Captions(Mark));
                Assert.StartsWith("Warning: This unit is missing its main program", App.Messages[Mark]);
                Assert.Equal(RowIndex(Ip2), App.Get<int>("UnitIndex"));
                cVersionSetUnit Versions = App.Get<cVersionSetUnit>("VsUnit");
                Assert.Equal("03.03", Versions.BootloaderVersion.VString);     // the installer ran
                Assert.Equal("05.30", Versions.ApplicationVersion.VString);    // an application runs
            }
            finally
            {
                Deselect();
                // Unit 2 gets its defaults back even on failure, because later tests select it.
                TestEnv.Lab("unit 2");
            }
        }

        [Fact]
        public void LocateByIpAddsAUnitThatWasNotListed()
        {
            EnsureListed();
            // Unit 3 is started but no Refresh is pressed, so it stays unlisted and only Locate by
            // IP can add it.
            TestEnv.Lab("unit 3");
            int Mark = App.Messages.Count;
            try
            {
                Assert.Null(Row(Ip3));
                // App.Answer receives each dialog about to be shown; this callback fills the
                // locate dialog and presses Locate, and every other dialog gets null.
                App.Answer = f => f is UnitLocateIP ? Fill(f, Ip3, "255.255.255.0") : null;
                App.Call("btnUnitsLocateByIP_Click", null, EventArgs.Empty);

                // The fifth column holds the mask typed into the dialog.
                Assert.Equal(new[] { Ip3, "Unit 3", "00-04-A3-00-00-03", "AMP1-8-M", "255.255.255.0" }, Row(Ip3).Take(5));
                Assert.Equal(new[] { "Locate AMP1-8-M by IP Address" }, Captions(Mark));
            }
            finally
            {
                App.Answer = null;
                TestEnv.Lab("stop 3");
                // Unit 3 is stopped and Refresh pressed, so its row drops out and the list returns
                // to units 1 and 2.
                App.Call("btnUnitsRefresh_Click", null, EventArgs.Empty);
            }
        }

        [Fact]
        public void LocateByIpTakesOnlyTheMaskForAListedAddressAndRefusesAnInvalidOne()
        {
            EnsureListed();
            // The count taken here shows later that neither a listed address nor an invalid one
            // adds a row.
            int Rows = RowCount();
            int Mark = App.Messages.Count;
            // This is nullable so that, if the dialog never appears, Assert.False fails on null
            // instead of passing.
            bool? LocateEnabled = null;
            try
            {
                App.Answer = f => f is UnitLocateIP ? Fill(f, Ip1, "255.255.0.0") : null;
                App.Call("btnUnitsLocateByIP_Click", null, EventArgs.Empty);
                Assert.Equal(Rows, RowCount());
                // A listed address only takes the new mask into its fifth column, and the Address
                // is Listed message follows the dialog.
                Assert.Equal("255.255.0.0", Row(Ip1)[4]);
                Assert.Equal(new[] { "Locate AMP1-8-M by IP Address", "Address is Listed" }, Captions(Mark));

                App.Answer = f =>
                {
                    if (!(f is UnitLocateIP)) return null;
                    // An octet of 300 is out of range; Locate's Enabled state is recorded with
                    // this text in place, and then the dialog is cancelled.
                    Control<TextBox>(f, "txtIPAddress").Text = "10.77.0.300";
                    LocateEnabled = Control<Button>(f, "btnLocate").Enabled;
                    return DialogResult.Cancel;
                };
                App.Call("btnUnitsLocateByIP_Click", null, EventArgs.Empty);
                Assert.False(LocateEnabled);
                Assert.Equal(Rows, RowCount());
            }
            finally
            {
                App.Answer = null;
                App.Run(() => FindRow(Ip1).SubItems[4].Text = "255.255.255.0");
            }
        }

        [Fact]
        public void ConfigureIpMovesTheUnitToTheNewAddressAndName()
        {
            const string NewIp = "10.77.0.31", NewName = "Stage Right";
            EnsureListed();
            Deselect();
            int Mark = App.Messages.Count;
            try
            {
                Select(Ip2);
                // Configure fills the dialog and presses Update; every other dialog gets null.
                App.Answer = f => f is UnitConfigureIP ? Configure(f, NewIp, NewName) : null;
                App.Call("btnUnitsConfigIP_Click", null, EventArgs.Empty);
                // No subnet warning: 10.77.0.0/24 is the subnet of this computer's lab interface.
                Assert.Equal(new[] { "Configure AMP1-8-M IP Address", "Configuration Complete" }, Captions(Mark));

                // The unit takes the new address after its reset; the next Refresh finds it there.
                Assert.True(RefreshUntil(() => Row(NewIp) != null && Row(Ip2) == null), "the unit was not found at " + NewIp);
                // Only address, name and MAC are checked; the MAC shows it is still unit 2, now at
                // the new address.
                Assert.Equal(new[] { NewIp, NewName, "00-04-A3-00-00-02" }, Row(NewIp).Take(3));
            }
            finally
            {
                App.Answer = null;
                Deselect();
                // Restarting unit 2 with its defaults puts it back at Ip2, and the Refresh loop
                // also waits for the row at NewIp to disappear.
                TestEnv.Lab("unit 2");
                Assert.True(RefreshUntil(() => Row(Ip2) != null && Row(NewIp) == null), "unit 2 did not come back");
            }
        }

        [Fact]
        public void DisconnectSendsDisconnectAndReleasesTheUnit()
        {
            EnsureListed();
            Deselect();
            Select(Ip1);
            Assert.True(Enabled("btnDisconnectFromRemoteUnit"));
            // The unit's log grows over the whole run, so the count is taken before the click and
            // exactly one more DISCONNECT is expected.
            int Sent = UnitLogCount(1, "DISCONNECT len 0 -> ACK");

            App.Call("btnDisconnectFromRemoteUnit_Click", null, EventArgs.Empty);

            Assert.Equal(Sent + 1, UnitLogCount(1, "DISCONNECT len 0 -> ACK"));
            // UnitIndex reads -1 when no unit is selected.
            Assert.Equal(-1, App.Get<int>("UnitIndex"));
            Assert.Equal(0, App.Get<ListView>("UnitsView").SelectedItems.Count);
            Assert.False(Enabled("btnDisconnectFromRemoteUnit"));
            Assert.False(Enabled("btnUnitsConfigIP"));
        }

        [Fact]
        public void ShowVersionsListsTheUnitsVersionsBesideTheFiles()
        {
            TestEnv.MakeProgrammingFiles();
            EnsureListed();
            Deselect();
            Dictionary<string, string> Labels = null;
            int Mark = App.Messages.Count;
            try
            {
                Select(Ip1);
                App.Answer = f => { if (f is CurrentVersionDialog) Labels = LabelsOf(f); return null; };
                App.Call("btnProgrammingShowVersions_Click", null, EventArgs.Empty);

                Assert.Equal(new[] { "Current Unit Version" }, Captions(Mark));
                // The unit's column: unit.py defaults; the files' column: ftpfiles.py defaults.
                Assert.Equal("05.30", Labels["lblApplicationVersion"]);
                Assert.Equal("03.03", Labels["lblBootloaderVersion"]);
                Assert.Equal("01.00", Labels["lblNvRam"]);
                Assert.Equal("01.04", Labels["lblMainFPGA"]);
                Assert.Equal("01.05", Labels["lblGraphicsFPGA"]);
                Assert.Equal("01", Labels["lblMainBoardRev"]);
                Assert.Equal("05.30", Labels["lblApplicationVersionLocal"]);
                Assert.Equal("03.03", Labels["lblBootloaderVersionLocal"]);
                Assert.Equal("01.16", Labels["lblMainFPGALocal"]);
                Assert.Equal("01.12", Labels["lblGraphicsFPGALocal"]);
                Assert.Equal("01.00", Labels["lblFactoryPresetsLocal"]);
            }
            finally
            {
                App.Answer = null;
                Deselect();
            }
        }

        [Fact]
        public void ResetRebootsTheUnitAndItIsReachableAgain()
        {
            EnsureListed();
            Deselect();
            Select(Ip1);
            // Both counts are taken before the reset, so only the lines written afterwards are
            // counted.
            int Restarts = UnitLogCount(1, "restarting"), Backs = UnitLogCount(1, " back");
            try
            {
                App.Call("btnReset_Click", null, EventArgs.Empty);
                // The restart must appear within 5 seconds, and the return within a further 10.
                Assert.True(SpinWait.SpinUntil(() => UnitLogCount(1, "restarting") > Restarts, 5000), "the unit did not restart");
                Assert.True(SpinWait.SpinUntil(() => UnitLogCount(1, " back") > Backs, 10000), "the unit did not come back");

                // After the reboot, selecting again must connect and point UnitIndex at unit 1's
                // row.
                Select(Ip1);
                Assert.Equal(RowIndex(Ip1), App.Get<int>("UnitIndex"));
            }
            finally
            {
                Deselect();
            }
        }

        [Fact]
        public void ClosingTheProgramDisconnectsTheSelectedUnit()
        {
            EnsureListed();
            Deselect();
            Select(Ip1);
            int Sent = UnitLogCount(1, "DISCONNECT len 0 -> ACK");
            try
            {
                // The handler only: the form is shared by the whole run and stays open. It waits
                // 3 seconds before the disconnect.
                DateTime Start = DateTime.Now;
                App.Call("MainForm_FormClosing", App.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                // The time is measured around the call, so the handler must block for at least 3
                // seconds before it returns.
                Assert.True(DateTime.Now - Start >= TimeSpan.FromSeconds(3), "the close did not wait");
                Assert.Equal(Sent + 1, UnitLogCount(1, "DISCONNECT len 0 -> ACK"));
                // Once the close has run, the shared UnitCommands holds no TCP client.
                Assert.Null(App.Get<UnitCommands>("UC").tcpClient);
            }
            finally
            {
                Deselect();
            }
        }

        [Fact]
        public void SelectingAUnitThatNaksOrDoesNotAnswerIsReportedAndNothingIsSelected()
        {
            EnsureListed();
            Deselect();
            try
            {
                // NAK to the mode query; silence on an open connection; a unit gone from the network.
                foreach (string Unit in new[] { "unit 2 --nak 32", "unit 2 --mute", "stop 2" })
                {
                    // Each case reconfigures unit 2, takes a fresh Mark and expects exactly one
                    // Unresponsive Unit message; Deselect ends each pass so that the next Select
                    // is a new selection.
                    TestEnv.Lab(Unit);
                    int Mark = App.Messages.Count;
                    Select(Ip2);
                    Assert.Equal(new[] { "Unresponsive Unit" }, Captions(Mark));
                    Assert.Equal(-1, App.Get<int>("UnitIndex"));
                    Assert.False(Enabled("btnUnitsConfigIP"), Unit);
                    Deselect();
                }
            }
            finally
            {
                Deselect();
                // Unit 2 restarts with its defaults before the final selection below.
                TestEnv.Lab("unit 2");
            }
            // And the program goes on: the unit is selected once it answers again.
            Select(Ip2);
            Assert.Equal(RowIndex(Ip2), App.Get<int>("UnitIndex"));
            Deselect();
        }

        [Fact]
        public void VersionsAndConfigureIpThatTheUnitRefusesAreReported()
        {
            TestEnv.MakeProgrammingFiles();
            EnsureListed();
            Deselect();
            try
            {
                // The unit NAKs its version query: selecting and Show Versions both say so, and
                // the dialog still shows the files' versions.
                TestEnv.Lab("unit 2 --nak 12");
                int Mark = App.Messages.Count;
                Select(Ip2);
                Assert.Equal(-1, App.Get<int>("UnitIndex"));
                Dictionary<string, string> Labels = null;
                App.Answer = f => { if (f is CurrentVersionDialog) Labels = LabelsOf(f); return null; };
                App.Call("btnProgrammingShowVersions_Click", null, EventArgs.Empty);
                // The order is the failed selection, then the failed query inside Show Versions,
                // then the dialog itself.
                Assert.Equal(new[] { "Unable to Get Version Information", "Unable to Get Version Information", "Current Unit Version" },
                    Captions(Mark));
                // The unit's column reads N/A, while the files' column still shows the local
                // version.
                Assert.Equal("N/A", Labels["lblApplicationVersion"]);
                Assert.Equal("01.16", Labels["lblMainFPGALocal"]);
                // Deselect before the next case, so that selecting unit 2 again runs the
                // connection anew.
                Deselect();

                // The unit NAKs the new name: Configure IP reports the failure and sends no address.
                TestEnv.Lab("unit 2 --nak 14");
                Mark = App.Messages.Count;
                Select(Ip2);
                App.Answer = f => f is UnitConfigureIP ? Configure(f, "10.77.0.31", "Stage Right") : null;
                App.Call("btnUnitsConfigIP_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { "Configure AMP1-8-M IP Address", "Configuration Error" }, Captions(Mark));
                // SinceLastStart counts only from the log's last line starting with '=== ', which
                // leaves out stored settings logged by earlier tests.
                Assert.Equal(0, UnitLogCount(2, "stored IP settings", SinceLastStart: true));
            }
            finally
            {
                App.Answer = null;
                Deselect();
                TestEnv.Lab("unit 2");
            }
        }

        // ---- helpers -----------------------------------------------------------------------

        /// <summary>Sends Text as a discovery reply from From (an address in unit 1's namespace).</summary>
        private static void Reply(string From, string Text)
        {
            TestEnv.Run("ip", "netns exec amp-u1 /usr/bin/python3 -c \"import socket; s = socket.socket(socket.AF_INET, socket.SOCK_DGRAM); " +
                "s.bind(('" + From + "', 0)); s.sendto(b'" + Text + "', ('10.77.0.1', 30303))\"");
        }

        private static int UnitLogCount(int Unit, string Text, bool SinceLastStart = false)
        {
            // FileShare.ReadWrite lets the log be read while the lab still has it open for
            // writing.
            using (FileStream S = new FileStream("/tmp/amp-lab/unit" + Unit + ".log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                string[] Lines = new StreamReader(S).ReadToEnd().Split('\n');
                // FindLastIndex gives -1 when no line starts with '=== ', and Math.Max then counts
                // from the first line. For example, the lines [a, === start, x DISCONNECT] give
                // From 1, so only the last two lines are searched.
                int From = SinceLastStart ? Array.FindLastIndex(Lines, l => l.StartsWith("=== ")) : 0;
                return Lines.Skip(Math.Max(From, 0)).Count(l => l.Contains(Text));
            }
        }

        private static ListViewItem FindRow(string Ip)
        {
            // This matches the first column exactly and touches the ListView without marshalling,
            // so callers run it inside Invoke or App.Run.
            return App.Get<ListView>("UnitsView").Items.Cast<ListViewItem>().FirstOrDefault(i => i.SubItems[0].Text == Ip);
        }

        /// <summary>The UnitsView row of Ip as its column texts, or null.</summary>
        private static string[] Row(string Ip)
        {
            // Invoke runs the read on the form's thread and blocks until the row's texts come
            // back.
            return (string[])App.Form.Invoke((Func<string[]>)(() =>
            {
                ListViewItem Item = FindRow(Ip);
                return Item == null ? null : Item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
            }));
        }

        private static int RowIndex(string Ip)
        {
            // A missing row makes FindRow return null, and reading Index then fails inside Invoke.
            return (int)App.Form.Invoke((Func<int>)(() => FindRow(Ip).Index));
        }

        private static int RowCount()
        {
            return (int)App.Form.Invoke((Func<int>)(() => App.Get<ListView>("UnitsView").Items.Count));
        }

        /// <summary>Presses Refresh until Done holds (discovery replies arrive after it returns).</summary>
        private static bool RefreshUntil(Func<bool> Done, int Seconds = 20)
        {
            // The deadline is checked only after a round, so at least one Refresh always happens.
            // Each round waits up to 2 seconds, which gives about 10 rounds for the default 20
            // seconds.
            DateTime End = DateTime.Now.AddSeconds(Seconds);
            do
            {
                App.Call("btnUnitsRefresh_Click", null, EventArgs.Empty);
                if (App.WaitFor(Done, 2))
                {
                    return true;
                }
            }
            while (DateTime.Now < End);
            return false;
        }

        private static void EnsureListed()
        {
            // Refresh is pressed only when a row is missing, which leaves an already listed state
            // untouched.
            if (Row(Ip1) == null || Row(Ip2) == null)
            {
                Assert.True(RefreshUntil(() => Row(Ip1) != null && Row(Ip2) != null), "units 1 and 2 are not listed");
            }
        }

        /// <summary>Selects the row of Ip as a click does (the list is single-select).</summary>
        private static void Select(string Ip)
        {
            // This throws if Ip has no row.
            App.Run(() => FindRow(Ip).Selected = true);
        }

        private static void Deselect()
        {
            // Clears every selected index on the UI thread, so a later Select of the same row is a
            // change of selection.
            App.Run(() => App.Get<ListView>("UnitsView").SelectedIndices.Clear());
        }

        private static bool Enabled(string Button)
        {
            // Reads Enabled on the form's thread; the name must be a Button field of the form.
            return (bool)App.Form.Invoke((Func<bool>)(() => App.Get<Button>(Button).Enabled));
        }

        /// <summary>Captions of the dialogs and message boxes shown since Mark.</summary>
        private static string[] Captions(int Mark)
        {
            // A message's caption is the text before its first colon: 'Warning: This unit is
            // missing...' gives 'Warning', and a message without a colon is kept whole.
            return App.Messages.Skip(Mark).Select(m => m.Split(':')[0]).ToArray();
        }

        private static T Control<T>(Form F, string Name)
        {
            // Reads a private instance field of the dialog by name; a wrong name makes GetField
            // return null, and GetValue then throws.
            return (T)F.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(F);
        }

        /// <summary>Presses a dialog's button as a click does; a disabled button cancels.</summary>
        private static DialogResult? Press(Form F, string Name)
        {
            Button B = Control<Button>(F, Name);
            if (!B.Enabled)
            {
                // A disabled button is not clicked, and Cancel is returned as if the user had
                // given up.
                return DialogResult.Cancel;
            }
            B.PerformClick();
            // Null means the click left the dialog open with DialogResult still None; otherwise
            // the dialog's own result is passed back.
            return F.DialogResult == DialogResult.None ? (DialogResult?)null : F.DialogResult;
        }

        private static DialogResult? Fill(Form Locate, string Ip, string Mask)
        {
            Control<TextBox>(Locate, "txtIPAddress").Text = Ip;
            Control<TextBox>(Locate, "txtIPMask").Text = Mask;
            // The result of Press goes back to App.Answer, so a disabled Locate becomes Cancel.
            return Press(Locate, "btnLocate");
        }

        private static DialogResult? Configure(Form Dialog, string Ip, string Name)
        {
            Control<CheckBox>(Dialog, "chkDirectConnect").Checked = false;
            Control<CheckBox>(Dialog, "chkUseDHCP").Checked = false;
            Control<TextBox>(Dialog, "txtIPAddress").Text = Ip;
            Control<TextBox>(Dialog, "txtIPMask").Text = "255.255.255.0";
            Control<TextBox>(Dialog, "txtUnitName").Text = Name;
            // The same Press rule applies, so Update being disabled after filling becomes Cancel.
            return Press(Dialog, "btnUpdate");
        }

        private static Dictionary<string, string> LabelsOf(Form Dialog)
        {
            // Only labels placed directly on the dialog are taken, keyed by control name; a
            // duplicate name would make ToDictionary throw.
            return Dialog.Controls.OfType<Label>().ToDictionary(l => l.Name, l => l.Text);
        }
    }
}
