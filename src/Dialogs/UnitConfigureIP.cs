/*
 * Edits a unit's name, DHCP choice, Direct Connect flag and static IP address and mask in a modal
 * dialog. The constructor builds LastValidIpInfo from the given info and fills the controls while
 * validation is held off. After that, each control change reruns ValidateEntries, which enables
 * Update only when the entries pass and then writes them into LastValidIpInfo. Direct Connect
 * forces DHCP on, and clearing DHCP clears Direct Connect. On Update, IpInfoChanged is set for the
 * caller, who reads the result through GetEnteredIpInfo.
 */
using System;  
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace AMP1_8_M.Dialogs
{
    public class UnitConfigureIP : System.Windows.Forms.Form
    {
        // Global for information passing
        public  bool IpInfoChanged;
        /// <summary>
        /// Kept as passed in and used only as the comparison base for IpInfoChanged in
        /// btnUpdate_Click.
        /// </summary>
        private cIpInfo OldIpInfo;
        /// <summary>
        /// Holds the entries from the last validation that passed; invalid edits leave it as it
        /// was, and GetEnteredIpInfo builds its result from it.
        /// </summary>
        private cIpInfo LastValidIpInfo;
        /// <summary>
        /// DHCP state right after the form was filled; because of this comparison, toggling DHCP
        /// alone also sets IpInfoChanged.
        /// </summary>
        private bool UsingDhcpOnEntry = false;
        /// <summary>
        /// True while SetEnteredIpInfo writes the controls, since each write raises a
        /// CheckedChanged or TextChanged handler. Validating a half-filled form could write
        /// LastValidIpInfo fields from text not yet loaded. The handlers still enable or disable
        /// the text boxes; only ValidateEntries is skipped.
        /// </summary>
        private bool DoNotValidate = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.TextBox txtIPMask;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkUseDHCP;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label UnitNameLabel;
        private System.Windows.Forms.TextBox txtUnitName;
        private Label DirectConnectLabel;
        private CheckBox chkDirectConnect;
        private Controls.InputValidation IV = new Controls.InputValidation();

        #region Initializtion
        public UnitConfigureIP(cIpInfo InitIpInfo)
        {   // This function initializes the class
            InitializeComponent();
            LastValidIpInfo = new cIpInfo(InitIpInfo);
            OldIpInfo = InitIpInfo;
            SetEnteredIpInfo();                  // Update form from provided data
        }
        #endregion

        #region Housekeeping

        private void SetEnteredIpInfo()
        {
            DoNotValidate = true;
            this.useDHCP                = LastValidIpInfo.IsDhcp();
            UsingDhcpOnEntry            = this.useDHCP;
            // Checked exactly when the ENABLE_DHCP_SERVER bit is set; the DirectConnect setter
            // then forces DHCP on, so a unit with that bit shows both boxes checked.
            this.DirectConnect          = 0 != (byte)(LastValidIpInfo.IpFlags & teIpFlags.ENABLE_DHCP_SERVER);
            this.txtUnitName.Text       = LastValidIpInfo.Name;
            this.txtIPAddress.Text      = LastValidIpInfo.IpAddress.ToString();
            this.txtIPMask.Text         = LastValidIpInfo.IpMask.ToString();
            DoNotValidate = false;
        }
        #endregion

        private void UnitConfigureIP_Load(object sender, EventArgs e)
        {
            // Created here so the tooltip is disposed with the form; if the form never loads,
            // components stays null and Dispose skips it.
            components = new System.ComponentModel.Container();
            ToolTip ConfigTips = new ToolTip(components);

            // Validation was held off during the constructor fill, so this first pass decides
            // whether Update, which the designer leaves disabled, becomes enabled.
            ValidateEntries();

            ConfigTips.SetToolTip(this.chkUseDHCP, "Check this box to get this internet protocol \ninformation from your network when the unit starts.");
            ConfigTips.SetToolTip(this.chkDirectConnect, "Check this box to enable a server inside the unit \nthat will automatically give a connected computer \nits internet protocol information.  \n\nThis box should only be checked if the 16-M is  \nconnected directly to a Windows computer.  Do NOT \ncheck this box if it is connected to a LAN.");
            ConfigTips.SetToolTip(this.txtIPAddress, "When DHCP and Direct Connect are unchecked, you may \nenter a static IP address in this field in \ndotted-quad notation.");
            ConfigTips.SetToolTip(this.txtIPMask, "When DHCP and Direct Connect are unchecked, you may \nenter a static mask in this field in dotted-quad \nnotation.");
            ConfigTips.SetToolTip(this.txtUnitName, "Use this field to set the name of the unit as it will \nappear on the front panel and in the Units Responding \nwindow.");
        }

        #region Accessors
        // General Section
        public bool useDHCP
        {
            get { return this.chkUseDHCP.Checked; }
            set { this.chkUseDHCP.Checked = value; this.chkUseDHCP.Refresh(); }
        }

        // Ethernet Settings
        public bool DirectConnect
        {
            get { return this.chkDirectConnect.Checked; }
            set
            {
                // The direct connect value is checked iff. ENABLE_DHCP_SERVER is in the IpFlags variable.  The IpFlags byte
                // variable is sent to the unit as-is (there is no further processing required).
                this.chkDirectConnect.Checked = value;
                // Setting useDHCP raises chkUseDHCP_CheckedChanged, which disables the address and
                // mask boxes.
                if (this.chkDirectConnect.Checked)  // Direct connect requires Use DHCP
                    this.useDHCP = true;
                this.chkDirectConnect.Refresh();
            }
        }
        #endregion

        #region Event Handlers
        private void chkUseDHCP_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkUseDHCP.Checked)
            {
                this.txtIPAddress.Enabled = true;
                this.txtIPMask.Enabled = true;
                // Keeps the rule that Direct Connect needs DHCP; this cannot loop, because
                // clearing DirectConnect never changes useDHCP.
                DirectConnect = false;
            }
            else
            {
                this.txtIPAddress.Enabled = false;
                this.txtIPMask.Enabled = false;
            }

            ValidateEntries();
        }

        private void chkDirectConnect_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDirectConnect.Checked)
                useDHCP = true;

            ValidateEntries();
        }

        private void txtIPAddress_TextChanged(object sender, EventArgs e)
        {
            ValidateEntries();
        }

        private void txtIPMask_TextChanged(object sender, EventArgs e)
        {
            ValidateEntries();
        }

        private void txtUnitName_TextChanged(object sender, EventArgs e)
        {
            ValidateEntries();
        }

        private void ValidateEntries()
        {
            if (!DoNotValidate)
            {
                // If DHCP checked, only the unit name needs to be checked.
                if (chkUseDHCP.Checked)
                {
                    // The address and mask text is ignored in this branch, so LastValidIpInfo
                    // keeps its last valid static values.
                    this.btnUpdate.Enabled = IV.UnitNameValidate(this.txtUnitName);
                    if (btnUpdate.Enabled)
                        LastValidIpInfo.Name = string.Copy(txtUnitName.Text);
                }
                else
                {   // This section tests for valid IP address, subnet mask and unit name.
                    String ipAddr = txtIPAddress.Text;
                    String ipMask = txtIPMask.Text;
                    // Name, address and mask are written only when both the address/mask pair and
                    // the name pass; otherwise Update stays disabled.
                    this.btnUpdate.Enabled = Class.IPCheck.isValidPair(ipAddr, ipMask) && IV.UnitNameValidate(this.txtUnitName);
                    if (btnUpdate.Enabled)
                    {
                        LastValidIpInfo.Name = string.Copy(txtUnitName.Text);
                        LastValidIpInfo.IpAddress = IPAddress.Parse(ipAddr);
                        LastValidIpInfo.IpMask = IPAddress.Parse(ipMask);
                    }
                }

                if (btnUpdate.Enabled)
                {
                    if (DirectConnect)
                    {
                        // This assignment replaces all other IpFlags bits, while the else branch
                        // clears only ENABLE_DHCP_SERVER and keeps the rest.
                        LastValidIpInfo.IpFlags = teIpFlags.ENABLE_DHCP_SERVER;
                        useDHCP = true;
                    }
                    else
                    {
                        // For example, flags holding ENABLE_DHCP_SERVER plus one other bit keep
                        // only the other bit.
                        LastValidIpInfo.IpFlags &= ~teIpFlags.ENABLE_DHCP_SERVER;
                    }
                }
            }

        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            this.IpInfoChanged = false;
            // Becomes true if cIpInfo.Equals reports a difference or the DHCP state differs from
            // entry; the button's OK DialogResult then closes the dialog.
            this.IpInfoChanged |= !(OldIpInfo.Equals(LastValidIpInfo));
            this.IpInfoChanged |= !(this.useDHCP == UsingDhcpOnEntry);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        public cIpInfo GetEnteredIpInfo()
        {
            if (this.useDHCP)
            {
                return new cIpInfo(LastValidIpInfo) { IpAddress = IPAddress.Parse("0.0.0.0"), IpMask = IPAddress.Parse("0.0.0.0") };
            }
            else
            {
                return LastValidIpInfo;
            }
        }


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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.txtIPMask = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkUseDHCP = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.UnitNameLabel = new System.Windows.Forms.Label();
            this.txtUnitName = new System.Windows.Forms.TextBox();
            this.DirectConnectLabel = new System.Windows.Forms.Label();
            this.chkDirectConnect = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(42, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IP Address";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(54, 109);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "IP Mask";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Enabled = false;
            this.txtIPAddress.Location = new System.Drawing.Point(112, 76);
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(91, 20);
            this.txtIPAddress.TabIndex = 2;
            this.txtIPAddress.Text = "0.0.0.0";
            this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
            // 
            // txtIPMask
            // 
            this.txtIPMask.Enabled = false;
            this.txtIPMask.Location = new System.Drawing.Point(112, 105);
            this.txtIPMask.Name = "txtIPMask";
            this.txtIPMask.Size = new System.Drawing.Size(91, 20);
            this.txtIPMask.TabIndex = 3;
            this.txtIPMask.Text = "0.0.0.0";
            this.txtIPMask.TextChanged += new System.EventHandler(this.txtIPMask_TextChanged);
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUpdate.Enabled = false;
            this.btnUpdate.Location = new System.Drawing.Point(73, 181);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 22);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 181);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkUseDHCP
            // 
            this.chkUseDHCP.AutoSize = true;
            this.chkUseDHCP.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkUseDHCP.Checked = true;
            this.chkUseDHCP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseDHCP.Location = new System.Drawing.Point(112, 21);
            this.chkUseDHCP.Name = "chkUseDHCP";
            this.chkUseDHCP.Size = new System.Drawing.Size(15, 14);
            this.chkUseDHCP.TabIndex = 6;
            this.chkUseDHCP.UseVisualStyleBackColor = true;
            this.chkUseDHCP.CheckedChanged += new System.EventHandler(this.chkUseDHCP_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Use DHCP";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // UnitNameLabel
            // 
            this.UnitNameLabel.AutoSize = true;
            this.UnitNameLabel.Location = new System.Drawing.Point(43, 138);
            this.UnitNameLabel.Name = "UnitNameLabel";
            this.UnitNameLabel.Size = new System.Drawing.Size(57, 13);
            this.UnitNameLabel.TabIndex = 8;
            this.UnitNameLabel.Text = "Unit Name";
            this.UnitNameLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtUnitName
            // 
            this.txtUnitName.Location = new System.Drawing.Point(112, 134);
            this.txtUnitName.MaxLength = 15;
            this.txtUnitName.Name = "txtUnitName";
            this.txtUnitName.Size = new System.Drawing.Size(195, 20);
            this.txtUnitName.TabIndex = 9;
            this.txtUnitName.TextChanged += new System.EventHandler(this.txtUnitName_TextChanged);
            // 
            // DirectConnectLabel
            // 
            this.DirectConnectLabel.AutoSize = true;
            this.DirectConnectLabel.Location = new System.Drawing.Point(22, 51);
            this.DirectConnectLabel.Name = "DirectConnectLabel";
            this.DirectConnectLabel.Size = new System.Drawing.Size(78, 13);
            this.DirectConnectLabel.TabIndex = 10;
            this.DirectConnectLabel.Text = "Direct Connect";
            this.DirectConnectLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chkDirectConnect
            // 
            this.chkDirectConnect.AutoSize = true;
            this.chkDirectConnect.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkDirectConnect.Checked = true;
            this.chkDirectConnect.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDirectConnect.Location = new System.Drawing.Point(112, 50);
            this.chkDirectConnect.Name = "chkDirectConnect";
            this.chkDirectConnect.Size = new System.Drawing.Size(15, 14);
            this.chkDirectConnect.TabIndex = 11;
            this.chkDirectConnect.UseVisualStyleBackColor = true;
            this.chkDirectConnect.CheckedChanged += new System.EventHandler(this.chkDirectConnect_CheckedChanged);
            // 
            // UnitConfigureIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 220);
            this.ControlBox = false;
            this.Controls.Add(this.chkDirectConnect);
            this.Controls.Add(this.DirectConnectLabel);
            this.Controls.Add(this.txtUnitName);
            this.Controls.Add(this.UnitNameLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkUseDHCP);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.txtIPMask);
            this.Controls.Add(this.txtIPAddress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UnitConfigureIP";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure AMP1-8-M IP Address";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.UnitConfigureIP_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
