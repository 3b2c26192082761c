/*
 * A wizard step with no work of its own: starting it only marks it ready, so the wizard can
 * advance at once.
 */
using Zalrevel.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    class SplashViewModel : WizardStep
    {
        public SplashViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) { }

        public override void Start(System.Threading.CancellationToken token)
        {
            IsReadyForNext = true;
        }
    }
}
