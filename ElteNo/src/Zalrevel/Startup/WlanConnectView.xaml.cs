/*
 * Code-behind for the WLAN connection step's view; it only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public partial class WlanConnectView : UserControl
    {
        public WlanConnectView()
        {
            InitializeComponent();
        }
    }
}
