/*
 * A user control with eight pair-trim editors, each holding a left and a right signed trim value,
 * exposed as one flat sbyte array in channel order. Pair n's left value sits at index 2n-2 and its
 * right value at 2n-1. The array is created in the Load handler. Reading TrimLevels first copies
 * every editor's values into it (getTrimGain), while writing replaces the array and pushes its
 * values to the editors (setTrimGain). Every method that touches the array does nothing while it
 * is null, so before Load, and with no value assigned, TrimLevels returns null and the editors
 * keep their own values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    public class SDI16ChannelPairTrim : UserControl
    {
        private System.ComponentModel.IContainer components;
        private PairTrim PairTrim1;
        private PairTrim PairTrim2;
        private PairTrim PairTrim3;
        private PairTrim PairTrim4;
        private PairTrim PairTrim8;
        private PairTrim PairTrim7;
        private PairTrim PairTrim6;
        private PairTrim PairTrim5;
        private GroupBox groupBox1;

        public SDI16ChannelPairTrim()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the getter, setter and ClearTrim. Indexes 0 to 15 are hard-coded, so any array
        /// stored here needs at least 16 entries or IndexOutOfRangeException is thrown.
        /// </summary>
        private sbyte[] _TrimLevel;

        private void SDI16ChannelPairTrim_Load(object sender, EventArgs e)
        {
            // The array is allocated only when the control loads, so values assigned through
            // TrimLevels before then are replaced by this fresh array.
            this._TrimLevel = new sbyte[Constants.NumChannels];
        }

        /// <summary>
        /// The getter returns the field itself and the setter stores the caller's array without
        /// copying. A caller's array and the control therefore share storage: later reads and
        /// ClearTrim overwrite its contents.
        /// </summary>
        public sbyte[] TrimLevels
        {
            get
            {
                this.getTrimGain();
                return _TrimLevel;
            }
            set
            {
                this._TrimLevel = value;
                this.setTrimGain();
            }
        }

        /// <summary>
        /// Zeros the array in place, including a caller-supplied one, then pushes the zeros to all
        /// eight editors. If the array is null, nothing is reset.
        /// </summary>
        public void ClearTrim()
        {
            if (_TrimLevel != null)
            {
                for (int i = 0; i < _TrimLevel.Length; i++)
                {
                    _TrimLevel[i] = 0;
                }

                this.PairTrim1.LeftTrimValue = _TrimLevel[0];
                this.PairTrim1.RightTrimValue = _TrimLevel[1];

                this.PairTrim2.LeftTrimValue = _TrimLevel[2];
                this.PairTrim2.RightTrimValue = _TrimLevel[3];

                this.PairTrim3.LeftTrimValue = _TrimLevel[4];
                this.PairTrim3.RightTrimValue = _TrimLevel[5];

                this.PairTrim4.LeftTrimValue = _TrimLevel[6];
                this.PairTrim4.RightTrimValue = _TrimLevel[7];

                this.PairTrim5.LeftTrimValue = _TrimLevel[8];
                this.PairTrim5.RightTrimValue = _TrimLevel[9];

                this.PairTrim6.LeftTrimValue = _TrimLevel[10];
                this.PairTrim6.RightTrimValue = _TrimLevel[11];

                this.PairTrim7.LeftTrimValue = _TrimLevel[12];
                this.PairTrim7.RightTrimValue = _TrimLevel[13];

                this.PairTrim8.LeftTrimValue = _TrimLevel[14];
                this.PairTrim8.RightTrimValue = _TrimLevel[15];
            }
        }

        /// <summary>
        /// Pushes array values to the editors, two entries per pair. For example, pair 3 takes
        /// index 4 as its left value and index 5 as its right.
        /// </summary>
        private void setTrimGain()
        {
            if (_TrimLevel != null)
            {
                this.PairTrim1.LeftTrimValue = _TrimLevel[0];
                this.PairTrim1.RightTrimValue = _TrimLevel[1];

                this.PairTrim2.LeftTrimValue = _TrimLevel[2];
                this.PairTrim2.RightTrimValue = _TrimLevel[3];

                this.PairTrim3.LeftTrimValue = _TrimLevel[4];
                this.PairTrim3.RightTrimValue = _TrimLevel[5];

                this.PairTrim4.LeftTrimValue = _TrimLevel[6];
                this.PairTrim4.RightTrimValue = _TrimLevel[7];

                this.PairTrim5.LeftTrimValue = _TrimLevel[8];
                this.PairTrim5.RightTrimValue = _TrimLevel[9];

                this.PairTrim6.LeftTrimValue = _TrimLevel[10];
                this.PairTrim6.RightTrimValue = _TrimLevel[11];

                this.PairTrim7.LeftTrimValue = _TrimLevel[12];
                this.PairTrim7.RightTrimValue = _TrimLevel[13];

                this.PairTrim8.LeftTrimValue = _TrimLevel[14];
                this.PairTrim8.RightTrimValue = _TrimLevel[15];
            }
        }

        /// <summary>
        /// Overwrites the array in place with the editors' current values, using the same index
        /// layout as setTrimGain.
        /// </summary>
        private void getTrimGain()
        {
            if (_TrimLevel != null)
            {
                _TrimLevel[0] = PairTrim1.LeftTrimValue;
                _TrimLevel[1] = PairTrim1.RightTrimValue;

                _TrimLevel[2] = PairTrim2.LeftTrimValue;
                _TrimLevel[3] = PairTrim2.RightTrimValue;

                _TrimLevel[4] = PairTrim3.LeftTrimValue;
                _TrimLevel[5] = PairTrim3.RightTrimValue;

                _TrimLevel[6] = PairTrim4.LeftTrimValue;
                _TrimLevel[7] = PairTrim4.RightTrimValue;

                _TrimLevel[8] = PairTrim5.LeftTrimValue;
                _TrimLevel[9] = PairTrim5.RightTrimValue;

                _TrimLevel[10] = PairTrim6.LeftTrimValue;
                _TrimLevel[11] = PairTrim6.RightTrimValue;

                _TrimLevel[12] = PairTrim7.LeftTrimValue;
                _TrimLevel[13] = PairTrim7.RightTrimValue;

                _TrimLevel[14] = PairTrim8.LeftTrimValue;
                _TrimLevel[15] = PairTrim8.RightTrimValue;
            }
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

        /// <summary>
        /// The Load handler wired at the end of this method is what allocates the trim array.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PairTrim8 = new PairTrim();
            this.PairTrim1 = new PairTrim();
            this.PairTrim7 = new PairTrim();
            this.PairTrim2 = new PairTrim();
            this.PairTrim6 = new PairTrim();
            this.PairTrim3 = new PairTrim();
            this.PairTrim5 = new PairTrim();
            this.PairTrim4 = new PairTrim();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PairTrim8);
            this.groupBox1.Controls.Add(this.PairTrim1);
            this.groupBox1.Controls.Add(this.PairTrim7);
            this.groupBox1.Controls.Add(this.PairTrim2);
            this.groupBox1.Controls.Add(this.PairTrim6);
            this.groupBox1.Controls.Add(this.PairTrim3);
            this.groupBox1.Controls.Add(this.PairTrim5);
            this.groupBox1.Controls.Add(this.PairTrim4);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25f);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(1, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(851, 49);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Trim Gain / Loss";
            // 
            // PairTrim8
            // 
            this.PairTrim8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim8.LeftTrimValue = 0;
            this.PairTrim8.Location = new System.Drawing.Point(759, 15);
            this.PairTrim8.Name = "PairTrim8";
            this.PairTrim8.RightTrimValue = 0;
            this.PairTrim8.Size = new System.Drawing.Size(86, 29);
            this.PairTrim8.TabIndex = 7;
            // 
            // PairTrim1
            // 
            this.PairTrim1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim1.LeftTrimValue = 0;
            this.PairTrim1.Location = new System.Drawing.Point(6, 15);
            this.PairTrim1.Name = "PairTrim1";
            this.PairTrim1.RightTrimValue = 0;
            this.PairTrim1.Size = new System.Drawing.Size(86, 29);
            this.PairTrim1.TabIndex = 0;
            // 
            // PairTrim7
            // 
            this.PairTrim7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim7.LeftTrimValue = 0;
            this.PairTrim7.Location = new System.Drawing.Point(654, 15);
            this.PairTrim7.Name = "PairTrim7";
            this.PairTrim7.RightTrimValue = 0;
            this.PairTrim7.Size = new System.Drawing.Size(86, 29);
            this.PairTrim7.TabIndex = 6;
            // 
            // PairTrim2
            // 
            this.PairTrim2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim2.LeftTrimValue = 0;
            this.PairTrim2.Location = new System.Drawing.Point(114, 15);
            this.PairTrim2.Name = "PairTrim2";
            this.PairTrim2.RightTrimValue = 0;
            this.PairTrim2.Size = new System.Drawing.Size(86, 29);
            this.PairTrim2.TabIndex = 1;
            // 
            // PairTrim6
            // 
            this.PairTrim6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim6.LeftTrimValue = 0;
            this.PairTrim6.Location = new System.Drawing.Point(546, 15);
            this.PairTrim6.Name = "PairTrim6";
            this.PairTrim6.RightTrimValue = 0;
            this.PairTrim6.Size = new System.Drawing.Size(86, 29);
            this.PairTrim6.TabIndex = 5;
            // 
            // PairTrim3
            // 
            this.PairTrim3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim3.LeftTrimValue = 0;
            this.PairTrim3.Location = new System.Drawing.Point(222, 15);
            this.PairTrim3.Name = "PairTrim3";
            this.PairTrim3.RightTrimValue = 0;
            this.PairTrim3.Size = new System.Drawing.Size(86, 29);
            this.PairTrim3.TabIndex = 2;
            // 
            // PairTrim5
            // 
            this.PairTrim5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim5.LeftTrimValue = 0;
            this.PairTrim5.Location = new System.Drawing.Point(438, 15);
            this.PairTrim5.Name = "PairTrim5";
            this.PairTrim5.RightTrimValue = 0;
            this.PairTrim5.Size = new System.Drawing.Size(86, 29);
            this.PairTrim5.TabIndex = 4;
            // 
            // PairTrim4
            // 
            this.PairTrim4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
            this.PairTrim4.LeftTrimValue = 0;
            this.PairTrim4.Location = new System.Drawing.Point(330, 15);
            this.PairTrim4.Name = "PairTrim4";
            this.PairTrim4.RightTrimValue = 0;
            this.PairTrim4.Size = new System.Drawing.Size(86, 29);
            this.PairTrim4.TabIndex = 3;
            // 
            // SDI16ChannelPairTrim
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "SDI16ChannelPairTrim";
            this.Size = new System.Drawing.Size(859, 50);
            this.Load += new System.EventHandler(this.SDI16ChannelPairTrim_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
