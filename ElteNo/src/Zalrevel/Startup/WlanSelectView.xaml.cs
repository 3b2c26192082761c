/*
 * Code-behind for the network selection control; it only initializes its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public partial class WlanSelectView : UserControl
    {
        public WlanSelectView()
        {
            InitializeComponent();
        }
    }
}
