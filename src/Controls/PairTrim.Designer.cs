using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public partial class PairTrim
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Trim list of the pair's first channel.
        /// </summary>
        private DomainUpDown udLeftTrim;

        /// <summary>
        /// Trim list of the pair's second channel.
        /// </summary>
        private DomainUpDown udRightTrim;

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
            this.udLeftTrim = new System.Windows.Forms.DomainUpDown();
            this.udRightTrim = new System.Windows.Forms.DomainUpDown();
            this.SuspendLayout();
            // 
            // udLeftTrim
            // 
            this.udLeftTrim.BackColor = System.Drawing.Color.White;
            this.udLeftTrim.Location = new System.Drawing.Point(0, 4);
            this.udLeftTrim.Margin = new System.Windows.Forms.Padding(0);
            this.udLeftTrim.Name = "udLeftTrim";
            this.udLeftTrim.ReadOnly = true;
            this.udLeftTrim.Size = new System.Drawing.Size(43, 20);
            this.udLeftTrim.TabIndex = 0;
            // 
            // udRightTrim
            // 
            this.udRightTrim.BackColor = System.Drawing.Color.White;
            this.udRightTrim.Location = new System.Drawing.Point(43, 4);
            this.udRightTrim.Margin = new System.Windows.Forms.Padding(0);
            this.udRightTrim.Name = "udRightTrim";
            this.udRightTrim.ReadOnly = true;
            this.udRightTrim.Size = new System.Drawing.Size(43, 20);
            this.udRightTrim.TabIndex = 1;
            // 
            // PairTrim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.udLeftTrim);
            this.Controls.Add(this.udRightTrim);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PairTrim";
            this.Size = new System.Drawing.Size(86, 29);
            this.Load += new System.EventHandler(this.PairTrim_Load);
            this.ResumeLayout(false);

        }
    }
}
