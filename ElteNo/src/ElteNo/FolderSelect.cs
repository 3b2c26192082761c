using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// Lets the user pick a folder (the system's folder browser); fullPath is the folder chosen,
    /// empty when none was.
    /// </summary>
    public class FolderSelect : Form
    {
        public string fullPath = "";

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            using (FolderBrowserDialog browser = new FolderBrowserDialog())
            {
                DialogResult = browser.ShowDialog(owner);
                if (DialogResult == DialogResult.OK)
                {
                    fullPath = browser.SelectedPath;
                }
                return DialogResult;
            }
        }
    }
}
