/*
 * Code-behind for a WPF user control whose constructor only loads its XAML-defined layout through
 * InitializeComponent.
 */
using ElteNoWPF;
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for StartSessionView.xaml
    /// </summary>
    public partial class StartSessionView : UserControl
    {
        public StartSessionView()
        {
            InitializeComponent();
        }
    }
}
