/*
 * Wizard step where the user picks a task result in the view. The chosen value is parsed from the
 * command parameter and stored in Result, and then the wizard advances. Separate enter and leave
 * commands for the manual and automatic options drive each option's tooltip flag, and both flags
 * share one hand-cursor state. Back goes to the previous step without storing anything.
 */
using System;
using System.Threading;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;

namespace Zalrevel.Startup
{
    internal class SelectSimManagerSelectAndStartScenarioFileViewModel : WizardStep
    {
        private bool showHandCursor;
        private bool showManualTooltip;
        private bool showAutomaticTooltip;

        public SelectSimManagerSelectAndStartScenarioFileViewModel()
            : this(null)
        {
        }

        public SelectSimManagerSelectAndStartScenarioFileViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        private void Select(SelectTaskViewModel.ResultEnum result)
        {
            // Result is set before Next, so it is already in place when the step moves on.
            Result = result;
            Next();
        }

        /// <summary>
        /// The parameter's string form must name a ResultEnum member or hold its number. An unknown
        /// name makes Enum.Parse throw, and a null parameter fails on ToString.
        /// </summary>
        public ICommand SelectCommand { get { return new RelayCommand(o => Select((SelectTaskViewModel.ResultEnum) Enum.Parse(typeof (SelectTaskViewModel.ResultEnum), o.ToString()))); } }
        public ICommand BackCommand { get { return new RelayCommand(o => GoBack()); } }

        public ICommand MouseEnterManualCmd { get { return new RelayCommand(o => SetTooltip(SimulationType.Manual, true)); } }
        public ICommand MouseLeaveManualCmd { get { return new RelayCommand(o => SetTooltip(SimulationType.Manual, false)); } }
        public ICommand MouseEnterAutomaticCmd { get { return new RelayCommand(o => SetTooltip(SimulationType.Automatic, true)); } }
        public ICommand MouseLeaveAutomaticCmd { get { return new RelayCommand(o => SetTooltip(SimulationType.Automatic, false)); } }
        public Cursor ActiveCursor { get { return showHandCursor ? Cursors.Hand : null; } }
        public bool ShowManualTooltip
        {
            get { return showManualTooltip; }
            set
            {
                showManualTooltip = value;
                // Both tooltip setters write the shared showHandCursor, so the last enter or leave
                // wins. Leaving one option clears the hand cursor even if the other option's
                // tooltip is still on.
                showHandCursor = value;
                NotifyPropertyChanged(() => ShowManualTooltip);
                NotifyPropertyChanged(() => ActiveCursor);
            }
        }
        public bool ShowAutomaticTooltip
        {
            get { return showAutomaticTooltip; }
            set
            {
                showAutomaticTooltip = value;
                showHandCursor = value;
                NotifyPropertyChanged(() => ShowAutomaticTooltip);
                NotifyPropertyChanged(() => ActiveCursor);
            }
        }
        public SelectTaskViewModel.ResultEnum Result { get; private set; }

        public override void Start(CancellationToken cancellationToken)
        {
            Log.IsError = false;
        }

        protected virtual void SetTooltip(SimulationType target, bool value)
        {
            // SimulationType values other than Manual and Automatic fall through and change
            // nothing.
            switch (target)
            {
                case SimulationType.Manual:
                    ShowManualTooltip = value;
                    break;
                case SimulationType.Automatic:
                    ShowAutomaticTooltip = value;
                    break;
            }
        }

        protected virtual void GoBack()
        {
            Back();
        }
    }
}
