/*
 * Small dialog with no control box; callers set its title through ToolBar and its centered message
 * through DisplayText, which write straight to the form and label.
 */
using System;
using System.Windows.Forms;

using System.Net.NetworkInformation;

namespace AMP1_8_M.Dialogs
{
    public partial class UpdateAppFTP : Form
    {
       public UpdateAppFTP() { InitializeComponent(); }

       public string ToolBar { get { return this.Text; } set { this.Text = value; } } 
       public string DisplayText { get { return lblMainText.Text; } set { lblMainText.Text = value; } }
       public string UpdateIP;

        private void UpdateAppFTP_Load(object sender, EventArgs e)
        {
        }
    }

}
