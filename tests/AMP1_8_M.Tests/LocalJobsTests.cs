/*
 * Drives the main window's local settings jobs through its private handlers, checking both the
 * bytes written and what the pages give back. Show puts one image into the pages and leaves
 * UserSettings holding another, PagesImage reads the pages as Save does, and Expected adds the
 * unit name and version that Save stamps on. Image builds two images that differ everywhere, so a
 * mismatch shows which source a value came from. Run answers the file dialog by reflection and
 * answers any message box with a chosen reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// The jobs that need no unit: settings files saved and opened through the USB tab's Save and
    /// Open, the factory settings, and the documentation buttons. The file dialogs are answered
    /// as a user answers them: the path is typed into the file name box and Save/Open pressed.
    /// </summary>
    public class LocalJobsTests
    {
        [Fact]
        public void SettingsSavedFromThePagesOpenBackIntoThePages()
        {
            string File1 = FreshFile("saved.wcfg");
            // Image 1 is in the pages while UserSettings holds other values, so the saved bytes
            // can only come from the pages.
            Show(Image(1));
            Run("btnSetupSaveFile_Click", File1);

            byte[] Raw = File.ReadAllBytes(File1);
            // A saved file is an 80-byte header followed by the 4352-byte image.
            Assert.Equal(80 + 4352, Raw.Length);
            Assert.StartsWith("PIC_8_SETTINGS_", System.Text.Encoding.ASCII.GetString(Raw, 0, 16));
            // Save stamps the selected unit's name and the current version onto the image, so the
            // data is compared against Expected rather than the bare image.
            Assert.Equal(Expected(Image(1)), Raw.Skip(80).ToArray());

            // Image 2 replaces image 1 in the pages, so the open must bring image 1 back.
            Show(Image(2));
            Run("btnSetupOpenFile_Click", File1);

            Assert.Equal(Expected(Image(1)), PagesImage());
            // Only the file name, not its folder, is shown as the selected file.
            Assert.Equal("saved.wcfg", App.Get<Label>("lblSelectedConfigFile").Text);
        }

        [Fact]
        public void AnOldFormatFileAsksFirstThenLoadsTheUnitSettingsOnlyAndClearsThePresets()
        {
            // An old file holds the 768 bytes of NvRam only, under file version 00.05.
            byte[] OldNvRam = Image(1).GetBytes().Take(768).ToArray();
            // The image's own first two bytes are set to 5 and 0, agreeing with the 00.05 the file
            // is saved under.
            OldNvRam[0] = 5;
            OldNvRam[1] = 0;
            string Old = FreshFile("old.wcfg");
            App.Run(() => new cProgrammingFiles().Save(Old, OldNvRam, cProgrammingFiles.fileTypes.PICSettings, "00.05"));

            Show(Image(2));
            int Seen = App.Messages.Count;
            // Answering Cancel to the old-format question must leave image 2 in the pages.
            Run("btnSetupOpenFile_Click", Old, DialogResult.Cancel);
            Assert.Contains(App.Messages.Skip(Seen), m => m.StartsWith("Old Settings Format: "));
            Assert.Equal(Expected(Image(2)), PagesImage());

            // With OK, only the 768 NvRam bytes are taken and presets 0 to 6 all end up invalid.
            // Seen was counted before both opens, so neither attempt may report a load failure.
            Run("btnSetupOpenFile_Click", Old, DialogResult.OK);
            byte[] Pages = PagesImage();
            Assert.Equal(Expected(Image(1)).Take(768), Pages.Take(768));
            Assert.All(Enumerable.Range(0, 7), i => Assert.False(App.Form.UserSettings.PresetIsValid((byte)i)));
            Assert.DoesNotContain(App.Messages.Skip(Seen), m => m.StartsWith("Settings Load Failed"));
        }

        [Fact]
        public void ASettingsFileWithABadChecksumIsRefusedAndThePagesStay()
        {
            string Corrupt = FreshFile("corrupt.wcfg");
            App.Run(() => new cProgrammingFiles().Save(Corrupt, Image(2).GetBytes(), cProgrammingFiles.fileTypes.PICSettings, "01.00"));
            byte[] Raw = File.ReadAllBytes(Corrupt);
            // The change at byte 200, past the header, breaks the checksum, so the open must fail
            // and leave image 1 in the pages.
            Raw[200] ^= 0x5A;
            File.WriteAllBytes(Corrupt, Raw);

            Show(Image(1));
            int Seen = App.Messages.Count;
            Run("btnSetupOpenFile_Click", Corrupt);

            Assert.Contains(App.Messages.Skip(Seen), m => m.StartsWith("Settings Load Failed: "));
            Assert.Equal(Expected(Image(1)), PagesImage());
        }

        [Fact]
        public void FactoryLoadsTheFactoryFileIntoThePages()
        {
            TestEnv.Init();
            string Made = Path.Combine(Path.GetTempPath(), "amp1-8-m-tests-factory");
            // The stub script builds its files into Made with --prog-only. The single
            // 848313_*.wcfg it yields is copied into ProgrammingPath, which is where the Factory
            // button finds it.
            TestEnv.Run("/usr/bin/python3", "stubs/ftpfiles.py --prog-only \"" + Made + "\"");
            string Factory = Directory.GetFiles(Made, "848313_*.wcfg").Single();
            File.Copy(Factory, Path.Combine(cProgrammingFiles.ProgrammingPath, Path.GetFileName(Factory)), true);
            cUserSettings FactoryImage = new cUserSettings();
            // The factory image is the file's content after its 80-byte header.
            FactoryImage.SetStructFromBytes(File.ReadAllBytes(Factory).Skip(80).ToArray());

            Show(Image(1));
            int Seen = App.Messages.Count;
            App.Call("btnSetupFactory_Click", null, EventArgs.Empty);

            // A factory load that works shows no message at all.
            Assert.Empty(App.Messages.Skip(Seen));
            Assert.Equal(Expected(FactoryImage), PagesImage());
            Assert.Equal(Path.GetFileName(Factory), App.Get<Label>("lblSelectedConfigFile").Text);
        }

        [Fact]
        public void OpenLogAndReadmeFindThisRunsLogAndTheReadmeInResources()
        {
            TestEnv.Init();
            string Made = Path.Combine(Path.GetTempPath(), "amp1-8-m-tests-docs");
            // Here the stub runs without --prog-only, and the README PDF it makes under
            // ProdUpdate/AMP1-8-M is copied into ResourcePath.
            TestEnv.Run("/usr/bin/python3", "stubs/ftpfiles.py \"" + Made + "\"");
            string Readme = Directory.GetFiles(Path.Combine(Made, "ProdUpdate", "AMP1-8-M"), "*_AMP1-8-M_README_*.pdf").Single();
            File.Copy(Readme, Path.Combine(cProgrammingFiles.ResourcePath, Path.GetFileName(Readme)), true);
            string Log = App.Form.Logging.FileName();
            // Only log text written after this point is checked, so lines from earlier tests do
            // not count.
            int Before = App.Log().Length;

            App.Call("btnOpenLog_Click", null, EventArgs.Empty);
            App.Call("btnReadme_Click", null, EventArgs.Empty);

            Assert.Equal(cProgrammingFiles.UserPath, Path.GetDirectoryName(Log));
            string Text = App.Log().Substring(Before);
            Assert.Contains("Opening external file: " + Path.GetFileName(Log), Text);
            Assert.Contains("Opening external file: " + Path.GetFileName(Readme), Text);
            // Neither button may report its file as missing.
            Assert.DoesNotContain("could not be found", Text);
        }

        [Fact]
        public void AFlashDriveFileNameThatIsClearedAgainCannotBeSaved()
        {
            // The name box of Save to Flash Drive and Rename.
            bool SaveEnabled = true;
            App.Run(() =>
            {
                using (Dialogs.USBFileName Name = new Dialogs.USBFileName())
                {
                    // txtName and btnEnter are private, so they are reached by reflection. Typing
                    // a name and then clearing it must end with the Enter button disabled.
                    TextBox Box = (TextBox)typeof(Dialogs.USBFileName).GetField("txtName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Name);
                    Box.Text = "Evening";
                    Box.Text = "";
                    SaveEnabled = ((Button)typeof(Dialogs.USBFileName).GetField("btnEnter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Name)).Enabled;
                }
            });
            Assert.False(SaveEnabled);
        }

        /// <summary>
        /// Runs a Save or Open handler; its file dialog gets File, a message box gets Reply.
        /// </summary>
        private static void Run(string Handler, string File1, DialogResult Reply = DialogResult.OK)
        {
            // App.Answer is consulted for each dialog the handler opens. A file dialog is
            // recognised through its private owner field, and anything else is treated as a
            // message box and gets Reply.
            App.Answer = Dialog =>
            {
                FieldInfo Owner = Dialog.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                FileDialog Files = Owner == null ? null : Owner.GetValue(Dialog) as FileDialog;
                if (Files == null)
                {
                    return Reply;
                }
                // The path is typed into the name box and Save/Open is pressed, as a user would do
                // it. Returning null leaves the dialog to close from that press.
                Field<ComboBox>(Files, "fileNameComboBox").Text = File1;
                Field<Button>(Files, "openSaveButton").PerformClick();
                return null;
            };
            try
            {
                App.Call(Handler, null, EventArgs.Empty);
            }
            finally
            {
                // Answer is cleared even if the handler throws, so later dialogs are not answered
                // with this file.
                App.Answer = null;
            }
        }

        private static T Field<T>(FileDialog Dialog, string Name)
        {
            // Reads a private FileDialog field by name. An unknown name makes GetField return
            // null, and the GetValue call then throws.
            return (T)typeof(FileDialog).GetField(Name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Dialog);
        }

        /// <summary>
        /// Shows Settings in the pages, as opening them does, and leaves UserSettings holding
        /// other values in every part the pages own, so what is read later can only come from
        /// the pages.
        /// </summary>
        private static void Show(cUserSettings Settings)
        {
            App.Run(() =>
            {
                App.Form.UserSettings = Settings;
                App.Call("LoadUserSettingsIntoForms");
                // Other keeps the presets and version of Settings but resets the SDI data, user
                // options and meter options, which are the parts the pages own.
                cUserSettings Other = new cUserSettings();
                Other.SetStructFromBytes(Settings.GetBytes());
                Other.SetSdiDataToDefault();
                Other.SetUserOptions(new tsUserOptions(), false);
                Other.SetMeterOptions(new tsMeterInfo());
                // From here UserSettings differs from the pages, so LoadFormsIntoStructuredData is
                // the only way the shown values can get back into it.
                App.Form.UserSettings = Other;
            });
        }

        /// <summary>
        /// The image the pages give, read as Save reads them.
        /// </summary>
        private static byte[] PagesImage()
        {
            byte[] Bytes = null;
            App.Run(() =>
            {
                // Copies the page controls into UserSettings before the bytes are taken.
                App.Call("LoadFormsIntoStructuredData");
                Bytes = App.Form.UserSettings.GetBytes();
            });
            return Bytes;
        }

        /// <summary>
        /// Settings as the pages give them back: the selected unit's name (none here) and the
        /// current version.
        /// </summary>
        private static byte[] Expected(cUserSettings Settings)
        {
            ListView Units = App.Get<ListView>("UnitsView");
            // The list view belongs to the window's thread, so it is read through Invoke. Column 1
            // of the selected row holds the unit name, and with no selection the name is empty.
            string Name = (string)App.Form.Invoke((Func<string>)(() => Units.SelectedItems.Count > 0 ? Units.SelectedItems[0].SubItems[1].Text : ""));
            cUserSettings Copy = new cUserSettings();
            Copy.SetStructFromBytes(Settings.GetBytes());
            Copy.SetUnitName(Name);
            Copy.SetVersionToCurrent();
            return Copy.GetBytes();
        }

        /// <summary>
        /// Settings that differ from the defaults, and between K = 1 and K = 2, in each page and
        /// in a saved preset.
        /// </summary>
        private static cUserSettings Image(int K)
        {
            cUserSettings Settings = new cUserSettings();
            Settings.SetSdiDataToDefault();
            // Both SDI inputs get a pair name, two trim levels and a phase LED value that mix K
            // with the input's number. This makes the inputs differ from each other as well as
            // between the two images.
            foreach (teSdiInputs Input in new[] { teSdiInputs.SDI_INPUT_1, teSdiInputs.SDI_INPUT_2 })
            {
                tsSdiInputRelatedData Data = Settings.GetSdiData(Input);
                cUtils.CopyStringIntoByteArray(Data.MainScreenData.PairName, "Take" + K + (byte)Input, 16, 8);
                Data.TrimLevel[3] = (sbyte)(-5 * K - (byte)Input);
                Data.TrimLevel[10] = (sbyte)(3 * K);
                Data.MainScreenData.PhaseLedsDisplayed = (byte)(0x5A * K + (byte)Input);
                Settings.SetSdiData(Input, Data);
            }
            // Every option takes a different value for K = 1 and K = 2, and the final argument is
            // true only for K = 1.
            Settings.SetUserOptions(new tsUserOptions
            {
                SpeakerMute = (byte)K, AnalogOutput = (byte)(K == 1 ? 3 : 0), SpeakerTrimControl = (byte)(2 - K),
                LeftScreenBrightness = (byte)(5 + K), RightScreenBrightness = (byte)(32 - K),
                ScreenSaverTimeLsb = (byte)(K == 1 ? 0xB0 : 0xE0), ScreenSaverTimeMsb = (byte)(K == 1 ? 0x04 : 0x01),
                DolbyPaDetect = 1, NonAudioDetect = (byte)(K - 1), AudioDelay = (byte)(K == 1 ? 100 : 0x54),
                TrimControlEnabled = (byte)(2 - K), VolumeControlOptions = (byte)(2 - K), PairSelectMode = (byte)(K == 1 ? 3 : 0),
                Treble = (sbyte)(2 * K + 2), Bass = (sbyte)(-4 * K),
                LowCut = K == 1 ? teTcLowCut.TC_LOW_CUT_ENABLED : teTcLowCut.TC_LOW_CUT_DISABLED,
            }, K == 1);
            Settings.SetMeterOptions(new tsMeterInfo
            {
                Scale = (byte)(K == 1 ? teMeterScales.MTR_SCALE_EBU : teMeterScales.MTR_SCALE_AES),
                BarBallistic = (byte)(3 - K), FloatBallistic = (byte)(K - 1),
                TopMidLimit = (sbyte)(K == 1 ? 6 : -20), BotMidLimit = (sbyte)(K == 1 ? -4 : -30), Reference = (sbyte)(K == 1 ? -20 : 0),
                TopColorIndx = 24, MidColorIndx = (byte)(16 + K), BottomColorIndx = (byte)(10 + K),
            });
            // Each image saves its own preset K under a distinct name, and the third argument is
            // again true only for K = 1.
            Settings.SavePreset((byte)K, "Evening " + K, K == 1);
            Settings.SetVersionToCurrent();
            return Settings;
        }

        private static string FreshFile(string Name)
        {
            string File1 = TestEnv.TempFile(Name);
            // Deleting first means a file left by an earlier run cannot pass the checks, and
            // File.Delete does nothing when the file is absent.
            File.Delete(File1);
            return File1;
        }
    }
}
