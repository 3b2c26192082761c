/*
 * Code-behind for the account login view; its constructor only calls InitializeComponent, and the
 * class adds no other logic.
 */
using System.Windows.Controls;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Base.UserControls;

namespace Zalrevel.Startup
{
    /// <summary>Interaction logic for SelectSimManagerAccountLoginView.xaml</summary>
    public partial class SelectSimManagerAccountLoginView : LleapBaseSpecialIotUserControl
    {
        public SelectSimManagerAccountLoginView()
        {
            InitializeComponent();
        }
    }
}
