namespace AMP1_8_M
{

    partial class SDI16ChannelBar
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.DualInputD = new AMP1_8_M.DualInput();
			this.DualInputA = new AMP1_8_M.DualInput();
			this.DualInputH = new AMP1_8_M.DualInput();
			this.DualInputB = new AMP1_8_M.DualInput();
			this.DualInputG = new AMP1_8_M.DualInput();
			this.DualInputC = new AMP1_8_M.DualInput();
			this.DualInputF = new AMP1_8_M.DualInput();
			this.DualInputE = new AMP1_8_M.DualInput();
			this.grpPairName = new System.Windows.Forms.GroupBox();
			this.pairLabel8 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel7 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel6 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel5 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel4 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel3 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel2 = new AMP1_8_M.Controls.PairLabel();
			this.pairLabel1 = new AMP1_8_M.Controls.PairLabel();
			this.groupBox1.SuspendLayout();
			this.grpPairName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.DualInputD);
			this.groupBox1.Controls.Add(this.DualInputA);
			this.groupBox1.Controls.Add(this.DualInputH);
			this.groupBox1.Controls.Add(this.DualInputB);
			this.groupBox1.Controls.Add(this.DualInputG);
			this.groupBox1.Controls.Add(this.DualInputC);
			this.groupBox1.Controls.Add(this.DualInputF);
			this.groupBox1.Controls.Add(this.DualInputE);
			this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Black;
			this.groupBox1.Location = new System.Drawing.Point(3, 9);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(851, 101);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Channel Assignment";
			// 
			// DualInputD
			// 
			this.DualInputD.AutoSize = true;
			this.DualInputD.ChannelOneOutput = ((byte)(1));
			this.DualInputD.ChannelTwoOutput = ((byte)(2));
			this.DualInputD.hasChanged = true;
			this.DualInputD.InputOneLabel = "7";
			this.DualInputD.InputTwoLabel = "8";
			this.DualInputD.Location = new System.Drawing.Point(328, 16);
			this.DualInputD.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputD.Name = "DualInputD";
			this.DualInputD.Size = new System.Drawing.Size(90, 78);
			this.DualInputD.TabIndex = 3;
			// 
			// DualInputA
			// 
			this.DualInputA.AutoSize = true;
			this.DualInputA.ChannelOneOutput = ((byte)(1));
			this.DualInputA.ChannelTwoOutput = ((byte)(2));
			this.DualInputA.hasChanged = true;
			this.DualInputA.InputOneLabel = "1";
			this.DualInputA.InputTwoLabel = "2";
			this.DualInputA.Location = new System.Drawing.Point(5, 16);
			this.DualInputA.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputA.Name = "DualInputA";
			this.DualInputA.Size = new System.Drawing.Size(90, 78);
			this.DualInputA.TabIndex = 0;
			// 
			// DualInputH
			// 
			this.DualInputH.AutoSize = true;
			this.DualInputH.ChannelOneOutput = ((byte)(1));
			this.DualInputH.ChannelTwoOutput = ((byte)(2));
			this.DualInputH.hasChanged = true;
			this.DualInputH.InputOneLabel = "15";
			this.DualInputH.InputTwoLabel = "16";
			this.DualInputH.Location = new System.Drawing.Point(756, 16);
			this.DualInputH.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputH.Name = "DualInputH";
			this.DualInputH.Size = new System.Drawing.Size(90, 78);
			this.DualInputH.TabIndex = 7;
			// 
			// DualInputB
			// 
			this.DualInputB.AutoSize = true;
			this.DualInputB.ChannelOneOutput = ((byte)(1));
			this.DualInputB.ChannelTwoOutput = ((byte)(2));
			this.DualInputB.hasChanged = true;
			this.DualInputB.InputOneLabel = "3";
			this.DualInputB.InputTwoLabel = "4";
			this.DualInputB.Location = new System.Drawing.Point(112, 16);
			this.DualInputB.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputB.Name = "DualInputB";
			this.DualInputB.Size = new System.Drawing.Size(90, 78);
			this.DualInputB.TabIndex = 1;
			// 
			// DualInputG
			// 
			this.DualInputG.AutoSize = true;
			this.DualInputG.ChannelOneOutput = ((byte)(1));
			this.DualInputG.ChannelTwoOutput = ((byte)(2));
			this.DualInputG.hasChanged = true;
			this.DualInputG.InputOneLabel = "13";
			this.DualInputG.InputTwoLabel = "14";
			this.DualInputG.Location = new System.Drawing.Point(648, 16);
			this.DualInputG.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputG.Name = "DualInputG";
			this.DualInputG.Size = new System.Drawing.Size(90, 78);
			this.DualInputG.TabIndex = 6;
			// 
			// DualInputC
			// 
			this.DualInputC.AutoSize = true;
			this.DualInputC.ChannelOneOutput = ((byte)(1));
			this.DualInputC.ChannelTwoOutput = ((byte)(2));
			this.DualInputC.hasChanged = true;
			this.DualInputC.InputOneLabel = "5";
			this.DualInputC.InputTwoLabel = "6";
			this.DualInputC.Location = new System.Drawing.Point(220, 16);
			this.DualInputC.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputC.Name = "DualInputC";
			this.DualInputC.Size = new System.Drawing.Size(90, 78);
			this.DualInputC.TabIndex = 2;
			// 
			// DualInputF
			// 
			this.DualInputF.AutoSize = true;
			this.DualInputF.ChannelOneOutput = ((byte)(1));
			this.DualInputF.ChannelTwoOutput = ((byte)(2));
			this.DualInputF.hasChanged = true;
			this.DualInputF.InputOneLabel = "11";
			this.DualInputF.InputTwoLabel = "12";
			this.DualInputF.Location = new System.Drawing.Point(542, 16);
			this.DualInputF.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputF.Name = "DualInputF";
			this.DualInputF.Size = new System.Drawing.Size(90, 78);
			this.DualInputF.TabIndex = 5;
			// 
			// DualInputE
			// 
			this.DualInputE.AutoSize = true;
			this.DualInputE.ChannelOneOutput = ((byte)(1));
			this.DualInputE.ChannelTwoOutput = ((byte)(2));
			this.DualInputE.hasChanged = true;
			this.DualInputE.InputOneLabel = "9";
			this.DualInputE.InputTwoLabel = "10";
			this.DualInputE.Location = new System.Drawing.Point(434, 16);
			this.DualInputE.Margin = new System.Windows.Forms.Padding(0);
			this.DualInputE.Name = "DualInputE";
			this.DualInputE.Size = new System.Drawing.Size(90, 78);
			this.DualInputE.TabIndex = 4;
			// 
			// grpPairName
			// 
			this.grpPairName.Controls.Add(this.pairLabel8);
			this.grpPairName.Controls.Add(this.pairLabel7);
			this.grpPairName.Controls.Add(this.pairLabel6);
			this.grpPairName.Controls.Add(this.pairLabel5);
			this.grpPairName.Controls.Add(this.pairLabel4);
			this.grpPairName.Controls.Add(this.pairLabel3);
			this.grpPairName.Controls.Add(this.pairLabel2);
			this.grpPairName.Controls.Add(this.pairLabel1);
			this.grpPairName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpPairName.ForeColor = System.Drawing.Color.Black;
			this.grpPairName.Location = new System.Drawing.Point(3, 112);
			this.grpPairName.Name = "grpPairName";
			this.grpPairName.Size = new System.Drawing.Size(851, 77);
			this.grpPairName.TabIndex = 9;
			this.grpPairName.TabStop = false;
			this.grpPairName.Text = "Channel Pair Naming";
			// 
			// pairLabel8
			// 
			this.pairLabel8.InputText1 = "Pair";
			this.pairLabel8.InputText2 = " 8 ";
			this.pairLabel8.Location = new System.Drawing.Point(765, 18);
			this.pairLabel8.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel8.Name = "pairLabel8";
			this.pairLabel8.Size = new System.Drawing.Size(76, 51);
			this.pairLabel8.TabIndex = 7;
			// 
			// pairLabel7
			// 
			this.pairLabel7.InputText1 = "Pair";
			this.pairLabel7.InputText2 = "7";
			this.pairLabel7.Location = new System.Drawing.Point(657, 18);
			this.pairLabel7.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel7.Name = "pairLabel7";
			this.pairLabel7.Size = new System.Drawing.Size(76, 51);
			this.pairLabel7.TabIndex = 6;
			// 
			// pairLabel6
			// 
			this.pairLabel6.InputText1 = "Pair";
			this.pairLabel6.InputText2 = "6";
			this.pairLabel6.Location = new System.Drawing.Point(551, 18);
			this.pairLabel6.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel6.Name = "pairLabel6";
			this.pairLabel6.Size = new System.Drawing.Size(76, 51);
			this.pairLabel6.TabIndex = 5;
			// 
			// pairLabel5
			// 
			this.pairLabel5.InputText1 = "Pair";
			this.pairLabel5.InputText2 = "5";
			this.pairLabel5.Location = new System.Drawing.Point(443, 18);
			this.pairLabel5.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel5.Name = "pairLabel5";
			this.pairLabel5.Size = new System.Drawing.Size(76, 51);
			this.pairLabel5.TabIndex = 4;
			// 
			// pairLabel4
			// 
			this.pairLabel4.InputText1 = "Pair";
			this.pairLabel4.InputText2 = "4";
			this.pairLabel4.Location = new System.Drawing.Point(337, 18);
			this.pairLabel4.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel4.Name = "pairLabel4";
			this.pairLabel4.Size = new System.Drawing.Size(76, 51);
			this.pairLabel4.TabIndex = 3;
			// 
			// pairLabel3
			// 
			this.pairLabel3.InputText1 = "Pair";
			this.pairLabel3.InputText2 = "3";
			this.pairLabel3.Location = new System.Drawing.Point(229, 18);
			this.pairLabel3.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel3.Name = "pairLabel3";
			this.pairLabel3.Size = new System.Drawing.Size(76, 51);
			this.pairLabel3.TabIndex = 2;
			// 
			// pairLabel2
			// 
			this.pairLabel2.InputText1 = "Pair";
			this.pairLabel2.InputText2 = "2";
			this.pairLabel2.Location = new System.Drawing.Point(121, 18);
			this.pairLabel2.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel2.Name = "pairLabel2";
			this.pairLabel2.Size = new System.Drawing.Size(76, 51);
			this.pairLabel2.TabIndex = 1;
			// 
			// pairLabel1
			// 
			this.pairLabel1.InputText1 = "Pair";
			this.pairLabel1.InputText2 = "1";
			this.pairLabel1.Location = new System.Drawing.Point(14, 18);
			this.pairLabel1.Margin = new System.Windows.Forms.Padding(0);
			this.pairLabel1.Name = "pairLabel1";
			this.pairLabel1.Size = new System.Drawing.Size(76, 51);
			this.pairLabel1.TabIndex = 0;
			// 
			// SDI16ChannelBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpPairName);
			this.Name = "SDI16ChannelBar";
			this.Size = new System.Drawing.Size(859, 195);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.grpPairName.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        #endregion
		private DualInput DualInputA;
		private DualInput DualInputB;
		private DualInput DualInputC;
		private DualInput DualInputD;
		private DualInput DualInputH;
		private DualInput DualInputG;
		private DualInput DualInputF;
		private DualInput DualInputE;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox grpPairName;
		private AMP1_8_M.Controls.PairLabel pairLabel8;
		private AMP1_8_M.Controls.PairLabel pairLabel7;
		private AMP1_8_M.Controls.PairLabel pairLabel6;
		private AMP1_8_M.Controls.PairLabel pairLabel5;
		private AMP1_8_M.Controls.PairLabel pairLabel4;
		private AMP1_8_M.Controls.PairLabel pairLabel3;
		private AMP1_8_M.Controls.PairLabel pairLabel2;
		private AMP1_8_M.Controls.PairLabel pairLabel1;
    }
}
