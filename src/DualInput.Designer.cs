using System.Windows.Forms;

namespace AMP1_8_M
{
    public partial class DualInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Channel number of the first channel.
        /// </summary>
        private Label lblInputOne;

        /// <summary>
        /// Channel number of the second channel.
        /// </summary>
        private Label lblInputTwo;

        /// <summary>
        /// Speaker check boxes of the first channel.
        /// </summary>
        private CheckBox chkOneLeft;
        private CheckBox chkOneRight;

        /// <summary>
        /// Speaker check boxes of the second channel.
        /// </summary>
        private CheckBox chkTwoLeft;
        private CheckBox chkTwoRight;

        //Standard declarations.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInputOne = new System.Windows.Forms.Label();
            this.lblInputTwo = new System.Windows.Forms.Label();
            this.chkOneLeft = new System.Windows.Forms.CheckBox();
            this.chkOneRight = new System.Windows.Forms.CheckBox();
            this.chkTwoLeft = new System.Windows.Forms.CheckBox();
            this.chkTwoRight = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblInputOne
            // 
            this.lblInputOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputOne.ForeColor = System.Drawing.Color.Black;
            this.lblInputOne.Location = new System.Drawing.Point(0, 0);
            this.lblInputOne.Margin = new System.Windows.Forms.Padding(0);
            this.lblInputOne.Name = "lblInputOne";
            this.lblInputOne.Size = new System.Drawing.Size(45, 18);
            this.lblInputOne.TabIndex = 0;
            this.lblInputOne.Text = "1";
            this.lblInputOne.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblInputTwo
            // 
            this.lblInputTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInputTwo.ForeColor = System.Drawing.Color.Black;
            this.lblInputTwo.Location = new System.Drawing.Point(45, 0);
            this.lblInputTwo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInputTwo.Name = "lblInputTwo";
            this.lblInputTwo.Size = new System.Drawing.Size(45, 18);
            this.lblInputTwo.TabIndex = 3;
            this.lblInputTwo.Text = "2";
            this.lblInputTwo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkOneLeft
            // 
            this.chkOneLeft.Checked = true;
            this.chkOneLeft.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOneLeft.Location = new System.Drawing.Point(8, 21);
            this.chkOneLeft.Margin = new System.Windows.Forms.Padding(0);
            this.chkOneLeft.Name = "chkOneLeft";
            this.chkOneLeft.Size = new System.Drawing.Size(37, 24);
            this.chkOneLeft.TabIndex = 1;
            this.chkOneLeft.Text = "L";
            this.chkOneLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkOneLeft.UseVisualStyleBackColor = true;
            this.chkOneLeft.Click += new System.EventHandler(this.chkSpeaker_Click);
            // 
            // chkOneRight
            // 
            this.chkOneRight.Location = new System.Drawing.Point(8, 49);
            this.chkOneRight.Margin = new System.Windows.Forms.Padding(0);
            this.chkOneRight.Name = "chkOneRight";
            this.chkOneRight.Size = new System.Drawing.Size(37, 24);
            this.chkOneRight.TabIndex = 2;
            this.chkOneRight.Text = "R";
            this.chkOneRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkOneRight.UseVisualStyleBackColor = true;
            this.chkOneRight.Click += new System.EventHandler(this.chkSpeaker_Click);
            // 
            // chkTwoLeft
            // 
            this.chkTwoLeft.Location = new System.Drawing.Point(53, 21);
            this.chkTwoLeft.Margin = new System.Windows.Forms.Padding(0);
            this.chkTwoLeft.Name = "chkTwoLeft";
            this.chkTwoLeft.Size = new System.Drawing.Size(37, 24);
            this.chkTwoLeft.TabIndex = 4;
            this.chkTwoLeft.Text = "L";
            this.chkTwoLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkTwoLeft.UseVisualStyleBackColor = true;
            this.chkTwoLeft.Click += new System.EventHandler(this.chkSpeaker_Click);
            // 
            // chkTwoRight
            // 
            this.chkTwoRight.Checked = true;
            this.chkTwoRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTwoRight.Location = new System.Drawing.Point(53, 49);
            this.chkTwoRight.Margin = new System.Windows.Forms.Padding(0);
            this.chkTwoRight.Name = "chkTwoRight";
            this.chkTwoRight.Size = new System.Drawing.Size(37, 24);
            this.chkTwoRight.TabIndex = 5;
            this.chkTwoRight.Text = "R";
            this.chkTwoRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chkTwoRight.UseVisualStyleBackColor = true;
            this.chkTwoRight.Click += new System.EventHandler(this.chkSpeaker_Click);
            // 
            // DualInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblInputOne);
            this.Controls.Add(this.chkOneLeft);
            this.Controls.Add(this.chkOneRight);
            this.Controls.Add(this.lblInputTwo);
            this.Controls.Add(this.chkTwoLeft);
            this.Controls.Add(this.chkTwoRight);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DualInput";
            this.Size = new System.Drawing.Size(90, 78);
            this.Load += new System.EventHandler(this.DualInput_Load);
            this.ResumeLayout(false);

        }
    }
}
