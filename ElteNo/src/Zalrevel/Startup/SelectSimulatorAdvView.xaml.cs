/*
 * Code-behind for the manual simulator selection view; it only loads its layout.
 */
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public partial class SelectSimulatorAdvView : UserControl
    {
        public SelectSimulatorAdvView()
        {
            InitializeComponent();
        }
    }
}
