// Stands in for Lleap.Ui's MediaDisplayPanel (outside library): a panel that shows a media or
// HTML file in an embedded browser.
using System.Windows.Forms;

namespace Lleap.Ui
{
    public class MediaDisplayPanel : Panel
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };

        public MediaDisplayPanel()
        {
            Controls.Add(browser);
        }

        public void Navigate(string fileName)
        {
            browser.Navigate(fileName);
        }
    }
}
