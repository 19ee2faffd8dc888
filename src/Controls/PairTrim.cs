using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    /// <summary>
    /// Trim levels of one channel pair. Each channel has a list running from the highest trim
    /// level down to the lowest and then "Mute", so list index k stands for MAX_TRIM_LEVEL - k:
    /// index 0 is +12, index 12 is 0, index 52 is -40 and the last index, 53, is mute (-41).
    /// </summary>
    public partial class PairTrim : UserControl
    {
        /// <summary>
        /// Initializer
        /// </summary>
        public PairTrim()
        {
            InitializeComponent();

            for (int i = (sbyte)teTrimLevelLimits.MAX_TRIM_LEVEL; i >= (sbyte)teTrimLevelLimits.MIN_TRIM_LEVEL; i--)
            {
                udLeftTrim.Items.Add(i.ToString("+#;-#;0"));
                udRightTrim.Items.Add(i.ToString("+#;-#;0"));
            }
            udLeftTrim.Items.Add("Mute");
            udRightTrim.Items.Add("Mute");

            LeftTrimValue = (sbyte)teTrimLevelLimits.DEFAULT_TRIM_LEVEL;
            RightTrimValue = (sbyte)teTrimLevelLimits.DEFAULT_TRIM_LEVEL;
        }

        /// <summary>
        /// Trim of the pair's first channel in dB. Values outside MUTE_TRIM_LEVEL..MAX_TRIM_LEVEL
        /// are clamped to that range.
        /// </summary>
        public sbyte LeftTrimValue
        {
            get
            {
                return IndexToTrim(udLeftTrim.SelectedIndex);
            }
            set
            {
                udLeftTrim.SelectedIndex = TrimToIndex(value);
            }
        }

        /// <summary>
        /// Trim of the pair's second channel in dB, clamped like LeftTrimValue.
        /// </summary>
        public sbyte RightTrimValue
        {
            get
            {
                return IndexToTrim(udRightTrim.SelectedIndex);
            }
            set
            {
                udRightTrim.SelectedIndex = TrimToIndex(value);
            }
        }

        private static int TrimToIndex(sbyte value)
        {
            if (value > (sbyte)teTrimLevelLimits.MAX_TRIM_LEVEL) value = (sbyte)teTrimLevelLimits.MAX_TRIM_LEVEL;
            if (value < (sbyte)teTrimLevelLimits.MUTE_TRIM_LEVEL) value = (sbyte)teTrimLevelLimits.MUTE_TRIM_LEVEL;
            return (sbyte)teTrimLevelLimits.MAX_TRIM_LEVEL - value;
        }

        private static sbyte IndexToTrim(int index)
        {
            return (sbyte)((sbyte)teTrimLevelLimits.MAX_TRIM_LEVEL - index);
        }

        private void PairTrim_Load(object sender, System.EventArgs e)
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.udLeftTrim, "Trim of the left channel of the pair in dB.");
            toolTip1.SetToolTip(this.udRightTrim, "Trim of the right channel of the pair in dB.");
        }
    }
}
