// Stands in for SimStore.SupportMaterialWindow (outside library, the SimStore user interface):
// shows a scenario's support material file.
using System.Windows.Forms;

namespace SimStore
{
    public class SupportMaterialWindow : Form
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public SupportMaterialWindow()
        {
            Controls.Add(browser);
        }

        public void Show(string fileName)
        {
            Text = System.IO.Path.GetFileName(fileName);
            browser.Navigate(fileName);
            Show();
        }
    }
}
