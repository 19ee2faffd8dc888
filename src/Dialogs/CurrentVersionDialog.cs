/*
 * Shows version strings reported by a remote unit next to those of the local programming files, in
 * two columns of labels. A caller hands both version sets in through the SetVersionInfo overloads
 * before the form loads. The Load handler then copies them into the labels. If no unit set was
 * given, every label in the unit column gets the shared not-applicable text instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace AMP1_8_M.Dialogs
{
	/// <summary>
	/// Summary description for CurrentVersion.
	/// </summary>
	public class CurrentVersionDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        private Label lblApplicationVersion;
        private Label lblNvRam;
        private Label label4;
        private Label lblMainFPGA;
        private Label label6;
        private Label lblGraphicsFPGA;
        private Label label8;
        private Label lblMainBoardRev;
        private Label label10;
        private Label lblFrontPnlBoardRev;
        private Label label12;
        private Button btnOK;
        private Label lblFrontPnlBoardRevLocal;
        private Label lblMainBoardRevLocal;
        private Label lblGraphicsFPGALocal;
        private Label lblMainFPGALocal;
        private Label lblNvRamLocal;
        private Label lblApplicationVersionLocal;
        private Label label13;
        private Label label14;
        private Label lblBootloaderVersionLocal;
        private Label lblBootloaderVersion;
        private Label label5;
        private Label lblFactoryPresetsLocal;
        private Label lblFactoryPresets;
        private Label FactoryPresetsL;
        /// <summary>
        /// Remote unit versions. Null means no unit data, so Load fills the unit column with the
        /// not-applicable text.
        /// </summary>
        cVersionSetUnit VsUnit;
        /// <summary>
        /// Local programming-file versions. Load reads this on every path, so a caller sets it
        /// before the form is shown.
        /// </summary>
        cVersionSetProgrammingFiles VsPf;

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblApplicationVersion = new System.Windows.Forms.Label();
            this.lblNvRam = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblMainFPGA = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblGraphicsFPGA = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblMainBoardRev = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblFrontPnlBoardRev = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblFrontPnlBoardRevLocal = new System.Windows.Forms.Label();
            this.lblMainBoardRevLocal = new System.Windows.Forms.Label();
            this.lblGraphicsFPGALocal = new System.Windows.Forms.Label();
            this.lblMainFPGALocal = new System.Windows.Forms.Label();
            this.lblNvRamLocal = new System.Windows.Forms.Label();
            this.lblApplicationVersionLocal = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblBootloaderVersionLocal = new System.Windows.Forms.Label();
            this.lblBootloaderVersion = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblFactoryPresetsLocal = new System.Windows.Forms.Label();
            this.lblFactoryPresets = new System.Windows.Forms.Label();
            this.FactoryPresetsL = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(96, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Application";
            // 
            // lblApplicationVersion
            // 
            this.lblApplicationVersion.AutoSize = true;
            this.lblApplicationVersion.Location = new System.Drawing.Point(188, 30);
            this.lblApplicationVersion.Name = "lblApplicationVersion";
            this.lblApplicationVersion.Size = new System.Drawing.Size(34, 13);
            this.lblApplicationVersion.TabIndex = 1;
            this.lblApplicationVersion.Text = "00.00";
            // 
            // lblNvRam
            // 
            this.lblNvRam.AutoSize = true;
            this.lblNvRam.Location = new System.Drawing.Point(188, 72);
            this.lblNvRam.Name = "lblNvRam";
            this.lblNvRam.Size = new System.Drawing.Size(34, 13);
            this.lblNvRam.TabIndex = 3;
            this.lblNvRam.Text = "00.00";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(109, 72);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Nv Ram";
            // 
            // lblMainFPGA
            // 
            this.lblMainFPGA.AutoSize = true;
            this.lblMainFPGA.Location = new System.Drawing.Point(188, 93);
            this.lblMainFPGA.Name = "lblMainFPGA";
            this.lblMainFPGA.Size = new System.Drawing.Size(34, 13);
            this.lblMainFPGA.TabIndex = 5;
            this.lblMainFPGA.Text = "00.00";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(49, 93);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(106, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Main FPGA Software";
            // 
            // lblGraphicsFPGA
            // 
            this.lblGraphicsFPGA.AutoSize = true;
            this.lblGraphicsFPGA.Location = new System.Drawing.Point(188, 114);
            this.lblGraphicsFPGA.Name = "lblGraphicsFPGA";
            this.lblGraphicsFPGA.Size = new System.Drawing.Size(34, 13);
            this.lblGraphicsFPGA.TabIndex = 7;
            this.lblGraphicsFPGA.Text = "00.00";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(30, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Graphics FPGA Software";
            // 
            // lblMainBoardRev
            // 
            this.lblMainBoardRev.AutoSize = true;
            this.lblMainBoardRev.Location = new System.Drawing.Point(188, 156);
            this.lblMainBoardRev.Name = "lblMainBoardRev";
            this.lblMainBoardRev.Size = new System.Drawing.Size(34, 13);
            this.lblMainBoardRev.TabIndex = 9;
            this.lblMainBoardRev.Text = "00.00";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(50, 156);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(105, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = "Main Board Revision";
            // 
            // lblFrontPnlBoardRev
            // 
            this.lblFrontPnlBoardRev.AutoSize = true;
            this.lblFrontPnlBoardRev.Location = new System.Drawing.Point(188, 177);
            this.lblFrontPnlBoardRev.Name = "lblFrontPnlBoardRev";
            this.lblFrontPnlBoardRev.Size = new System.Drawing.Size(34, 13);
            this.lblFrontPnlBoardRev.TabIndex = 11;
            this.lblFrontPnlBoardRev.Text = "00.00";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 177);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(136, 13);
            this.label12.TabIndex = 10;
            this.label12.Text = "Front Panel Board Revision";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(172, 214);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(62, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblFrontPnlBoardRevLocal
            // 
            this.lblFrontPnlBoardRevLocal.AutoSize = true;
            this.lblFrontPnlBoardRevLocal.Location = new System.Drawing.Point(273, 177);
            this.lblFrontPnlBoardRevLocal.Name = "lblFrontPnlBoardRevLocal";
            this.lblFrontPnlBoardRevLocal.Size = new System.Drawing.Size(34, 13);
            this.lblFrontPnlBoardRevLocal.TabIndex = 18;
            this.lblFrontPnlBoardRevLocal.Text = "00.00";
            // 
            // lblMainBoardRevLocal
            // 
            this.lblMainBoardRevLocal.AutoSize = true;
            this.lblMainBoardRevLocal.Location = new System.Drawing.Point(273, 156);
            this.lblMainBoardRevLocal.Name = "lblMainBoardRevLocal";
            this.lblMainBoardRevLocal.Size = new System.Drawing.Size(34, 13);
            this.lblMainBoardRevLocal.TabIndex = 17;
            this.lblMainBoardRevLocal.Text = "00.00";
            // 
            // lblGraphicsFPGALocal
            // 
            this.lblGraphicsFPGALocal.AutoSize = true;
            this.lblGraphicsFPGALocal.Location = new System.Drawing.Point(273, 114);
            this.lblGraphicsFPGALocal.Name = "lblGraphicsFPGALocal";
            this.lblGraphicsFPGALocal.Size = new System.Drawing.Size(34, 13);
            this.lblGraphicsFPGALocal.TabIndex = 16;
            this.lblGraphicsFPGALocal.Text = "00.00";
            // 
            // lblMainFPGALocal
            // 
            this.lblMainFPGALocal.AutoSize = true;
            this.lblMainFPGALocal.Location = new System.Drawing.Point(273, 93);
            this.lblMainFPGALocal.Name = "lblMainFPGALocal";
            this.lblMainFPGALocal.Size = new System.Drawing.Size(34, 13);
            this.lblMainFPGALocal.TabIndex = 15;
            this.lblMainFPGALocal.Text = "00.00";
            // 
            // lblNvRamLocal
            // 
            this.lblNvRamLocal.AutoSize = true;
            this.lblNvRamLocal.Location = new System.Drawing.Point(273, 72);
            this.lblNvRamLocal.Name = "lblNvRamLocal";
            this.lblNvRamLocal.Size = new System.Drawing.Size(34, 13);
            this.lblNvRamLocal.TabIndex = 14;
            this.lblNvRamLocal.Text = "00.00";
            // 
            // lblApplicationVersionLocal
            // 
            this.lblApplicationVersionLocal.AutoSize = true;
            this.lblApplicationVersionLocal.Location = new System.Drawing.Point(273, 30);
            this.lblApplicationVersionLocal.Name = "lblApplicationVersionLocal";
            this.lblApplicationVersionLocal.Size = new System.Drawing.Size(34, 13);
            this.lblApplicationVersionLocal.TabIndex = 13;
            this.lblApplicationVersionLocal.Text = "00.00";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(252, 9);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(89, 16);
            this.label13.TabIndex = 19;
            this.label13.Text = "Local Update";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(167, 9);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 16);
            this.label14.TabIndex = 20;
            this.label14.Text = "Remote Unit";
            // 
            // lblBootloaderVersionLocal
            // 
            this.lblBootloaderVersionLocal.AutoSize = true;
            this.lblBootloaderVersionLocal.Location = new System.Drawing.Point(273, 51);
            this.lblBootloaderVersionLocal.Name = "lblBootloaderVersionLocal";
            this.lblBootloaderVersionLocal.Size = new System.Drawing.Size(34, 13);
            this.lblBootloaderVersionLocal.TabIndex = 23;
            this.lblBootloaderVersionLocal.Text = "00.00";
            // 
            // lblBootloaderVersion
            // 
            this.lblBootloaderVersion.AutoSize = true;
            this.lblBootloaderVersion.Location = new System.Drawing.Point(188, 51);
            this.lblBootloaderVersion.Name = "lblBootloaderVersion";
            this.lblBootloaderVersion.Size = new System.Drawing.Size(34, 13);
            this.lblBootloaderVersion.TabIndex = 22;
            this.lblBootloaderVersion.Text = "00.00";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(96, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 21;
            this.label5.Text = "Bootloader";
            // 
            // lblFactoryPresetsLocal
            // 
            this.lblFactoryPresetsLocal.AutoSize = true;
            this.lblFactoryPresetsLocal.Location = new System.Drawing.Point(273, 135);
            this.lblFactoryPresetsLocal.Name = "lblFactoryPresetsLocal";
            this.lblFactoryPresetsLocal.Size = new System.Drawing.Size(34, 13);
            this.lblFactoryPresetsLocal.TabIndex = 26;
            this.lblFactoryPresetsLocal.Text = "00.00";
            // 
            // lblFactoryPresets
            // 
            this.lblFactoryPresets.AutoSize = true;
            this.lblFactoryPresets.Location = new System.Drawing.Point(188, 135);
            this.lblFactoryPresets.Name = "lblFactoryPresets";
            this.lblFactoryPresets.Size = new System.Drawing.Size(27, 13);
            this.lblFactoryPresets.TabIndex = 25;
            this.lblFactoryPresets.Text = "N/A";
            // 
            // FactoryPresetsL
            // 
            this.FactoryPresetsL.AutoSize = true;
            this.FactoryPresetsL.Location = new System.Drawing.Point(75, 135);
            this.FactoryPresetsL.Name = "FactoryPresetsL";
            this.FactoryPresetsL.Size = new System.Drawing.Size(80, 13);
            this.FactoryPresetsL.TabIndex = 24;
            this.FactoryPresetsL.Text = "Factory Presets";
            // 
            // CurrentVersionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 245);
            this.Controls.Add(this.lblFactoryPresetsLocal);
            this.Controls.Add(this.lblFactoryPresets);
            this.Controls.Add(this.FactoryPresetsL);
            this.Controls.Add(this.lblBootloaderVersionLocal);
            this.Controls.Add(this.lblBootloaderVersion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.lblFrontPnlBoardRevLocal);
            this.Controls.Add(this.lblMainBoardRevLocal);
            this.Controls.Add(this.lblGraphicsFPGALocal);
            this.Controls.Add(this.lblMainFPGALocal);
            this.Controls.Add(this.lblNvRamLocal);
            this.Controls.Add(this.lblApplicationVersionLocal);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblFrontPnlBoardRev);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.lblMainBoardRev);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblGraphicsFPGA);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblMainFPGA);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblNvRam);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblApplicationVersion);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurrentVersionDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Current Unit Version";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CurrentVersion_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public CurrentVersionDialog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Both overloads only store the reference. The labels are filled only in Load, so a set
        /// passed in after the form has loaded is never displayed.
        /// </summary>
        public void SetVersionInfo(cVersionSetProgrammingFiles NewProgrammingVersions)
        {
            VsPf = NewProgrammingVersions;
        }
        public void SetVersionInfo(cVersionSetUnit NewVersionInfo)
        {
            VsUnit = NewVersionInfo;
        }

        private void CurrentVersion_Load(object sender, EventArgs e)
        {
            CenterToParent();

            if (VsUnit != null)
            {
                lblApplicationVersion.Text = VsUnit.ApplicationVersion.VString;
                lblBootloaderVersion.Text = VsUnit.BootloaderVersion.VString;
                lblNvRam.Text = VsUnit.NvRamVersion.VString;

                lblMainFPGA.Text = VsUnit.MainFpgaVersion.VString;
                lblGraphicsFPGA.Text = VsUnit.GraphicsFpgaVersion.VString;

                // Board revisions are integers padded to two digits: a VInt of 3 shows as "03" and
                // 12 as "12".
                lblMainBoardRev.Text = VsUnit.MainHardwareVersion.VInt.ToString("d2");
                lblFrontPnlBoardRev.Text = VsUnit.GraphicsHardwareVersion.VInt.ToString("d2");
            } 
            else
            {
				lblApplicationVersion.Text = Constants.NotApplicable;
                lblBootloaderVersion.Text = Constants.NotApplicable;
                lblNvRam.Text = Constants.NotApplicable;
                lblMainFPGA.Text = Constants.NotApplicable;
                lblGraphicsFPGA.Text = Constants.NotApplicable;
                lblMainBoardRev.Text = Constants.NotApplicable;
                lblFrontPnlBoardRev.Text = Constants.NotApplicable;
            }

            // The unit's Factory Presets label is never written here and keeps its designer text
            // "N/A". The local column gets the preset file version.
            lblApplicationVersionLocal.Text = VsPf.PicApp.VString;
            lblBootloaderVersionLocal.Text = VsPf.PicBootloader.VString;
            // The local NV RAM entry is a fixed string and is not taken from the programming
            // files.
            lblNvRamLocal.Text = "01.00";
            lblMainFPGALocal.Text = VsPf.MainFpga.VString;
            lblGraphicsFPGALocal.Text = VsPf.Graphics.VString;
            lblFactoryPresetsLocal.Text = VsPf.PicFactorySet.VString;

            // The programming files carry no board revision, so these local labels always read
            // not-applicable.
            lblMainBoardRevLocal.Text = Constants.NotApplicable;
            lblFrontPnlBoardRevLocal.Text = Constants.NotApplicable;
        }

        /// <summary>
        /// The button's DialogResult is Cancel, so a ShowDialog caller sees Cancel when the dialog
        /// is closed this way.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
