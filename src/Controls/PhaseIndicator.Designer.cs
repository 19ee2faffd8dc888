using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public partial class PhaseIndicator
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Check box that holds both the state and the pair name.
        /// </summary>
        private CheckBox chkPhase;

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
            this.chkPhase = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkPhase
            // 
            this.chkPhase.Checked = true;
            this.chkPhase.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPhase.ForeColor = System.Drawing.Color.Black;
            this.chkPhase.Location = new System.Drawing.Point(8, 3);
            this.chkPhase.Margin = new System.Windows.Forms.Padding(0);
            this.chkPhase.Name = "chkPhase";
            this.chkPhase.Size = new System.Drawing.Size(70, 21);
            this.chkPhase.TabIndex = 0;
            this.chkPhase.Text = "1-2";
            this.chkPhase.UseVisualStyleBackColor = true;
            // 
            // PhaseIndicator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkPhase);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PhaseIndicator";
            this.Size = new System.Drawing.Size(93, 27);
            this.Load += new System.EventHandler(this.PhaseIndicator_Load);
            this.ResumeLayout(false);

        }
    }
}
