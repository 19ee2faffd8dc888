using System;
using System.Windows.Forms;

namespace AMP1_8_M
{
    /// <summary>
    /// Speaker assignment for one pair of SDI channels. Each channel has an L and an R check box;
    /// the ticked boxes give its assignment as a teSpeakerIconAssigns value: L alone is left (1),
    /// R alone is right (2), both are both (3) and neither is 0.
    /// </summary>
    public partial class DualInput : UserControl
    {
        /// <summary>
        /// Initializer
        /// </summary>
        public DualInput()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Speaker assignment of the first channel of the pair.
        /// </summary>
        public byte ChannelOneOutput
        {
            get
            {
                return ButtonsToAssignment(chkOneLeft, chkOneRight);
            }
            set
            {
                AssignmentToButtons(value, chkOneLeft, chkOneRight);
            }
        }

        /// <summary>
        /// Speaker assignment of the second channel of the pair.
        /// </summary>
        public byte ChannelTwoOutput
        {
            get
            {
                return ButtonsToAssignment(chkTwoLeft, chkTwoRight);
            }
            set
            {
                AssignmentToButtons(value, chkTwoLeft, chkTwoRight);
            }
        }

        /// <summary>
        /// Set when the user clicks one of the speaker check boxes.
        /// </summary>
        public bool hasChanged { get; set; }

        /// <summary>
        /// Channel number shown above the first channel's check boxes.
        /// </summary>
        public string InputOneLabel
        {
            get
            {
                return lblInputOne.Text;
            }
            set
            {
                lblInputOne.Text = value;
            }
        }

        /// <summary>
        /// Channel number shown above the second channel's check boxes.
        /// </summary>
        public string InputTwoLabel
        {
            get
            {
                return lblInputTwo.Text;
            }
            set
            {
                lblInputTwo.Text = value;
            }
        }

        private static byte ButtonsToAssignment(CheckBox Left, CheckBox Right)
        {
            byte value = (byte)teSpeakerIconAssigns.SPEAKER_ICON_RESERVED;
            if (Left.Checked & Right.Checked)
            {
                value = (byte)teSpeakerIconAssigns.SPEAKER_ICON_BOTH;
            }
            else if (Left.Checked)
            {
                value = (byte)teSpeakerIconAssigns.SPEAKER_ICON_LEFT;
            }
            else if (Right.Checked)
            {
                value = (byte)teSpeakerIconAssigns.SPEAKER_ICON_RIGHT;
            }
            return value;
        }

        /// <summary>
        /// Values above 3 are treated as 0, as the channel bar does, and clear both check boxes.
        /// </summary>
        private static void AssignmentToButtons(byte value, CheckBox Left, CheckBox Right)
        {
            Left.Checked = (value == (byte)teSpeakerIconAssigns.SPEAKER_ICON_LEFT) | (value == (byte)teSpeakerIconAssigns.SPEAKER_ICON_BOTH);
            Right.Checked = (value == (byte)teSpeakerIconAssigns.SPEAKER_ICON_RIGHT) | (value == (byte)teSpeakerIconAssigns.SPEAKER_ICON_BOTH);
        }

        /// <summary>
        /// Click is raised by the user only, not when a value is set from code.
        /// </summary>
        private void chkSpeaker_Click(object sender, EventArgs e)
        {
            hasChanged = true;
        }

        private void DualInput_Load(object sender, EventArgs e)
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.chkOneLeft, "Play this channel in the left speaker.");
            toolTip1.SetToolTip(this.chkTwoLeft, "Play this channel in the left speaker.");
            toolTip1.SetToolTip(this.chkOneRight, "Play this channel in the right speaker.");
            toolTip1.SetToolTip(this.chkTwoRight, "Play this channel in the right speaker.");
        }
    }
}
