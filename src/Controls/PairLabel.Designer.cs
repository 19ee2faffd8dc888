using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public partial class PairLabel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Textbox for the user to enter input on the second line.
        /// </summary>
        private TextBox txtInput2Label;

        /// <summary>
        /// Textbox for the user to enter input on the first line.
        /// </summary>
        private TextBox txtInput1Label;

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
            this.txtInput2Label = new System.Windows.Forms.TextBox();
            this.txtInput1Label = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtInput2Label
            // 
            this.txtInput2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput2Label.ForeColor = System.Drawing.Color.Black;
            this.txtInput2Label.Location = new System.Drawing.Point(0, 26);
            this.txtInput2Label.Margin = new System.Windows.Forms.Padding(0);
            this.txtInput2Label.MaxLength = 7;
            this.txtInput2Label.Name = "txtInput2Label";
            this.txtInput2Label.Size = new System.Drawing.Size(65, 21);
            this.txtInput2Label.TabIndex = 66;
            this.txtInput2Label.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtInput2Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtInputLabel_MouseClick);
            this.txtInput2Label.TextChanged += new System.EventHandler(this.txtInput2Label_TextChanged);
            this.txtInput2Label.Enter += new System.EventHandler(this.txtInputLabel_Enter);
            this.txtInput2Label.Leave += new System.EventHandler(this.txtInput2Label_Leave);
            // 
            // txtInput1Label
            // 
            this.txtInput1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput1Label.ForeColor = System.Drawing.Color.Black;
            this.txtInput1Label.Location = new System.Drawing.Point(0, 1);
            this.txtInput1Label.Margin = new System.Windows.Forms.Padding(0);
            this.txtInput1Label.MaxLength = 7;
            this.txtInput1Label.Name = "txtInput1Label";
            this.txtInput1Label.Size = new System.Drawing.Size(65, 21);
            this.txtInput1Label.TabIndex = 65;
            this.txtInput1Label.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtInput1Label.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtInputLabel_MouseClick);
            this.txtInput1Label.TextChanged += new System.EventHandler(this.txtInput1Label_TextChanged);
            this.txtInput1Label.Enter += new System.EventHandler(this.txtInputLabel_Enter);
            this.txtInput1Label.Leave += new System.EventHandler(this.txtInput1Label_Leave);
            // 
            // PairLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtInput2Label);
            this.Controls.Add(this.txtInput1Label);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PairLabel";
            this.Size = new System.Drawing.Size(75, 50);
            this.Load += new System.EventHandler(this.PairLabel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
