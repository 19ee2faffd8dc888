using System;
using System.Reflection;
using Xunit;

namespace AMP1_8_M.Tests
{
    /// <summary>
    /// The SDI, options and level meter pages as MainForm moves a settings image through them:
    /// LoadUserSettingsIntoForms fills the pages, LoadFormsIntoStructuredData reads them back.
    /// MainForm is built but never shown, and neither method opens a message box. Its constructor
    /// points the static UnitCommands.Logger at its own log; Dispose points it back at the
    /// program's, which the tests that read the program's log after this one need.
    /// </summary>
    public class SettingsPagesTests : IDisposable
    {
        private readonly LogFile ProgramLog = UnitCommands.Logger;

        public void Dispose()
        {
            UnitCommands.Logger = ProgramLog;
        }

        private static readonly string[] Names1 = { "Music", "Main", "Dial.", "Eng", "FX 2", "Stems", "VO", "Left", "Crowd", "Amb", "Take(1)", "B/roll", "Comm", "Spare", "Tone", "Ref" };
        private static readonly string[] Names2 = { "Feed", "A", "Feed", "B", "Mix-", "Minus", "Ch 7", "Ch 8", "News", "Desk", "Guest", "Mic", "Host", "Mic", "SAP", "DVS" };

        [Fact]
        public void ASettingsImageComesBackFromThePagesUnchanged()
        {
            TestEnv.Init();
            cUserSettings Settings = NonDefaultImage(Names2);
            byte[] Before = Settings.GetBytes();

            using (MainForm Form = new MainForm())
            {
                Form.UserSettings = Settings;
                Call(Form, "LoadUserSettingsIntoForms");

                // The boundary lists are labelled for the loaded scale (EBU, in dBr).
                Assert.Equal("+6 dBr", MeterList(Form, "udTopMidLimit").Text);
                Assert.Equal("-4 dBr", MeterList(Form, "udBotMidLimit").Text);

                // The image the pages are read into holds defaults in every part the pages own,
                // so whatever matches came from the pages.
                cUserSettings Back = new cUserSettings();
                Back.SetStructFromBytes(Before);
                Back.SetSdiDataToDefault();
                Back.SetUserOptions(new tsUserOptions(), false);
                Back.SetMeterOptions(new tsMeterInfo());
                Form.UserSettings = Back;
                Call(Form, "LoadFormsIntoStructuredData");

                Assert.Equal(Before, Back.GetBytes());
            }
        }

        [Fact]
        public void APairNameWithAForbiddenCharacterLeavesThePageWithoutValidText()
        {
            TestEnv.Init();
            string[] Names = (string[])Names2.Clone();
            Names[5] = "Mi#nus";

            using (MainForm Form = new MainForm())
            {
                Form.UserSettings = NonDefaultImage(Names);
                Call(Form, "LoadUserSettingsIntoForms");

                Assert.True(Page(Form, "sdiSetup1").hasValidText);
                Assert.False(Page(Form, "sdiSetup2").hasValidText);
            }
        }

        /// <summary>
        /// Non-default values in every part the pages carry, a locked menu and a saved preset.
        /// </summary>
        private static cUserSettings NonDefaultImage(string[] Sdi2Names)
        {
            cUserSettings Settings = new cUserSettings();
            Settings.SetSdiData(teSdiInputs.SDI_INPUT_1, Sdi(Names1, new byte[] { 0x1B, 0xE4, 0x27, 0x9C }, 0x5A,
                new sbyte[] { 12, -41, -40, 0, 1, -1, 6, -6, 11, -12, 3, -20, -39, 9, -3, 2 }));
            Settings.SetSdiData(teSdiInputs.SDI_INPUT_2, Sdi(Sdi2Names, new byte[] { 0xC6, 0x39, 0x00, 0xFF }, 0xA5,
                new sbyte[] { -5, 4, -41, 12, -40, 7, 0, -15, 10, -2, 5, -30, 8, -9, 1, -1 }));

            tsUserOptions Options = new tsUserOptions
            {
                SpeakerMute = 2,
                AnalogOutput = 3,
                SpeakerTrimControl = 1,
                LeftScreenBrightness = 7,
                RightScreenBrightness = 30,
                ScreenSaverTimeLsb = 0xB0,      // 1200 min, "20 hrs"
                ScreenSaverTimeMsb = 0x04,
                DolbyPaDetect = 1,
                NonAudioDetect = 0,
                AudioDelay = 100,
                TrimControlEnabled = 1,
                VolumeControlOptions = 1,
                PairSelectMode = 3,
                Treble = 6,
                Bass = -8,
                LowCut = teTcLowCut.TC_LOW_CUT_ENABLED,
            };
            Settings.SetUserOptions(Options, true);

            Settings.SetMeterOptions(new tsMeterInfo
            {
                Scale = (byte)teMeterScales.MTR_SCALE_EBU,
                BarBallistic = (byte)teMeterBallistics.MTR_BALL_IEC_TYPE_2,
                FloatBallistic = (byte)teMeterBallistics.MTR_BALL_OFF,
                TopMidLimit = 6,
                BotMidLimit = -4,
                Reference = -20,
                TopColorIndx = 24,
                MidColorIndx = 17,
                BottomColorIndx = 11,
            });

            Settings.SavePreset(4, "Evening", false);
            Settings.SetVersionToCurrent();
            return Settings;
        }

        /// <summary>
        /// Names[2k] and Names[2k+1] are the top and bottom lines of pair k+1.
        /// </summary>
        private static tsSdiInputRelatedData Sdi(string[] Names, byte[] Speakers, byte Phase, sbyte[] Trims)
        {
            tsSdiInputRelatedData Data = new tsSdiInputRelatedData();
            Data.TrimLevel = Trims;
            Data.Reserved = new byte[16];
            Data.MainScreenData.PhaseLedsDisplayed = Phase;
            Data.MainScreenData.SpeakerIconAssigns = Speakers;
            Data.MainScreenData.Reserved = new byte[31];
            Data.MainScreenData.PairName = new byte[128];
            for (int i = 0; i < Names.Length; i++)
            {
                cUtils.CopyStringIntoByteArray(Data.MainScreenData.PairName, Names[i], 8 * i, 8);
            }
            return Data;
        }

        private static void Call(MainForm Form, string Method)
        {
            typeof(MainForm).GetMethod(Method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, null);
        }

        private static System.Windows.Forms.DomainUpDown MeterList(MainForm Form, string Field)
        {
            object Meters = typeof(MainForm).GetField("levelMeters", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
            return (System.Windows.Forms.DomainUpDown)typeof(Controls.LevelMeters).GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Meters);
        }

        private static SDISetup Page(MainForm Form, string Field)
        {
            return (SDISetup)typeof(MainForm).GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }
    }
}
