/*
 * Code-behind for the WLAN password step's view; it only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public partial class WlanPasswordView : UserControl
    {
        public WlanPasswordView()
        {
            InitializeComponent();
        }
    }
}
