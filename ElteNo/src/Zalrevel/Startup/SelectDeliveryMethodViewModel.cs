using System.Threading;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Asks how an LjSim manikin on the local engine is to be run: as the BLS or the ACLS manikin.
    /// </summary>
    internal class SelectDeliveryMethodViewModel : WizardStep
    {
        public DeliveryMethodEnum DeliveryMethod { get; private set; }

        public ICommand SelectBLSCommand { get; private set; }
        public ICommand SelectACLSCommand { get; private set; }

        public SelectDeliveryMethodViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            CanGoBack = true;
            SelectBLSCommand = new RelayCommand(a => Select(DeliveryMethodEnum.BLSMode));
            SelectACLSCommand = new RelayCommand(a => Select(DeliveryMethodEnum.ACLSMode));
        }

        void Select(DeliveryMethodEnum deliveryMethod)
        {
            DeliveryMethod = deliveryMethod;
            Next();
        }

        public override void Start(CancellationToken cancellationToken)
        {
        }
    }
}
