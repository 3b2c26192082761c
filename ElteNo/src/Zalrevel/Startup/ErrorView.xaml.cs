/*
 * Code-behind for the error view; it only loads the XAML-defined layout.
 */
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    public partial class ErrorView : UserControl
    {
        public ErrorView()         {
            InitializeComponent();
        }
    }
}
