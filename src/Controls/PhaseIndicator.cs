using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    /// <summary>
    /// Whether the unit shows the phase indicator of one channel pair: a check box named after
    /// the pair.
    /// </summary>
    public partial class PhaseIndicator : UserControl
    {
        /// <summary>
        /// Initializer
        /// </summary>
        public PhaseIndicator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True when the pair's phase indicator is shown.
        /// </summary>
        public bool PhaseValueOn
        {
            get
            {
                return chkPhase.Checked;
            }
            set
            {
                chkPhase.Checked = value;
            }
        }

        /// <summary>
        /// Name of the pair, such as "1-2".
        /// </summary>
        public string PhaseLabel
        {
            get
            {
                return chkPhase.Text;
            }
            set
            {
                chkPhase.Text = value;
            }
        }

        private void PhaseIndicator_Load(object sender, System.EventArgs e)
        {
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.chkPhase, "Show the phase indicator of this pair.");
        }
    }
}
