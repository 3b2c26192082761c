// Stands in for SapsCommonResources.AboutView (outside library): the product's about window,
// showing the given title and version text, with the legal-information file it links to.
using System.Windows.Forms;

namespace SapsCommonResources
{
    public static class AboutView
    {
        public static void ShowWindow(string licensePath, string title, string text)
        {
            MessageBox.Show(text + "\n\n" + licensePath, title);
        }
    }
}
