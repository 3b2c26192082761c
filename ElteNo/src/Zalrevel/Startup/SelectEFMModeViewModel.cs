using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using Zalrevel.Startup;
using System.Threading;
using ObsaVex;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Handles offering selection of EFM mode for user.
    /// </summary>
    public class SelectEFMModeViewModel : WizardStep
    {
        /// <summary>
        /// Model for selecting EFM mode.
        /// </summary>
        public SelectEFMModeViewModel():
            this(null)
        {
        }
        /// <summary>
        /// Model for selecting EFM mode.
        /// </summary>
        public SelectEFMModeViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        /// <summary>
        /// Makes this view ready for next step.
        /// </summary>
        /// <param name="cancellationToken"></param>
        public override void Start(CancellationToken cancellationToken)
        {
            // Nothing has to be loaded first, so the step is ready as soon as it starts.
            IsReadyForNext = true;
        }
        void PerformBack()
        {
             Back();
        }

        /// <summary>
        /// Back Command
        /// </summary>
        public ICommand BackCommand => new RelayCommand(o => PerformBack());

        /// <summary>
        /// Sets the EFM mode and goes to next step.
        /// </summary>
        public ICommand EFMModeCommand => new RelayCommand(o =>
        {
            // The command parameter is stored as text with no check, so the view's command
            // parameters decide which EFM mode values are possible.
            SessionManager.get().PatientMonitorEFMMode = o.ToString();
            Next();
        });
    }
}
