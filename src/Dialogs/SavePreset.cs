/*
 * A fixed-size, topmost dialog that asks for a preset name of at most 20 characters and whether
 * SDI 1 or SDI 2 is selected on recall. The Ok button is re-enabled or disabled on every text
 * change, depending on whether InputValidation.FileNameValidate accepts the name box. The two
 * public properties read and write the entries directly on the controls.
 */
using System;
using System.Windows.Forms;
using AMP1_8_M.Controls;

namespace AMP1_8_M.Dialogs
{
	public class SavePreset : Form
	{
		InputValidation Iv = new InputValidation();
		private System.ComponentModel.IContainer components;
		private Button Cancel, Ok;
		private TextBox PresetNameTb;
		private RadioButton Sdi2First;
		private RadioButton Sdi1First;
		private Label label5;
		private Label label2;
		private Label NameLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.Cancel = new System.Windows.Forms.Button();
			this.Ok = new System.Windows.Forms.Button();
			this.PresetNameTb = new System.Windows.Forms.TextBox();
			this.Sdi2First = new System.Windows.Forms.RadioButton();
			this.Sdi1First = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.NameLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Cancel
			// 
			this.Cancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
			this.Cancel.Location = new global::System.Drawing.Point(226, 97);
			this.Cancel.Name = "Cancel";
			this.Cancel.Size = new global::System.Drawing.Size(75, 23);
			this.Cancel.TabIndex = 0;
			this.Cancel.Text = "Cancel";
			this.Cancel.UseVisualStyleBackColor = true;
			// 
			// Ok
			// 
			this.Ok.DialogResult = global::System.Windows.Forms.DialogResult.OK;
			this.Ok.Location = new global::System.Drawing.Point(81, 97);
			this.Ok.Name = "Ok";
			this.Ok.Size = new global::System.Drawing.Size(75, 23);
			this.Ok.TabIndex = 1;
			this.Ok.Text = "Ok";
			this.Ok.UseVisualStyleBackColor = true;
			// 
			// PresetNameTb
			// 
			this.PresetNameTb.Location = new global::System.Drawing.Point(110, 23);
			this.PresetNameTb.MaxLength = 20;
			this.PresetNameTb.Name = "PresetNameTb";
			this.PresetNameTb.Size = new global::System.Drawing.Size(248, 20);
			this.PresetNameTb.TabIndex = 4;
			this.PresetNameTb.TabStop = false;
			this.PresetNameTb.Text = "XWWWWWWWWWWWWWWWWWWWX";
			this.PresetNameTb.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Center;
			this.PresetNameTb.WordWrap = false;
			this.PresetNameTb.TextChanged += new global::System.EventHandler(this.PresetNameTb_TextChanged);
			this.PresetNameTb.MouseDoubleClick += new global::System.Windows.Forms.MouseEventHandler(this.PresetNameTb_MouseDoubleClick);
			// 
			// Sdi2First
			// 
			this.Sdi2First.AutoSize = true;
			this.Sdi2First.Location = new global::System.Drawing.Point(259, 57);
			this.Sdi2First.Name = "Sdi2First";
			this.Sdi2First.Size = new global::System.Drawing.Size(52, 17);
			this.Sdi2First.TabIndex = 6;
			this.Sdi2First.TabStop = true;
			this.Sdi2First.Text = "SDI 2";
			this.Sdi2First.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			this.Sdi2First.UseVisualStyleBackColor = true;
			// 
			// Sdi1First
			// 
			this.Sdi1First.AutoSize = true;
			this.Sdi1First.Checked = true;
			this.Sdi1First.Location = new global::System.Drawing.Point(148, 57);
			this.Sdi1First.Name = "Sdi1First";
			this.Sdi1First.Size = new global::System.Drawing.Size(52, 17);
			this.Sdi1First.TabIndex = 5;
			this.Sdi1First.TabStop = true;
			this.Sdi1First.Text = "SDI 1";
			this.Sdi1First.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new global::System.Drawing.Point(12, 59);
			this.label5.Name = "label5";
			this.label5.Size = new global::System.Drawing.Size(79, 13);
			this.label5.TabIndex = 7;
			this.label5.Text = "Input on Recall";
			this.label5.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new global::System.Drawing.Point(183, 57);
			this.label2.Name = "label2";
			this.label2.Size = new global::System.Drawing.Size(0, 13);
			this.label2.TabIndex = 9;
			this.label2.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// NameLabel
			// 
			this.NameLabel.AutoSize = true;
			this.NameLabel.Location = new global::System.Drawing.Point(25, 27);
			this.NameLabel.Name = "NameLabel";
			this.NameLabel.Size = new global::System.Drawing.Size(68, 13);
			this.NameLabel.TabIndex = 10;
			this.NameLabel.Text = "Preset Name";
			this.NameLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SavePreset
			// 
			this.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.Cancel;
			this.ClientSize = new global::System.Drawing.Size(383, 131);
			this.Controls.Add(this.NameLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.Sdi2First);
			this.Controls.Add(this.Sdi1First);
			this.Controls.Add(this.PresetNameTb);
			this.Controls.Add(this.Ok);
			this.Controls.Add(this.Cancel);
			this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SavePreset";
			this.ShowIcon = false;
			this.SizeGripStyle = global::System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Save Preset";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public SavePreset()
		{
			this.InitializeComponent();
		}

		private void txtInputLabel_Enter(object sender, EventArgs e)
		{
			var TheTextBox = (TextBox) sender;
			TheTextBox.SelectAll();
		}

		public string PresetName
		{
			get
			{
				return PresetNameTb.Text;
			}
			set
			{
				PresetNameTb.Text = value;
			}
		}

		public bool Sdi1OnRecall
		{
			get
			{
				return Sdi1First.Checked;
			}
			set
			{
				Sdi1First.Checked = value;
				// Setting Sdi1First.Checked to false does not check the other button by itself, so
				// both buttons are set to keep exactly one selected.
				Sdi2First.Checked = !value;
			}
		}

		private void PresetNameTb_TextChanged(object sender, EventArgs e)
		{
			// This runs on every edit, including when PresetName is assigned from code, so Ok
			// always reflects the current text.
			if (Iv.FileNameValidate(PresetNameTb))
			{
				Ok.Enabled = true;
			}
			else
			{
				Ok.Enabled = false;
			}
		}

		private void PresetNameTb_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			PresetNameTb.SelectAll();
		}
	}
}
