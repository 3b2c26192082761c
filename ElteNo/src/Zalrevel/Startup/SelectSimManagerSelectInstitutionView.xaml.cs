/*
 * Code-behind for the institution selection view; the constructor only loads the XAML content
 * through InitializeComponent, and the class defines no other logic.
 */
using System.Windows;
using System.Windows.Controls;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Base.UserControls;
using Zalrevel.Startup;
using ObsaVex;

namespace Zalrevel.Startup
{
    /// <summary>Interaction logic for SelectSimManagerSelectInstitutionView.xaml</summary>
    public partial class SelectSimManagerSelectInstitutionView : LleapBaseSpecialIotUserControl
    {
        public SelectSimManagerSelectInstitutionView()
        {
            InitializeComponent();
        }
    }
}
