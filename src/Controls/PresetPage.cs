/*
 * Builds a preset page with one save row per preset and eight recall buttons, and moves SDI
 * settings between the two SDI tabs and a shared cUserSettings object. The owner must call
 * SetLoggerReference, SetSdiPageReferences and LoadPresetsPage before any button is clicked,
 * because the click handlers use those references without checks. Saving copies both tabs into the
 * settings and stores them under the chosen preset. Recalling loads a preset, or the defaults for
 * the last button, back into both tabs. After either action, ResyncPageWithData redraws the names
 * and recall-button states from the stored presets, and it also runs on every visibility change.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AMP1_8_M.Dialogs;

namespace AMP1_8_M.Controls {
    public partial class PresetPage : UserControl {
        private PresetStore[] presetStore = new PresetStore[Constants.NumPresets];
        /// <summary>
        /// Fixed at eight. Index 7 is the "Pair Default" button, which loads defaults rather than a
        /// stored preset.
        /// </summary>
        private Button[] recallButton = new Button[8];
        /// <summary>
        /// A single dialog is reused for every save, so its name and SDI 1 flag are set before each
        /// ShowDialog.
        /// </summary>
        private SavePreset SavePresetDlg = new SavePreset();
        private cUserSettings UserSettings;
        private SDISetup SdiSetup1;
        private SDISetup SdiSetup2;
        private LogFile Logging;

        public PresetPage() {
            InitializeComponent();
            CreatePresetSaveControls();
            CreatePresetRecallButtons();
        }
        public void SetLoggerReference(LogFile LoggingRef) {
            Logging = LoggingRef;
            }public void SetSdiPageReferences(SDISetup NewSdiSetup1, SDISetup NewSdiSetup2) {
            SdiSetup1 = NewSdiSetup1;SdiSetup2 = NewSdiSetup2;
        }
        /// <summary>
        /// Turns n into "n/n+1". Callers start at 1 and step by 2, giving "1/2", "3/4", "5/6" and
        /// so on.
        /// </summary>
        private string CreatePresetButtonText(int ButtonNumber) {
            string firstNumber = ButtonNumber.ToString();
            ButtonNumber++;
            return firstNumber + "/" + ButtonNumber.ToString();
        }

        private void EnableRecallButton(Button Rb) {
            Rb.Enabled = true;
            Rb.BackColor = SystemColors.ControlLight;
            Rb.UseVisualStyleBackColor = true;
            }private void DisableRecallButton(Button Rb) {
            Rb.Enabled = false;
            Rb.BackColor = SystemColors.ControlDark;
            Rb.UseVisualStyleBackColor = false;
            }private void CreatePresetRecallButtons() {
            // Lays out two columns of four buttons: indices 0-3 at x=70 and 4-7 at x=230. Each
            // column starts at y=50 and steps by 40, so index 5 lands at (230, 90).
            int tbWidth = 75;
            int tbHeight = 25;
            byte PresetButtonNumber = 0;
            int x = 70;
            int y = 50;
            Size ControlSize = new Size(tbWidth, tbHeight);
            byte ButtonNumber = 1;
            ToolTip tt = new ToolTip();
            PresetButtonNumber = 0;
            for (; PresetButtonNumber <= 7; PresetButtonNumber++) {
                if (4 == PresetButtonNumber) {
                    x = 230;
                    y = 50;
                }
                Button newButton = new Button();
                newButton.Location = new Point(x, y);
                newButton.Size = ControlSize;
                newButton.TabIndex = PresetButtonNumber;
                newButton.Text = CreatePresetButtonText(ButtonNumber);
                // Every button starts disabled, and ResyncPageWithData later enables those whose
                // preset holds data.
                DisableRecallButton(newButton);
                tt.SetToolTip(newButton, "Recall the settings from this preset into the SDI tabs.");
                // The index is stored as a boxed byte, so the handler's (byte) unboxing cast
                // matches it. Storing another type here would make the click throw.
                newButton.Tag = PresetButtonNumber;
                // newButton is declared inside the loop, so each handler reads its own button's
                // Tag.
                newButton.Click += delegate(Object sender, EventArgs e) {
                    PresetRecallBtn_Click(sender, e, (byte)newButton.Tag);
                };
                // The last button stays enabled with its own caption because it loads defaults,
                // not a stored preset.
                if (7 == PresetButtonNumber) {
                    EnableRecallButton(newButton);
                    newButton.Text = "Pair Default";
                    }PresetRecallGb.Controls.Add(newButton);
                recallButton[PresetButtonNumber] = newButton;
                ButtonNumber += 2;
                y+= 40;
            }}private void CreatePresetSaveControls() {
            byte PresetCount = 0;
            // Rows stack 25 pixels apart starting at y=40, so preset 2 sits at (16, 90).
            int y = 40;Size ControlSize = new Size(414, 27);
            byte ButtonNumber = 1;
            PresetCount = 0;
            for (; PresetCount < Constants.NumPresets; PresetCount++) {
                PresetStore NewPresetStore = new PresetStore();
                NewPresetStore.ButtonText = CreatePresetButtonText(ButtonNumber);
                // The handler reads PresetIndex when the button is clicked, so setting it just
                // below still takes effect.
                NewPresetStore.PresetSaveButton.Click += delegate(Object sender, EventArgs e) {
                    PresetSaveButton_Click(sender, e, NewPresetStore.PresetIndex);
                };
                NewPresetStore.PresetIndex = PresetCount;
                NewPresetStore.Location = new Point(16, y);
                NewPresetStore.Size = ControlSize;
                NewPresetStore.TabIndex = PresetCount;
                PresetSaveGb.Controls.Add(NewPresetStore);
                presetStore[PresetCount] = NewPresetStore;
                y += 25;ButtonNumber += 2;
            }}public void LoadPresetsPage(cUserSettings NewUserSettings) {
            // Until this runs, ResyncPageWithData does nothing and the click handlers cannot work.
            UserSettings = NewUserSettings;
            }public void GetUserSettingsOutOfSdiTabs() {
            // Pushes the current contents of both SDI tabs into the settings.
            UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_1, SdiSetup1.data); UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_2, SdiSetup2.data);
        }

        private void PresetRecallBtn_Click(Object sender, EventArgs e, byte PresetIndex) {
            bool Recall = true;
            // Only indices 0-7 map to recall buttons, and anything higher is ignored.
            if (PresetIndex > 7) {
                return;
            }GetUserSettingsOutOfSdiTabs();
            // Tab data is copied into the settings first, so the saved-in-a-preset check sees what
            // is on screen. The warning appears only when both tabs hold valid text; otherwise the
            // recall overwrites the tabs without asking.
            if (SettingsAreValid() && (!UserSettings.SdiTabDataIsSavedInAPreset())) {
                DialogResult result = MessageBox.Show("The data in the SDI 1 and 2 tabs have not been saved to a preset.  Are you sure you want to overwrite it?", "SDI Data Not Saved", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (DialogResult.OK != result) {
                    Recall = false;
                    }}
            if (Recall) {
                // Index 7 restores default SDI data instead of reading a preset slot.
                if (7 == PresetIndex) {
                    UserSettings.SetSdiDataToDefault();
                    }else {
                    UserSettings.RecallPreset(PresetIndex);} Logging.WriteToLog( "Recall Preset:" + PresetIndex.ToString());
                // Both tabs are reloaded from the settings after the recall, and then the page is
                // redrawn.
                SdiSetup1.loadSDIData(UserSettings.GetSdiData(teSdiInputs.SDI_INPUT_1));
                SdiSetup2.loadSDIData(UserSettings.GetSdiData(teSdiInputs.SDI_INPUT_2));
                ResyncPageWithData();
                }}private bool SettingsAreValid() {
            // True only when both SDI tabs report valid text.
            bool rVal = true; if (!SdiSetup1.hasValidText) {
                rVal = false;}
            if (!SdiSetup2.hasValidText) {rVal = false;}
            return (rVal);}

        private void PresetSaveButton_Click(Object sender, EventArgs e, byte PresetIndex) {
            bool Save = true;
            string PresetName = presetStore[PresetIndex].PresetName;
            Console.WriteLine("Save to preset: " + PresetIndex.ToString());
            if (!SettingsAreValid()) {
                cUtils.ShowSdiInvalidDataMessage();
                Save = false;
            }else if (UserSettings.PresetIsValid(PresetIndex)) {
                DialogResult result = MessageBox.Show("This preset already has data.  Do you want to overwrite it?", "", MessageBoxButtons.YesNo);
                if (DialogResult.No == result) {
                    Save = false;
                    }}
            if (Save) {
                // The page is disabled while the modal dialog is open and re-enabled whatever the
                // answer.
                this.Enabled = false;
                // A row showing the empty-slot name offers the default name in the dialog instead.
                if (Constants.PresetEmptyName == PresetName) {
                    PresetName = Constants.PresetDefaultName;
                    }SavePresetDlg.PresetName = PresetName;
                SavePresetDlg.Sdi1OnRecall = presetStore[PresetIndex].SelectSdi1OnRecall;
                if (DialogResult.OK != SavePresetDlg.ShowDialog(this)) {
                    Save = false;
                    }this.Enabled = true;
            }
            if (Save) {
                // Both tabs are copied into the settings right before SavePreset, which stores
                // them with the name and SDI 1 choice returned by the dialog.
                UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_1, SdiSetup1.data);
                UserSettings.SetSdiData(teSdiInputs.SDI_INPUT_2, SdiSetup2.data);
                UserSettings.SavePreset(PresetIndex, SavePresetDlg.PresetName, SavePresetDlg.Sdi1OnRecall);
                ResyncPageWithData();
                Logging.WriteToLog("Preset Saved:" + PresetIndex.ToString());}}

        private void ResyncPageWithData() {
            // Returns early until LoadPresetsPage has supplied settings, so visibility changes
            // before then do nothing.
            if (UserSettings == null) {
                return;}byte PresetCount = 0;
            PresetCount = 0;
            for (; PresetCount < Constants.NumPresets; PresetCount++) {
                PresetStore Ps = presetStore[PresetCount];
                Button Rb = recallButton[PresetCount];
                // A slot with data gets an enabled recall button and shows its stored name and SDI
                // 1 flag. An empty slot gets a disabled button, and its row is reset to the empty
                // name with SDI 1 selected.
                if (UserSettings.PresetIsValid(PresetCount)) {EnableRecallButton(Rb); Ps.PresetName = UserSettings.GetPresetName(PresetCount);
                    Ps.SelectSdi1OnRecall = UserSettings.Sdi1SelectedOnRecall(PresetCount);}
                else {DisableRecallButton(recallButton[PresetCount]);
                    Ps.PresetName = Constants.PresetEmptyName; Ps.SelectSdi1OnRecall = true;}}}
        /// <summary>
        /// Runs when the page is shown and when it is hidden, so the page is redrawn from the
        /// settings each time it appears.
        /// </summary>
        private void PresetPage_VisibleChanged(Object sender, EventArgs e) {ResyncPageWithData();
        }
    }
}
