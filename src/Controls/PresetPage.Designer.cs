namespace AMP1_8_M.Controls {
    partial class PresetPage {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.PresetSaveGb = new System.Windows.Forms.GroupBox();
            this.PresetNameLabel = new System.Windows.Forms.Label();
            this.InputOnRecallLabel = new System.Windows.Forms.Label();
            this.SaveInstructionsTb = new System.Windows.Forms.TextBox();
            this.Sdi1label = new System.Windows.Forms.Label();
            this.PresetButtonLabel = new System.Windows.Forms.Label();
            this.Sdi2Label = new System.Windows.Forms.Label();
            this.PresetRecallGb = new System.Windows.Forms.GroupBox();
            this.RecallInstruxTb = new System.Windows.Forms.TextBox();
            this.PresetControlTb = new System.Windows.Forms.TextBox();
            this.PresetSaveGb.SuspendLayout();
            this.PresetRecallGb.SuspendLayout();
            this.SuspendLayout();
            // 
            // PresetSaveGb
            // 
            this.PresetSaveGb.Controls.Add(this.PresetNameLabel);
            this.PresetSaveGb.Controls.Add(this.InputOnRecallLabel);
            this.PresetSaveGb.Controls.Add(this.SaveInstructionsTb);
            this.PresetSaveGb.Controls.Add(this.Sdi1label);
            this.PresetSaveGb.Controls.Add(this.PresetButtonLabel);
            this.PresetSaveGb.Controls.Add(this.Sdi2Label);
            this.PresetSaveGb.Location = new System.Drawing.Point(8, 3);
            this.PresetSaveGb.Name = "PresetSaveGb";
            this.PresetSaveGb.Size = new System.Drawing.Size(447, 296);
            this.PresetSaveGb.TabIndex = 0;
            this.PresetSaveGb.TabStop = false;
            this.PresetSaveGb.Text = "Save";
            // 
            // PresetNameLabel
            // 
            this.PresetNameLabel.AutoSize = true;
            this.PresetNameLabel.Location = new System.Drawing.Point(260, 24);
            this.PresetNameLabel.Name = "PresetNameLabel";
            this.PresetNameLabel.Size = new System.Drawing.Size(68, 13);
            this.PresetNameLabel.TabIndex = 1;
            this.PresetNameLabel.Text = "Preset Name";
            this.PresetNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // InputOnRecallLabel
            // 
            this.InputOnRecallLabel.AutoSize = true;
            this.InputOnRecallLabel.Location = new System.Drawing.Point(92, 10);
            this.InputOnRecallLabel.Name = "InputOnRecallLabel";
            this.InputOnRecallLabel.Size = new System.Drawing.Size(79, 13);
            this.InputOnRecallLabel.TabIndex = 1;
            this.InputOnRecallLabel.Text = "Input on Recall";
            this.InputOnRecallLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SaveInstructionsTb
            // 
            this.SaveInstructionsTb.Location = new System.Drawing.Point(13, 232);
            this.SaveInstructionsTb.Multiline = true;
            this.SaveInstructionsTb.Name = "SaveInstructionsTb";
            this.SaveInstructionsTb.ReadOnly = true;
            this.SaveInstructionsTb.Size = new System.Drawing.Size(421, 59);
            this.SaveInstructionsTb.TabIndex = 2;
            this.SaveInstructionsTb.TabStop = false;
            this.SaveInstructionsTb.Text = "\r\nCreate your settings in the SDI 1 and SDI 2 tabs.\r\nClick a preset button to ent" +
                "er the name, select the SDI input,  and save the settings.";
            this.SaveInstructionsTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // Sdi1label
            // 
            this.Sdi1label.AutoSize = true;
            this.Sdi1label.Location = new System.Drawing.Point(94, 24);
            this.Sdi1label.Name = "Sdi1label";
            this.Sdi1label.Size = new System.Drawing.Size(34, 13);
            this.Sdi1label.TabIndex = 1;
            this.Sdi1label.Text = "SDI 1";
            this.Sdi1label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PresetButtonLabel
            // 
            this.PresetButtonLabel.AutoSize = true;
            this.PresetButtonLabel.Location = new System.Drawing.Point(17, 24);
            this.PresetButtonLabel.Name = "PresetButtonLabel";
            this.PresetButtonLabel.Size = new System.Drawing.Size(71, 13);
            this.PresetButtonLabel.TabIndex = 1;
            this.PresetButtonLabel.Text = "Preset Button";
            this.PresetButtonLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Sdi2Label
            // 
            this.Sdi2Label.AutoSize = true;
            this.Sdi2Label.Location = new System.Drawing.Point(130, 24);
            this.Sdi2Label.Name = "Sdi2Label";
            this.Sdi2Label.Size = new System.Drawing.Size(34, 13);
            this.Sdi2Label.TabIndex = 1;
            this.Sdi2Label.Text = "SDI 2";
            this.Sdi2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PresetRecallGb
            // 
            this.PresetRecallGb.Controls.Add(this.RecallInstruxTb);
            this.PresetRecallGb.Location = new System.Drawing.Point(461, 3);
            this.PresetRecallGb.Name = "PresetRecallGb";
            this.PresetRecallGb.Size = new System.Drawing.Size(377, 296);
            this.PresetRecallGb.TabIndex = 1;
            this.PresetRecallGb.TabStop = false;
            this.PresetRecallGb.Text = "Recall";
            // 
            // RecallInstruxTb
            // 
            this.RecallInstruxTb.Location = new System.Drawing.Point(15, 232);
            this.RecallInstruxTb.Multiline = true;
            this.RecallInstruxTb.Name = "RecallInstruxTb";
            this.RecallInstruxTb.ReadOnly = true;
            this.RecallInstruxTb.Size = new System.Drawing.Size(347, 59);
            this.RecallInstruxTb.TabIndex = 3;
            this.RecallInstruxTb.TabStop = false;
            this.RecallInstruxTb.Text = "\r\nClick one of the buttons above to recall a preset.  \r\nModify the settings in the" +
                " SDI tabs and resave as desired.";
            this.RecallInstruxTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PresetControlTb
            // 
            this.PresetControlTb.Location = new System.Drawing.Point(8, 312);
            this.PresetControlTb.Multiline = true;
            this.PresetControlTb.Name = "PresetControlTb";
            this.PresetControlTb.ReadOnly = true;
            this.PresetControlTb.Size = new System.Drawing.Size(830, 35);
            this.PresetControlTb.TabIndex = 4;
            this.PresetControlTb.TabStop = false;
            this.PresetControlTb.Text = "A preset contains all the settings available in the SDI 1 and SDI 2 tabs.\r\nAll oth" +
                "er settings are the same between presets.";
            this.PresetControlTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // PresetPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlDark;
            this.Controls.Add(this.PresetControlTb);
            this.Controls.Add(this.PresetRecallGb);
            this.Controls.Add(this.PresetSaveGb);
            this.Name = "PresetPage";
            this.Size = new System.Drawing.Size(846, 360);
            this.VisibleChanged += new System.EventHandler(this.PresetPage_VisibleChanged);
            this.PresetSaveGb.ResumeLayout(false);
            this.PresetSaveGb.PerformLayout();
            this.PresetRecallGb.ResumeLayout(false);
            this.PresetRecallGb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox PresetSaveGb;
        private System.Windows.Forms.GroupBox PresetRecallGb;
        private System.Windows.Forms.Label PresetNameLabel;
        private System.Windows.Forms.Label InputOnRecallLabel;
        private System.Windows.Forms.Label Sdi2Label;
        private System.Windows.Forms.Label Sdi1label;
        private System.Windows.Forms.Label PresetButtonLabel;
        private System.Windows.Forms.TextBox SaveInstructionsTb;
        private System.Windows.Forms.TextBox RecallInstruxTb;
        private System.Windows.Forms.TextBox PresetControlTb;
    }
}
