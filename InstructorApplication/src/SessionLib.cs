/*
 * Exposes simulation session state read from mirrored parameters as bindable properties: scenario
 * name, elapsed seconds, started and paused flags, and fast forward. SetupParameters must run
 * before any property is read, because the fields stay null until then. Each Assign calls its
 * callback at once, so the order matters: StartPauseChanged reads seconds and fastForward, which
 * are assigned first. When the simulation starts with a fast-forward value greater than the
 * elapsed seconds, a progress dialog is shown and a target second is recorded; SecondsChanged
 * closes the dialog once time gets near that target.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.Startup;
using ObsaVex;
using NetParamLibCS;
using System.Windows;

namespace InstructorApplication
{
    internal class SessionLib : PropertyChangedBase
    {
        private ParameterDocValue<string> scenarioName;
        private ParameterDocValue<bool> usingStrictLegacyConversion;
        private ParameterVariableInteger seconds;
        /// <summary>
        /// Second at which a pending fast forward is expected to end, or 0 when none is pending.
        /// </summary>
        private int fastForwardStopped = 0;
        private ParameterDocValue<int> fastForward;
        private ParameterDocEventBool started;
        private ParameterDocEventBool paused;

        public void SetupParameters()
        {
            ParameterLib.Assign(out seconds, "seconds", SecondsChanged);
            ParameterLib.Assign(out fastForward, "Fast Forward", FastForwardChanged);
            ParameterLib.Assign(out started, "Started Simulation", StartPauseChanged);
            ParameterLib.Assign(out paused, "Pause Simulation", StartPauseChanged);
            ParameterLib.Assign(out usingStrictLegacyConversion, "UsingStrictLegacyConversion", UsingStrictLegacyConversionChanged);
            ParameterLib.Assign(out scenarioName, "SAPS_ScenarioName", ScenarioNameChanged);
        }
        #region ScenarioName
        public string ScenarioName
        {
            get { return scenarioName.paramValue; }
        }
        public void ScenarioNameChanged()
        {
            NotifyPropertyChanged(() => ScenarioName);
        }
        #endregion ScenarioName
        #region UsingStrictLegacyConversion
        public bool UsingStrictLegacyConversion
        {
            get { return usingStrictLegacyConversion.paramValue; }
        }
        public void UsingStrictLegacyConversionChanged()
        {
            NotifyPropertyChanged(() => UsingStrictLegacyConversion);
        }
        #endregion UsingStrictLegacyConversion
        #region Seconds
        public int Seconds
        {
            get
            {
                return seconds.paramValue;
            }
        }
        void SecondsChanged()
        {
            NotifyPropertyChanged(() => Seconds);
            var sec = seconds.paramValue;
            // Example: starting at 30 seconds with fastForward 60 records 90, and the dialog
            // closes once seconds reaches 85.
            if (fastForwardStopped > 0 && sec >= fastForwardStopped - 5)
            {
                EnableProgressDialog(false);
                fastForwardStopped = 0;
            }
        }

        #endregion Seconds

        #region FastForward
        public void FastForward()
        {
            // Writes the parameter, switching between 0 and 60 depending on the current
            // IsFastForward.
            if (IsFastForward)
                fastForward.paramValue = 0;
            else
                fastForward.paramValue = 60;
        }
        public bool IsFastForward
        {
            // A non-zero value counts only while the simulation is started.
            get { return fastForward.paramValue != 0 && started.paramValue; }
        }
        public bool CanFastForward
        {
            // Depends only on the pause state, and both FastForwardChanged and StartPauseChanged
            // notify it.
            get { return !IsPaused; }
        }
        void FastForwardChanged()
        {
            NotifyPropertyChanged(() => IsFastForward);
            NotifyPropertyChanged(() => CanFastForward);
        }

        #endregion FastForward

        #region Start/Pause
        public bool IsStarted
        {
            get { return started.paramValue; }
        }
        public bool IsPaused
        {
            get { return paused.paramValue; }
        }
        public bool CanStart
        {
            get { return !IsStarted; }
        }
        public bool CanPause
        {
            get { return !IsPaused && IsStarted; }
        }
        public bool CanStartOrResume
        {
            get { return CanStart || CanResume; }
        }
        public bool CanResume
        {
            get { return IsPaused && IsStarted; }
        }

        private void EnableProgressDialog(bool enable)
        {
            // Queued on the application dispatcher, so the dialog is shown or closed on the UI
            // thread whichever thread invoked the callback.
            Application.Current.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                if (enable)
                    StartupLib.ShowInProgress(Zalrevel.Startup.Tools.ProgramName);
                else
                    StartupLib.CloseInProgress();
            }));
        }

        private void StartPauseChanged()
        {
            NotifyPropertyChanged(() => CanFastForward);
            NotifyPropertyChanged(() => CanStart);
            NotifyPropertyChanged(() => CanPause);
            NotifyPropertyChanged(() => CanResume);
            NotifyPropertyChanged(() => CanStartOrResume);
            NotifyPropertyChanged(() => IsStarted);
            NotifyPropertyChanged(() => IsPaused);

            // Example: started at seconds 30 with fastForward 60, so 60 > 30 and
            // fastForwardStopped becomes 90.
            if (started.paramValue && fastForward.paramValue > seconds.paramValue)
            {
                fastForwardStopped = seconds.paramValue + fastForward.paramValue;
                EnableProgressDialog(true);
            }
        }

        #endregion Start/Pause
    }
}
