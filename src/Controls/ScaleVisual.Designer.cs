using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public partial class ScaleVisual
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The panel displaying the level.
        /// </summary>
        private Panel pnlMeterTop;

        /// <summary>
        /// Panel under the top panel.
        /// </summary>
        private Panel pnlMeterMiddle;

        /// <summary>
        /// Panel under the middle panel.
        /// </summary>
        private Panel pnlMeterBottom;

        //Standard decl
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
            this.pnlMeterTop = new System.Windows.Forms.Panel();
            this.pnlMeterMiddle = new System.Windows.Forms.Panel();
            this.pnlMeterBottom = new System.Windows.Forms.Panel();
            this.pnlMeterTop.SuspendLayout();
            this.pnlMeterMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMeterTop
            // 
            this.pnlMeterTop.BackColor = System.Drawing.Color.Red;
            this.pnlMeterTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMeterTop.Controls.Add(this.pnlMeterMiddle);
            this.pnlMeterTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlMeterTop.Location = new System.Drawing.Point(21, 4);
            this.pnlMeterTop.Name = "pnlMeterTop";
            this.pnlMeterTop.Size = new System.Drawing.Size(25, 125);
            this.pnlMeterTop.TabIndex = 8;
            // 
            // pnlMeterMiddle
            // 
            this.pnlMeterMiddle.BackColor = System.Drawing.Color.Yellow;
            this.pnlMeterMiddle.Controls.Add(this.pnlMeterBottom);
            this.pnlMeterMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMeterMiddle.Location = new System.Drawing.Point(0, 39);
            this.pnlMeterMiddle.Name = "pnlMeterMiddle";
            this.pnlMeterMiddle.Size = new System.Drawing.Size(23, 84);
            this.pnlMeterMiddle.TabIndex = 1;
            // 
            // pnlMeterBottom
            // 
            this.pnlMeterBottom.BackColor = System.Drawing.Color.Green;
            this.pnlMeterBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMeterBottom.Location = new System.Drawing.Point(0, 42);
            this.pnlMeterBottom.Name = "pnlMeterBottom";
            this.pnlMeterBottom.Size = new System.Drawing.Size(23, 42);
            this.pnlMeterBottom.TabIndex = 0;
            // 
            // ScaleVisual
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMeterTop);
            this.Name = "ScaleVisual";
            this.Size = new System.Drawing.Size(56, 137);
            this.pnlMeterTop.ResumeLayout(false);
            this.pnlMeterMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
