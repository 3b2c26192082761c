/*
 * Code-behind for the generate-history view; the constructor only loads the XAML-defined content
 * through InitializeComponent, with no other logic here.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ObsaVex;
using ElteNoPublic.Base.UserControls;

namespace Zalrevel.Startup
{
    /// <summary>Interaction logic for GenerateHistoryView.xaml</summary>
    public partial class GenerateHistoryView : LleapBaseSpecialIotUserControl
    {
        public GenerateHistoryView()
        {
            InitializeComponent();
        }
    }
}
