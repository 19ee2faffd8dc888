/*
 * Checks the state the shared main form is in after startup: the order of its tabs, the lines in
 * the start log, and the placeholder first entry of the drive list.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AMP1_8_M.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheMainWindowStartsWithItsThreeTabsAndNoDrive()
        {
            MainForm Form = App.Form;
            // The tab texts are read through Invoke, so the control is touched only on the form's
            // own thread.
            string[] Tabs = (string[])App.Form.Invoke((System.Func<string[]>)(() =>
                App.Get<TabControl>("tabControl").TabPages.Cast<TabPage>().Select(t => t.Text).ToArray()));

            Assert.Equal(new[] { "Ethernet", "Programming", "USB" }, Tabs);
            string Log = App.Log();
            Assert.Contains("UDP Port 30303: ", Log);
            Assert.Contains("Ready.", Log);
            Assert.Contains("Update USB Drive List", Log);
            Assert.Equal("<No Drive>", App.Get<ComboBox>("selDiskDrive").Items[0].ToString());
        }
    }
}
