using System.Linq;
using System.Threading;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo.Startup
{
    /// <summary>
    /// First step of an EcoHub course session: shows the course's scenarios; Next goes on to the
    /// rest of the start-up and then to downloading the scenarios.
    /// </summary>
    public class EcoHubStartupViewModel : Zalrevel.Startup.WizardStep
    {
        private static EcoHubStartupViewModel instance;

        /// <summary>One instance per process; the service is needed on the first call.</summary>
        public static EcoHubStartupViewModel Get(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            if (instance == null)
            {
                instance = new EcoHubStartupViewModel(lleapEventHubHandlerService);
            }
            return instance;
        }

        private EcoHubStartupViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            Title = "EcoHub";
        }

        public string ScenarioTitles
        {
            get { return string.Join("\n", EcoHubConfiguration.Get().Scenarios.scenarios.Select(s => s.title)); }
        }

        public override void Start(CancellationToken cancellationToken)
        {
            NotifyPropertyChanged(() => ScenarioTitles);
            IsReadyForNext = true;
        }
    }
}
