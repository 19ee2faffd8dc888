namespace AMP1_8_M
{
	partial class SDISetup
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
            this.sdI16ChannelPairTrim = new AMP1_8_M.Controls.SDI16ChannelPairTrim();
            this.sdiPhaseIndicators = new AMP1_8_M.Controls.SDI16ChannelPairPhaseIndicators();
            this.SDI16ChannelBar = new SDI16ChannelBar();
            this.SuspendLayout();
            // 
            // sdI16ChannelPairTrim
            // 
            this.sdI16ChannelPairTrim.Location = new System.Drawing.Point(2, 260);
            this.sdI16ChannelPairTrim.Name = "sdI16ChannelPairTrim";
            this.sdI16ChannelPairTrim.Size = new System.Drawing.Size(858, 59);
            this.sdI16ChannelPairTrim.TabIndex = 2;
            this.sdI16ChannelPairTrim.TrimLevels = new sbyte[] { 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0)), 
        ((sbyte)(0))};
            // 
            // sdiPhaseIndicators
            // 
            this.sdiPhaseIndicators.Location = new System.Drawing.Point(1, 205);
            this.sdiPhaseIndicators.Name = "sdiPhaseIndicators";
            this.sdiPhaseIndicators.PhaseIndicators = ((byte)(255));
            this.sdiPhaseIndicators.Size = new System.Drawing.Size(858, 56);
            this.sdiPhaseIndicators.TabIndex = 1;
            // 
            // SDI16ChannelBar
            // 
            this.SDI16ChannelBar.Channel1_2LabelBottom = "1";
            this.SDI16ChannelBar.Channel1_2LabelTop = "Pair";
            this.SDI16ChannelBar.Channel10Output = 2;
            this.SDI16ChannelBar.Channel11_12LabelBottom = "6";
            this.SDI16ChannelBar.Channel11_12LabelTop = "Pair";
            this.SDI16ChannelBar.Channel11Output = 1;
            this.SDI16ChannelBar.Channel12Output = 2;
            this.SDI16ChannelBar.Channel13_14LabelBottom = "7";
            this.SDI16ChannelBar.Channel13_14LabelTop = "Pair";
            this.SDI16ChannelBar.Channel13Output = 1;
            this.SDI16ChannelBar.Channel14Output = 2;
            this.SDI16ChannelBar.Channel15_16LabelBottom = "8";
            this.SDI16ChannelBar.Channel15_16LabelTop = "Pair";
            this.SDI16ChannelBar.Channel15Output = 1;
            this.SDI16ChannelBar.Channel16Output = 2;
            this.SDI16ChannelBar.Channel1Output = 1;
            this.SDI16ChannelBar.Channel2Output = 2;
            this.SDI16ChannelBar.Channel3_4LabelBottom = "2";
            this.SDI16ChannelBar.Channel3_4LabelTop = "Pair";
            this.SDI16ChannelBar.Channel3Output = 1;
            this.SDI16ChannelBar.Channel4Output = 2;
            this.SDI16ChannelBar.Channel5_6LabelBottom = "3";
            this.SDI16ChannelBar.Channel5_6LabelTop = "Pair";
            this.SDI16ChannelBar.Channel5Output = 1;
            this.SDI16ChannelBar.Channel6Output = 2;
            this.SDI16ChannelBar.Channel7_8LabelBottom = "4";
            this.SDI16ChannelBar.Channel7_8LabelTop = "Pair";
            this.SDI16ChannelBar.Channel7Output = 1;
            this.SDI16ChannelBar.Channel8Output = 2;
            this.SDI16ChannelBar.Channel9_10LabelBottom = "5";
            this.SDI16ChannelBar.Channel9_10LabelTop = "Pair";
            this.SDI16ChannelBar.Channel9Output = 1;
            this.SDI16ChannelBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.SDI16ChannelBar.Location = new System.Drawing.Point(0, 0);
            this.SDI16ChannelBar.Margin = new System.Windows.Forms.Padding(0);
            this.SDI16ChannelBar.Name = "SDI16ChannelBar";
            this.SDI16ChannelBar.Size = new System.Drawing.Size(857, 338);
            this.SDI16ChannelBar.TabIndex = 0;
            // 
            // SDISetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sdI16ChannelPairTrim);
            this.Controls.Add(this.sdiPhaseIndicators);
            this.Controls.Add(this.SDI16ChannelBar);
            this.Name = "SDISetup";
            this.Size = new System.Drawing.Size(857, 365);
            this.ResumeLayout(false);

		}

        #endregion

        private Controls.SDI16ChannelPairTrim sdI16ChannelPairTrim;
		private Controls.SDI16ChannelPairPhaseIndicators sdiPhaseIndicators;

		private SDI16ChannelBar SDI16ChannelBar;
	}
}
