/*
 * Code-behind that only builds the EcoHub startup view from its XAML markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElteNo.Startup
{
    /// <summary>
    /// Interaction logic for EcoHubStartupView.xaml
    /// </summary>
    public partial class EcoHubStartupView : Lleap.Ui.Base.Bases.UserControls.LleapBaseSpecialIotUserControl
    {
        public EcoHubStartupView()
        {
            InitializeComponent();
        }
    }
}
