/*
 * Code-behind for the virtual simulator selection view; it only loads its XAML.
 */
using System.Windows.Controls;
using ElteNo.Startup;

namespace Zalrevel.Startup
{
    public partial class SelectVirtualSimulatorView : UserControl
    {
        public SelectVirtualSimulatorView()
        {
            InitializeComponent();
        }
    }
}
