/*
 * Code-behind for the debriefing selection view; its constructor only loads the XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for SelectDebriefingAdvView.xaml
    /// </summary>
    public partial class SelectDebriefingAdvView
    {
        public SelectDebriefingAdvView()
        {
            this.InitializeComponent();
        }
    }
}
