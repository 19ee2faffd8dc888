/*
 * Dialog that collects an IP address and mask. Locate is enabled only while IPCheck.isValidPair
 * accepts the trimmed pair. The caller reads IP and IPMask after an OK result.
 */
using System;
using System.Windows.Forms;

namespace AMP1_8_M.Dialogs
{
    /// <summary>
    /// Asks for the address and mask of a unit to contact by TCP alone. Locate is enabled only
    /// while the pair is valid, in the same way UnitConfigureIP validates it.
    /// </summary>
    public class UnitLocateIP : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.TextBox txtIPMask;
        private System.Windows.Forms.Button btnLocate;
        private System.Windows.Forms.Button btnCancel;

        public UnitLocateIP()
        {
            InitializeComponent();
            // Sets Locate's starting state for the empty address and the preset mask before any
            // text changes.
            ValidateEntries();
        }

        #region Accessors
        public string IP
        {
            get { return this.txtIPAddress.Text.Trim(); }
        }

        public string IPMask
        {
            get { return this.txtIPMask.Text.Trim(); }
        }
        #endregion

        /// <summary>
        /// Both text boxes share this handler, so editing either field rechecks the whole pair.
        /// </summary>
        private void txtIP_TextChanged(object sender, EventArgs e)
        {
            ValidateEntries();
        }

        private void ValidateEntries()
        {
            // Trimmed values are checked, so surrounding spaces neither block Locate nor reach the
            // caller.
            this.btnLocate.Enabled = Class.IPCheck.isValidPair(IP, IPMask);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.txtIPMask = new System.Windows.Forms.TextBox();
            this.btnLocate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP Address";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "IP Mask";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(112, 18);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(91, 20);
            this.txtIPAddress.TabIndex = 2;
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
            // 
            // txtIPMask
            // 
            this.txtIPMask.Location = new System.Drawing.Point(112, 47);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(91, 20);
            this.txtIPMask.TabIndex = 3;
            this.txtIPMask.Text = "255.255.255.0";
            this.txtIPMask.TextChanged += new System.EventHandler(this.txtIP_TextChanged);
            // 
            // btnLocate
            // 
            this.btnLocate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnLocate.Location = new System.Drawing.Point(45, 85);
            this.btnLocate.Name = "btnLocate";
            this.btnLocate.Size = new System.Drawing.Size(75, 22);
            this.btnLocate.TabIndex = 4;
            this.btnLocate.Text = "Locate";
            this.btnLocate.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(140, 85);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // UnitLocateIP
            // 
            this.AcceptButton = this.btnLocate;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 122);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLocate);
            this.Controls.Add(this.txtIPMask);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitLocateIP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Locate AMP1-8-M by IP Address";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
