/*
 * User control for one preset slot. It shows a save button, a read-only preset name and two
 * disabled radio buttons that record which SDI tab is selected on recall. The parent sets
 * ButtonText, PresetName, PresetIndex and SelectSdi1OnRecall and reads them back. The setters
 * clamp or ignore out-of-range input rather than throwing, except a null name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
	public class PresetStore : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.PresetSaveButton = new System.Windows.Forms.Button();
            this.Sdi1First = new System.Windows.Forms.RadioButton();
            this.Sdi2First = new System.Windows.Forms.RadioButton();
            this.PresetNameTb = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // PresetSaveButton
            // 
            this.PresetSaveButton.BackColor = System.Drawing.SystemColors.ControlLight;
            this.PresetSaveButton.Location = new System.Drawing.Point(3, 3);
            this.PresetSaveButton.Name = "PresetSaveButton";
            this.PresetSaveButton.Size = new System.Drawing.Size(63, 20);
            this.PresetSaveButton.TabIndex = 0;
            this.PresetSaveButton.Text = "x/x";
            this.PresetSaveButton.UseVisualStyleBackColor = true;
            // 
            // Sdi1First
            // 
            this.Sdi1First.AutoSize = true;
            this.Sdi1First.Checked = true;
            this.Sdi1First.Enabled = false;
            this.Sdi1First.Location = new System.Drawing.Point(89, 7);
            this.Sdi1First.Name = "Sdi1First";
            this.Sdi1First.Size = new System.Drawing.Size(14, 13);
            this.Sdi1First.TabIndex = 1;
            this.Sdi1First.TabStop = true;
            this.Sdi1First.UseVisualStyleBackColor = true;
            // 
            // Sdi2First
            // 
            this.Sdi2First.AutoSize = true;
            this.Sdi2First.Enabled = false;
            this.Sdi2First.Location = new System.Drawing.Point(125, 7);
            this.Sdi2First.Name = "Sdi2First";
            this.Sdi2First.Size = new System.Drawing.Size(14, 13);
            this.Sdi2First.TabIndex = 2;
            this.Sdi2First.TabStop = true;
            this.Sdi2First.UseVisualStyleBackColor = true;
            // 
            // PresetNameTb
            // 
            this.PresetNameTb.Enabled = false;
            this.PresetNameTb.Location = new System.Drawing.Point(161, 3);
            this.PresetNameTb.MaxLength = 20;
            this.PresetNameTb.Name = "PresetNameTb";
            this.PresetNameTb.ReadOnly = true;
            this.PresetNameTb.Size = new System.Drawing.Size(248, 20);
            this.PresetNameTb.TabIndex = 3;
            this.PresetNameTb.TabStop = false;
            this.PresetNameTb.Text = "XWWWWWWWWWWWWWWWWWWWX";
            this.PresetNameTb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.PresetNameTb.WordWrap = false;
            this.PresetNameTb.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PresetNameTb_MouseClick);
            // 
            // PresetStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PresetNameTb);
            this.Controls.Add(this.Sdi2First);
            this.Controls.Add(this.Sdi1First);
            this.Controls.Add(this.PresetSaveButton);
            this.Name = "PresetStore";
            this.Size = new System.Drawing.Size(414, 27);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

		public Button PresetSaveButton;
		private RadioButton Sdi1First;
		private RadioButton Sdi2First;
		private TextBox PresetNameTb;
		public System.Delegate	SavePresetControl;
		private byte MyPresetIndex;

		public PresetStore()
		{
			this.InitializeComponent();
			// The tooltip is created per instance and is not added to components, so Dispose does
			// not release it.
			ToolTip tt = new ToolTip();
			tt.SetToolTip(
				this.PresetSaveButton,
				"Opens a dialog to save the settings\r\nin the SDI tabs to a preset."
			);
			MyPresetIndex = 0;
		}

		public string ButtonText
		{
			set { this.PresetSaveButton.Text = value; this.PresetSaveButton.Invalidate(); }
		}

		public bool SelectSdi1OnRecall
		{
			get { return this.Sdi1First.Checked; }
			// Setting both buttons explicitly keeps exactly one checked, even though they are
			// disabled and never change through the user.
			set { this.Sdi1First.Checked = value; this.Sdi2First.Checked = !value; }
		}

		public string PresetName
		{
			get { return this.PresetNameTb.Text; }
			set 
			{
				// A name of PresetNameNumBytes characters or longer is cut to that length, and a
				// shorter one is kept as is; a null value throws on Length.
				if (Constants.PresetNameNumBytes <= value.Length)
				{
					value = value.Substring(0, Constants.PresetNameNumBytes);
				}
				this.PresetNameTb.Text = value;
			}
		}

		public byte PresetIndex
		{
			get { return this.MyPresetIndex; }
			// An index of NumPresets or more is ignored and the previous index stays, so the
			// stored index is always below NumPresets.
			set { if (Constants.NumPresets > value) { this.MyPresetIndex = value; } }
		}

		private void PresetNameTb_MouseClick(object sender, MouseEventArgs e)
		{
			// Only the PresetEmptyName placeholder is cleared on click; a real name is left
			// untouched.
			if (this.PresetNameTb.Text == Constants.PresetEmptyName)
			{
				this.PresetNameTb.Text = "";
				this.PresetNameTb.Refresh();
			}
		}
	}
}
