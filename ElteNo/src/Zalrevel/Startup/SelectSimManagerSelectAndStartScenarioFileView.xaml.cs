/*
 * Code-behind for the scenario selection view; the constructor only calls InitializeComponent, and
 * the class adds no behaviour of its own.
 */
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Base.UserControls;

namespace Zalrevel.Startup
{
    /// <summary>Interaction logic for SelectSimManagerSelectAndStartScenarioFileView.xaml</summary>
    public partial class SelectSimManagerSelectAndStartScenarioFileView : LleapBaseSpecialIotUserControl
    {
        public SelectSimManagerSelectAndStartScenarioFileView()
        {
            InitializeComponent();
        }
    }
}
