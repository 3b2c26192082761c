/*
 * Code-behind that only builds the scenario download view from its XAML markup through
 * InitializeComponent and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElteNo.Startup
{
    /// <summary>
    /// Interaction logic for EcoHubDownloadScenariosView.xaml
    /// </summary>
    public partial class EcoHubDownloadScenariosView : Lleap.Ui.Base.Bases.UserControls.LleapBaseSpecialIotUserControl
    {
        public EcoHubDownloadScenariosView()
        {
            InitializeComponent();
        }
    }
}
