/*
 * Displays flash update progress in a small window that has no control box, wrapping a single
 * progress control. Callers set the window caption through ToolBar and the heading through Title,
 * then push percentages through UpdateProgress. Title and UpdateProgress both call Refresh, which
 * repaints at once, so each change shows even if the caller keeps the UI thread busy between
 * calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace AMP1_8_M.Dialogs
{
    /// <summary>
    /// Summary description for UpdateAllAppFlash.
    /// </summary>
    public class UpdateFlash : Form
    {
        private System.ComponentModel.IContainer components;

        public string UpdateIP;

        private AMP1_8_M.Controls.UpdateProgress updateProgressBar;

        public UpdateFlash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Maps straight onto the window caption and holds no state of its own.
        /// </summary>
        public string ToolBar { get { return this.Text; } set { this.Text = value; } }

        public string Title
        {
            get { return updateProgressBar.Title; }
            set
            {
                updateProgressBar.Title = value; 
                this.Refresh ();
            }
        }

        /// <summary>
        /// The percentage goes to the progress control unchanged, so any range check is left to
        /// setCurrent.
        /// </summary>
        public void UpdateProgress(double percent)
        {
            updateProgressBar.setCurrent(percent);

            this.Refresh(); // immediately refresh the visible text
        }

        private void UpdateAllAppFlash_Load(object sender, EventArgs e)
        {
       
        }

        private void updateProgressBar_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.updateProgressBar = new AMP1_8_M.Controls.UpdateProgress();
            this.SuspendLayout();
            // 
            // updateProgressBar
            // 
            this.updateProgressBar.Location = new System.Drawing.Point(4, 5);
            this.updateProgressBar.Name = "updateProgressBar";
            this.updateProgressBar.Size = new System.Drawing.Size(317, 92);
            this.updateProgressBar.TabIndex = 1;
            this.updateProgressBar.Title = "lblUpdateTitle";
            this.updateProgressBar.Load += new System.EventHandler(this.updateProgressBar_Load);
            // 
            // UpdateFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 105);
            this.ControlBox = false;
            this.Controls.Add(this.updateProgressBar);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateFlash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flash Update";
            this.Load += new System.EventHandler(this.UpdateAllAppFlash_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
