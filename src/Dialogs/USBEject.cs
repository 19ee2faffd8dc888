/*
 * A fixed, topmost alert form whose constructor only builds its layout.
 */
using System.Windows.Forms;
using System.Security.Cryptography;

namespace AMP1_8_M.Dialogs
{
    public partial class USBEject : Form
    {
        public USBEject()
        {
            InitializeComponent();
        }
    }
}
