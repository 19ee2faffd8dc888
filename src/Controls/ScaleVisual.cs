/*
 * Shows a level meter as three nested, bottom-docked coloured panels built by InitializeComponent.
 * It adds no other behaviour.
 */
using System.Windows.Forms;

namespace AMP1_8_M.Controls
{
    /// <summary>
    /// Level meter made of three stacked coloured panels.
    /// </summary>
    public partial class ScaleVisual : UserControl
    {
        /// <summary>
        /// Initializer
        /// </summary>
        public ScaleVisual()
        {
            InitializeComponent();
        }
    }
}
