/*
 * A user control that shows eight on/off phase indicators, one per channel pair from 1-2 to 15-16,
 * and packs their states into a single byte. Bit 0 holds pair 1-2 and bit 7 holds pair 15-16.
 * Reading PhaseIndicators rebuilds the byte from the indicators' current states through
 * getPhaseIndicators and fromBits. Writing it stores the byte and pushes each bit back to its
 * indicator through setPhaseIndicators.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public class SDI16ChannelPairPhaseIndicators : UserControl
    {
        /// <summary>
        /// Cache of the packed byte. It is refreshed from the indicators on every read, so a value
        /// set earlier is not returned if the user has changed an indicator since.
        /// </summary>
        private byte _PhaseIndicators;
        private System.ComponentModel.IContainer components;
        private PhaseIndicator phaseIndicator1;
        private PhaseIndicator phaseIndicator2;
        private PhaseIndicator phaseIndicator4;
        private PhaseIndicator phaseIndicator3;
        private PhaseIndicator phaseIndicator8;
        private PhaseIndicator phaseIndicator7;
        private PhaseIndicator phaseIndicator6;
        private PhaseIndicator phaseIndicator5;
        private GroupBox groupBox1;

        public SDI16ChannelPairPhaseIndicators()
        {
            this.InitializeComponent();
        }

        public byte PhaseIndicators
        {
            get
            {
                this.getPhaseIndicators();
                return this._PhaseIndicators;
            }
            set
            {
                this._PhaseIndicators = value;
                this.setPhaseIndicators();
            }
        }

        private void getPhaseIndicators()
        {
            // Convert.ToByte on a bool gives 1 or 0, so each argument to fromBits is a single bit.
            this._PhaseIndicators = fromBits(
                Convert.ToByte(phaseIndicator1.PhaseValueOn),
                Convert.ToByte(phaseIndicator2.PhaseValueOn),
                Convert.ToByte(phaseIndicator3.PhaseValueOn),
                Convert.ToByte(phaseIndicator4.PhaseValueOn),
                Convert.ToByte(phaseIndicator5.PhaseValueOn),
                Convert.ToByte(phaseIndicator6.PhaseValueOn),
                Convert.ToByte(phaseIndicator7.PhaseValueOn),
                Convert.ToByte(phaseIndicator8.PhaseValueOn)
            );
        }

        private void setPhaseIndicators()
        {
            // A one-byte array gives exactly 8 bits with index 0 as the least significant, so
            // indexes 0 to 7 below are in range. For example, 0x05 turns on indicators 1 and 3 and
            // turns the rest off.
            var bits = new BitArray(new[] { this._PhaseIndicators });
            if (bits.Count > 0)
            {
                phaseIndicator1.PhaseValueOn = bits[0];
                phaseIndicator2.PhaseValueOn = bits[1];
                phaseIndicator3.PhaseValueOn = bits[2];
                phaseIndicator4.PhaseValueOn = bits[3];
                phaseIndicator5.PhaseValueOn = bits[4];
                phaseIndicator6.PhaseValueOn = bits[5];
                phaseIndicator7.PhaseValueOn = bits[6];
                phaseIndicator8.PhaseValueOn = bits[7];
            }
        }

        /// <summary>
        /// Each argument should be 0 or 1 and is shifted to its own bit. For example, p1 = 1 and p3
        /// = 1 with the rest 0 gives 1 | 4 = 5. Larger arguments overlap other bits, and a total
        /// above 255 (p8 = 2 gives 256) makes Convert.ToByte throw OverflowException.
        /// </summary>
        public byte fromBits(byte p1, byte p2, byte p3, byte p4, byte p5, byte p6, byte p7, byte p8)
        {
            return Convert.ToByte(p1 | p2 << 1 | p3 << 2 | p4 << 3 | p5 << 4 | p6 << 5 | p7 << 6 | p8 << 7);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.phaseIndicator1 = new PhaseIndicator();
            this.phaseIndicator8 = new PhaseIndicator();
            this.phaseIndicator2 = new PhaseIndicator();
            this.phaseIndicator7 = new PhaseIndicator();
            this.phaseIndicator3 = new PhaseIndicator();
            this.phaseIndicator6 = new PhaseIndicator();
            this.phaseIndicator4 = new PhaseIndicator();
            this.phaseIndicator5 = new PhaseIndicator();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.phaseIndicator1);
            this.groupBox1.Controls.Add(this.phaseIndicator8);
            this.groupBox1.Controls.Add(this.phaseIndicator2);
            this.groupBox1.Controls.Add(this.phaseIndicator7);
            this.groupBox1.Controls.Add(this.phaseIndicator3);
            this.groupBox1.Controls.Add(this.phaseIndicator6);
            this.groupBox1.Controls.Add(this.phaseIndicator4);
            this.groupBox1.Controls.Add(this.phaseIndicator5);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25f);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(2, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(851, 50);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Channel Pair Phase Indicators";
            // 
            // phaseIndicator1
            // 
            this.phaseIndicator1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator1.Location = new System.Drawing.Point(3, 16);
            this.phaseIndicator1.Name = "phaseIndicator1";
            this.phaseIndicator1.PhaseLabel = "1-2";
            this.phaseIndicator1.PhaseValueOn = true;
            this.phaseIndicator1.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator1.TabIndex = 7;
            // 
            // phaseIndicator8
            // 
            this.phaseIndicator8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator8.Location = new System.Drawing.Point(759, 16);
            this.phaseIndicator8.Name = "phaseIndicator8";
            this.phaseIndicator8.PhaseLabel = "15-16";
            this.phaseIndicator8.PhaseValueOn = true;
            this.phaseIndicator8.Size = new System.Drawing.Size(90, 27);
            this.phaseIndicator8.TabIndex = 14;
            // 
            // phaseIndicator2
            // 
            this.phaseIndicator2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator2.Location = new System.Drawing.Point(111, 16);
            this.phaseIndicator2.Name = "phaseIndicator2";
            this.phaseIndicator2.PhaseLabel = "3-4";
            this.phaseIndicator2.PhaseValueOn = true;
            this.phaseIndicator2.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator2.TabIndex = 8;
            // 
            // phaseIndicator7
            // 
            this.phaseIndicator7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator7.Location = new System.Drawing.Point(651, 16);
            this.phaseIndicator7.Name = "phaseIndicator7";
            this.phaseIndicator7.PhaseLabel = "13-14";
            this.phaseIndicator7.PhaseValueOn = true;
            this.phaseIndicator7.Size = new System.Drawing.Size(90, 27);
            this.phaseIndicator7.TabIndex = 13;
            // 
            // phaseIndicator3
            // 
            this.phaseIndicator3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator3.Location = new System.Drawing.Point(219, 16);
            this.phaseIndicator3.Name = "phaseIndicator3";
            this.phaseIndicator3.PhaseLabel = "5-6";
            this.phaseIndicator3.PhaseValueOn = true;
            this.phaseIndicator3.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator3.TabIndex = 9;
            // 
            // phaseIndicator6
            // 
            this.phaseIndicator6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator6.Location = new System.Drawing.Point(543, 16);
            this.phaseIndicator6.Name = "phaseIndicator6";
            this.phaseIndicator6.PhaseLabel = "11-12";
            this.phaseIndicator6.PhaseValueOn = true;
            this.phaseIndicator6.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator6.TabIndex = 12;
            // 
            // phaseIndicator4
            // 
            this.phaseIndicator4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator4.Location = new System.Drawing.Point(327, 16);
            this.phaseIndicator4.Name = "phaseIndicator4";
            this.phaseIndicator4.PhaseLabel = "7-8";
            this.phaseIndicator4.PhaseValueOn = true;
            this.phaseIndicator4.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator4.TabIndex = 10;
            // 
            // phaseIndicator5
            // 
            this.phaseIndicator5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.phaseIndicator5.Location = new System.Drawing.Point(435, 16);
            this.phaseIndicator5.Name = "phaseIndicator5";
            this.phaseIndicator5.PhaseLabel = "9-10";
            this.phaseIndicator5.PhaseValueOn = true;
            this.phaseIndicator5.Size = new System.Drawing.Size(93, 27);
            this.phaseIndicator5.TabIndex = 11;
            // 
            // SDI16ChannelPairPhaseIndicators
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SDI16ChannelPairPhaseIndicators";
            this.Size = new System.Drawing.Size(859, 59);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
