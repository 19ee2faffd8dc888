/*
 * Dialog that asks for the name of a USB configuration file. The caller sets Number, FileNameText
 * and isRename before showing it, then reads FileName when OK returns. Each edit is cut to 20
 * characters and checked by InputValidation, which decides whether Save is enabled.
 */
namespace AMP1_8_M.Dialogs
{
	public class USBFileName: System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.TextBox txtName;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Button btnEnter;

		private AMP1_8_M.Controls.InputValidation IV = new AMP1_8_M.Controls.InputValidation();

		private System.Windows.Forms.Label lblFileNumber;

		private System.Windows.Forms.Label label1;

		public string OriginalFilename = "";

		public bool isRename;

		public string Number
		{
			get
			{
				return this.lblFileNumber.Text;
			}
			set
			{
				this.lblFileNumber.Text = value;
			}
		}

		public string FileNameText
		{
			get
			{
				return this.txtName.Text.Trim();
			}
			set
			{
				this.txtName.Text = value.Trim();
			}
		}

		/// <summary>
		/// Joins number, trimmed name and extension; Number "3" with text " Show " gives "3
		/// Show.wcfg".
		/// </summary>
		public string FileName
		{
			get
			{
				return this.lblFileNumber.Text + " " + this.FileNameText + ".wcfg";
			}
		}

		public USBFileName()
		{
			this.InitializeComponent();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			base.Close();
		}

		private void txtName_Leave(object sender, System.EventArgs e)
		{
			this.txtNameValidate((System.Windows.Forms.TextBox)sender);
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			this.txtNameValidate((System.Windows.Forms.TextBox)sender);
		}

		private void txtNameValidate(System.Windows.Forms.TextBox tb)
		{
			// In rename mode an unchanged name keeps Save disabled and skips truncation and
			// validation. The comparison uses the untrimmed text.
			if (this.isRename && OriginalFilename == tb.Text)
			{
				this.btnEnter.Enabled = false;
				return;
			}
			int length = tb.Text.Length;
			// MaxLength does not limit text set from code, so longer text is cut here. Setting
			// Text raises TextChanged, which runs this method again on the shorter text.
			if (length > 20)
			{
				tb.Text = tb.Text.Substring(0, 20);
			}
			this.btnEnter.Enabled = this.IV.FileNameValidate(tb);
		}

		private void USBFileName_Load(object sender, System.EventArgs e)
		{
			// Load runs after the caller's setup, so the name shown at open is the one recorded as
			// OriginalFilename.
			if (this.isRename)
			{
				this.btnEnter.Enabled = false;
				OriginalFilename = this.txtName.Text;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnEnter = new System.Windows.Forms.Button();
			this.lblFileNumber = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			base.SuspendLayout();
			this.txtName.Location = new System.Drawing.Point(29, 15);
			this.txtName.MaxLength = 20;
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(137, 20);
			this.txtName.TabIndex = 0;
			this.txtName.Text = "AMP1-8-M";
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(113, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnEnter.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnEnter.Location = new System.Drawing.Point(24, 48);
			this.btnEnter.Name = "btnEnter";
			this.btnEnter.Size = new System.Drawing.Size(75, 23);
			this.btnEnter.TabIndex = 7;
			this.btnEnter.Text = "Save";
			this.btnEnter.UseVisualStyleBackColor = true;
			this.lblFileNumber.AutoSize = true;
			this.lblFileNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblFileNumber.Location = new System.Drawing.Point(16, 17);
			this.lblFileNumber.Name = "lblFileNumber";
			this.lblFileNumber.Size = new System.Drawing.Size(15, 16);
			this.lblFileNumber.TabIndex = 9;
			this.lblFileNumber.Text = "0";
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.label1.Location = new System.Drawing.Point(169, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(38, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = ".wcfg";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(217, 87);
			base.ControlBox = false;
			base.Controls.Add(label1);
			base.Controls.Add(lblFileNumber);
			base.Controls.Add(btnEnter);
			base.Controls.Add(btnCancel);
			base.Controls.Add(txtName);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "USBFileName";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter File Name";
			base.TopMost = true;
			base.Load += new System.EventHandler(USBFileName_Load);
			base.ResumeLayout(performLayout: false);
			base.PerformLayout();
		}
	}
}
