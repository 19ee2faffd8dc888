/*
 * Shows progress for one operation with a title label, a percent label and two bars. Title
 * replaces the title text and repaints it at once. setCurrent splits a percentage between the
 * large bar, which shows whole percents, and the small bar, which shows hundredths, and writes the
 * formatted text.
 */
using System;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public class UpdateProgress : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;       // Required designer variable.
        private Label UPProgressTextPercent;
        private ProgressBar UPProgressBarSmall;
        private ProgressBar UPProgressBarLarge;
        private Label UPProgressText;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UPProgressTextPercent = new System.Windows.Forms.Label();
            this.UPProgressBarSmall = new System.Windows.Forms.ProgressBar();
            this.UPProgressBarLarge = new System.Windows.Forms.ProgressBar();
            this.UPProgressText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // UPProgressTextPercent
            // 
            this.UPProgressTextPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UPProgressTextPercent.Location = new System.Drawing.Point(27, 31);
            this.UPProgressTextPercent.Name = "UPProgressTextPercent";
            this.UPProgressTextPercent.Size = new System.Drawing.Size(99, 16);
            this.UPProgressTextPercent.TabIndex = 11;
            this.UPProgressTextPercent.Text = "00.00%";
            // 
            // UPProgressBarSmall
            // 
            this.UPProgressBarSmall.ForeColor = System.Drawing.Color.LimeGreen;
            this.UPProgressBarSmall.Location = new System.Drawing.Point(27, 55);
            this.UPProgressBarSmall.Name = "UPProgressBarSmall";
            this.UPProgressBarSmall.Size = new System.Drawing.Size(18, 10);
            this.UPProgressBarSmall.TabIndex = 9;
            // 
            // UPProgressBarLarge
            // 
            this.UPProgressBarLarge.ForeColor = System.Drawing.Color.LimeGreen;
            this.UPProgressBarLarge.Location = new System.Drawing.Point(48, 55);
            this.UPProgressBarLarge.Name = "UPProgressBarLarge";
            this.UPProgressBarLarge.Size = new System.Drawing.Size(261, 10);
            this.UPProgressBarLarge.TabIndex = 8;
            // 
            // UPProgressText
            // 
            this.UPProgressText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UPProgressText.Location = new System.Drawing.Point(27, 10);
            this.UPProgressText.Name = "UPProgressText";
            this.UPProgressText.Size = new System.Drawing.Size(321, 15);
            this.UPProgressText.TabIndex = 12;
            this.UPProgressText.Text = "Operation will begin momentarily.";
            // 
            // UpdateProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UPProgressText);
            this.Controls.Add(this.UPProgressTextPercent);
            this.Controls.Add(this.UPProgressBarSmall);
            this.Controls.Add(this.UPProgressBarLarge);
            this.Name = "UpdateProgress";
            this.Size = new System.Drawing.Size(355, 78);
            this.ResumeLayout(false);

        }
        #endregion

        public UpdateProgress()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return UPProgressText.Text; }
            // Refresh repaints the label immediately, so the new title shows even if the UI thread
            // stays busy before it next returns to the message loop.
            set { UPProgressText.Text = value; UPProgressText.Refresh(); }
        }

        /// <summary>
        /// The large bar shows the whole percent and the small bar the hundredths. For example,
        /// 42.37 gives large 42, small 37, and text "42.37 % Complete". Values above 100 are
        /// capped.
        /// </summary>
        public void setCurrent(double percent)
        {
            if (percent > 100.0)
            {
                percent = 100.0;
            }
            UPProgressBarLarge.Value = (int)percent;
            // Convert.ToInt32 rounds instead of truncating, so if 42.37 * 100 comes out just below
            // 4237, the remainder near 36.9999 still gives 37; both bars keep the default 0 to 100
            // range.
            UPProgressBarSmall.Value = Convert.ToInt32((percent * 100) % 100);
            UPProgressTextPercent.Text = percent.ToString("##0.00") + " % Complete";
        }
    }
}
