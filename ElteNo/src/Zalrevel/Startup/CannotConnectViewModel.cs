using System.Threading;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Shown when the chosen simulator cannot be connected to (another host runs its session, the
    /// patient monitor service is missing, no answer to ping, ...). The user can only go back and
    /// choose again; the reasons are the simulator's comments.
    /// </summary>
    public class CannotConnectViewModel : WizardStep
    {
        public Simulator Simulator { get; private set; }

        public string Reason
        {
            get { return Simulator.Comments != null ? string.Join("\n", Simulator.Comments) : ""; }
        }

        public CannotConnectViewModel(Simulator simulator, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            Simulator = simulator;
            Title = simulator.Name;
            CanGoBack = true;
            IsReadyForNext = false;
        }

        public override void Start(CancellationToken cancellationToken)
        {
        }
    }
}
