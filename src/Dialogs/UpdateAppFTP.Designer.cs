namespace AMP1_8_M.Dialogs
{
    public partial class UpdateAppFTP
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMainText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMainText
            // 
            this.lblMainText.Location = new System.Drawing.Point(12, 9);
            this.lblMainText.Name = "lblMainText";
            this.lblMainText.Size = new System.Drawing.Size(348, 54);
            this.lblMainText.TabIndex = 0;
            this.lblMainText.Text = "Download will begin momentarily.";
            this.lblMainText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UpdateAppFTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 72);
            this.ControlBox = false;
            this.Controls.Add(this.lblMainText);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAppFTP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReadAppFlash";
            this.Load += new System.EventHandler(this.UpdateAppFTP_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblMainText;
    }
}
