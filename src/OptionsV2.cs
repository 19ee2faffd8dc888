/*
 * A settings panel that edits a tsUserOptions structure through indicator panels, buttons and
 * up/down lists. Assigning data stores the structure and runs loadOptions, which pushes each field
 * through the properties and repaints the indicators. Reading data first runs loadStructure, which
 * gathers the current UI state back into that structure. State is kept in three places: in
 * indicator BackColor values (NonAudio, PAHeader, TrimMenuAccessAllowed, MenuLock), in private
 * fields (speaker modes, analog output flags, tone values), and directly in the stored structure
 * (volume control and pair select bits). Click handlers change that state and call the matching
 * visual routine, and some choices pull in others, such as trim-controlled modes also granting
 * trim screen access.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M
{
    public partial class OptionsV2 : UserControl
    {
        #region Colors
        /// <summary>
        /// Each on/off pair paints one indicator panel. Properties such as NonAudio and
        /// TrimMenuAccessAllowed read their value back by comparing BackColor with the On color, so
        /// the two colors of a pair must stay distinct.
        /// </summary>
        Color MuteOn = Color.Magenta;
        Color MuteOff = Color.Purple;
        Color OutputOn = Color.Lime;
        Color OutputOff = Color.Green;
        Color SpeakerHeadphoneOn = Color.Orange;
        Color SpeakerHeadphoneOff = Color.Maroon;
        Color AudioMuteOn = Color.DodgerBlue;
        Color AudioMuteOff = Color.Navy;
        Color TrimOn = Color.Gold;
        Color TrimOff = Color.Olive;
        Color MenuLockOn = Color.Gold;
        Color MenuLockOff = Color.Olive;
        Color VolumeControlOptionOnColor = Color.Lime;
        Color VolumeControlOptionOffColor = Color.Green;
        Color ApsActiveBackColor = Color.Lime;
        Color ApsInactiveBackColor = Color.Green;
        Color ToneFlatOnColor = Color.Orange;
        Color ToneFlatOffColor = Color.DarkGoldenrod;
        Color LowCutOnColor = Color.Red;
        Color LowCutOffColor = Color.Maroon;
        #endregion

        /// <summary>
        /// Speaker mute mode: 0 never, 1 when headphones are plugged in, 2 always, matching the
        /// three mute buttons; it starts at 1.
        /// </summary>
        private int _speakerMute = 1;
        /// <summary>
        /// Speakers/headphones trim mode: 0 not trim controlled, 1 always, 2 only in the trim
        /// screen; the constructor sets 2 through WhenTrimScreen_Change.
        /// </summary>
        private int _SpeakerHeadphones = 2;
        /// <summary>
        /// The three analog output flags: volume and trim may both be set, while AnalogOutputVisual
        /// forces fixed on whenever neither of them is set.
        /// </summary>
        private bool _AnalogOutputFixed;
        private bool _AnalogOutputVolumeControlled;
        private bool _AnalogOutputTrimControlled;
        /// <summary>
        /// Refreshed from the selected list entry each time the ScreenSaver getter runs.
        /// </summary>
        private int _ScreenSaver = 0;    //minutes
        /// <summary>
        /// Analog output code derived from the flags: 0 fixed, 1 volume, 2 trim, 3 volume and trim.
        /// </summary>
        private int _analogoutput = 0;

        /// <summary>
        /// Built once by ColScreenSaver and reused on later calls.
        /// </summary>
        private string[] ScreenSaverSelectionStrings;

        /// <summary>
        /// Backing structure for the data property. VolumeControlOptions and PairSelectMode are
        /// read and written in it directly, while the other fields are only filled by loadStructure
        /// and read by loadOptions.
        /// </summary>
        private tsUserOptions _data;

        /// <summary>
        /// Tone state in dB; treble and bass are kept within -12..12 when set through their
        /// properties.
        /// </summary>
        private teTcLowCut _ToneLowCut;
        private sbyte _ToneTreble;
        private sbyte _ToneBass;

        public OptionsV2()
        {
            InitializeComponent();

            // The list holds its own copy of the cached strings, so reversing it leaves the array
            // alone.
            ScreenSaveTime.Items.AddRange(ColScreenSaver());
            ScreenSaveTime.Items.Reverse();
            // After Reverse the list runs from "24 hrs" at index 0 to "Off" at index 138, so index
            // 16 is original entry 122, "8 hrs".
            ScreenSaveTime.SelectedIndex = 16;
            // Adds 167 entries from "170 ms" down to "4 ms", then "Off" at index 167, which the
            // next line selects.
            for (int i = 170; i > 3; i--) AudioDelay.Items.Add(Convert.ToString(i) + " ms");
            AudioDelay.Items.Add("Off");
            AudioDelay.SelectedIndex = AudioDelay.Items.Count - 1;
            // Defaults: non-audio detection on, speakers/headphones in trim-screen-only mode
            // (which also grants trim access), and both tone lists at 0 dB.
            NonAudio = true;
            WhenTrimScreen_Change();
            LoadToneTrebleAndBassValues();
        }

        /// <summary>
        /// Fills both tone lists with 13 entries from "+12 dB" down to "-12 dB" in 2 dB steps. The
        /// index/dB helpers rely on this order, so index n always means 12 - 2n dB.
        /// </summary>
        private void LoadToneTrebleAndBassValues()
        {
            dmnUpDownToneBass.Items.Clear();
            dmnUpDownToneTreble.Items.Clear();

            for( int i = 12; i >= -12; i -= 2)
            {
                // The format "+#;-#;0" signs non-zero values and prints zero as plain "0", giving
                // "+4 dB", "0 dB", "-6 dB".
                dmnUpDownToneBass.Items.Add(i.ToString("+#;-#;0") + " dB");
                dmnUpDownToneTreble.Items.Add(i.ToString("+#;-#;0") + " dB");
            }

            // 13 / 2 = 6, and entry 6 is 12 - 2*6 = 0 dB.
            dmnUpDownToneBass.SelectedIndex = dmnUpDownToneBass.Items.Count / 2;   // Default to zero.
            dmnUpDownToneTreble.SelectedIndex = dmnUpDownToneTreble.Items.Count / 2;
        }

        /// <summary>
        /// Builds 139 entries once: index 0 "Off", 1-115 "5 min" to "119 min", 116-138 "2 hrs" to
        /// "24 hrs". The control's list is reversed after loading, so these indexes differ from the
        /// control's.
        /// </summary>
        public string[] ColScreenSaver()
        {
            if (ScreenSaverSelectionStrings == null)
            {
                string[] selections = new string[139];
                selections[0] = "Off";
                for (int i = 0; i < 115; i++)
                {
                    selections[i + 1] = Convert.ToString(i + 5) + " min";
                }
                for (int i = 0; i < 23; i++)
                {
                    selections[i + 116] = Convert.ToString(i + 2) + " hrs";
                }
                ScreenSaverSelectionStrings = selections;
            }
            return ScreenSaverSelectionStrings;
        }

        /// <summary>
        /// A missing selection falls back to the last entry, which in the reversed list is "Off";
        /// the rest attaches hover texts to the buttons and lists.
        /// </summary>
        private void Options_Load(object sender, EventArgs e)
        {
            //Check if not set to an index (will happen when the data changes)
            if (ScreenSaveTime.SelectedIndex == -1) ScreenSaveTime.SelectedIndex = ColScreenSaver().Length - 1;

            // Tooltips
            ToolTip ToolTip = new ToolTip();

            ToolTip.SetToolTip(btnMuteNever,
                "Speakers are always on, even\r\n" +
                "when headphones are plugged in.");
            ToolTip.SetToolTip(btnMutePhones,
                "Speakers are turned off when\r\n" +
                "headphones are plugged in.");
            ToolTip.SetToolTip(btnMuteAlways,
                "Speakers are always off.");

            ToolTip.SetToolTip(btnNonAudio,
                "Mute the audio if the\r\n" +
                "non-audio channel status bit is set\r\n" +
                "for a compressed bitstream\r\n" +
                "such as Dolby AC3.");
            ToolTip.SetToolTip(btnPAHeader,
                "Mute the audio if a compressed\r\n" +
                "bitstream PA header is detected\r\n" +
                "such as Dolby AC3.");
            ToolTip.SetToolTip(btnNoDelay,
                "No SDI delay is applied.");
            ToolTip.SetToolTip(AudioDelay,
                "Select 1-170 ms of delay\r\n" +
                "  for the SDI audio.\r\n" +
                " This also allows for look-ahead muting\r\n" +
                "for compressed bitstreams such as Dolby AC3.");
            ToolTip.SetToolTip(indMinDelay,
                "Minimum recommended delay\r\n" +
                "to prevent noise in the\r\n" +
                "speakers.  Longer delays\r\n" +
                "will prevent more clicks\r\n" +
                "and pops during switches\r\n" +
                "between bitstream types.");

            ToolTip.SetToolTip(ScreenLeftBrightness,
                "Adjust left screen to one of\r\n" +
                "32 brightness levels.");
            ToolTip.SetToolTip(ScreenRightBrightness,
                "Adjust right screen to one of\r\n" +
                "32 brightness levels.");
            ToolTip.SetToolTip(ScreenSaveTime,
                "Prolong the life of the screen\r\n" +
                "backlight by dimming it\r\n" +
                "after a period of inactivity.");

            ToolTip.SetToolTip(btnOutputLineLevel,
                "Analog output is always full\r\n" +
                "line level volume.");
            ToolTip.SetToolTip(btnOutputControlled,
                "Analog output is controlled\r\n" +
                "by the volume control.");
            ToolTip.SetToolTip(btnTrimSettingControlled,
                "Analog output is controlled\r\n" +
                "by the trim settings.");

            ToolTip.SetToolTip(btnNotTrimControlled,
                "The trim controls for the channels\r\n" +
                "are disabled, and all channels are\r\n" +
                "reproduced at unity-gain in the speakers.");
            ToolTip.SetToolTip(btnTrimControlled,
                "The trim controls for the channels\r\n" +
                "are enabled at all times, and\r\n" +
                " all channels may be balanced with regard\r\n" +
                " to each other as desired.");
            ToolTip.SetToolTip(btnWhenTrimScreen,
                "The trim controls for the channels\r\n" +
                "are only enabled when the\r\n" +
                "trim screen is open.\r\n" +
                "At all other times, the channels\r\n" +
                " are reproduced at unity gain.");

            ToolTip.SetToolTip(btnVolumeBalance,
                "The top-most knobs on\r\n" +
                "the front panel control\r\n" +
                "volume and balance.");
            ToolTip.SetToolTip(btnLeftRightVolume,
                "The top-most knobs on\r\n" +
                "the front panel control\r\n" +
                "left volume and right volume.");

            ToolTip.SetToolTip(btnTrim,
                "Enable or disable front-panel access\r\n" +
                "to the trim screen.");
            ToolTip.SetToolTip(btnMenuLock,
                "Enable or disable front-panel access\r\n" +
                "to the menu system.");

            ToolTip.SetToolTip(btnApsSingle,
                "Allow only one pair at a time to be\r\n" +
                "selected in the main and trim screens.");
            ToolTip.SetToolTip(btnApsMultiple,
                "Allow multiple pairs to be selected\r\n" +
                "in the main and trim screens.");

            ToolTip.SetToolTip(btnMcsEnable,
                "Allow pairs or single channels to be \r\n" +
                "selected in the main and trim screens.");
            ToolTip.SetToolTip(btnMcsDisable,
                "Allow only pairs to be selected \r\n" +
                "in the main screen.");

            ToolTip.SetToolTip(btnToneFlat,
                " Set all tone controls flat.");
            ToolTip.SetToolTip(dmnUpDownToneBass,
                " Adjust the relative amount of \r\n" +
                " low frequencies in the speakers.");
            ToolTip.SetToolTip(dmnUpDownToneTreble,
                " Adjust the relative amount of \r\n" +
                " high frequencies in the speakers.");
            ToolTip.SetToolTip(btnLowCut,
                " Place a low cut filter in the \r\n" +
                " speaker path, further reducing \r\n" +
                " low-frequency response.");

        }

        /// <summary>
        /// The setter also repaints the three mute indicators; a value outside 0-2 leaves all of
        /// them dark.
        /// </summary>
        public int SpeakerMute
        {
            get { return _speakerMute; }
            set { _speakerMute = value; SpeakerMuteVisual(value); }
        }

        /// <summary>
        /// Plain storage with no repaint; AnalogOutputVisual keeps it in step with the three flags.
        /// </summary>
        public int AnalogOutput
        {
            get { return _analogoutput; }
            set { _analogoutput = value; }
        }

        /// <summary>
        /// No repaint here; callers follow it with SpeakerHeadPhoneVisual.
        /// </summary>
        public int SpeakerHeadphones
        {
            get { return _SpeakerHeadphones ; }
            set { _SpeakerHeadphones = value; }
        }

        /// <summary>
        /// Clamped to 1-32, the Minimum and Maximum the designer gives the control, because
        /// assigning NumericUpDown.Value outside its range throws. For example, 0 becomes 1 and 40
        /// becomes 32.
        /// </summary>
        public int LeftBrightness
        {
            get { return Convert.ToInt16(ScreenLeftBrightness.Value); }
            set { if (value < 1) value = 1; if (value > 32) value = 32; ScreenLeftBrightness.Value = Convert.ToDecimal(value); }
        }

        public int RightBrightness
        {
            get { return Convert.ToInt16(ScreenRightBrightness.Value); }
            set { if (value < 1) value = 1; if (value > 32) value = 32; ScreenRightBrightness.Value = Convert.ToDecimal(value); }
        }

        /// <summary>
        /// The getter recomputes from the selected entry every time, so _ScreenSaver only caches
        /// the last read or set.
        /// </summary>
        public int ScreenSaver
        {
            get { _ScreenSaver = GetScreenSaver(); return _ScreenSaver; }
            set { _ScreenSaver = value; SetScreenSaver(value); }
        }

        /// <summary>
        /// Held only as the indicator's color: the On color means access is allowed.
        /// </summary>
        public bool TrimMenuAccessAllowed
        {
            get { return (indTrimEnable.BackColor == TrimOn ? true : false); }
            set { if (value) indTrimEnable.BackColor = TrimOn; else indTrimEnable.BackColor = TrimOff; }
        }

        /// <summary>
        /// Inverted: MenuLock is true when the indicator shows the Off color, so a lit indicator
        /// means the menu system is usable.
        /// </summary>
        public bool MenuLock
        {
            get { return (indMenuLock.BackColor == MenuLockOff ? true : false); }
            set { if (!value) indMenuLock.BackColor = MenuLockOn; else indMenuLock.BackColor = MenuLockOff; }
        }

        /// <summary>
        /// The setter repaints the flat and low-cut indicators; btnLowCut_Click writes the field
        /// directly instead.
        /// </summary>
        public teTcLowCut ToneLowCut
        {
            get { return _ToneLowCut; }
            set 
            { 
                _ToneLowCut = value;
                ToneControlVisuals();
            }
        }

        /// <summary>
        /// The clamped value selects its list entry. When that changes the selected index, the
        /// list's change handler rewrites _ToneTreble from the entry, so an odd value such as 5
        /// ends up as +6 dB.
        /// </summary>
        public sbyte ToneTreble
        {
            get { return _ToneTreble; }
            set 
            { 
                _ToneTreble = ToneLimit( value );
                dmnUpDownToneTreble.SelectedIndex = ToneConvertDbToSelectionIndex( _ToneTreble );
                ToneControlVisuals();
            }
        }

        /// <summary>
        /// Same flow as ToneTreble, using the bass list and _ToneBass.
        /// </summary>
        public sbyte ToneBass
        {
            get { return _ToneBass; }
            set 
            { 
                _ToneBass = ToneLimit( value );
                dmnUpDownToneBass.SelectedIndex = ToneConvertDbToSelectionIndex( _ToneBass );
                ToneControlVisuals();
            }
        }

        public int Delay
        {
            // The selected text "42 ms" becomes 42, and "Off" becomes 0.
            get { string str = ((string)AudioDelay.Items[AudioDelay.SelectedIndex]).Trim();
                  str = str.Replace("ms", null).Trim();
                  if (str.Trim().ToUpper() == "OFF") str = "0";
                  return Convert.ToInt16(str); }
            // Values above 170 are capped, and values below 4 become 0 (Off), which lights the
            // no-delay indicator instead of the delay one. For example, 2 becomes Off and 200
            // becomes "170 ms".
            set { if (value > 170) value = 170; if (value < 4) { value = 0; indDelay.BackColor = AudioMuteOff; indNoDelay.BackColor = AudioMuteOn; }
                    else { indDelay.BackColor = AudioMuteOn; indNoDelay.BackColor = AudioMuteOff; }
                  // Every integer from 4 to 170 has an entry, so after clamping the search finds a
                  // match. A changed selection fires AudioDelay_SelectedItemChanged, which
                  // repaints and rechecks the minimum-delay warning.
                  for ( int i = AudioDelay.Items.Count - 1; i > -1; i-- )
                  {
                      string str = AudioDelay.Items[i].ToString().Trim();
                      str = str.Replace("ms", null).Trim();
                      if (str.ToUpper() == "OFF") str = "0";
                      if (value == Convert.ToInt16(str)) { AudioDelay.SelectedIndex = i; break; }
                  }
                }

        }

        /// <summary>
        /// Both detection flags exist only as indicator colors.
        /// </summary>
        public bool NonAudio
        {
            get { return (indNonAudio.BackColor == AudioMuteOn ? true : false); }
            set { if (value) indNonAudio.BackColor = AudioMuteOn; else indNonAudio.BackColor = AudioMuteOff; }
        }

        public bool PAHeader
        {
            get { return (indPA_Header.BackColor == AudioMuteOn ? true : false); }
            set { if (value) indPA_Header.BackColor = AudioMuteOn; else indPA_Header.BackColor = AudioMuteOff; }
        }

        /// <summary>
        /// 1 selects left/right volume knobs and 0 selects volume/balance; the value lives in the
        /// stored structure, not in a field.
        /// </summary>
        public bool VolumeControlOptions
        {
            get { return (_data.VolumeControlOptions == 1) ? true : false ; }
            set { if (value) { _data.VolumeControlOptions = 1; indLeftRightVolume.BackColor = VolumeControlOptionOnColor; indVolumeBalance.BackColor = VolumeControlOptionOffColor; } else { _data.VolumeControlOptions = 0; indLeftRightVolume.BackColor = VolumeControlOptionOffColor; indVolumeBalance.BackColor = VolumeControlOptionOnColor; } }
        }

        public tePairSelectModes PairSelectMode
        {
            get { return (tePairSelectModes)_data.PairSelectMode; }
            set 
            { 
                // The whole mode byte is stored first, then each of the two flag bits drives one
                // indicator pair.
                _data.PairSelectMode = Convert.ToByte(value);

                // Tests the PSM_SINGLE_PAIR bit: clear lights "Multiple", set lights "Single".
                byte temp = Convert.ToByte((tePairSelectModes)( Convert.ToByte(tePairSelectModes.PSM_SINGLE_PAIR ) & (byte)value));

                if( temp == 0 )
                {
                    indApsMultiple.BackColor = ApsActiveBackColor;
                    indApsSingle.BackColor = ApsInactiveBackColor;
                }
                else
                {
                    indApsMultiple.BackColor = ApsInactiveBackColor;
                    indApsSingle.BackColor = ApsActiveBackColor;
                }

                // Tests the PSM_MONO_CHAN bit: clear lights "Disable", set lights "Enable".
                temp = Convert.ToByte( (tePairSelectModes)( Convert.ToByte(tePairSelectModes.PSM_MONO_CHAN) & (byte)value ) );

                if (temp == 0)
                {
                    indMcsEnable.BackColor = ApsInactiveBackColor;
                    indMcsDisable.BackColor = ApsActiveBackColor;
                }
                else
                {
                    indMcsDisable.BackColor = ApsInactiveBackColor;
                    indMcsEnable.BackColor = ApsActiveBackColor;
                }
            }
        }

        /// <summary>
        /// Reading first refreshes the structure from the UI; writing stores it and repaints
        /// everything from it. Menu lock is not part of this structure.
        /// </summary>
        public tsUserOptions data
        {
            get { loadStructure(); return _data; }
            set { _data = value; loadOptions(); }
        }

        #region local use functions

        /// <summary>
        /// Chooses the list entry by its text: under 5 minutes gives "Off", 5-119 gives "N min",
        /// and 120 or more gives whole hours by integer division. For example, 150 gives "2 hrs"
        /// and 1440 gives "24 hrs". The computed newindex is kept only if no entry's text matches.
        /// </summary>
        private void SetScreenSaver(int value)
        {
            // Gives the list a selection before it is read, using the constructor's default index
            // 16.
            if (ScreenSaveTime.SelectedIndex == -1 && ScreenSaveTime.Items.Count > 0) ScreenSaveTime.SelectedIndex = 16;
            int newindex = ScreenSaveTime.SelectedIndex;
            string lookfor = "Off";
            if (value < 5) newindex = 0;
            else if (value >= 5 && value < 120) { newindex = value - 5; lookfor = value + " min"; }
            else if (value > 119) { newindex = Convert.ToInt16(119 + value / 60); lookfor = Convert.ToString(value / 60) + " hrs"; }
            for (int i = 0; i < ScreenSaveTime.Items.Count; i++)
            {
                if (Convert.ToString(ScreenSaveTime.Items[i]) == lookfor) newindex = i;
            }
            if (newindex >= 0) ScreenSaveTime.SelectedIndex = newindex;
        }

        /// <summary>
        /// Converts the selected entry back to minutes: "45 min" gives 45, "8 hrs" gives 480, and
        /// "Off" (a single word) gives 0.
        /// </summary>
        public int GetScreenSaver()
        {
            int ret = 0;
            // In the reversed list, index 0 is the "24 hrs" entry.
            if (ScreenSaveTime.SelectedIndex == 0) ret = 1440; // 24 hours in minutes
            else
            {
                string[] parts = ((string)ScreenSaveTime.Items[ScreenSaveTime.SelectedIndex]).Split(' ');
                if (parts.Length > 1)
                {
                    if (parts[1] == "min") ret = Convert.ToInt16(parts[0]);
                    if (parts[1] == "hrs") ret = Convert.ToInt16(parts[0]) * 60;
                }
                else ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Copies the current UI state into _data for the data getter. VolumeControlOptions and
        /// PairSelectMode already live in _data, so their lines write back what they read; the menu
        /// lock is not stored.
        /// </summary>
        private void loadStructure()
        {
            _data.SpeakerMute = Convert.ToByte(SpeakerMute);
            if (NonAudio) _data.NonAudioDetect = 1; else _data.NonAudioDetect = 0;
            if (PAHeader) _data.DolbyPaDetect = 1; else _data.DolbyPaDetect = 0;
            if (VolumeControlOptions) _data.VolumeControlOptions = 1; else _data.VolumeControlOptions = 0;
            // Delay is at most 170, so it fits in a byte.
            _data.AudioDelay = Convert.ToByte(Delay);
            _data.AnalogOutput = Convert.ToByte(AnalogOutput);
            _data.SpeakerTrimControl = Convert.ToByte(SpeakerHeadphones);
            if (TrimMenuAccessAllowed) _data.TrimControlEnabled = 1; else _data.TrimControlEnabled = 0;
            _data.LeftScreenBrightness = Convert.ToByte(LeftBrightness);
            _data.RightScreenBrightness = Convert.ToByte(RightBrightness);
            // Splits the minute count into two bytes; on a little-endian machine temp[0] is the
            // low byte, so 480 gives 0xE0 and 0x01. GetScreenSaver returns at most 1440, which
            // fits in 16 bits.
            byte[] temp = BitConverter.GetBytes(ScreenSaver);
            _data.ScreenSaverTimeLsb = temp[0];
            _data.ScreenSaverTimeMsb = temp[1];
            _data.PairSelectMode = Convert.ToByte(PairSelectMode);
            _data.LowCut = ToneLowCut;
            _data.Treble = ToneTreble;
            _data.Bass = ToneBass;
        }

        /// <summary>
        /// Pushes each field of _data into the UI, mostly through property setters so the
        /// indicators repaint.
        /// </summary>
        private void loadOptions()
        {
            SpeakerMute = _data.SpeakerMute;
            // Setting Delay may fire the list's change handler while the detect flags still hold
            // their previous state. setAudioDelayConditions runs again below once both flags are
            // loaded.
            Delay = _data.AudioDelay;
            if (_data.NonAudioDetect > 0) NonAudio = true; else NonAudio = false;
            if (_data.DolbyPaDetect > 0) PAHeader = true; else PAHeader = false;
            // Repaints the volume control pair directly; any non-zero value counts as left/right
            // volume.
            if (_data.VolumeControlOptions > 0) { indVolumeBalance.BackColor = VolumeControlOptionOffColor; indLeftRightVolume.BackColor = VolumeControlOptionOnColor; }
            else { indVolumeBalance.BackColor = VolumeControlOptionOnColor; indLeftRightVolume.BackColor = VolumeControlOptionOffColor; }

            // The same bit tests as the PairSelectMode setter, applied to the stored byte.
            if ((Convert.ToByte(tePairSelectModes.PSM_SINGLE_PAIR) & _data.PairSelectMode) == 0)
            {
                indApsMultiple.BackColor = ApsActiveBackColor;
                indApsSingle.BackColor = ApsInactiveBackColor;
            }
            else
            {
                indApsMultiple.BackColor = ApsInactiveBackColor;
                indApsSingle.BackColor = ApsActiveBackColor;
            }

            if ((Convert.ToByte(tePairSelectModes.PSM_MONO_CHAN) & _data.PairSelectMode) == 0)
            {
                indMcsDisable.BackColor = ApsActiveBackColor;
                indMcsEnable.BackColor = ApsInactiveBackColor;
            }
            else
            {
                indMcsDisable.BackColor = ApsInactiveBackColor;
                indMcsEnable.BackColor = ApsActiveBackColor;
            } 

            setAudioDelayConditions();

            // Decodes 0 fixed, 1 volume, 2 trim, 3 both. Any other code clears all three flags,
            // and AnalogOutputVisual then falls back to fixed and rewrites AnalogOutput as 0.
            AnalogOutput = _data.AnalogOutput;
            if (AnalogOutput == 0) _AnalogOutputFixed = true; else _AnalogOutputFixed = false;
            if (AnalogOutput == 1) { _AnalogOutputVolumeControlled = true; _AnalogOutputFixed = false; } else _AnalogOutputVolumeControlled = false;
            if (AnalogOutput == 2) { _AnalogOutputTrimControlled = true; _AnalogOutputFixed = false; } else _AnalogOutputTrimControlled = false;
            if (AnalogOutput == 3) { _AnalogOutputTrimControlled = true; _AnalogOutputVolumeControlled = true; _AnalogOutputFixed = false; }
            AnalogOutputVisual();

            LeftBrightness = _data.LeftScreenBrightness;
            RightBrightness = _data.RightScreenBrightness;
            // Reassembles the two bytes written by loadStructure; for example, 0xE0 and 0x01 give
            // 480, selecting "8 hrs".
            ScreenSaver = BitConverter.ToInt16(new byte[] { _data.ScreenSaverTimeLsb, _data.ScreenSaverTimeMsb } , 0);

            SpeakerHeadphones = _data.SpeakerTrimControl;
            SpeakerHeadPhoneVisual(SpeakerHeadphones);
            // Trim access is taken as stored; the rule that trim modes grant it applies only to
            // the click handlers.
            if (_data.TrimControlEnabled > 0) TrimMenuAccessAllowed = true;
            else TrimMenuAccessAllowed = false;

            // Tone values go through their setters, so treble and bass are clamped to -12..12 and
            // shown in their lists.
            ToneLowCut = _data.LowCut;
            ToneTreble = _data.Treble;
            ToneBass = _data.Bass;
        }
        #endregion

        #region exposed functions
        /// <summary>
        /// Loads a full option set plus the menu lock state, which travels separately from the
        /// structure because loadStructure never writes it.
        /// </summary>
        public void loadOptions(tsUserOptions NewData, byte MenuLocked)
        {
            data = NewData;
            if (MenuLocked > 0) MenuLock = true;
            else MenuLock = false;
        }
        #endregion

        #region buttons
        /// <summary>
        /// The three mute buttons map Never, Phones and Always to 0, 1 and 2.
        /// </summary>
        private void btnMuteNever_Click(object sender, EventArgs e)
        {
            SpeakerMute = 0;
        }

        private void btnMutePhones_Click(object sender, EventArgs e)
        {
            SpeakerMute = 1;
        }

        private void btnMuteAlways_Click(object sender, EventArgs e)
        {
            SpeakerMute = 2;
        }

        /// <summary>
        /// Toggles fixed line level; turning it on clears the other two modes. Turning it off while
        /// nothing else is set has no lasting effect, because AnalogOutputVisual sets it back when
        /// neither volume nor trim control is on.
        /// </summary>
        private void btnOutputLineLevel_Click(object sender, EventArgs e)
        {
            if (_AnalogOutputFixed)
                _AnalogOutputFixed = false;
            else
            {
                _AnalogOutputFixed = true;
                _AnalogOutputTrimControlled = false;
                _AnalogOutputVolumeControlled = false;
            }
            AnalogOutputVisual();
        }

        /// <summary>
        /// Volume control may combine with trim control to give code 3; turning it on only clears
        /// fixed.
        /// </summary>
        private void btnOutputControlled_Click(object sender, EventArgs e)
        {
            if (_AnalogOutputVolumeControlled)
                _AnalogOutputVolumeControlled = false;
            else
            {
                _AnalogOutputVolumeControlled = true;
                _AnalogOutputFixed = false;
            }
            AnalogOutputVisual();
        }

        /// <summary>
        /// Toggles trim-setting control of the analog output, which can combine with volume
        /// control.
        /// </summary>
        private void btnTrimSettingControlled_Click(object sender, EventArgs e)
        {
            if (_AnalogOutputTrimControlled)
                _AnalogOutputTrimControlled = false;
            else
            {
                _AnalogOutputTrimControlled = true;
                _AnalogOutputFixed = false;
                TrimMenuAccessAllowed = true; // Trim Control of the analog output also enables access to the trim screen
            }
            AnalogOutputVisual();
        }

        /// <summary>
        /// Mode 0 leaves trim access as it is, whereas modes 1 and 2 also grant it.
        /// </summary>
        private void btnNotTrimControlled_Click(object sender, EventArgs e)
        {
            SpeakerHeadphones = 0;
            SpeakerHeadPhoneVisual(SpeakerHeadphones);
        }

        private void btnTrimControlled_Click(object sender, EventArgs e)
        {
            SpeakerHeadphones = 1;
            SpeakerHeadPhoneVisual(SpeakerHeadphones);
            TrimMenuAccessAllowed = true;
        }

        private void btnWhenTrimScreen_Click(object sender, EventArgs e)
        {
            WhenTrimScreen_Change();
        }

        /// <summary>
        /// Selects "Off"; the list's change handler repaints the no-delay indicator when the index
        /// actually changes.
        /// </summary>
        private void btnNoDelay_Click(object sender, EventArgs e)
        {
            AudioDelay.SelectedIndex = AudioDelay.Items.Count - 1;
            indDelay.BackColor = AudioMuteOff;
            setAudioDelayConditions();
        }

        /// <summary>
        /// Turning non-audio detection on raises the delay to at least 4 ms, so Off becomes "4 ms";
        /// turning it off leaves the delay alone.
        /// </summary>
        private void btnNonAudio_Click(object sender, EventArgs e)
        {
            if (indNonAudio.BackColor == AudioMuteOff)
            {
                indNonAudio.BackColor = AudioMuteOn;
                if (Delay < 4) Delay = 4;
            }
            else indNonAudio.BackColor = AudioMuteOff;
            setAudioDelayConditions();
        }

        /// <summary>
        /// PA header detection needs at least 42 ms: 10 ms becomes 42, while 60 ms stays.
        /// </summary>
        private void btnPAHeader_Click(object sender, EventArgs e)
        {
            if (indPA_Header.BackColor == AudioMuteOff)
            {
                indPA_Header.BackColor = AudioMuteOn;
                if (Delay < 42) Delay = 42;
            }
            else indPA_Header.BackColor = AudioMuteOff;
            setAudioDelayConditions();
        }

        /// <summary>
        /// If focus arrives while "Off" is selected, the adjacent entry "4 ms" is chosen so the
        /// list starts from the shortest real delay.
        /// </summary>
        private void AudioDelay_Enter(object sender, EventArgs e)
        {
            if (AudioDelay.SelectedIndex == AudioDelay.Items.Count - 1)
                AudioDelay.SelectedIndex = AudioDelay.Items.Count - 2;
        }

        /// <summary>
        /// Any entry except the last one ("Off") lights the delay indicator.
        /// </summary>
        private void AudioDelay_SelectedItemChanged(object sender, EventArgs e)
        {
            if (AudioDelay.SelectedIndex < AudioDelay.Items.Count - 1)
            {
                indDelay.BackColor = AudioMuteOn;
                indNoDelay.BackColor = AudioMuteOff;
            }
            else
            {
                indDelay.BackColor = AudioMuteOff;
                indNoDelay.BackColor = AudioMuteOn;
            }
            setAudioDelayConditions();
        }

        /// <summary>
        /// The ScreenSaver getter replaces _ScreenSaver from the item text on every read, so
        /// loadStructure does not use the value set here.
        /// </summary>
        private void ScreenSaveTime_SelectedItemChanged(object sender, EventArgs e)
        {
            int ind = ScreenSaveTime.SelectedIndex;
            if (ind > 4 && ind < 119) ind = ind + 5;
            if (ind > 114) ind = (ind - 114) * 60;
            _ScreenSaver = ind;
        }

        /// <summary>
        /// Revoking trim access also drops the modes that depend on it: trim control of the analog
        /// output, and both trim-controlled speaker modes, which fall back to 0. Granting access
        /// changes nothing else.
        /// </summary>
        private void btnTrim_Click(object sender, EventArgs e)
        {
            if (TrimMenuAccessAllowed)
            {
                TrimMenuAccessAllowed = false;
                if (_AnalogOutputTrimControlled)
                {
                    _AnalogOutputTrimControlled = false;
                    // AnalogOutputVisual below recomputes AnalogOutput from the flags, so volume
                    // plus trim (3) ends as 1 and trim alone ends as 0.
                    AnalogOutput = Convert.ToByte(1 + (_AnalogOutputVolumeControlled ? 1 : 0));
                }
                if (SpeakerHeadphones > 0)
                {
                    indWhenTrimScreen.BackColor = SpeakerHeadphoneOff;
                    indTrimControlled.BackColor = SpeakerHeadphoneOff;
                    SpeakerHeadphones = 0;
                }
                AnalogOutputVisual();
                SpeakerHeadPhoneVisual(SpeakerHeadphones);
            }
            else TrimMenuAccessAllowed = true;
        }

        private void btnMenuLock_Click(object sender, EventArgs e)
        {
            if (MenuLock) MenuLock = false; else MenuLock = true;
        }

        /// <summary>
        /// Writes the choice straight into _data, where the VolumeControlOptions property reads it.
        /// </summary>
        private void btnVolumeBalance_Click(object sender, EventArgs e)
        {
            _data.VolumeControlOptions = 0; indVolumeBalance.BackColor = VolumeControlOptionOnColor; indLeftRightVolume.BackColor = VolumeControlOptionOffColor;
        }

        private void btnLeftRightVolume_Click(object sender, EventArgs e)
        {
            _data.VolumeControlOptions = 1; indVolumeBalance.BackColor = VolumeControlOptionOffColor; indLeftRightVolume.BackColor = VolumeControlOptionOnColor;
        }

        /// <summary>
        /// Sets or clears only its own bit, so the single/multiple and mono channel choices stay
        /// independent within the same byte.
        /// </summary>
        private void btnApsSingle_Click(object sender, EventArgs e)
        {
            _data.PairSelectMode |= Convert.ToByte(tePairSelectModes.PSM_SINGLE_PAIR);

            indApsMultiple.BackColor = ApsInactiveBackColor;
            indApsSingle.BackColor = ApsActiveBackColor;
        }

        private void btnApsMultiple_Click(object sender, EventArgs e)
        {
            // Clearing uses the inverted mask, so the mono channel bit is preserved.
            _data.PairSelectMode &= (byte)~Convert.ToByte(tePairSelectModes.PSM_SINGLE_PAIR);

            indApsMultiple.BackColor = ApsActiveBackColor;
            indApsSingle.BackColor = ApsInactiveBackColor;
        }

        private void btnMcsEnable_Click(object sender, EventArgs e)
        {
            _data.PairSelectMode |= Convert.ToByte(tePairSelectModes.PSM_MONO_CHAN);

            indMcsDisable.BackColor = ApsInactiveBackColor;
            indMcsEnable.BackColor = ApsActiveBackColor;
        }

        private void btnMcsDisable_Click(object sender, EventArgs e)
        {
            _data.PairSelectMode &= (byte)~Convert.ToByte(tePairSelectModes.PSM_MONO_CHAN);

            indMcsDisable.BackColor = ApsActiveBackColor;
            indMcsEnable.BackColor = ApsInactiveBackColor;
        }

        /// <summary>
        /// Each setter also repaints and moves its list to "0 dB".
        /// </summary>
        private void btnToneFlat_Click( object sender, EventArgs e )
        {
            ToneLowCut   = teTcLowCut.TC_LOW_CUT_DISABLED;
            ToneTreble   = 0;
            ToneBass     = 0;

            ToneControlVisuals();
        }

        /// <summary>
        /// Writes the field directly, bypassing the ToneLowCut setter, so it repaints explicitly.
        /// </summary>
        private void btnLowCut_Click( object sender, EventArgs e )
        {
            if( teTcLowCut.TC_LOW_CUT_ENABLED == _ToneLowCut )
            {
                _ToneLowCut = teTcLowCut.TC_LOW_CUT_DISABLED;
            }
            else
            {
                _ToneLowCut = teTcLowCut.TC_LOW_CUT_ENABLED;
            }

            ToneControlVisuals();
        }

        /// <summary>
        /// Index n maps to 12 - 2n dB; for example, index 3 gives +6 dB.
        /// </summary>
        private void dmnUpDownToneBass_SelectedItemChanged( object sender, EventArgs e )
        {
            _ToneBass = ToneConvertSelectionIndexToDb((byte)dmnUpDownToneBass.SelectedIndex);

            ToneControlVisuals();
        }

        private void dmnUpDownToneTreble_SelectedItemChanged( object sender, EventArgs e )
        {
            _ToneTreble = ToneConvertSelectionIndexToDb((byte)dmnUpDownToneTreble.SelectedIndex);

            ToneControlVisuals();
        }

        #endregion

        #region on-screen displays
        /// <summary>
        /// Lights exactly one of the three indicators for 0, 1 or 2.
        /// </summary>
        private void SpeakerMuteVisual(int SpeakerMuteSelection)
        {
            if (SpeakerMuteSelection == 0) indMuteNever.BackColor = MuteOn; else indMuteNever.BackColor = MuteOff;
            if (SpeakerMuteSelection == 1) indMutePhones.BackColor = MuteOn; else indMutePhones.BackColor = MuteOff;
            if (SpeakerMuteSelection == 2) indMuteAlways.BackColor = MuteOn; else indMuteAlways.BackColor = MuteOff;
        }

        /// <summary>
        /// Enforces the flag rule and derives the code. With neither volume nor trim set, fixed is
        /// forced on; volume only gives 1, trim only gives 2, both give 3, and otherwise the code
        /// is 0.
        /// </summary>
        private void AnalogOutputVisual()
        {
            int value = 0;
            if (_AnalogOutputTrimControlled == false && _AnalogOutputVolumeControlled == false) _AnalogOutputFixed = true;

            if (_AnalogOutputTrimControlled == false && _AnalogOutputVolumeControlled == true) value = 1;
            if (_AnalogOutputTrimControlled == true && _AnalogOutputVolumeControlled == false) value = 2;
            if (_AnalogOutputTrimControlled == true && _AnalogOutputVolumeControlled == true) value = 3;
            AnalogOutput = Convert.ToByte(value);

            if (_AnalogOutputFixed == true)
            {
                indTrimSettingControlled.BackColor = OutputOff;
                indOutputControlled.BackColor = OutputOff;
                indOutputLineLevel.BackColor = OutputOn;
            }
            else  indOutputLineLevel.BackColor = OutputOff;
            if (_AnalogOutputVolumeControlled == true) indOutputControlled.BackColor = OutputOn; 
            else indOutputControlled.BackColor = OutputOff;
            if (_AnalogOutputTrimControlled == true) indTrimSettingControlled.BackColor = OutputOn;
            else indTrimSettingControlled.BackColor = OutputOff;
        }
        
        /// <summary>
        /// Same pattern as SpeakerMuteVisual, for speaker modes 0-2.
        /// </summary>
        private void SpeakerHeadPhoneVisual(int SpeakerHeadPhoneSelection)
        {
            if (SpeakerHeadPhoneSelection == 0) indNotTrimControlled.BackColor = SpeakerHeadphoneOn;
            else indNotTrimControlled.BackColor = SpeakerHeadphoneOff;

            if (SpeakerHeadPhoneSelection == 1) indTrimControlled.BackColor = SpeakerHeadphoneOn;
            else indTrimControlled.BackColor = SpeakerHeadphoneOff;

            if (SpeakerHeadPhoneSelection == 2) indWhenTrimScreen.BackColor = SpeakerHeadphoneOn;
            else indWhenTrimScreen.BackColor = SpeakerHeadphoneOff;
        }

        /// <summary>
        /// Mode 2 depends on the trim screen, so selecting it also grants trim access.
        /// </summary>
        private void WhenTrimScreen_Change()
        {
            SpeakerHeadphones = 2;
            SpeakerHeadPhoneVisual(SpeakerHeadphones);
            TrimMenuAccessAllowed = true;
        }

        /// <summary>
        /// Shows the minimum-delay warning when an enabled detector needs more delay than is
        /// selected: non-audio needs 4 ms and PA header needs 42 ms.
        /// </summary>
        private void setAudioDelayConditions()
        {
            int value = Delay;
            indMinDelay.Visible = false;
            if (PAHeader || NonAudio)
            {
                if (value < 4 && NonAudio == true)
                {
                    indMinDelay.Text = "Min. Recommended Delay = 4 ms";
                    indMinDelay.Visible = true;
                }

                // Checked second, so with both detectors on and the delay under 42 ms, the
                // stricter 42 ms text is the one shown.
                if (value < 42 && PAHeader == true)
                {
                    indMinDelay.Text = "Min. Recommended Delay = 42 ms";
                    indMinDelay.Visible = true;
                }
            }
        }

        /// <summary>
        /// Flat means low cut disabled and both treble and bass at 0 dB.
        /// </summary>
        private bool ToneControlIsFlat()
        {
            bool isFlat = true;

            isFlat &= ( teTcLowCut.TC_LOW_CUT_DISABLED == _ToneLowCut );
            isFlat &= ( 0 == _ToneTreble );
            isFlat &= ( 0 == _ToneBass );

            return isFlat;
        }

        /// <summary>
        /// When flat, the flat indicator lights and low cut is always dark. Otherwise the low-cut
        /// indicator follows the enum's numeric value, with zero meaning off.
        /// </summary>
        private void ToneControlVisuals()
        {
            if( ToneControlIsFlat() )
            {
                indToneFlat.BackColor = ToneFlatOnColor;
                indLowCut.BackColor = LowCutOffColor;
            }
            else
            {
                indToneFlat.BackColor = ToneFlatOffColor;

                if( 0 == (byte)_ToneLowCut )
                {
                    indLowCut.BackColor = LowCutOffColor;
                }
                else
                {
                    indLowCut.BackColor = LowCutOnColor;
                }
            }
        }

        /// <summary>
        /// Clamps to the list range -12..12 dB; for example, -20 becomes -12 and 15 becomes 12, and
        /// values in range pass unchanged.
        /// </summary>
        private sbyte ToneLimit( sbyte ToneRaw )
        {
            sbyte LimitedTone;
            bool toneCorrected = false;

            LimitedTone = ToneRaw ;

            if( -12 > ToneRaw )
            {
                LimitedTone = -12;
                toneCorrected = true;
            }

            if( 12 < ToneRaw )
            {
                LimitedTone = 12;
                toneCorrected = true;
            }

            return LimitedTone;
        }

        /// <summary>
        /// Matches the list order built in LoadToneTrebleAndBassValues: index 0 gives +12, 6 gives
        /// 0, and 12 gives -12.
        /// </summary>
        private sbyte ToneConvertSelectionIndexToDb( byte SelectionIndex )
        {
            return (sbyte)(12 - ( 2 * SelectionIndex ) );
        }

        /// <summary>
        /// Integer division maps even values exactly (-4 gives 8). Odd values truncate toward zero,
        /// so 5 gives 3 (+6 dB) and -5 gives 8 (-4 dB).
        /// </summary>
        private int ToneConvertDbToSelectionIndex( sbyte DbValue )
        {
            return (12 - DbValue) / 2;
        }

        #endregion
    }
}
