using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Dialogs
{
    public partial class BulkProgramming
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Message shown while a stop request waits for the current operation.
        /// </summary>
        private Label bpStopMessage;

        /// <summary>
        /// Starts bulk programming.
        /// </summary>
        private Button BulkStartButton;

        /// <summary>
        /// Stops bulk programming.
        /// </summary>
        private Button BulkStopButton;

        /// <summary>
        /// Main container for bulk programming controls.
        /// </summary>
        private GroupBox dgvControlGroupBox;

        /// <summary>
        /// Pulic unit container.
        /// </summary>
        public DataGridView dgvBulkItems;

        /// <summary>
        /// Program column checkboxes.
        /// </summary>
        private DataGridViewCheckBoxColumn PgmCol;

        /// <summary>
        /// MAC address column.
        /// </summary>
        private DataGridViewTextBoxColumn MacCol;

        /// <summary>
        /// IP address column.
        /// </summary>
        private DataGridViewTextBoxColumn IpCol;

        /// <summary>
        /// Bootloader version column.
        /// </summary>
        private DataGridViewTextBoxColumn BootCol;

        /// <summary>
        /// PIC version column.
        /// </summary>
        private DataGridViewTextBoxColumn PicCol;

        /// <summary>
        /// Graphics version column.
        /// </summary>
        private DataGridViewTextBoxColumn GrpxCol;

        /// <summary>
        /// Main FPGA column.
        /// </summary>
        private DataGridViewTextBoxColumn MainCol;

        //Standard declarations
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkProgramming));
            this.bpStopMessage = new System.Windows.Forms.Label();
            this.BulkStartButton = new System.Windows.Forms.Button();
            this.BulkStopButton = new System.Windows.Forms.Button();
            this.dgvControlGroupBox = new System.Windows.Forms.GroupBox();
            this.dgvBulkItems = new System.Windows.Forms.DataGridView();
            this.PgmCol = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.MacCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IpCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BootCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PicCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GrpxCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MainCol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvControlGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulkItems)).BeginInit();
            this.SuspendLayout();
            // 
            // bpStopMessage
            // 
            this.bpStopMessage.AutoSize = true;
            this.bpStopMessage.Location = new System.Drawing.Point(195, 24);
            this.bpStopMessage.Name = "bpStopMessage";
            this.bpStopMessage.Size = new System.Drawing.Size(276, 13);
            this.bpStopMessage.TabIndex = 5;
            this.bpStopMessage.Text = "Will stop when current programming operation completes.";
            this.bpStopMessage.Visible = false;
            // 
            // BulkStartButton
            // 
            this.BulkStartButton.BackColor = System.Drawing.Color.Gray;
            this.BulkStartButton.Enabled = false;
            this.BulkStartButton.Location = new System.Drawing.Point(6, 19);
            this.BulkStartButton.Name = "BulkStartButton";
            this.BulkStartButton.Size = new System.Drawing.Size(45, 23);
            this.BulkStartButton.TabIndex = 6;
            this.BulkStartButton.Text = "Start";
            this.BulkStartButton.UseVisualStyleBackColor = false;
            this.BulkStartButton.Click += new System.EventHandler(this.BulkStartButton_Click);
            // 
            // BulkStopButton
            // 
            this.BulkStopButton.BackColor = System.Drawing.Color.Gray;
            this.BulkStopButton.Enabled = false;
            this.BulkStopButton.Location = new System.Drawing.Point(82, 19);
            this.BulkStopButton.Name = "BulkStopButton";
            this.BulkStopButton.Size = new System.Drawing.Size(45, 23);
            this.BulkStopButton.TabIndex = 7;
            this.BulkStopButton.Text = "Stop";
            this.BulkStopButton.UseVisualStyleBackColor = false;
            this.BulkStopButton.Click += new System.EventHandler(this.BulkStopButton_Click);
            // 
            // dgvControlGroupBox
            // 
            this.dgvControlGroupBox.Controls.Add(this.BulkStopButton);
            this.dgvControlGroupBox.Controls.Add(this.BulkStartButton);
            this.dgvControlGroupBox.Controls.Add(this.bpStopMessage);
            this.dgvControlGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvControlGroupBox.Location = new System.Drawing.Point(0, 0);
            this.dgvControlGroupBox.Name = "dgvControlGroupBox";
            this.dgvControlGroupBox.Size = new System.Drawing.Size(692, 54);
            this.dgvControlGroupBox.TabIndex = 9;
            this.dgvControlGroupBox.TabStop = false;
            // 
            // dgvBulkItems
            // 
            this.dgvBulkItems.AllowUserToAddRows = false;
            this.dgvBulkItems.AllowUserToDeleteRows = false;
            this.dgvBulkItems.AllowUserToResizeRows = false;
            this.dgvBulkItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvBulkItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvBulkItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBulkItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PgmCol,
            this.MacCol,
            this.IpCol,
            this.BootCol,
            this.PicCol,
            this.GrpxCol,
            this.MainCol});
            this.dgvBulkItems.Location = new System.Drawing.Point(0, 60);
            this.dgvBulkItems.MultiSelect = false;
            this.dgvBulkItems.Name = "dgvBulkItems";
            this.dgvBulkItems.RowHeadersVisible = false;
            this.dgvBulkItems.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBulkItems.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.White;
            this.dgvBulkItems.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvBulkItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBulkItems.Size = new System.Drawing.Size(692, 207);
            this.dgvBulkItems.TabIndex = 10;
            // 
            // PgmCol
            // 
            this.PgmCol.FillWeight = 50F;
            this.PgmCol.HeaderText = "Program";
            this.PgmCol.Name = "PgmCol";
            this.PgmCol.ToolTipText = "Check to program the unit.  This is disabled once the unit is programmed, or if th" +
    "e unit is unresponsive or does not have a bootloader installed.";
            // 
            // MacCol
            // 
            this.MacCol.FillWeight = 75F;
            this.MacCol.HeaderText = "MAC";
            this.MacCol.MinimumWidth = 83;
            this.MacCol.Name = "MacCol";
            this.MacCol.ReadOnly = true;
            this.MacCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.MacCol.ToolTipText = "Media Access Control Address.  This should be unique between units.";
            // 
            // IpCol
            // 
            this.IpCol.FillWeight = 75F;
            this.IpCol.HeaderText = "IP Address";
            this.IpCol.Name = "IpCol";
            this.IpCol.ReadOnly = true;
            this.IpCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.IpCol.ToolTipText = "The ip address of the unit.";
            // 
            // BootCol
            // 
            this.BootCol.FillWeight = 50F;
            this.BootCol.HeaderText = "Boot";
            this.BootCol.Name = "BootCol";
            this.BootCol.ReadOnly = true;
            this.BootCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.BootCol.ToolTipText = "The version of the bootloader in the unit.";
            // 
            // PicCol
            // 
            this.PicCol.FillWeight = 50F;
            this.PicCol.HeaderText = "PIC";
            this.PicCol.Name = "PicCol";
            this.PicCol.ReadOnly = true;
            this.PicCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.PicCol.ToolTipText = "The version of the PIC firmware in the unit.";
            // 
            // GrpxCol
            // 
            this.GrpxCol.FillWeight = 50F;
            this.GrpxCol.HeaderText = "Graphics";
            this.GrpxCol.Name = "GrpxCol";
            this.GrpxCol.ReadOnly = true;
            this.GrpxCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.GrpxCol.ToolTipText = "The version of the graphics firmware in the unit.";
            // 
            // MainCol
            // 
            this.MainCol.FillWeight = 50F;
            this.MainCol.HeaderText = "Main";
            this.MainCol.Name = "MainCol";
            this.MainCol.ReadOnly = true;
            this.MainCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.MainCol.ToolTipText = "The version of the main FPGA firmware in the unit. ";
            // 
            // BulkProgramming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 268);
            this.Controls.Add(this.dgvBulkItems);
            this.Controls.Add(this.dgvControlGroupBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "BulkProgramming";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bulk Programming Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BulkProgramming_FormClosing);
            this.dgvControlGroupBox.ResumeLayout(false);
            this.dgvControlGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBulkItems)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
