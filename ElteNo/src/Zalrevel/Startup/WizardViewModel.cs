/*
 * Drives the wizard that WizardManager shows. backSteps holds the visited steps with the current
 * one on top. NextStep asks the getNextStep delegate for the following step, StartStep pushes and
 * starts it, and BackStep pops back while skipping steps marked SkipOnBack. Each step's Start runs
 * through BackgroundThread's queue, and its completion callback can advance at once. Steps signal
 * through Next, Back and Retry events, and the bound commands call the same paths. Finishing
 * clears Canceled and raises Closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using SapsCommonResources;
using Resources = ElteNo.Startup.Resources;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    class WizardViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// NextStep waits up to 5000 ms, checking every 50 ms (at most 100 checks), for background
        /// work to end before moving on.
        /// </summary>
        private const int IsRunningCheckTimeout = 5000;
        private const int IsRunningCheckPeriod = 50;
        private GetNextStepDelegate getNextStep;
        private WizardStep currentStep;
        /// <summary>
        /// Re-subscribes without doubling the handler and empties the history, so Start and Retry
        /// both begin with no previous steps.
        /// </summary>
        private void Clear()
        {
            BackgroundThread.Instance.PropertyChanged -= BackgroundThread_PropertyChanged;
            BackgroundThread.Instance.PropertyChanged += BackgroundThread_PropertyChanged;

            backSteps.Clear();
        }

        public string ApplicationTitle
        {
            get
            {
                return AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.ApplicationName).Replace("Zalrevel ", "");
            }
        }

        private Stack<WizardStep> backSteps = new Stack<WizardStep>();

        /// <summary>
        /// Starts true and is reset to true by Start. Only CloseHandler(false), reached when the
        /// wizard finishes, sets it to false, so closing any other way reports a cancel.
        /// </summary>
        private bool canceled = true;

        public WizardViewModel(GetNextStepDelegate getNextStep)
        {
            this.getNextStep = getNextStep;
        }

        /// <summary>The window that shows the wizard; each step gets it as its WizardWindow.</summary>
        public Window Window { get; set; }

        /// <summary>
        /// With no step given, CurrentStep is cleared so that getNextStep receives null and chooses
        /// the first step.
        /// </summary>
        public bool Start(WizardStep step)
        {
            canceled = true;
            Log.Info("Start wizard");

            Clear();
            if (step == null)
            {
                CurrentStep = null;
                NextStep();
            }
            else
            {
                StartStep(step);
            }
            return true;
        }

        /// <summary>
        /// Next and Back availability both depend on BackgroundThread.IsRunning, so both are
        /// re-evaluated on any change.
        /// </summary>
        void BackgroundThread_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(() => IsNextEnabled);
            NotifyPropertyChanged(() => IsBackEnabled);
        }

        public BackgroundThread BackgroundThread
        {
            get
            {
                return Zalrevel.Startup.BackgroundThread.Instance;
            }
        }
        public Stack<WizardStep> BackSteps
        {
            get
            {
                return backSteps;
            }
        }

        /// <summary>
        /// The wait sleeps on the calling thread. If work is still running after the timeout, a
        /// message is shown and the wizard stays on the current step. A final step closes the
        /// wizard as a success instead of asking for another step.
        /// </summary>
        void NextStep()
        {
            int timeout = IsRunningCheckTimeout;
            while (BackgroundThread.Instance.IsRunning && timeout > 0)
            {
                System.Threading.Thread.Sleep(IsRunningCheckPeriod);
                timeout -= IsRunningCheckPeriod;
            }
            if(BackgroundThread.Instance.IsRunning)
            {
                MessageBox.Show(Resources.CannotGoNextWhenProcessRunning);
                return;
            }
            if(IsFinal)
            {
                CloseHandler(false);
                return;
            }
            // Building a Stack from a Stack reverses it, and the catch block copies again, so the
            // two reversals restore the original order: A, B with B on top comes back the same
            // way.
            var oldBackSteps = new Stack<WizardStep>(backSteps);
            try
            {
                if(CurrentStep != null)
                {
                    this.currentStep.Stop(StopMethod.Next);
                }
                // The delegate gets the stopped current step and the live history, which it may
                // change. A null result finishes the wizard.
                var next = getNextStep.Invoke(CurrentStep, backSteps);
                if(next == null)
                {
                    CloseHandler(false);
                }
                else
                {
                    StartStep(next);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "MainViewModel.NextStep() failed");
                // The history returns to its state before the failed change, and an error step
                // marked final is shown; its Next button then closes the wizard.
                backSteps = new Stack<WizardStep>(oldBackSteps);
                StartStep(GetError(ex, Resources.Exception, Resources.ExceptionOccurred));
            }
        }

        private static WizardStep GetError(Exception ex, string message, string details)
        {
            WizardStep errorStep = new ErrorViewModel(ex, message, details)
            {
                IsFinal = true
            };
            return errorStep;
        }

        private void StartStep(WizardStep nextStep)
        {
            // Only the first step of a history is barred from going back.
            if (backSteps.Count == 0)
            {
                nextStep.CanGoBack = false;
            }
            nextStep.WizardWindow = Window;
            // Pushing keeps the rule that the current step is the top of backSteps.
            this.backSteps.Push(nextStep);
            this.CurrentStep = nextStep;
            StartCurrentStep(false);
        }

        private void StartCurrentStep(bool isBackStep)
        {
            // Handlers are removed before being added, so a step started again after a refused
            // Back does not receive each event twice. IsReadyForNext is reset so that Next stays
            // disabled until the step reports it is ready.
            this.CurrentStep.IsReadyForNextChanged -= CurrentStep_IsReadyForNextChanged;
            this.CurrentStep.NextEvent -= CurrentStep_NextEvent;
            this.CurrentStep.BackEvent -= CurrentStep_BackEvent;
            this.CurrentStep.RetryEvent -= CurrentStep_RetryEvent;
            CurrentStep.IsReadyForNext = false;
            this.CurrentStep.IsReadyForNextChanged += CurrentStep_IsReadyForNextChanged;
            this.CurrentStep.NextEvent += CurrentStep_NextEvent;
            this.CurrentStep.BackEvent += CurrentStep_BackEvent;
            this.CurrentStep.RetryEvent += CurrentStep_RetryEvent;

            Log.Info("Starting step : " + CurrentStep.GetType());

            // The callback's canceled parameter hides the field of the same name and reports only
            // whether this run was canceled.
            BackgroundThread.Instance.Enqueue(CurrentStep.Start, (canceled, ex) =>
            {
                if(ex != null)
                {
                    Log.Error(ex, "Exception in wizard step");
                    StartStep(GetError(ex, Resources.Exception, Resources.ExceptionOccurred));
                }
                if (canceled)
                {
                    MessageBox.Show(Resources.RunningWasCanceled);
                }
                else if(!isBackStep)
                {
                    // Auto-advance applies only when the step was entered going forward. A step
                    // reached by Back waits for the user; otherwise Back would move straight
                    // forward again.
                    if (CurrentStep.ForceNext || CurrentStep.ContinueImmediately)
                    {
                        NextStep();
                    }
                }
            });
        }

        private void CurrentStep_NextEvent(WizardStep sender)
        {
            NextStep();
        }

        private void CurrentStep_BackEvent(WizardStep sender)
        {
            BackStep();
        }

        private void CurrentStep_RetryEvent(WizardStep sender)
        {
            // Retry restarts the whole wizard: the history is cleared and getNextStep picks the
            // first step again.
            Start(null);
        }

        private void CurrentStep_IsReadyForNextChanged(WizardStep sender)
        {
            NotifyPropertyChanged(() => IsNextEnabled);
        }

        void BackStep()
        {
            // The current step's background work is canceled before the wizard leaves that step.
            BackgroundThread.Instance.Cancel();
            // Stack enumeration runs top-first, so Reverse yields bottom-first, and pushing in
            // that order rebuilds a copy in the original order. The copy is kept to restore the
            // history if the earlier step refuses entry.
            var reversedBackSteps = new Stack<WizardStep>();
            foreach (var s in backSteps.Reverse())
            {
                reversedBackSteps.Push(s);
            }

            // With one step or none in the history there is nothing to return to, and the current
            // step is cleared.
            if (this.backSteps.Count <= 1)
            {
                this.CurrentStep = null;
                return;
            }
            this.CurrentStep.Stop(StopMethod.Back);
            backSteps.Pop();
            var previousStep = backSteps.Peek();

            // Steps marked SkipOnBack are passed over, but the bottom step is never popped.
            // Example: with A, B, C, C current and B skipped, C is popped, then B, and A becomes
            // current.
            while (previousStep.SkipOnBack && this.backSteps.Count > 1)
            {
                backSteps.Pop();
                previousStep = backSteps.Peek();
            }

            var nextStep = this.backSteps.Peek();
            // If the step refuses, the history goes back to what it was. The current step has
            // already been stopped, so it is started again.
            if(!nextStep.AllowEnteringBackStep()) // Next step may allow entering the previous one. (like destructive back step)
            {
                this.backSteps = reversedBackSteps;
                StartCurrentStep(true);
                return;
            }
            CurrentStep = previousStep;
            StartCurrentStep(true);
        }

        public bool CanGoBack
        {
            get
            {
                if (currentStep == null)
                {
                    return false;
                }
                return currentStep.CanGoBack;
            }
        }
        public WizardStep CurrentStep
        {
            get { return currentStep; }
            set
            {
                // Setting the same step returns early. Otherwise every property derived from the
                // current step is announced so the bound buttons, title and text refresh.
                if (currentStep == value)
                    return;
                currentStep = value;
                NotifyPropertyChanged(() => IsBackEnabled);
                NotifyPropertyChanged(() => IsNextEnabled);
                NotifyPropertyChanged(() => CurrentStep);
                NotifyPropertyChanged(() => NextText);
                NotifyPropertyChanged(() => Title);
                NotifyPropertyChanged(() => CanGoBack);
            }
        }

        public string Title
        {
            get
            {
                if (currentStep == null)
                {
                    return null;
                }
                return currentStep.Title;
            }
        }

        public string NextText
        {
            get
            {
                if(CurrentStep != null)
                {
                    // A final step shows Close even when it is also marked IsNextApply.
                    if (CurrentStep.IsFinal)
                    {
                        return Resources.Close;
                    }
                    if (CurrentStep.IsNextApply)
                    {
                        return Resources.Apply;
                    }
                }
                return Resources.Next;
            }
        }

        bool IsFinal
        {
            get
            {
                return CurrentStep != null && CurrentStep.IsFinal;
            }
        }

        public bool IsNextEnabled
        {
            get
            {
                // Disabled while background work runs. A final step is always enabled so its Close
                // can run; other steps wait for IsReadyForNext.
                if (Zalrevel.Startup.BackgroundThread.Instance.IsRunning)
                {
                    return false;
                }
                if (CurrentStep == null)
                {
                    return false;
                }
                if (CurrentStep.IsFinal)
                {
                    return true;
                }
                return CurrentStep.IsReadyForNext;
            }
        }

        public bool IsBackEnabled
        {
            get
            {
                // Needs a non-final step that allows going back and at least one earlier step in
                // the history.
                if (CurrentStep == null)
                {
                    return false;
                }
                if (CurrentStep.IsFinal)
                {
                    return false;
                }
                if (!CurrentStep.CanGoBack)
                {
                    return false;
                }
                return backSteps.Count > 1;
            }
        }

        private void Next()
        {
            NextStep();
        }

        private void Back()
        {
            BackStep();
        }

        public bool Canceled
        {
            get { return canceled; }
        }

        private void CloseHandler(bool userClosed)
        {
            // userClosed is true only from CloseCommand, so Canceled then reports true.
            // WizardManager closes the window when Closed is raised.
            canceled = userClosed;
            ClosingHandler();
            if(Closed!=null)
            {
                Closed.Invoke();
            }
        }

        public event Action Closed;

        /// <summary>
        /// Stops the current step and cancels any background work. It refuses (returns false)
        /// only while the current step cannot be closed.
        /// </summary>
        public bool ClosingHandler()
        {
            if (CurrentStep != null && !CurrentStep.CanClose)
            {
                return false;
            }
            if (CurrentStep != null)
            {
                CurrentStep.Stop(StopMethod.Close);
            }
            if (BackgroundThread != null)
            {
                BackgroundThread.Cancel();
            }
            return true;
        }

        #region Commands
        public ICommand NextCommand
        {
            get
            {
                // Each read of a command property creates a new RelayCommand bound to this model.
                return new RelayCommand(o => Next());
            }
        }

        public ICommand BackCommand
        {
            get
            {
                return new RelayCommand(o => Back());
            }
        }
        public ICommand CloseCommand
        {
            get
            {
                return new RelayCommand(o => CloseHandler(true));
            }
        }
        #endregion

    }
}
