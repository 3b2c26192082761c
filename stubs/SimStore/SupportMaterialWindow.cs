// Stands in for SimStore's support material window (outside library): shows a scenario's support
// material file in an embedded browser.
using System.Windows.Forms;

namespace SimStore
{
    public class SupportMaterialWindow : Form
    {
        private readonly WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill };

        public SupportMaterialWindow()
        {
            Text = "Support material";
            Width = 800;
            Height = 600;
            Controls.Add(browser);
        }

        public void Show(string fileName)
        {
            browser.Navigate(fileName);
            Show();
        }
    }
}
