namespace AMP1_8_M {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public partial class MainForm : System.Windows.Forms.Form {
		/// <summary>
		/// Builds the form; layouts stay suspended until every child is added.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabSdi1 = new System.Windows.Forms.TabPage();
			this.sdiSetup1 = new AMP1_8_M.SDISetup();
			this.tabSdi2 = new System.Windows.Forms.TabPage();
			this.sdiSetup2 = new AMP1_8_M.SDISetup();
			this.tabPresets = new System.Windows.Forms.TabPage();
			this.PresetPage = new AMP1_8_M.Controls.PresetPage();
			this.tabOptions = new System.Windows.Forms.TabPage();
			this.levelMeters = new AMP1_8_M.Controls.LevelMeters();
			this.Options = new AMP1_8_M.OptionsV2();
			this.tabEthernet = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.btnManual = new System.Windows.Forms.Button();
			this.btnOpenLog = new System.Windows.Forms.Button();
			this.btnReadme = new System.Windows.Forms.Button();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.rdoUpdateAll = new System.Windows.Forms.RadioButton();
			this.rdoFileUpdateNeeded = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.btnSetupFactory = new System.Windows.Forms.Button();
			this.SetupSend = new System.Windows.Forms.Button();
			this.SetupGet = new System.Windows.Forms.Button();
			this.SetupOpenFile = new System.Windows.Forms.Button();
			this.SetupSaveFile = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.UpdateLogText = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.btnDisconnectFromRemoteUnit = new System.Windows.Forms.Button();
			this.UnitsLocateByIP = new System.Windows.Forms.Button();
			this.UnitsView = new System.Windows.Forms.ListView();
			this.columnIPAddress = new System.Windows.Forms.ColumnHeader();
			this.columnHostName = new System.Windows.Forms.ColumnHeader();
			this.columnMACAddress = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderUnitType = new System.Windows.Forms.ColumnHeader();
			this.columnIpMask = new System.Windows.Forms.ColumnHeader();
			this.UnitsUpdate = new System.Windows.Forms.Button();
			this.btnUnitsConfigIP = new System.Windows.Forms.Button();
			this.UnitsRefresh = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnProgrammingShowVersions = new System.Windows.Forms.Button();
			this.ProgrammingCheckUpdates = new System.Windows.Forms.Button();
			this.tabProgramming = new System.Windows.Forms.TabPage();
			this.pnlProgramming = new System.Windows.Forms.Panel();
			this.indProgPicBlInstaller = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel5 = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.indReadPicBlInstaller = new System.Windows.Forms.Panel();
			this.btnReadPicBlInstaller = new System.Windows.Forms.Button();
			this.btnProgramPicBlInstaller = new System.Windows.Forms.Button();
			this.testbutton = new System.Windows.Forms.Button();
			this.indProgBLPIC = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.button5 = new System.Windows.Forms.Button();
			this.button6 = new System.Windows.Forms.Button();
			this.btnBulkProgramming = new System.Windows.Forms.Button();
			this.indReadBLPIC = new System.Windows.Forms.Panel();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnProgramPicApp = new System.Windows.Forms.Button();
			this.btnReadBLPICFlash = new System.Windows.Forms.Button();
			this.indProgMain = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.indProgGRPX = new System.Windows.Forms.Panel();
			this.indReadMain = new System.Windows.Forms.Panel();
			this.indReadGRPX = new System.Windows.Forms.Panel();
			this.lblRunTime = new System.Windows.Forms.Label();
			this.btnReadMainFPGA = new System.Windows.Forms.Button();
			this.btnReadGrpxFPGA = new System.Windows.Forms.Button();
			this.btnProgramMainFpga = new System.Windows.Forms.Button();
			this.btnProgramGRPX = new System.Windows.Forms.Button();
			this.tabUSB = new System.Windows.Forms.TabPage();
			this.pnlUSB = new System.Windows.Forms.Panel();
			this.ProgrammingFilesGb = new System.Windows.Forms.GroupBox();
			this.btnCreateFlashDriveUpdate = new System.Windows.Forms.Button();
			this.btnCheckForUpdatesUsb = new System.Windows.Forms.Button();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.btnPCSetupOpen = new System.Windows.Forms.Button();
			this.btnPCSetupSave = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.btnUSB_Eject = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.selDiskDrive = new System.Windows.Forms.ComboBox();
			this.btnSaveToFlashDrive = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.btnReadFlashDrive = new System.Windows.Forms.Button();
			this.USB_FileView = new System.Windows.Forms.ListView();
			this.Number = new System.Windows.Forms.ColumnHeader();
			this.FileName = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.unitName = new System.Windows.Forms.Label();
			this.lblSelectedConfigFile = new System.Windows.Forms.Label();
			this.lblSelectedConfig = new System.Windows.Forms.Label();
			this.lblSelectedTitle = new System.Windows.Forms.Label();
			this.lblAddress = new System.Windows.Forms.Label();
			this.SetupSaveDialog = new System.Windows.Forms.SaveFileDialog();
			this.SetupOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl.SuspendLayout();
			this.tabSdi1.SuspendLayout();
			this.tabSdi2.SuspendLayout();
			this.tabPresets.SuspendLayout();
			this.tabOptions.SuspendLayout();
			this.tabEthernet.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabProgramming.SuspendLayout();
			this.pnlProgramming.SuspendLayout();
			this.indProgPicBlInstaller.SuspendLayout();
			this.indProgBLPIC.SuspendLayout();
			this.indProgMain.SuspendLayout();
			this.tabUSB.SuspendLayout();
			this.pnlUSB.SuspendLayout();
			this.ProgrammingFilesGb.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			
			this.tabControl.Controls.Add(this.tabSdi1);
			this.tabControl.Controls.Add(this.tabSdi2);
			this.tabControl.Controls.Add(this.tabPresets);
			this.tabControl.Controls.Add(this.tabOptions);
			this.tabControl.Controls.Add(this.tabEthernet);
			this.tabControl.Controls.Add(this.tabProgramming);
			this.tabControl.Controls.Add(this.tabUSB);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tabControl.Location = new System.Drawing.Point(0, 37);
			this.tabControl.Name = "tabControl";
			this.tabControl.RightToLeftLayout = true;
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(876, 391);
			this.tabControl.TabIndex = 0;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			
			this.tabSdi1.Controls.Add(this.sdiSetup1);
			this.tabSdi1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.tabSdi1.Location = new System.Drawing.Point(4, 22);
			this.tabSdi1.Name = "tabSdi1";
			this.tabSdi1.Padding = new System.Windows.Forms.Padding(3);
			this.tabSdi1.Size = new System.Drawing.Size(868, 365);
			this.tabSdi1.TabIndex = 0;
			this.tabSdi1.Text = "SDI 1 Setup";
			this.tabSdi1.UseVisualStyleBackColor = true;
			
			this.sdiSetup1.Dock = DockStyle.Fill;
			this.sdiSetup1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.sdiSetup1.Location = new System.Drawing.Point(3, 3);
			this.sdiSetup1.Margin = new System.Windows.Forms.Padding(0);
			this.sdiSetup1.Name = "sdiSetup1";
			this.sdiSetup1.Size = new System.Drawing.Size(862, 359);
			this.sdiSetup1.TabIndex = 0;
			this.sdiSetup1.TrimEnabled = true;
			
			this.tabSdi2.Controls.Add(this.sdiSetup2);
			this.tabSdi2.Location = new System.Drawing.Point(4, 22);
			this.tabSdi2.Name = "tabSdi2";
			this.tabSdi2.Padding = new System.Windows.Forms.Padding(3);
			this.tabSdi2.Size = new System.Drawing.Size(868, 365);
			this.tabSdi2.TabIndex = 1;
			this.tabSdi2.Text = "SDI 2 Setup";
			this.tabSdi2.UseVisualStyleBackColor = true;
			this.sdiSetup2.Dock = DockStyle.Fill;
			this.sdiSetup2.Location = new System.Drawing.Point(3, 3);
			this.sdiSetup2.Name = "sdiSetup2";
			this.sdiSetup2.Size = new System.Drawing.Size(862, 359);
			this.sdiSetup2.TabIndex = 0;
			this.sdiSetup2.TrimEnabled = true;
			
			this.tabPresets.Controls.Add(this.PresetPage);
			this.tabPresets.Location = new System.Drawing.Point(4, 22);
			this.tabPresets.Name = "tabPresets";
			this.tabPresets.Size = new System.Drawing.Size(868, 365);
			this.tabPresets.TabIndex = 6;
			this.tabPresets.Text = "Presets";
			this.tabPresets.UseVisualStyleBackColor = true;
			
			this.PresetPage.BackColor = SystemColors.ControlDark;
			this.PresetPage.Location = new System.Drawing.Point(4, 2);
			this.PresetPage.Name = "PresetPage";
			this.PresetPage.Size = new System.Drawing.Size(860, 360);
			this.PresetPage.TabIndex = 0;
			
			this.tabOptions.Controls.Add(this.levelMeters);
			this.tabOptions.Controls.Add(this.Options);
			this.tabOptions.Location = new System.Drawing.Point(4, 22);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabOptions.Size = new System.Drawing.Size(868, 365);
			this.tabOptions.TabIndex = 2;
			this.tabOptions.Text = "Options";
			this.tabOptions.UseVisualStyleBackColor = true;
			
			this.levelMeters.BackColor = Color.Transparent;
			this.levelMeters.BottomMidLimit = -30;
			this.levelMeters.Location = new System.Drawing.Point(11, 8);
			this.levelMeters.Margin = new System.Windows.Forms.Padding(1);
			this.levelMeters.MeterBottom = 13;
			this.levelMeters.MeterMiddle = 19;
			this.levelMeters.MeterTopmost = 23;
			this.levelMeters.Name = "levelMeters";
			this.levelMeters.Reference = 0;
			this.levelMeters.Size = new System.Drawing.Size(269, 281);
			this.levelMeters.TabIndex = 1;
			this.levelMeters.TopMidLimit = -20;
			
			this.Options.AnalogOutput = 0;
			this.Options.BackColor = Color.Transparent;
			this.Options.Delay = 4;
			this.Options.LeftBrightness = 22;
			this.Options.Location = new System.Drawing.Point(3, 2);
			this.Options.Margin = new System.Windows.Forms.Padding(0);
			this.Options.MenuLock = false;
			this.Options.Name = "Options";
			this.Options.NonAudio = true;
			this.Options.PAHeader = false;
			this.Options.PairSelectMode = AMP1_8_M.tePairSelectModes.PSM_NONE;
			this.Options.RightBrightness = 22;
			this.Options.ScreenSaver = 480;
			this.Options.Size = new System.Drawing.Size(865, 355);
			this.Options.SpeakerHeadphones = 2;
			this.Options.SpeakerMute = 1;
			this.Options.TabIndex = 2;
			this.Options.ToneBass = 0;
			this.Options.ToneLowCut = AMP1_8_M.teTcLowCut.TC_LOW_CUT_DISABLED;
			this.Options.ToneTreble = 0;
			this.Options.TrimMenuAccessAllowed = true;
			this.Options.VolumeControlOptions = false;
			
			this.tabEthernet.Controls.Add(this.groupBox7);
			this.tabEthernet.Controls.Add(this.groupBox6);
			this.tabEthernet.Controls.Add(this.groupBox5);
			this.tabEthernet.Controls.Add(this.groupBox4);
			this.tabEthernet.Controls.Add(this.groupBox3);
			this.tabEthernet.Controls.Add(this.groupBox1);
			this.tabEthernet.Location = new System.Drawing.Point(4, 22);
			this.tabEthernet.Name = "tabEthernet";
			this.tabEthernet.Padding = new System.Windows.Forms.Padding(3);
			this.tabEthernet.Size = new System.Drawing.Size(868, 365);
			this.tabEthernet.TabIndex = 3;
			this.tabEthernet.Text = "Ethernet";
			this.tabEthernet.UseVisualStyleBackColor = true;
			
			this.groupBox7.Controls.Add(this.btnManual);
			this.groupBox7.Controls.Add(this.btnOpenLog);
			this.groupBox7.Controls.Add(this.btnReadme);
			this.groupBox7.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox7.Location = new System.Drawing.Point(27, 149);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(369, 61);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Documentation";
			
			this.btnManual.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnManual.Location = new System.Drawing.Point(260, 25);
			this.btnManual.Name = "btnManual";
			this.btnManual.Size = new System.Drawing.Size(90, 23);
			this.btnManual.TabIndex = 2;
			this.btnManual.Text = "Manual";
			this.btnManual.UseVisualStyleBackColor = true;
			this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
			
			this.btnOpenLog.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnOpenLog.Location = new System.Drawing.Point(142, 25);
			this.btnOpenLog.Name = "btnOpenLog";
			this.btnOpenLog.Size = new System.Drawing.Size(90, 23);
			this.btnOpenLog.TabIndex = 1;
			this.btnOpenLog.Text = "Open Log";
			this.btnOpenLog.UseVisualStyleBackColor = true;
			this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
			
			this.btnReadme.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.btnReadme.Location = new System.Drawing.Point(24, 25);
			this.btnReadme.Name = "btnReadme";
			this.btnReadme.Size = new System.Drawing.Size(90, 23);
			this.btnReadme.TabIndex = 0;
			this.btnReadme.Text = "Readme";
			this.btnReadme.UseVisualStyleBackColor = true;
			this.btnReadme.Click += new System.EventHandler(this.btnReadme_Click);
			
			this.groupBox6.Controls.Add(this.rdoUpdateAll);
			this.groupBox6.Controls.Add(this.rdoFileUpdateNeeded);
			this.groupBox6.Font = new Font("Microsoft Sans Serif", 9.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.groupBox6.Location = new System.Drawing.Point(243, 13);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(146, 59);
			this.groupBox6.TabIndex = 1;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "File Update Options";
			
			this.rdoUpdateAll.AutoSize = true;
			this.rdoUpdateAll.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.rdoUpdateAll.Location = new System.Drawing.Point(9, 35);
			this.rdoUpdateAll.Name = "rdoUpdateAll";
			this.rdoUpdateAll.Size = new System.Drawing.Size(74, 17);
			this.rdoUpdateAll.TabIndex = 1;
			this.rdoUpdateAll.Text = "Update All";
			this.rdoUpdateAll.UseVisualStyleBackColor = true;
			
			this.rdoFileUpdateNeeded.AutoSize = true;
			this.rdoFileUpdateNeeded.Checked = true;
			this.rdoFileUpdateNeeded.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.rdoFileUpdateNeeded.Location = new System.Drawing.Point(9, 16);
			this.rdoFileUpdateNeeded.Name = "rdoFileUpdateNeeded";
			this.rdoFileUpdateNeeded.Size = new System.Drawing.Size(115, 17);
			this.rdoFileUpdateNeeded.TabIndex = 0;
			this.rdoFileUpdateNeeded.TabStop = true;
			this.rdoFileUpdateNeeded.Text = "Update as Needed";
			this.rdoFileUpdateNeeded.UseVisualStyleBackColor = true;
			
			this.groupBox5.Controls.Add(this.btnSetupFactory);
			this.groupBox5.Controls.Add(this.SetupSend);
			this.groupBox5.Controls.Add(this.SetupGet);
			this.groupBox5.Controls.Add(this.SetupOpenFile);
			this.groupBox5.Controls.Add(this.SetupSaveFile);
            this.groupBox5.Enabled = false;
			this.groupBox5.Font = new Font("Microsoft Sans Serif", 9.25f);
			this.groupBox5.Location = new System.Drawing.Point(403, 272);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(457, 57);
			this.groupBox5.TabIndex = 5;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "PC Setup Files";
			
			this.btnSetupFactory.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnSetupFactory.Location = new System.Drawing.Point(189, 21);
			this.btnSetupFactory.Name = "btnSetupFactory";
			this.btnSetupFactory.Size = new System.Drawing.Size(79, 23);
			this.btnSetupFactory.TabIndex = 2;
			this.btnSetupFactory.Text = "Factory";
			this.btnSetupFactory.UseVisualStyleBackColor = true;
			this.btnSetupFactory.Click += new System.EventHandler(this.btnSetupFactory_Click);
			
			this.SetupSend.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.SetupSend.Location = new System.Drawing.Point(368, 21);
			this.SetupSend.Name = "SetupSend";
			this.SetupSend.Size = new System.Drawing.Size(79, 23);
			this.SetupSend.TabIndex = 4;
			this.SetupSend.Text = "Send to Unit";
			this.SetupSend.UseVisualStyleBackColor = true;
			this.SetupSend.Click += new System.EventHandler(this.btnSetupSend_Click);
			
			this.SetupGet.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.SetupGet.Location = new System.Drawing.Point(285, 21);
			this.SetupGet.Name = "SetupGet";
			this.SetupGet.Size = new System.Drawing.Size(79, 23);
			this.SetupGet.TabIndex = 3;
			this.SetupGet.Text = "Get from Unit";
			this.SetupGet.UseVisualStyleBackColor = true;
			this.SetupGet.Click += new System.EventHandler(this.btnSetupGet_Click);
			
			this.SetupOpenFile.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.SetupOpenFile.Location = new System.Drawing.Point(92, 20);
			this.SetupOpenFile.Name = "SetupOpenFile";
			this.SetupOpenFile.Size = new System.Drawing.Size(79, 23);
			this.SetupOpenFile.TabIndex = 1;
			this.SetupOpenFile.Text = "Open";
			this.SetupOpenFile.UseVisualStyleBackColor = true;
			this.SetupOpenFile.Click += new System.EventHandler(this.btnSetupOpenFile_Click);
			
			this.SetupSaveFile.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.SetupSaveFile.Location = new System.Drawing.Point(9, 20);
			this.SetupSaveFile.Name = "SetupSaveFile";
			this.SetupSaveFile.Size = new System.Drawing.Size(79, 23);
			this.SetupSaveFile.TabIndex = 0;
			this.SetupSaveFile.Text = "Save";
			this.SetupSaveFile.UseVisualStyleBackColor = true;
			this.SetupSaveFile.Click += new System.EventHandler(this.btnSetupSaveFile_Click);
			
			this.groupBox4.Controls.Add(this.UpdateLogText);
			this.groupBox4.Font = new Font("Microsoft Sans Serif", 9.25f);
			this.groupBox4.Location = new System.Drawing.Point(27, 220);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(369, 109);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Activity Log";
			
			this.UpdateLogText.Dock = DockStyle.Fill;
			this.UpdateLogText.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.UpdateLogText.Location = new System.Drawing.Point(3, 17);
			this.UpdateLogText.Multiline = true;
			this.UpdateLogText.Name = "UpdateLogText";
			this.UpdateLogText.ReadOnly = true;
			this.UpdateLogText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.UpdateLogText.Size = new System.Drawing.Size(363, 89);
			this.UpdateLogText.TabIndex = 0;
			this.UpdateLogText.TabStop = false;
			this.UpdateLogText.WordWrap = false;
			this.UpdateLogText.TextChanged += new System.EventHandler(this.UpdateLogText_TextChanged);
			
			this.groupBox3.Controls.Add(this.btnDisconnectFromRemoteUnit);
			this.groupBox3.Controls.Add(this.UnitsLocateByIP);
			this.groupBox3.Controls.Add(this.UnitsView);
			this.groupBox3.Controls.Add(this.UnitsUpdate);
			this.groupBox3.Controls.Add(this.btnUnitsConfigIP);
			this.groupBox3.Controls.Add(this.UnitsRefresh);
			this.groupBox3.Font = new Font("Microsoft Sans Serif", 9.25f);
			this.groupBox3.Location = new System.Drawing.Point(403, 13);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(457, 246);
			this.groupBox3.TabIndex = 4;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Units Responding";
			this.groupBox3.UseCompatibleTextRendering = true;
			
			this.btnDisconnectFromRemoteUnit.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnDisconnectFromRemoteUnit.Location = new System.Drawing.Point(9, 212);
			this.btnDisconnectFromRemoteUnit.Name = "btnDisconnectFromRemoteUnit";
			this.btnDisconnectFromRemoteUnit.Size = new System.Drawing.Size(438, 23);
			this.btnDisconnectFromRemoteUnit.TabIndex = 6;
			this.btnDisconnectFromRemoteUnit.Text = "Disconnect from Remote Unit";
			this.btnDisconnectFromRemoteUnit.UseVisualStyleBackColor = true;
			this.btnDisconnectFromRemoteUnit.Click += new System.EventHandler(this.btnDisconnectFromRemoteUnit_Click);
			
			this.UnitsLocateByIP.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.UnitsLocateByIP.Location = new System.Drawing.Point(124, 183);
			this.UnitsLocateByIP.Name = "UnitsLocateByIP";
			this.UnitsLocateByIP.Size = new System.Drawing.Size(93, 23);
			this.UnitsLocateByIP.TabIndex = 2;
			this.UnitsLocateByIP.Text = "Locate IP";
			this.UnitsLocateByIP.UseVisualStyleBackColor = true;
			this.UnitsLocateByIP.Click += new System.EventHandler(this.btnUnitsLocateByIP_Click);
			
			this.UnitsView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.UnitsView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
			this.UnitsView.AllowColumnReorder = true;
			this.UnitsView.CausesValidation = false;
			this.UnitsView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.columnIPAddress,
									this.columnHostName,
									this.columnMACAddress,
									this.columnHeaderUnitType,
									this.columnIpMask});
			this.UnitsView.Dock = DockStyle.Top;
			this.UnitsView.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.UnitsView.FullRowSelect = true;
			this.UnitsView.HideSelection = false;
			this.UnitsView.Location = new System.Drawing.Point(3, 17);
			this.UnitsView.MultiSelect = false;
			this.UnitsView.Name = "UnitsView";
			this.UnitsView.ShowGroups = false;
			this.UnitsView.Size = new System.Drawing.Size(451, 154);
			this.UnitsView.TabIndex = 0;
			this.UnitsView.UseCompatibleStateImageBehavior = false;
			this.UnitsView.View = System.Windows.Forms.View.Details;
			this.UnitsView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.UnitsView_ItemSelectionChanged);
			
			this.columnIPAddress.Text = "IP Address";
			this.columnIPAddress.Width = 83;
			
			this.columnHostName.Text = "Host Name";
			this.columnHostName.Width = 179;
			
			this.columnMACAddress.Text = "MAC Address";
			this.columnMACAddress.Width = 112;
			
			this.columnHeaderUnitType.Text = "Unit Type";
			this.columnHeaderUnitType.Width = 141;
			
			this.columnIpMask.Text = "";
			this.UnitsUpdate.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.UnitsUpdate.Location = new System.Drawing.Point(354, 183);
			this.UnitsUpdate.Name = "UnitsUpdate";
			this.UnitsUpdate.Size = new System.Drawing.Size(93, 23);
			this.UnitsUpdate.TabIndex = 5;
			this.UnitsUpdate.Text = "Update";
			this.UnitsUpdate.UseVisualStyleBackColor = true;
			this.UnitsUpdate.Click += new System.EventHandler(this.btnUnitsUpdate_Click);
			
			this.btnUnitsConfigIP.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnUnitsConfigIP.Location = new System.Drawing.Point(239, 183);
			this.btnUnitsConfigIP.Name = "btnUnitsConfigIP";
			this.btnUnitsConfigIP.Size = new System.Drawing.Size(93, 23);
			this.btnUnitsConfigIP.TabIndex = 3;
			this.btnUnitsConfigIP.Text = "Configure IP";
			this.btnUnitsConfigIP.UseVisualStyleBackColor = true;
			this.btnUnitsConfigIP.Click += new System.EventHandler(this.btnUnitsConfigIP_Click);
			
			this.UnitsRefresh.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.UnitsRefresh.Location = new System.Drawing.Point(9, 183);
			this.UnitsRefresh.Name = "UnitsRefresh";
			this.UnitsRefresh.Size = new System.Drawing.Size(93, 23);
			this.UnitsRefresh.TabIndex = 1;
			this.UnitsRefresh.Text = "Refresh";
			this.UnitsRefresh.UseVisualStyleBackColor = true;
			this.UnitsRefresh.Click += new System.EventHandler(this.btnUnitsRefresh_Click);

			this.groupBox1.Controls.Add(this.btnProgrammingShowVersions);
			this.groupBox1.Controls.Add(this.ProgrammingCheckUpdates);
			this.groupBox1.Font = new Font("Microsoft Sans Serif", 9.25f);
			this.groupBox1.Location = new System.Drawing.Point(32, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(191, 74);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Programming Files";
			
			this.btnProgrammingShowVersions.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnProgrammingShowVersions.Location = new System.Drawing.Point(13, 43);
			this.btnProgrammingShowVersions.Name = "btnProgrammingShowVersions";
			this.btnProgrammingShowVersions.Size = new System.Drawing.Size(165, 23);
			this.btnProgrammingShowVersions.TabIndex = 1;
			this.btnProgrammingShowVersions.Text = "Show Local File Versions";
			this.btnProgrammingShowVersions.UseVisualStyleBackColor = true;
			this.btnProgrammingShowVersions.Click += new System.EventHandler(this.btnProgrammingShowVersions_Click);
			
			this.ProgrammingCheckUpdates.Enabled = false;
			this.ProgrammingCheckUpdates.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.ProgrammingCheckUpdates.Location = new System.Drawing.Point(13, 16);
			this.ProgrammingCheckUpdates.Name = "ProgrammingCheckUpdates";
			this.ProgrammingCheckUpdates.Size = new System.Drawing.Size(165, 23);
			this.ProgrammingCheckUpdates.TabIndex = 0;
			this.ProgrammingCheckUpdates.Text = "Check for Updates";
			this.ProgrammingCheckUpdates.UseVisualStyleBackColor = true;
			this.ProgrammingCheckUpdates.Click += new System.EventHandler(this.ProgrammingCheckUpdates_Click);

			this.tabProgramming.Controls.Add(this.pnlProgramming);
			this.tabProgramming.Location = new System.Drawing.Point(4, 22);
			this.tabProgramming.Name = "tabProgramming";
			this.tabProgramming.Padding = new System.Windows.Forms.Padding(3);
			this.tabProgramming.Size = new System.Drawing.Size(868, 365);
			this.tabProgramming.TabIndex = 4;
			this.tabProgramming.Text = "Programming";
			this.tabProgramming.UseVisualStyleBackColor = true;
			
			this.pnlProgramming.Controls.Add(this.indProgPicBlInstaller);
			this.pnlProgramming.Controls.Add(this.indReadPicBlInstaller);
			this.pnlProgramming.Controls.Add(this.btnReadPicBlInstaller);
			this.pnlProgramming.Controls.Add(this.btnProgramPicBlInstaller);
			this.pnlProgramming.Controls.Add(this.testbutton);
			this.pnlProgramming.Controls.Add(this.indProgBLPIC);
			this.pnlProgramming.Controls.Add(this.btnBulkProgramming);
			this.pnlProgramming.Controls.Add(this.indReadBLPIC);
			this.pnlProgramming.Controls.Add(this.btnReset);
			this.pnlProgramming.Controls.Add(this.btnProgramPicApp);
			this.pnlProgramming.Controls.Add(this.btnReadBLPICFlash);
			this.pnlProgramming.Controls.Add(this.indProgMain);
			this.pnlProgramming.Controls.Add(this.indProgGRPX);
			this.pnlProgramming.Controls.Add(this.indReadMain);
			this.pnlProgramming.Controls.Add(this.indReadGRPX);
			this.pnlProgramming.Controls.Add(this.lblRunTime);
			this.pnlProgramming.Controls.Add(this.btnReadMainFPGA);
			this.pnlProgramming.Controls.Add(this.btnReadGrpxFPGA);
			this.pnlProgramming.Controls.Add(this.btnProgramMainFpga);
			this.pnlProgramming.Controls.Add(this.btnProgramGRPX);
			this.pnlProgramming.Dock = DockStyle.Fill;
			this.pnlProgramming.Location = new System.Drawing.Point(3, 3);
			this.pnlProgramming.Name = "pnlProgramming";
			this.pnlProgramming.Size = new System.Drawing.Size(862, 359);
			this.pnlProgramming.TabIndex = 32;
			
			this.indProgPicBlInstaller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indProgPicBlInstaller.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indProgPicBlInstaller.Controls.Add(this.panel4);
			this.indProgPicBlInstaller.Controls.Add(this.panel5);
			this.indProgPicBlInstaller.Controls.Add(this.button3);
			this.indProgPicBlInstaller.Controls.Add(this.button4);
			this.indProgPicBlInstaller.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.indProgPicBlInstaller.Location = new System.Drawing.Point(214, 164);
			this.indProgPicBlInstaller.Name = "indProgPicBlInstaller";
			this.indProgPicBlInstaller.Size = new System.Drawing.Size(10, 23);
			this.indProgPicBlInstaller.TabIndex = 51;
			
			this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Location = new System.Drawing.Point(-1, 38);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(10, 23);
			this.panel4.TabIndex = 1;
			
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Location = new System.Drawing.Point(-196, 38);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(10, 23);
			this.panel5.TabIndex = 0;
			
			this.button3.Location = new System.Drawing.Point(-178, 38);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(92, 23);
			this.button3.TabIndex = 0;
			this.button3.Text = "Read MAIN";
			this.button3.UseVisualStyleBackColor = true;
			
			this.button4.Enabled = false;
			this.button4.Location = new System.Drawing.Point(17, 38);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(92, 23);
			this.button4.TabIndex = 1;
			this.button4.Text = "Program MAIN";
			this.button4.UseVisualStyleBackColor = true;
			
			this.indReadPicBlInstaller.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indReadPicBlInstaller.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indReadPicBlInstaller.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.indReadPicBlInstaller.Location = new System.Drawing.Point(37, 164);
			this.indReadPicBlInstaller.Name = "indReadPicBlInstaller";
			this.indReadPicBlInstaller.Size = new System.Drawing.Size(10, 23);
			this.indReadPicBlInstaller.TabIndex = 49;
			
			this.btnReadPicBlInstaller.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnReadPicBlInstaller.Location = new System.Drawing.Point(55, 164);
			this.btnReadPicBlInstaller.Name = "btnReadPicBlInstaller";
			this.btnReadPicBlInstaller.Size = new System.Drawing.Size(128, 23);
			this.btnReadPicBlInstaller.TabIndex = 6;
			this.btnReadPicBlInstaller.Text = "Read PIC BL Installer";
			this.btnReadPicBlInstaller.UseVisualStyleBackColor = true;
			this.btnReadPicBlInstaller.Click += new System.EventHandler(this.btnReadPicBlInstaller_Click);
			
			this.btnProgramPicBlInstaller.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnProgramPicBlInstaller.Location = new System.Drawing.Point(233, 164);
			this.btnProgramPicBlInstaller.Name = "btnProgramPicBlInstaller";
			this.btnProgramPicBlInstaller.Size = new System.Drawing.Size(128, 23);
			this.btnProgramPicBlInstaller.TabIndex = 7;
			this.btnProgramPicBlInstaller.Text = "Write PIC BL Installer";
			this.btnProgramPicBlInstaller.UseVisualStyleBackColor = true;
			this.btnProgramPicBlInstaller.Click += new System.EventHandler(this.btnProgramPicBlInstaller_Click);
			
			this.testbutton.Enabled = testbutton.Visible;
			this.testbutton.Location = new System.Drawing.Point(611, 46);
			this.testbutton.Name = "testbutton";
			this.testbutton.Size = new System.Drawing.Size(75, 23);
			this.testbutton.TabIndex = 9;
			this.testbutton.Text = "TestButton";
			this.testbutton.UseVisualStyleBackColor = true;
			this.testbutton.Visible = false;
			this.testbutton.Click += new System.EventHandler(this.TestButtonClick);
			
			this.indProgBLPIC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indProgBLPIC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indProgBLPIC.Controls.Add(this.panel7);
			this.indProgBLPIC.Controls.Add(this.panel8);
			this.indProgBLPIC.Controls.Add(this.button5);
			this.indProgBLPIC.Controls.Add(this.button6);
			this.indProgBLPIC.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.indProgBLPIC.Location = new System.Drawing.Point(214, 124);
			this.indProgBLPIC.Name = "indProgBLPIC";
			this.indProgBLPIC.Size = new System.Drawing.Size(10, 23);
			this.indProgBLPIC.TabIndex = 23;
			
			this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel7.Location = new System.Drawing.Point(-1, 38);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(10, 23);
			this.panel7.TabIndex = 15;
			
			this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel8.Location = new System.Drawing.Point(-196, 38);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(10, 23);
			this.panel8.TabIndex = 14;
			
			this.button5.Location = new System.Drawing.Point(-178, 38);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(92, 23);
			this.button5.TabIndex = 13;
			this.button5.Text = "Read MAIN";
			this.button5.UseVisualStyleBackColor = true;
			
			this.button6.Enabled = false;
			this.button6.Location = new System.Drawing.Point(17, 38);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(92, 23);
			this.button6.TabIndex = 12;
			this.button6.Text = "Program MAIN";
			this.button6.UseVisualStyleBackColor = true;
			
			this.btnBulkProgramming.Location = new System.Drawing.Point(142, 223);
			this.btnBulkProgramming.Name = "btnBulkProgramming";
			this.btnBulkProgramming.Size = new System.Drawing.Size(99, 44);
			this.btnBulkProgramming.TabIndex = 8;
			this.btnBulkProgramming.Text = "Bulk Programming";
			this.btnBulkProgramming.UseVisualStyleBackColor = true;
			this.btnBulkProgramming.Click += new System.EventHandler(this.btnBulkProgramming_Click);
			
			this.indReadBLPIC.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indReadBLPIC.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indReadBLPIC.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.indReadBLPIC.Location = new System.Drawing.Point(37, 124);
			this.indReadBLPIC.Name = "indReadBLPIC";
			this.indReadBLPIC.Size = new System.Drawing.Size(10, 23);
			this.indReadBLPIC.TabIndex = 22;
			
			this.btnReset.Location = new System.Drawing.Point(692, 46);
			this.btnReset.Name = "btnReset";
			this.btnReset.Size = new System.Drawing.Size(75, 23);
			this.btnReset.TabIndex = 10;
			this.btnReset.Text = "Reset";
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Visible = false;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			
			this.btnProgramPicApp.Enabled = false;
			this.btnProgramPicApp.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnProgramPicApp.Location = new System.Drawing.Point(233, 124);
			this.btnProgramPicApp.Name = "btnProgramPicApp";
			this.btnProgramPicApp.Size = new System.Drawing.Size(128, 23);
			this.btnProgramPicApp.TabIndex = 5;
			this.btnProgramPicApp.Text = "Write PIC Application";
			this.btnProgramPicApp.UseVisualStyleBackColor = true;
			this.btnProgramPicApp.Click += new System.EventHandler(this.btnProgramPicApp_Click);
			
			this.btnReadBLPICFlash.Font = new Font("Microsoft Sans Serif", 8.25f);
			this.btnReadBLPICFlash.Location = new System.Drawing.Point(55, 124);
			this.btnReadBLPICFlash.Name = "btnReadBLPICFlash";
			this.btnReadBLPICFlash.Size = new System.Drawing.Size(128, 23);
			this.btnReadBLPICFlash.TabIndex = 4;
			this.btnReadBLPICFlash.Text = "Read PIC Application";
			this.btnReadBLPICFlash.UseVisualStyleBackColor = true;
			this.btnReadBLPICFlash.Click += new System.EventHandler(this.btnReadPicApp_Click);
			
			this.indProgMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indProgMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indProgMain.Controls.Add(this.panel2);
			this.indProgMain.Controls.Add(this.panel3);
			this.indProgMain.Controls.Add(this.button1);
			this.indProgMain.Controls.Add(this.button2);
			this.indProgMain.Location = new System.Drawing.Point(214, 85);
			this.indProgMain.Name = "indProgMain";
			this.indProgMain.Size = new System.Drawing.Size(10, 23);
			this.indProgMain.TabIndex = 3;
			
			this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Location = new System.Drawing.Point(-1, 38);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(10, 23);
			this.panel2.TabIndex = 15;
			
			this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Location = new System.Drawing.Point(-196, 38);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(10, 23);
			this.panel3.TabIndex = 14;
			
			this.button1.Location = new System.Drawing.Point(-178, 38);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(92, 23);
			this.button1.TabIndex = 13;
			this.button1.Text = "Read MAIN";
			this.button1.UseVisualStyleBackColor = true;
			
			this.button2.Enabled = false;
			this.button2.Location = new System.Drawing.Point(17, 38);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(92, 23);
			this.button2.TabIndex = 12;
			this.button2.Text = "Program MAIN";
			this.button2.UseVisualStyleBackColor = true;
			
			this.indProgGRPX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indProgGRPX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indProgGRPX.Location = new System.Drawing.Point(214, 46);
			this.indProgGRPX.Name = "indProgGRPX";
			this.indProgGRPX.Size = new System.Drawing.Size(10, 23);
			this.indProgGRPX.TabIndex = 1;
			
			this.indReadMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indReadMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indReadMain.Location = new System.Drawing.Point(37, 85);
			this.indReadMain.Name = "indReadMain";
			this.indReadMain.Size = new System.Drawing.Size(10, 23);
			this.indReadMain.TabIndex = 41;
			
			this.indReadGRPX.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(51)))), ((int)(((byte)(0)))));
			this.indReadGRPX.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.indReadGRPX.Location = new System.Drawing.Point(37, 46);
			this.indReadGRPX.Name = "indReadGRPX";
			this.indReadGRPX.Size = new System.Drawing.Size(10, 23);
			this.indReadGRPX.TabIndex = 0;
			
			this.lblRunTime.AutoSize = true;
			this.lblRunTime.Location = new System.Drawing.Point(149, 246);
			this.lblRunTime.Name = "lblRunTime";
			this.lblRunTime.Size = new System.Drawing.Size(0, 13);
			this.lblRunTime.TabIndex = 39;
			
			this.btnReadMainFPGA.Location = new System.Drawing.Point(55, 85);
			this.btnReadMainFPGA.Name = "btnReadMainFPGA";
			this.btnReadMainFPGA.Size = new System.Drawing.Size(128, 23);
			this.btnReadMainFPGA.TabIndex = 2;
			this.btnReadMainFPGA.Text = "Read Main Fpga";
			this.btnReadMainFPGA.UseVisualStyleBackColor = true;
			this.btnReadMainFPGA.Click += new System.EventHandler(this.btnReadMainFPGA_Click);
			
			this.btnReadGrpxFPGA.Location = new System.Drawing.Point(55, 46);
			this.btnReadGrpxFPGA.Name = "btnReadGrpxFPGA";
			this.btnReadGrpxFPGA.Size = new System.Drawing.Size(128, 23);
			this.btnReadGrpxFPGA.TabIndex = 0;
			this.btnReadGrpxFPGA.Text = "Read Grpx Fpga";
			this.btnReadGrpxFPGA.UseVisualStyleBackColor = true;
			this.btnReadGrpxFPGA.Click += new System.EventHandler(this.btnReadGrpxFPGA_Click);
			
			this.btnProgramMainFpga.Enabled = false;
			this.btnProgramMainFpga.Location = new System.Drawing.Point(232, 85);
			this.btnProgramMainFpga.Name = "btnProgramMainFpga";
			this.btnProgramMainFpga.Size = new System.Drawing.Size(128, 23);
			this.btnProgramMainFpga.TabIndex = 3;
			this.btnProgramMainFpga.Text = "Program Main FPGA";
			this.btnProgramMainFpga.UseVisualStyleBackColor = true;
			this.btnProgramMainFpga.Click += new System.EventHandler(this.btnProgramMainFpga_Click);
			
			this.btnProgramGRPX.Location = new System.Drawing.Point(232, 46);
			this.btnProgramGRPX.Name = "btnProgramGRPX";
			this.btnProgramGRPX.Size = new System.Drawing.Size(128, 23);
			this.btnProgramGRPX.TabIndex = 1;
			this.btnProgramGRPX.Text = "Program GRPX";
			this.btnProgramGRPX.UseVisualStyleBackColor = true;
			this.btnProgramGRPX.Click += new System.EventHandler(this.btnProgramGRPX_Click);

			this.tabUSB.Controls.Add(this.pnlUSB);
			this.tabUSB.Location = new System.Drawing.Point(4, 22);
			this.tabUSB.Name = "tabUSB";
			this.tabUSB.Padding = new System.Windows.Forms.Padding(3);
			this.tabUSB.Size = new System.Drawing.Size(868, 365);
			this.tabUSB.TabIndex = 5;
			this.tabUSB.Text = "USB";
			this.tabUSB.UseVisualStyleBackColor = true;
			
			this.pnlUSB.Controls.Add(this.ProgrammingFilesGb);
			this.pnlUSB.Controls.Add(this.groupBox9);
			this.pnlUSB.Controls.Add(this.groupBox8);
			this.pnlUSB.Dock = DockStyle.Fill;
			this.pnlUSB.Location = new System.Drawing.Point(3, 3);
			this.pnlUSB.Name = "pnlUSB";
			this.pnlUSB.Size = new System.Drawing.Size(862, 359);
			this.pnlUSB.TabIndex = 2;
			
			this.ProgrammingFilesGb.Controls.Add(this.btnCreateFlashDriveUpdate);
			this.ProgrammingFilesGb.Controls.Add(this.btnCheckForUpdatesUsb);
			this.ProgrammingFilesGb.Location = new System.Drawing.Point(394, 106);
			this.ProgrammingFilesGb.Name = "ProgrammingFilesGb";
			this.ProgrammingFilesGb.Size = new System.Drawing.Size(200, 105);
			this.ProgrammingFilesGb.TabIndex = 2;
			this.ProgrammingFilesGb.TabStop = false;
			this.ProgrammingFilesGb.Text = "Programming Files";
			
			this.btnCreateFlashDriveUpdate.Location = new System.Drawing.Point(14, 65);
			this.btnCreateFlashDriveUpdate.Name = "btnCreateFlashDriveUpdate";
			this.btnCreateFlashDriveUpdate.Size = new System.Drawing.Size(176, 23);
			this.btnCreateFlashDriveUpdate.TabIndex = 1;
			this.btnCreateFlashDriveUpdate.Text = "Create Update on Flash Drive";
			this.btnCreateFlashDriveUpdate.UseVisualStyleBackColor = true;
			this.btnCreateFlashDriveUpdate.Click += new System.EventHandler(this.btnCreateFlashDriveUpdate_Click);
			
			this.btnCheckForUpdatesUsb.Location = new System.Drawing.Point(14, 31);
			this.btnCheckForUpdatesUsb.Name = "btnCheckForUpdatesUsb";
			this.btnCheckForUpdatesUsb.Size = new System.Drawing.Size(176, 23);
			this.btnCheckForUpdatesUsb.TabIndex = 0;
			this.btnCheckForUpdatesUsb.Text = "Check for Updates";
			this.btnCheckForUpdatesUsb.UseVisualStyleBackColor = true;
			this.btnCheckForUpdatesUsb.Click += new System.EventHandler(this.btnCheckForUpdatesUsb_Click);
			
			this.groupBox9.Controls.Add(this.btnPCSetupOpen);
			this.groupBox9.Controls.Add(this.btnPCSetupSave);
			this.groupBox9.Location = new System.Drawing.Point(394, 24);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(200, 51);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "PC Setup Files";
			
			this.btnPCSetupOpen.Location = new System.Drawing.Point(115, 18);
			this.btnPCSetupOpen.Name = "btnPCSetupOpen";
			this.btnPCSetupOpen.Size = new System.Drawing.Size(75, 23);
			this.btnPCSetupOpen.TabIndex = 1;
			this.btnPCSetupOpen.Text = "Open";
			this.btnPCSetupOpen.UseVisualStyleBackColor = true;
			this.btnPCSetupOpen.Click += new System.EventHandler(this.btnSetupOpenFile_Click);
			
			this.btnPCSetupSave.Location = new System.Drawing.Point(14, 19);
			this.btnPCSetupSave.Name = "btnPCSetupSave";
			this.btnPCSetupSave.Size = new System.Drawing.Size(75, 23);
			this.btnPCSetupSave.TabIndex = 0;
			this.btnPCSetupSave.Text = "Save";
			this.btnPCSetupSave.UseVisualStyleBackColor = true;
			this.btnPCSetupSave.Click += new System.EventHandler(this.btnSetupSaveFile_Click);
			
			this.groupBox8.Controls.Add(this.btnUSB_Eject);
			this.groupBox8.Controls.Add(this.label2);
			this.groupBox8.Controls.Add(this.selDiskDrive);
			this.groupBox8.Controls.Add(this.btnSaveToFlashDrive);
			this.groupBox8.Controls.Add(this.btnRename);
			this.groupBox8.Controls.Add(this.btnReadFlashDrive);
			this.groupBox8.Controls.Add(this.USB_FileView);
			this.groupBox8.Location = new System.Drawing.Point(29, 20);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(340, 280);
			this.groupBox8.TabIndex = 0;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Flash Drive Files";
			
			this.btnUSB_Eject.Location = new System.Drawing.Point(238, 17);
			this.btnUSB_Eject.Name = "btnUSB_Eject";
			this.btnUSB_Eject.Size = new System.Drawing.Size(60, 23);
			this.btnUSB_Eject.TabIndex = 1;
			this.btnUSB_Eject.Text = "Eject";
			this.btnUSB_Eject.UseVisualStyleBackColor = true;
			this.btnUSB_Eject.Click += new System.EventHandler(this.btnUSB_Eject_Click);
			
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 22);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Drive";
			
			this.selDiskDrive.FormattingEnabled = true;
			this.selDiskDrive.Location = new System.Drawing.Point(57, 18);
			this.selDiskDrive.Name = "selDiskDrive";
			this.selDiskDrive.Size = new System.Drawing.Size(121, 21);
			this.selDiskDrive.TabIndex = 0;
			this.selDiskDrive.SelectedIndexChanged += new System.EventHandler(this.selDiskDrive_SelectedIndexChanged);
			
			this.btnSaveToFlashDrive.Location = new System.Drawing.Point(228, 236);
			this.btnSaveToFlashDrive.Name = "btnSaveToFlashDrive";
			this.btnSaveToFlashDrive.Size = new System.Drawing.Size(100, 34);
			this.btnSaveToFlashDrive.TabIndex = 5;
			this.btnSaveToFlashDrive.Text = "   Save to     Flash Drive";
			this.btnSaveToFlashDrive.UseVisualStyleBackColor = true;
			this.btnSaveToFlashDrive.Click += new System.EventHandler(this.btnSaveToFlashDrive_Click);
			
			this.btnRename.Location = new System.Drawing.Point(131, 242);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(75, 23);
			this.btnRename.TabIndex = 4;
			this.btnRename.Text = "Rename";
			this.btnRename.UseVisualStyleBackColor = true;
			this.btnRename.Click += new System.EventHandler(this.btnRename_Click);
			
			this.btnReadFlashDrive.Location = new System.Drawing.Point(9, 236);
			this.btnReadFlashDrive.Name = "btnReadFlashDrive";
			this.btnReadFlashDrive.Size = new System.Drawing.Size(100, 34);
			this.btnReadFlashDrive.TabIndex = 3;
			this.btnReadFlashDrive.Text = "  Read from   Flash Drive";
			this.btnReadFlashDrive.UseVisualStyleBackColor = true;
			this.btnReadFlashDrive.Click += new System.EventHandler(this.btnReadFlashDrive_Click);
			
			this.USB_FileView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
									this.Number,
									this.FileName});
			this.USB_FileView.FullRowSelect = true;
			this.USB_FileView.HideSelection = false;
			this.USB_FileView.Location = new System.Drawing.Point(2, 55);
			this.USB_FileView.MultiSelect = false;
			this.USB_FileView.Name = "USB_FileView";
			this.USB_FileView.Size = new System.Drawing.Size(333, 165);
			this.USB_FileView.TabIndex = 0;
			this.USB_FileView.UseCompatibleStateImageBehavior = false;
			this.USB_FileView.View = System.Windows.Forms.View.Details;
			this.USB_FileView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.UnitsView_ItemSelectionChanged);
			this.USB_FileView.SelectedIndexChanged += new System.EventHandler(this.USB_FileView_SelectedIndexChanged);
			
			this.Number.Text = " File Number";
			this.Number.Width = 97;
			
			this.FileName.Text = "Name";
			this.FileName.Width = 232;
			
			this.panel1.Controls.Add(this.unitName);
			this.panel1.Controls.Add(this.lblSelectedConfigFile);
			this.panel1.Controls.Add(this.lblSelectedConfig);
			this.panel1.Controls.Add(this.lblSelectedTitle);
			this.panel1.Controls.Add(this.lblAddress);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(876, 37);
			this.panel1.TabIndex = 1;
			
			this.unitName.AutoSize = true;
			this.unitName.Location = new System.Drawing.Point(687, 4);
			this.unitName.MinimumSize = new System.Drawing.Size(88, 0);
			this.unitName.Name = "unitName";
			this.unitName.Size = new System.Drawing.Size(88, 13);
			this.unitName.TabIndex = 7;
			this.unitName.Text = "unitName";
			this.unitName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.unitName.Visible = false;
			
			this.lblSelectedConfigFile.Location = new System.Drawing.Point(274, 20);
			this.lblSelectedConfigFile.Name = "lblSelectedConfigFile";
			this.lblSelectedConfigFile.Size = new System.Drawing.Size(288, 13);
			this.lblSelectedConfigFile.TabIndex = 6;
			this.lblSelectedConfigFile.Text = "The Configuration";
			this.lblSelectedConfigFile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSelectedConfigFile.Visible = false;
			
			this.lblSelectedConfig.AutoSize = true;
			this.lblSelectedConfig.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectedConfig.Location = new System.Drawing.Point(348, 4);
			this.lblSelectedConfig.MinimumSize = new System.Drawing.Size(88, 0);
			this.lblSelectedConfig.Name = "lblSelectedConfig";
			this.lblSelectedConfig.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblSelectedConfig.Size = new System.Drawing.Size(141, 13);
			this.lblSelectedConfig.TabIndex = 5;
			this.lblSelectedConfig.Text = "Displayed Configuration";
			this.lblSelectedConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSelectedConfig.Visible = false;
			
			this.lblSelectedTitle.AutoSize = true;
			this.lblSelectedTitle.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.lblSelectedTitle.Location = new System.Drawing.Point(595, 12);
			this.lblSelectedTitle.MinimumSize = new System.Drawing.Size(88, 0);
			this.lblSelectedTitle.Name = "lblSelectedTitle";
			this.lblSelectedTitle.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.lblSelectedTitle.Size = new System.Drawing.Size(88, 13);
			this.lblSelectedTitle.TabIndex = 3;
			this.lblSelectedTitle.Text = "Selected Unit";
			this.lblSelectedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblSelectedTitle.Visible = false;
			
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(687, 20);
			this.lblAddress.MinimumSize = new System.Drawing.Size(88, 0);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(88, 13);
			this.lblAddress.TabIndex = 2;
			this.lblAddress.Text = "0.0.0.0";
			this.lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblAddress.Visible = false;
			
			this.SetupSaveDialog.DefaultExt = "wcfg";
			this.SetupSaveDialog.Filter = "files|*.wcfg";
			
			this.SetupOpenDialog.DefaultExt = "wcfg";
			this.SetupOpenDialog.FileName = "openFileDialog1";
			this.SetupOpenDialog.Filter = "files|*.wcfg";
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(876, 428);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(884, 460);
			this.Name = "MainForm";
			this.Text = "Ralvoria AMP1-8-M";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			
			this.tabControl.ResumeLayout(false);
			this.tabSdi1.ResumeLayout(false);
			this.tabSdi2.ResumeLayout(false);
			this.tabPresets.ResumeLayout(false);
			this.tabOptions.ResumeLayout(false);
			this.tabEthernet.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabProgramming.ResumeLayout(false);
			this.pnlProgramming.ResumeLayout(false);
			this.pnlProgramming.PerformLayout();
			this.indProgPicBlInstaller.ResumeLayout(false);
			this.indProgBLPIC.ResumeLayout(false);
			this.indProgMain.ResumeLayout(false);
			this.tabUSB.ResumeLayout(false);
			this.pnlUSB.ResumeLayout(false);
			this.ProgrammingFilesGb.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
