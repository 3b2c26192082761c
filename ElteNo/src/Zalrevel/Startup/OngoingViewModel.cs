using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Tools;
using ElteNoPublic.Startup;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Input;
using ObsaVex;

namespace Zalrevel.Startup
{
    /// <summary>
    /// View model for resending pressings/starting ongoing scenario.
    /// </summary>
    internal class OngoingViewModel : WizardStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="state">Tells situation when Wizard starts.</param>
        /// <param name="lleapEventHubHandlerService"></param>
        public OngoingViewModel(StartupState state, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            // The state object is held, not copied, so Start can fill in a missing profile on the
            // state the rest of the wizard reads.
            this.state = state;
        }

        /// <summary>
        /// Outcome of using this view.
        /// </summary>
        public ResultEnum Result { get; private set; }

        /// <summary>
        /// Enum for selecting options.
        /// </summary>
        public enum ResultEnum
        {
            Cancel,
            Ongoing
        }

        /// <summary>
        /// Handles selection by user.
        /// </summary>
        /// <param name="result">Selection</param>
        void Select(ResultEnum result)
        {
            // Result is set before Next so whoever reacts to the step change reads the new choice.
            Result = result;
            Next();
        }

        /// <summary>
        /// Command selecting an option.
        /// </summary>
        public ICommand SelectCommand => new RelayCommand(o => Select((ResultEnum)Enum.Parse(typeof(ResultEnum), o.ToString())));

        public string DebriefingText { get { return "-";  } }
        public string Profile { get { return "-"; } }
        public string SimulatorText { get { return state.Simulator.Name; } }


        private StartupState state;

        /// <summary>
        /// Start this wizard step by reseting to no result and get state.
        /// </summary>
        /// <param name="token"></param>
        public override void Start(CancellationToken token)
        {
            // Sets the invariant culture on the calling thread only, so later parsing and
            // formatting on that thread do not depend on the user's locale.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            // Result resets to Cancel on every start, so leaving the step without a selection
            // reports Cancel rather than an earlier choice.
            Result = ResultEnum.Cancel;
            IsReadyForNext = true;

            // An empty profile falls back to the default profile's file name without its
            // extension.
            if (string.IsNullOrEmpty(state.Profile))
                state.Profile = Path.GetFileNameWithoutExtension(ObsaVex.ProfileManager.get().GetDefaultProfile());

            // With auto local connect or express start, the user is not asked and the step
            // continues on its own.
            if (Zalrevel.Startup.Tools.IsAutoLocalConnect || state.DoExpressStart )
                ContinueImmediately = true;
        }
        public ICommand BackCommand => new RelayCommand(o => Back());
    }
}
