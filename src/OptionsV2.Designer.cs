using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M
{
	partial class OptionsV2
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gbSpeakerMute = new System.Windows.Forms.GroupBox();
            this.btnMutePhones = new System.Windows.Forms.Button();
            this.indMutePhones = new System.Windows.Forms.Panel();
            this.btnMuteAlways = new System.Windows.Forms.Button();
            this.indMuteAlways = new System.Windows.Forms.Panel();
            this.btnMuteNever = new System.Windows.Forms.Button();
            this.indMuteNever = new System.Windows.Forms.Panel();
            this.gbAnalogOutput = new System.Windows.Forms.GroupBox();
            this.btnTrimSettingControlled = new System.Windows.Forms.Button();
            this.indTrimSettingControlled = new System.Windows.Forms.Panel();
            this.btnOutputLineLevel = new System.Windows.Forms.Button();
            this.indOutputLineLevel = new System.Windows.Forms.Panel();
            this.btnOutputControlled = new System.Windows.Forms.Button();
            this.indOutputControlled = new System.Windows.Forms.Panel();
            this.gbScreenBrightness = new System.Windows.Forms.GroupBox();
            this.ScreenSaveTime = new System.Windows.Forms.DomainUpDown();
            this.ScreenRightBrightness = new System.Windows.Forms.NumericUpDown();
            this.ScreenLeftBrightness = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbAudioMuting = new System.Windows.Forms.GroupBox();
            this.indMinDelay = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.AudioDelay = new System.Windows.Forms.DomainUpDown();
            this.indDelay = new System.Windows.Forms.Panel();
            this.btnNoDelay = new System.Windows.Forms.Button();
            this.indNoDelay = new System.Windows.Forms.Panel();
            this.btnPAHeader = new System.Windows.Forms.Button();
            this.indPA_Header = new System.Windows.Forms.Panel();
            this.btnNonAudio = new System.Windows.Forms.Button();
            this.indNonAudio = new System.Windows.Forms.Panel();
            this.gbFunctionsEnabled = new System.Windows.Forms.GroupBox();
            this.btnMenuLock = new System.Windows.Forms.Button();
            this.btnTrim = new System.Windows.Forms.Button();
            this.indTrimEnable = new System.Windows.Forms.Panel();
            this.indMenuLock = new System.Windows.Forms.Panel();
            this.gbSpeakersHeadphones = new System.Windows.Forms.GroupBox();
            this.btnWhenTrimScreen = new System.Windows.Forms.Button();
            this.indWhenTrimScreen = new System.Windows.Forms.Panel();
            this.btnNotTrimControlled = new System.Windows.Forms.Button();
            this.indNotTrimControlled = new System.Windows.Forms.Panel();
            this.btnTrimControlled = new System.Windows.Forms.Button();
            this.indTrimControlled = new System.Windows.Forms.Panel();
            this.indLeftRightVolume = new System.Windows.Forms.Panel();
            this.btnLeftRightVolume = new System.Windows.Forms.Button();
            this.indVolumeBalance = new System.Windows.Forms.Panel();
            this.btnVolumeBalance = new System.Windows.Forms.Button();
            this.gbVolumeControl = new System.Windows.Forms.GroupBox();
            this.gbAudioPairSelect = new System.Windows.Forms.GroupBox();
            this.btnApsMultiple = new System.Windows.Forms.Button();
            this.btnApsSingle = new System.Windows.Forms.Button();
            this.indApsSingle = new System.Windows.Forms.Panel();
            this.indApsMultiple = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnMcsDisable = new System.Windows.Forms.Button();
            this.btnMcsEnable = new System.Windows.Forms.Button();
            this.indMcsEnable = new System.Windows.Forms.Panel();
            this.indMcsDisable = new System.Windows.Forms.Panel();
            this.gbToneControl = new System.Windows.Forms.GroupBox();
            this.btnLowCut = new System.Windows.Forms.Button();
            this.indLowCut = new System.Windows.Forms.Panel();
            this.lTreble = new System.Windows.Forms.Label();
            this.dmnUpDownToneTreble = new System.Windows.Forms.DomainUpDown();
            this.lBass = new System.Windows.Forms.Label();
            this.dmnUpDownToneBass = new System.Windows.Forms.DomainUpDown();
            this.btnToneFlat = new System.Windows.Forms.Button();
            this.indToneFlat = new System.Windows.Forms.Panel();
            this.gbSpeakerMute.SuspendLayout();
            this.gbAnalogOutput.SuspendLayout();
            this.gbScreenBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenRightBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenLeftBrightness)).BeginInit();
            this.gbAudioMuting.SuspendLayout();
            this.gbFunctionsEnabled.SuspendLayout();
            this.gbSpeakersHeadphones.SuspendLayout();
            this.gbVolumeControl.SuspendLayout();
            this.gbAudioPairSelect.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbToneControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSpeakerMute
            // 
            this.gbSpeakerMute.Controls.Add(this.btnMutePhones);
            this.gbSpeakerMute.Controls.Add(this.indMutePhones);
            this.gbSpeakerMute.Controls.Add(this.btnMuteAlways);
            this.gbSpeakerMute.Controls.Add(this.indMuteAlways);
            this.gbSpeakerMute.Controls.Add(this.btnMuteNever);
            this.gbSpeakerMute.Controls.Add(this.indMuteNever);
            this.gbSpeakerMute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSpeakerMute.ForeColor = System.Drawing.Color.Black;
            this.gbSpeakerMute.Location = new System.Drawing.Point(281, 6);
            this.gbSpeakerMute.Name = "gbSpeakerMute";
            this.gbSpeakerMute.Size = new System.Drawing.Size(107, 128);
            this.gbSpeakerMute.TabIndex = 0;
            this.gbSpeakerMute.TabStop = false;
            this.gbSpeakerMute.Text = "Speaker Mute";
            // 
            // btnMutePhones
            // 
            this.btnMutePhones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMutePhones.ForeColor = System.Drawing.Color.Black;
            this.btnMutePhones.Location = new System.Drawing.Point(30, 50);
            this.btnMutePhones.Name = "btnMutePhones";
            this.btnMutePhones.Size = new System.Drawing.Size(52, 27);
            this.btnMutePhones.TabIndex = 1;
            this.btnMutePhones.Text = "Phones";
            this.btnMutePhones.UseVisualStyleBackColor = true;
            this.btnMutePhones.Click += new System.EventHandler(this.btnMutePhones_Click);
            // 
            // indMutePhones
            // 
            this.indMutePhones.BackColor = System.Drawing.Color.Magenta;
            this.indMutePhones.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMutePhones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMutePhones.Location = new System.Drawing.Point(14, 52);
            this.indMutePhones.Name = "indMutePhones";
            this.indMutePhones.Size = new System.Drawing.Size(12, 23);
            this.indMutePhones.TabIndex = 0;
            this.indMutePhones.Click += new System.EventHandler(this.btnMutePhones_Click);
            // 
            // btnMuteAlways
            // 
            this.btnMuteAlways.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMuteAlways.ForeColor = System.Drawing.Color.Black;
            this.btnMuteAlways.Location = new System.Drawing.Point(30, 83);
            this.btnMuteAlways.Name = "btnMuteAlways";
            this.btnMuteAlways.Size = new System.Drawing.Size(52, 27);
            this.btnMuteAlways.TabIndex = 2;
            this.btnMuteAlways.Text = "Always";
            this.btnMuteAlways.UseVisualStyleBackColor = true;
            this.btnMuteAlways.Click += new System.EventHandler(this.btnMuteAlways_Click);
            // 
            // indMuteAlways
            // 
            this.indMuteAlways.BackColor = System.Drawing.Color.Purple;
            this.indMuteAlways.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMuteAlways.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMuteAlways.Location = new System.Drawing.Point(14, 85);
            this.indMuteAlways.Name = "indMuteAlways";
            this.indMuteAlways.Size = new System.Drawing.Size(12, 23);
            this.indMuteAlways.TabIndex = 0;
            // 
            // btnMuteNever
            // 
            this.btnMuteNever.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMuteNever.ForeColor = System.Drawing.Color.Black;
            this.btnMuteNever.Location = new System.Drawing.Point(30, 18);
            this.btnMuteNever.Name = "btnMuteNever";
            this.btnMuteNever.Size = new System.Drawing.Size(52, 27);
            this.btnMuteNever.TabIndex = 0;
            this.btnMuteNever.Text = "Never";
            this.btnMuteNever.UseVisualStyleBackColor = true;
            this.btnMuteNever.Click += new System.EventHandler(this.btnMuteNever_Click);
            // 
            // indMuteNever
            // 
            this.indMuteNever.BackColor = System.Drawing.Color.Purple;
            this.indMuteNever.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMuteNever.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMuteNever.Location = new System.Drawing.Point(14, 20);
            this.indMuteNever.Name = "indMuteNever";
            this.indMuteNever.Size = new System.Drawing.Size(12, 23);
            this.indMuteNever.TabIndex = 0;
            // 
            // gbAnalogOutput
            // 
            this.gbAnalogOutput.Controls.Add(this.btnTrimSettingControlled);
            this.gbAnalogOutput.Controls.Add(this.indTrimSettingControlled);
            this.gbAnalogOutput.Controls.Add(this.btnOutputLineLevel);
            this.gbAnalogOutput.Controls.Add(this.indOutputLineLevel);
            this.gbAnalogOutput.Controls.Add(this.btnOutputControlled);
            this.gbAnalogOutput.Controls.Add(this.indOutputControlled);
            this.gbAnalogOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAnalogOutput.ForeColor = System.Drawing.Color.Black;
            this.gbAnalogOutput.Location = new System.Drawing.Point(280, 147);
            this.gbAnalogOutput.Name = "gbAnalogOutput";
            this.gbAnalogOutput.Size = new System.Drawing.Size(206, 136);
            this.gbAnalogOutput.TabIndex = 4;
            this.gbAnalogOutput.TabStop = false;
            this.gbAnalogOutput.Text = "Analog Output";
            // 
            // btnTrimSettingControlled
            // 
            this.btnTrimSettingControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrimSettingControlled.ForeColor = System.Drawing.Color.Black;
            this.btnTrimSettingControlled.Location = new System.Drawing.Point(34, 88);
            this.btnTrimSettingControlled.Name = "btnTrimSettingControlled";
            this.btnTrimSettingControlled.Size = new System.Drawing.Size(155, 27);
            this.btnTrimSettingControlled.TabIndex = 2;
            this.btnTrimSettingControlled.Text = "Trim Setting Controlled";
            this.btnTrimSettingControlled.UseVisualStyleBackColor = true;
            this.btnTrimSettingControlled.Click += new System.EventHandler(this.btnTrimSettingControlled_Click);
            // 
            // indTrimSettingControlled
            // 
            this.indTrimSettingControlled.BackColor = System.Drawing.Color.Green;
            this.indTrimSettingControlled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indTrimSettingControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indTrimSettingControlled.Location = new System.Drawing.Point(18, 90);
            this.indTrimSettingControlled.Name = "indTrimSettingControlled";
            this.indTrimSettingControlled.Size = new System.Drawing.Size(12, 23);
            this.indTrimSettingControlled.TabIndex = 6;
            // 
            // btnOutputLineLevel
            // 
            this.btnOutputLineLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOutputLineLevel.ForeColor = System.Drawing.Color.Black;
            this.btnOutputLineLevel.Location = new System.Drawing.Point(34, 22);
            this.btnOutputLineLevel.Name = "btnOutputLineLevel";
            this.btnOutputLineLevel.Size = new System.Drawing.Size(155, 27);
            this.btnOutputLineLevel.TabIndex = 0;
            this.btnOutputLineLevel.Text = "Fixed Line Level";
            this.btnOutputLineLevel.UseVisualStyleBackColor = true;
            this.btnOutputLineLevel.Click += new System.EventHandler(this.btnOutputLineLevel_Click);
            // 
            // indOutputLineLevel
            // 
            this.indOutputLineLevel.BackColor = System.Drawing.Color.Lime;
            this.indOutputLineLevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indOutputLineLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indOutputLineLevel.Location = new System.Drawing.Point(18, 24);
            this.indOutputLineLevel.Name = "indOutputLineLevel";
            this.indOutputLineLevel.Size = new System.Drawing.Size(12, 23);
            this.indOutputLineLevel.TabIndex = 0;
            // 
            // btnOutputControlled
            // 
            this.btnOutputControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOutputControlled.ForeColor = System.Drawing.Color.Black;
            this.btnOutputControlled.Location = new System.Drawing.Point(34, 56);
            this.btnOutputControlled.Name = "btnOutputControlled";
            this.btnOutputControlled.Size = new System.Drawing.Size(155, 27);
            this.btnOutputControlled.TabIndex = 1;
            this.btnOutputControlled.Text = "Volume/Balance Controlled";
            this.btnOutputControlled.UseVisualStyleBackColor = true;
            this.btnOutputControlled.Click += new System.EventHandler(this.btnOutputControlled_Click);
            // 
            // indOutputControlled
            // 
            this.indOutputControlled.BackColor = System.Drawing.Color.Green;
            this.indOutputControlled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indOutputControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indOutputControlled.Location = new System.Drawing.Point(18, 58);
            this.indOutputControlled.Name = "indOutputControlled";
            this.indOutputControlled.Size = new System.Drawing.Size(12, 23);
            this.indOutputControlled.TabIndex = 0;
            // 
            // gbScreenBrightness
            // 
            this.gbScreenBrightness.Controls.Add(this.ScreenSaveTime);
            this.gbScreenBrightness.Controls.Add(this.ScreenRightBrightness);
            this.gbScreenBrightness.Controls.Add(this.ScreenLeftBrightness);
            this.gbScreenBrightness.Controls.Add(this.label4);
            this.gbScreenBrightness.Controls.Add(this.label3);
            this.gbScreenBrightness.Controls.Add(this.label2);
            this.gbScreenBrightness.Controls.Add(this.label1);
            this.gbScreenBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbScreenBrightness.ForeColor = System.Drawing.Color.Black;
            this.gbScreenBrightness.Location = new System.Drawing.Point(724, 6);
            this.gbScreenBrightness.Name = "gbScreenBrightness";
            this.gbScreenBrightness.Size = new System.Drawing.Size(131, 128);
            this.gbScreenBrightness.TabIndex = 3;
            this.gbScreenBrightness.TabStop = false;
            this.gbScreenBrightness.Text = "Screen Brightness";
            // 
            // ScreenSaveTime
            // 
            this.ScreenSaveTime.BackColor = System.Drawing.SystemColors.Window;
            this.ScreenSaveTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScreenSaveTime.ForeColor = System.Drawing.Color.Black;
            this.ScreenSaveTime.Location = new System.Drawing.Point(50, 88);
            this.ScreenSaveTime.Name = "ScreenSaveTime";
            this.ScreenSaveTime.ReadOnly = true;
            this.ScreenSaveTime.Size = new System.Drawing.Size(70, 20);
            this.ScreenSaveTime.TabIndex = 2;
            this.ScreenSaveTime.SelectedItemChanged += new System.EventHandler(this.ScreenSaveTime_SelectedItemChanged);
            // 
            // ScreenRightBrightness
            // 
            this.ScreenRightBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScreenRightBrightness.ForeColor = System.Drawing.Color.Black;
            this.ScreenRightBrightness.Location = new System.Drawing.Point(50, 45);
            this.ScreenRightBrightness.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.ScreenRightBrightness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ScreenRightBrightness.Name = "ScreenRightBrightness";
            this.ScreenRightBrightness.Size = new System.Drawing.Size(70, 20);
            this.ScreenRightBrightness.TabIndex = 1;
            this.ScreenRightBrightness.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            // 
            // ScreenLeftBrightness
            // 
            this.ScreenLeftBrightness.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ScreenLeftBrightness.ForeColor = System.Drawing.Color.Black;
            this.ScreenLeftBrightness.Location = new System.Drawing.Point(50, 19);
            this.ScreenLeftBrightness.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.ScreenLeftBrightness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ScreenLeftBrightness.Name = "ScreenLeftBrightness";
            this.ScreenLeftBrightness.Size = new System.Drawing.Size(70, 20);
            this.ScreenLeftBrightness.TabIndex = 0;
            this.ScreenLeftBrightness.Value = new decimal(new int[] {
            22,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(11, 98);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Saver";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Screen";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(14, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Right";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(21, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Left";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // gbAudioMuting
            // 
            this.gbAudioMuting.Controls.Add(this.indMinDelay);
            this.gbAudioMuting.Controls.Add(this.label5);
            this.gbAudioMuting.Controls.Add(this.AudioDelay);
            this.gbAudioMuting.Controls.Add(this.indDelay);
            this.gbAudioMuting.Controls.Add(this.btnNoDelay);
            this.gbAudioMuting.Controls.Add(this.indNoDelay);
            this.gbAudioMuting.Controls.Add(this.btnPAHeader);
            this.gbAudioMuting.Controls.Add(this.indPA_Header);
            this.gbAudioMuting.Controls.Add(this.btnNonAudio);
            this.gbAudioMuting.Controls.Add(this.indNonAudio);
            this.gbAudioMuting.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAudioMuting.ForeColor = System.Drawing.Color.Black;
            this.gbAudioMuting.Location = new System.Drawing.Point(516, 6);
            this.gbAudioMuting.Name = "gbAudioMuting";
            this.gbAudioMuting.Size = new System.Drawing.Size(208, 128);
            this.gbAudioMuting.TabIndex = 2;
            this.gbAudioMuting.TabStop = false;
            this.gbAudioMuting.Text = "Audio Muting";
            // 
            // indMinDelay
            // 
            this.indMinDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.indMinDelay.ForeColor = System.Drawing.Color.Crimson;
            this.indMinDelay.Location = new System.Drawing.Point(8, 102);
            this.indMinDelay.Name = "indMinDelay";
            this.indMinDelay.Size = new System.Drawing.Size(192, 20);
            this.indMinDelay.TabIndex = 14;
            this.indMinDelay.Text = "Minimum Delay = {0} ms";
            this.indMinDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.indMinDelay.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(10, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Dolby Detection";
            // 
            // AudioDelay
            // 
            this.AudioDelay.BackColor = System.Drawing.SystemColors.Window;
            this.AudioDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AudioDelay.ForeColor = System.Drawing.Color.Black;
            this.AudioDelay.Location = new System.Drawing.Point(125, 74);
            this.AudioDelay.Name = "AudioDelay";
            this.AudioDelay.ReadOnly = true;
            this.AudioDelay.Size = new System.Drawing.Size(75, 20);
            this.AudioDelay.TabIndex = 3;
            this.AudioDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.AudioDelay.SelectedItemChanged += new System.EventHandler(this.AudioDelay_SelectedItemChanged);
            this.AudioDelay.Enter += new System.EventHandler(this.AudioDelay_Enter);
            // 
            // indDelay
            // 
            this.indDelay.BackColor = System.Drawing.Color.Navy;
            this.indDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indDelay.Location = new System.Drawing.Point(109, 73);
            this.indDelay.Name = "indDelay";
            this.indDelay.Size = new System.Drawing.Size(12, 23);
            this.indDelay.TabIndex = 4;
            // 
            // btnNoDelay
            // 
            this.btnNoDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNoDelay.ForeColor = System.Drawing.Color.Black;
            this.btnNoDelay.Location = new System.Drawing.Point(125, 39);
            this.btnNoDelay.Name = "btnNoDelay";
            this.btnNoDelay.Size = new System.Drawing.Size(75, 27);
            this.btnNoDelay.TabIndex = 2;
            this.btnNoDelay.Text = "No Delay";
            this.btnNoDelay.UseVisualStyleBackColor = true;
            this.btnNoDelay.Click += new System.EventHandler(this.btnNoDelay_Click);
            // 
            // indNoDelay
            // 
            this.indNoDelay.BackColor = System.Drawing.Color.Navy;
            this.indNoDelay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indNoDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indNoDelay.Location = new System.Drawing.Point(109, 41);
            this.indNoDelay.Name = "indNoDelay";
            this.indNoDelay.Size = new System.Drawing.Size(12, 23);
            this.indNoDelay.TabIndex = 6;
            // 
            // btnPAHeader
            // 
            this.btnPAHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPAHeader.ForeColor = System.Drawing.Color.Black;
            this.btnPAHeader.Location = new System.Drawing.Point(24, 71);
            this.btnPAHeader.Name = "btnPAHeader";
            this.btnPAHeader.Size = new System.Drawing.Size(75, 27);
            this.btnPAHeader.TabIndex = 1;
            this.btnPAHeader.Text = "PA-Header";
            this.btnPAHeader.UseVisualStyleBackColor = true;
            this.btnPAHeader.Click += new System.EventHandler(this.btnPAHeader_Click);
            // 
            // indPA_Header
            // 
            this.indPA_Header.BackColor = System.Drawing.Color.Navy;
            this.indPA_Header.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indPA_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indPA_Header.Location = new System.Drawing.Point(8, 73);
            this.indPA_Header.Name = "indPA_Header";
            this.indPA_Header.Size = new System.Drawing.Size(12, 23);
            this.indPA_Header.TabIndex = 0;
            // 
            // btnNonAudio
            // 
            this.btnNonAudio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNonAudio.ForeColor = System.Drawing.Color.Black;
            this.btnNonAudio.Location = new System.Drawing.Point(24, 39);
            this.btnNonAudio.Name = "btnNonAudio";
            this.btnNonAudio.Size = new System.Drawing.Size(75, 27);
            this.btnNonAudio.TabIndex = 0;
            this.btnNonAudio.Text = "Non-Audio";
            this.btnNonAudio.UseVisualStyleBackColor = true;
            this.btnNonAudio.Click += new System.EventHandler(this.btnNonAudio_Click);
            // 
            // indNonAudio
            // 
            this.indNonAudio.BackColor = System.Drawing.Color.Navy;
            this.indNonAudio.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indNonAudio.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indNonAudio.Location = new System.Drawing.Point(8, 41);
            this.indNonAudio.Name = "indNonAudio";
            this.indNonAudio.Size = new System.Drawing.Size(12, 23);
            this.indNonAudio.TabIndex = 0;
            // 
            // gbFunctionsEnabled
            // 
            this.gbFunctionsEnabled.Controls.Add(this.btnMenuLock);
            this.gbFunctionsEnabled.Controls.Add(this.btnTrim);
            this.gbFunctionsEnabled.Controls.Add(this.indTrimEnable);
            this.gbFunctionsEnabled.Controls.Add(this.indMenuLock);
            this.gbFunctionsEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbFunctionsEnabled.ForeColor = System.Drawing.Color.Black;
            this.gbFunctionsEnabled.Location = new System.Drawing.Point(591, 289);
            this.gbFunctionsEnabled.Name = "gbFunctionsEnabled";
            this.gbFunctionsEnabled.Size = new System.Drawing.Size(259, 58);
            this.gbFunctionsEnabled.TabIndex = 9;
            this.gbFunctionsEnabled.TabStop = false;
            this.gbFunctionsEnabled.Text = "Functions Enabled";
            // 
            // btnMenuLock
            // 
            this.btnMenuLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMenuLock.ForeColor = System.Drawing.Color.Black;
            this.btnMenuLock.Location = new System.Drawing.Point(156, 25);
            this.btnMenuLock.Name = "btnMenuLock";
            this.btnMenuLock.Size = new System.Drawing.Size(94, 27);
            this.btnMenuLock.TabIndex = 1;
            this.btnMenuLock.Text = "Menu System";
            this.btnMenuLock.UseVisualStyleBackColor = true;
            this.btnMenuLock.Click += new System.EventHandler(this.btnMenuLock_Click);
            // 
            // btnTrim
            // 
            this.btnTrim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrim.ForeColor = System.Drawing.Color.Black;
            this.btnTrim.Location = new System.Drawing.Point(24, 25);
            this.btnTrim.Name = "btnTrim";
            this.btnTrim.Size = new System.Drawing.Size(94, 27);
            this.btnTrim.TabIndex = 0;
            this.btnTrim.Text = "Trim Screen";
            this.btnTrim.UseVisualStyleBackColor = true;
            this.btnTrim.Click += new System.EventHandler(this.btnTrim_Click);
            // 
            // indTrimEnable
            // 
            this.indTrimEnable.BackColor = System.Drawing.Color.Olive;
            this.indTrimEnable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indTrimEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indTrimEnable.Location = new System.Drawing.Point(8, 27);
            this.indTrimEnable.Name = "indTrimEnable";
            this.indTrimEnable.Size = new System.Drawing.Size(12, 23);
            this.indTrimEnable.TabIndex = 3;
            // 
            // indMenuLock
            // 
            this.indMenuLock.BackColor = System.Drawing.Color.Olive;
            this.indMenuLock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMenuLock.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMenuLock.Location = new System.Drawing.Point(140, 27);
            this.indMenuLock.Name = "indMenuLock";
            this.indMenuLock.Size = new System.Drawing.Size(12, 23);
            this.indMenuLock.TabIndex = 0;
            // 
            // gbSpeakersHeadphones
            // 
            this.gbSpeakersHeadphones.Controls.Add(this.btnWhenTrimScreen);
            this.gbSpeakersHeadphones.Controls.Add(this.indWhenTrimScreen);
            this.gbSpeakersHeadphones.Controls.Add(this.btnNotTrimControlled);
            this.gbSpeakersHeadphones.Controls.Add(this.indNotTrimControlled);
            this.gbSpeakersHeadphones.Controls.Add(this.btnTrimControlled);
            this.gbSpeakersHeadphones.Controls.Add(this.indTrimControlled);
            this.gbSpeakersHeadphones.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbSpeakersHeadphones.ForeColor = System.Drawing.Color.Black;
            this.gbSpeakersHeadphones.Location = new System.Drawing.Point(499, 147);
            this.gbSpeakersHeadphones.Name = "gbSpeakersHeadphones";
            this.gbSpeakersHeadphones.Size = new System.Drawing.Size(203, 136);
            this.gbSpeakersHeadphones.TabIndex = 5;
            this.gbSpeakersHeadphones.TabStop = false;
            this.gbSpeakersHeadphones.Text = "Speakers/Headphones";
            // 
            // btnWhenTrimScreen
            // 
            this.btnWhenTrimScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnWhenTrimScreen.ForeColor = System.Drawing.Color.Black;
            this.btnWhenTrimScreen.Location = new System.Drawing.Point(30, 88);
            this.btnWhenTrimScreen.Name = "btnWhenTrimScreen";
            this.btnWhenTrimScreen.Size = new System.Drawing.Size(155, 27);
            this.btnWhenTrimScreen.TabIndex = 2;
            this.btnWhenTrimScreen.Text = "Only When in Trim Screen";
            this.btnWhenTrimScreen.UseVisualStyleBackColor = true;
            this.btnWhenTrimScreen.Click += new System.EventHandler(this.btnWhenTrimScreen_Click);
            // 
            // indWhenTrimScreen
            // 
            this.indWhenTrimScreen.BackColor = System.Drawing.Color.Maroon;
            this.indWhenTrimScreen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indWhenTrimScreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indWhenTrimScreen.Location = new System.Drawing.Point(14, 90);
            this.indWhenTrimScreen.Name = "indWhenTrimScreen";
            this.indWhenTrimScreen.Size = new System.Drawing.Size(12, 23);
            this.indWhenTrimScreen.TabIndex = 6;
            // 
            // btnNotTrimControlled
            // 
            this.btnNotTrimControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNotTrimControlled.ForeColor = System.Drawing.Color.Black;
            this.btnNotTrimControlled.Location = new System.Drawing.Point(30, 22);
            this.btnNotTrimControlled.Name = "btnNotTrimControlled";
            this.btnNotTrimControlled.Size = new System.Drawing.Size(155, 27);
            this.btnNotTrimControlled.TabIndex = 0;
            this.btnNotTrimControlled.Text = "Not Trim Controlled";
            this.btnNotTrimControlled.UseVisualStyleBackColor = true;
            this.btnNotTrimControlled.Click += new System.EventHandler(this.btnNotTrimControlled_Click);
            // 
            // indNotTrimControlled
            // 
            this.indNotTrimControlled.BackColor = System.Drawing.Color.Orange;
            this.indNotTrimControlled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indNotTrimControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indNotTrimControlled.Location = new System.Drawing.Point(14, 24);
            this.indNotTrimControlled.Name = "indNotTrimControlled";
            this.indNotTrimControlled.Size = new System.Drawing.Size(12, 23);
            this.indNotTrimControlled.TabIndex = 0;
            // 
            // btnTrimControlled
            // 
            this.btnTrimControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTrimControlled.ForeColor = System.Drawing.Color.Black;
            this.btnTrimControlled.Location = new System.Drawing.Point(30, 56);
            this.btnTrimControlled.Name = "btnTrimControlled";
            this.btnTrimControlled.Size = new System.Drawing.Size(155, 27);
            this.btnTrimControlled.TabIndex = 1;
            this.btnTrimControlled.Text = "Always Trim Controlled";
            this.btnTrimControlled.UseVisualStyleBackColor = true;
            this.btnTrimControlled.Click += new System.EventHandler(this.btnTrimControlled_Click);
            // 
            // indTrimControlled
            // 
            this.indTrimControlled.BackColor = System.Drawing.Color.Maroon;
            this.indTrimControlled.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indTrimControlled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indTrimControlled.Location = new System.Drawing.Point(14, 58);
            this.indTrimControlled.Name = "indTrimControlled";
            this.indTrimControlled.Size = new System.Drawing.Size(12, 23);
            this.indTrimControlled.TabIndex = 0;
            // 
            // indLeftRightVolume
            // 
            this.indLeftRightVolume.BackColor = System.Drawing.Color.Green;
            this.indLeftRightVolume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indLeftRightVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indLeftRightVolume.Location = new System.Drawing.Point(6, 76);
            this.indLeftRightVolume.Name = "indLeftRightVolume";
            this.indLeftRightVolume.Size = new System.Drawing.Size(12, 23);
            this.indLeftRightVolume.TabIndex = 6;
            // 
            // btnLeftRightVolume
            // 
            this.btnLeftRightVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftRightVolume.ForeColor = System.Drawing.Color.Black;
            this.btnLeftRightVolume.Location = new System.Drawing.Point(22, 74);
            this.btnLeftRightVolume.Name = "btnLeftRightVolume";
            this.btnLeftRightVolume.Size = new System.Drawing.Size(109, 27);
            this.btnLeftRightVolume.TabIndex = 1;
            this.btnLeftRightVolume.Text = "Left / Right Volume";
            this.btnLeftRightVolume.UseVisualStyleBackColor = true;
            this.btnLeftRightVolume.Click += new System.EventHandler(this.btnLeftRightVolume_Click);
            // 
            // indVolumeBalance
            // 
            this.indVolumeBalance.BackColor = System.Drawing.Color.Lime;
            this.indVolumeBalance.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indVolumeBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indVolumeBalance.Location = new System.Drawing.Point(6, 37);
            this.indVolumeBalance.Name = "indVolumeBalance";
            this.indVolumeBalance.Size = new System.Drawing.Size(12, 23);
            this.indVolumeBalance.TabIndex = 7;
            // 
            // btnVolumeBalance
            // 
            this.btnVolumeBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnVolumeBalance.ForeColor = System.Drawing.Color.Black;
            this.btnVolumeBalance.Location = new System.Drawing.Point(22, 35);
            this.btnVolumeBalance.Name = "btnVolumeBalance";
            this.btnVolumeBalance.Size = new System.Drawing.Size(109, 27);
            this.btnVolumeBalance.TabIndex = 0;
            this.btnVolumeBalance.Text = "Volume / Balance";
            this.btnVolumeBalance.UseVisualStyleBackColor = true;
            this.btnVolumeBalance.Click += new System.EventHandler(this.btnVolumeBalance_Click);
            // 
            // gbVolumeControl
            // 
            this.gbVolumeControl.Controls.Add(this.indLeftRightVolume);
            this.gbVolumeControl.Controls.Add(this.btnVolumeBalance);
            this.gbVolumeControl.Controls.Add(this.indVolumeBalance);
            this.gbVolumeControl.Controls.Add(this.btnLeftRightVolume);
            this.gbVolumeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbVolumeControl.ForeColor = System.Drawing.Color.Black;
            this.gbVolumeControl.Location = new System.Drawing.Point(714, 147);
            this.gbVolumeControl.Name = "gbVolumeControl";
            this.gbVolumeControl.Size = new System.Drawing.Size(139, 136);
            this.gbVolumeControl.TabIndex = 6;
            this.gbVolumeControl.TabStop = false;
            this.gbVolumeControl.Text = "Volume Control";
            // 
            // gbAudioPairSelect
            // 
            this.gbAudioPairSelect.Controls.Add(this.btnApsMultiple);
            this.gbAudioPairSelect.Controls.Add(this.btnApsSingle);
            this.gbAudioPairSelect.Controls.Add(this.indApsSingle);
            this.gbAudioPairSelect.Controls.Add(this.indApsMultiple);
            this.gbAudioPairSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbAudioPairSelect.ForeColor = System.Drawing.Color.Black;
            this.gbAudioPairSelect.Location = new System.Drawing.Point(16, 289);
            this.gbAudioPairSelect.Name = "gbAudioPairSelect";
            this.gbAudioPairSelect.Size = new System.Drawing.Size(262, 58);
            this.gbAudioPairSelect.TabIndex = 7;
            this.gbAudioPairSelect.TabStop = false;
            this.gbAudioPairSelect.Text = "Audio Pair Select";
            // 
            // btnApsMultiple
            // 
            this.btnApsMultiple.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApsMultiple.ForeColor = System.Drawing.Color.Black;
            this.btnApsMultiple.Location = new System.Drawing.Point(156, 25);
            this.btnApsMultiple.Name = "btnApsMultiple";
            this.btnApsMultiple.Size = new System.Drawing.Size(94, 27);
            this.btnApsMultiple.TabIndex = 1;
            this.btnApsMultiple.Text = "Multiple";
            this.btnApsMultiple.UseVisualStyleBackColor = true;
            this.btnApsMultiple.Click += new System.EventHandler(this.btnApsMultiple_Click);
            // 
            // btnApsSingle
            // 
            this.btnApsSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApsSingle.ForeColor = System.Drawing.Color.Black;
            this.btnApsSingle.Location = new System.Drawing.Point(24, 25);
            this.btnApsSingle.Name = "btnApsSingle";
            this.btnApsSingle.Size = new System.Drawing.Size(94, 27);
            this.btnApsSingle.TabIndex = 0;
            this.btnApsSingle.Text = "Single";
            this.btnApsSingle.UseVisualStyleBackColor = true;
            this.btnApsSingle.Click += new System.EventHandler(this.btnApsSingle_Click);
            // 
            // indApsSingle
            // 
            this.indApsSingle.BackColor = System.Drawing.Color.Green;
            this.indApsSingle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indApsSingle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indApsSingle.Location = new System.Drawing.Point(8, 27);
            this.indApsSingle.Name = "indApsSingle";
            this.indApsSingle.Size = new System.Drawing.Size(12, 23);
            this.indApsSingle.TabIndex = 3;
            // 
            // indApsMultiple
            // 
            this.indApsMultiple.BackColor = System.Drawing.Color.Lime;
            this.indApsMultiple.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indApsMultiple.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indApsMultiple.Location = new System.Drawing.Point(140, 27);
            this.indApsMultiple.Name = "indApsMultiple";
            this.indApsMultiple.Size = new System.Drawing.Size(12, 23);
            this.indApsMultiple.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnMcsDisable);
            this.groupBox1.Controls.Add(this.btnMcsEnable);
            this.groupBox1.Controls.Add(this.indMcsEnable);
            this.groupBox1.Controls.Add(this.indMcsDisable);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(303, 289);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(262, 58);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Mono Channel Select";
            // 
            // btnMcsDisable
            // 
            this.btnMcsDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMcsDisable.ForeColor = System.Drawing.Color.Black;
            this.btnMcsDisable.Location = new System.Drawing.Point(156, 25);
            this.btnMcsDisable.Name = "btnMcsDisable";
            this.btnMcsDisable.Size = new System.Drawing.Size(94, 27);
            this.btnMcsDisable.TabIndex = 1;
            this.btnMcsDisable.Text = "Disable";
            this.btnMcsDisable.UseVisualStyleBackColor = true;
            this.btnMcsDisable.Click += new System.EventHandler(this.btnMcsDisable_Click);
            // 
            // btnMcsEnable
            // 
            this.btnMcsEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMcsEnable.ForeColor = System.Drawing.Color.Black;
            this.btnMcsEnable.Location = new System.Drawing.Point(24, 25);
            this.btnMcsEnable.Name = "btnMcsEnable";
            this.btnMcsEnable.Size = new System.Drawing.Size(94, 27);
            this.btnMcsEnable.TabIndex = 0;
            this.btnMcsEnable.Text = "Enable";
            this.btnMcsEnable.UseVisualStyleBackColor = true;
            this.btnMcsEnable.Click += new System.EventHandler(this.btnMcsEnable_Click);
            // 
            // indMcsEnable
            // 
            this.indMcsEnable.BackColor = System.Drawing.Color.Green;
            this.indMcsEnable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMcsEnable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMcsEnable.Location = new System.Drawing.Point(8, 27);
            this.indMcsEnable.Name = "indMcsEnable";
            this.indMcsEnable.Size = new System.Drawing.Size(12, 23);
            this.indMcsEnable.TabIndex = 3;
            // 
            // indMcsDisable
            // 
            this.indMcsDisable.BackColor = System.Drawing.Color.Lime;
            this.indMcsDisable.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indMcsDisable.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indMcsDisable.Location = new System.Drawing.Point(140, 27);
            this.indMcsDisable.Name = "indMcsDisable";
            this.indMcsDisable.Size = new System.Drawing.Size(12, 23);
            this.indMcsDisable.TabIndex = 0;
            // 
            // gbToneControl
            // 
            this.gbToneControl.Controls.Add(this.btnLowCut);
            this.gbToneControl.Controls.Add(this.indLowCut);
            this.gbToneControl.Controls.Add(this.lTreble);
            this.gbToneControl.Controls.Add(this.dmnUpDownToneTreble);
            this.gbToneControl.Controls.Add(this.lBass);
            this.gbToneControl.Controls.Add(this.dmnUpDownToneBass);
            this.gbToneControl.Controls.Add(this.btnToneFlat);
            this.gbToneControl.Controls.Add(this.indToneFlat);
            this.gbToneControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbToneControl.ForeColor = System.Drawing.Color.Black;
            this.gbToneControl.Location = new System.Drawing.Point(388, 6);
            this.gbToneControl.Name = "gbToneControl";
            this.gbToneControl.Size = new System.Drawing.Size(128, 128);
            this.gbToneControl.TabIndex = 1;
            this.gbToneControl.TabStop = false;
            this.gbToneControl.Text = "Tone Controls";
            // 
            // btnLowCut
            // 
            this.btnLowCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLowCut.ForeColor = System.Drawing.Color.Black;
            this.btnLowCut.Location = new System.Drawing.Point(44, 43);
            this.btnLowCut.Name = "btnLowCut";
            this.btnLowCut.Size = new System.Drawing.Size(57, 27);
            this.btnLowCut.TabIndex = 1;
            this.btnLowCut.Text = "Low Cut";
            this.btnLowCut.UseVisualStyleBackColor = true;
            this.btnLowCut.Click += new System.EventHandler(this.btnLowCut_Click);
            // 
            // indLowCut
            // 
            this.indLowCut.BackColor = System.Drawing.Color.Maroon;
            this.indLowCut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indLowCut.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indLowCut.Location = new System.Drawing.Point(28, 45);
            this.indLowCut.Name = "indLowCut";
            this.indLowCut.Size = new System.Drawing.Size(12, 23);
            this.indLowCut.TabIndex = 16;
            // 
            // lTreble
            // 
            this.lTreble.AutoSize = true;
            this.lTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lTreble.ForeColor = System.Drawing.Color.Black;
            this.lTreble.Location = new System.Drawing.Point(12, 101);
            this.lTreble.Name = "lTreble";
            this.lTreble.Size = new System.Drawing.Size(37, 13);
            this.lTreble.TabIndex = 14;
            this.lTreble.Text = "Treble";
            // 
            // dmnUpDownToneTreble
            // 
            this.dmnUpDownToneTreble.BackColor = System.Drawing.SystemColors.Window;
            this.dmnUpDownToneTreble.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dmnUpDownToneTreble.ForeColor = System.Drawing.Color.Black;
            this.dmnUpDownToneTreble.Location = new System.Drawing.Point(52, 97);
            this.dmnUpDownToneTreble.MinimumSize = new System.Drawing.Size(65, 0);
            this.dmnUpDownToneTreble.Name = "dmnUpDownToneTreble";
            this.dmnUpDownToneTreble.ReadOnly = true;
            this.dmnUpDownToneTreble.Size = new System.Drawing.Size(65, 20);
            this.dmnUpDownToneTreble.TabIndex = 3;
            this.dmnUpDownToneTreble.Text = "0 dB";
            this.dmnUpDownToneTreble.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dmnUpDownToneTreble.SelectedItemChanged += new System.EventHandler(this.dmnUpDownToneTreble_SelectedItemChanged);
            // 
            // lBass
            // 
            this.lBass.AutoSize = true;
            this.lBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lBass.ForeColor = System.Drawing.Color.Black;
            this.lBass.Location = new System.Drawing.Point(19, 77);
            this.lBass.Name = "lBass";
            this.lBass.Size = new System.Drawing.Size(30, 13);
            this.lBass.TabIndex = 12;
            this.lBass.Text = "Bass";
            // 
            // dmnUpDownToneBass
            // 
            this.dmnUpDownToneBass.AutoSize = true;
            this.dmnUpDownToneBass.BackColor = System.Drawing.SystemColors.Window;
            this.dmnUpDownToneBass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dmnUpDownToneBass.ForeColor = System.Drawing.Color.Black;
            this.dmnUpDownToneBass.Location = new System.Drawing.Point(52, 73);
            this.dmnUpDownToneBass.Name = "dmnUpDownToneBass";
            this.dmnUpDownToneBass.ReadOnly = true;
            this.dmnUpDownToneBass.Size = new System.Drawing.Size(65, 20);
            this.dmnUpDownToneBass.TabIndex = 2;
            this.dmnUpDownToneBass.Text = "0 dB";
            this.dmnUpDownToneBass.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dmnUpDownToneBass.SelectedItemChanged += new System.EventHandler(this.dmnUpDownToneBass_SelectedItemChanged);
            // 
            // btnToneFlat
            // 
            this.btnToneFlat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnToneFlat.ForeColor = System.Drawing.Color.Black;
            this.btnToneFlat.Location = new System.Drawing.Point(44, 15);
            this.btnToneFlat.Name = "btnToneFlat";
            this.btnToneFlat.Size = new System.Drawing.Size(57, 27);
            this.btnToneFlat.TabIndex = 0;
            this.btnToneFlat.Text = "Flat";
            this.btnToneFlat.UseVisualStyleBackColor = true;
            this.btnToneFlat.Click += new System.EventHandler(this.btnToneFlat_Click);
            // 
            // indToneFlat
            // 
            this.indToneFlat.BackColor = System.Drawing.Color.Orange;
            this.indToneFlat.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indToneFlat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indToneFlat.Location = new System.Drawing.Point(28, 17);
            this.indToneFlat.Name = "indToneFlat";
            this.indToneFlat.Size = new System.Drawing.Size(12, 23);
            this.indToneFlat.TabIndex = 6;
            // 
            // OptionsV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gbToneControl);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbAudioPairSelect);
            this.Controls.Add(this.gbVolumeControl);
            this.Controls.Add(this.gbSpeakerMute);
            this.Controls.Add(this.gbSpeakersHeadphones);
            this.Controls.Add(this.gbFunctionsEnabled);
            this.Controls.Add(this.gbAudioMuting);
            this.Controls.Add(this.gbScreenBrightness);
            this.Controls.Add(this.gbAnalogOutput);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OptionsV2";
            this.Size = new System.Drawing.Size(860, 350);
            this.Load += new System.EventHandler(this.Options_Load);
            this.gbSpeakerMute.ResumeLayout(false);
            this.gbAnalogOutput.ResumeLayout(false);
            this.gbScreenBrightness.ResumeLayout(false);
            this.gbScreenBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenRightBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScreenLeftBrightness)).EndInit();
            this.gbAudioMuting.ResumeLayout(false);
            this.gbAudioMuting.PerformLayout();
            this.gbFunctionsEnabled.ResumeLayout(false);
            this.gbSpeakersHeadphones.ResumeLayout(false);
            this.gbVolumeControl.ResumeLayout(false);
            this.gbAudioPairSelect.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbToneControl.ResumeLayout(false);
            this.gbToneControl.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private GroupBox gbSpeakerMute;
        private GroupBox gbAnalogOutput;
        private GroupBox gbScreenBrightness;
        private Button btnMutePhones;
        private Panel indMutePhones;
        private Button btnMuteAlways;
        private Panel indMuteAlways;
        private Button btnMuteNever;
        private Panel indMuteNever;
        private Button btnOutputLineLevel;
        private Panel indOutputLineLevel;
        private Button btnOutputControlled;
        private Panel indOutputControlled;
        private Label label2;
        private Label label1;
        private Label label3;
        private Label label4;
        private NumericUpDown ScreenLeftBrightness;
        private NumericUpDown ScreenRightBrightness;
        private DomainUpDown ScreenSaveTime;
        private GroupBox gbAudioMuting;
        private DomainUpDown AudioDelay;
        private Panel indDelay;
        private Button btnNoDelay;
        private Panel indNoDelay;
        private Button btnPAHeader;
        private Panel indPA_Header;
        private Button btnNonAudio;
        private Panel indNonAudio;
        private Label label5;
        private GroupBox gbFunctionsEnabled;
        private Button btnTrim;
        private Panel indTrimEnable;
        private Button btnMenuLock;
        private Panel indMenuLock;
        private Button btnTrimSettingControlled;
        private Panel indTrimSettingControlled;
        private GroupBox gbSpeakersHeadphones;
        private Button btnWhenTrimScreen;
        private Panel indWhenTrimScreen;
        private Button btnNotTrimControlled;
        private Panel indNotTrimControlled;
        private Button btnTrimControlled;
        private Panel indTrimControlled;
        private Label indMinDelay;
        private Panel indLeftRightVolume;
        private Button btnLeftRightVolume;
        private Panel indVolumeBalance;
        private Button btnVolumeBalance;
        private GroupBox gbVolumeControl;
        private GroupBox gbAudioPairSelect;
        private Button btnApsMultiple;
        private Button btnApsSingle;
        private Panel indApsSingle;
        private Panel indApsMultiple;
        private GroupBox groupBox1;
        private Button btnMcsDisable;
        private Button btnMcsEnable;
        private Panel indMcsEnable;
        private Panel indMcsDisable;
        private GroupBox gbToneControl;
        private DomainUpDown dmnUpDownToneTreble;
        private Label lBass;
        private DomainUpDown dmnUpDownToneBass;
        private Button btnToneFlat;
        private Panel indToneFlat;
        private Button btnLowCut;
        private Panel indLowCut;
        private Label lTreble;
	}
}
