/*
 * Abstract base for one page of a startup wizard. The page does its work in Start, with or without
 * a cancellation token. It steers the hosting wizard through its notifying properties (title,
 * header, and the final, back, skip and continue flags) and through the Back, Next and Retry
 * events, which the host subscribes to. Next first marks the step ready, so IsReadyForNextChanged
 * fires ahead of NextEvent. Stop and AllowEnteringBackStep are hooks a derived step may override.
 */
using System;
using System.Threading;
using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    public abstract class WizardStep : NotifyPropertyChangedBase
    {
        private NotifyPropertyChangedBase header;
        /// <summary>
        /// Exposed through ShowAppTitle, which raises no change notification, so derived steps set
        /// it before the view reads it.
        /// </summary>
        protected bool showAppTitle;
        private bool hasHeader = true;
        private string title;
        private bool isFinal;
        private bool isNextApply;
        private bool canGoBack = true;
        private bool isReadyForNext;
        private bool skipOnBack;
        private bool forceNext;
        private object forceNextObject;        
        private bool continueImmediately;
        /// <summary>
        /// Left null by the parameterless constructor.
        /// </summary>
        protected readonly LleapEventHubHandlerService _lleapEventHubHandlerService;

        protected WizardStep()
        {
        }

        protected WizardStep(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
        }

        public abstract void Start(CancellationToken cancellationToken);

        public void Start()
        {
            // CancellationToken.None can never be canceled, so this overload gives the step a
            // token that never fires.
            Start(CancellationToken.None);
        }

        /// <summary>
        /// Has no change notification; only derived steps can set it.
        /// </summary>
        public bool HasHeader
        {
            get { return this.hasHeader; }
            protected set { this.hasHeader = value; }
        }

        public NotifyPropertyChangedBase Header
        {
            get
            {
                return this.header;
            }
            set
            {
                // Reference comparison: a different object that looks equal still replaces the
                // header and notifies.
                if (this.header == value)
                {
                    return;
                }

                this.header = value;
                this.NotifyPropertyChanged(() => this.Header);
            }
        }

        /// <summary>False while the step must not be closed (the window refuses to close).</summary>
        public bool CanClose { get; set; } = true;

        /// <summary>
        /// The wizard's window, set when the step starts. Kept as object: a field of a WPF type would
        /// keep the steps' logic from loading where WPF is missing (Mono).
        /// </summary>
        private object wizardWindow;
        /// <summary>
        /// The setter accepts only a Window, so the cast in the getter holds; before it is set, the
        /// getter returns null.
        /// </summary>
        public System.Windows.Window WizardWindow
        {
            get { return (System.Windows.Window)wizardWindow; }
            set { wizardWindow = value; }
        }

        public bool ShowAppTitle
        {
            get { return this.showAppTitle; }
        }

        /// <summary>
        /// Title and the flag properties below share one pattern: an equal value is ignored;
        /// otherwise the field is stored and PropertyChanged carries the name read from the lambda.
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                if (this.title == value)
                {
                    return;
                }

                this.title = value;
                this.NotifyPropertyChanged(() => this.Title);
            }
        }

        public bool IsFinal
        {
            get
            {
                return this.isFinal;
            }
            set
            {
                if (this.isFinal == value)
                {
                    return;
                }
                this.isFinal = value;
                this.NotifyPropertyChanged(() => this.IsFinal);
            }
        }

        public bool IsNextApply
        {
            get
            {
                return this.isNextApply;
            }
            set
            {
                if (this.isNextApply == value)
                {
                    return;
                }
                this.isNextApply = value;
                this.NotifyPropertyChanged(() => this.IsNextApply);
            }
        }

        public bool CanGoBack
        {
            get
            {
                return this.canGoBack;
            }
            set
            {
                if (this.canGoBack == value)
                {
                    return;
                }
                this.canGoBack = value;
                this.NotifyPropertyChanged(() => this.CanGoBack);
            }
        }

        public bool IsReadyForNext
        {
            get
            {
                return this.isReadyForNext;
            }
            set
            {
                if (this.isReadyForNext == value)
                {
                    return;
                }
                this.isReadyForNext = value;
                // Listeners of IsReadyForNextChanged see the new value before PropertyChanged
                // subscribers do.
                if (IsReadyForNextChanged != null)
                {
                    IsReadyForNextChanged(this);
                }
                this.NotifyPropertyChanged(() => this.IsReadyForNext);
            }
        }

        public bool SkipOnBack
        {
            get
            {
                return this.skipOnBack;
            }
            set
            {
                if (this.skipOnBack == value)
                {
                    return;
                }

                this.skipOnBack = value;
                this.NotifyPropertyChanged(() => this.SkipOnBack);
            }
        }

        public bool ForceNext
        {
            get
            {
                return this.forceNext;
            }
            set
            {
                if (this.forceNext == value)
                {
                    return;
                }

                this.forceNext = value;
                // Turning ForceNext on also turns on SkipOnBack and ContinueImmediately, whose
                // notifications fire before ForceNext's own; turning it off leaves both as they
                // are.
                if (this.forceNext)
                {
                    SkipOnBack = true;
                    ContinueImmediately = true;
                }
                NotifyPropertyChanged(() => ForceNext);
            }
        }

        public object ForceNextObject
        {
            get
            {
                return forceNextObject;
            }
            set
            {
                // No equality check here, so every set notifies, even with the same object.
                forceNextObject = value;
                NotifyPropertyChanged(() => ForceNextObject);
            }
        }

        public bool ContinueImmediately
        {
            get
            {
                return this.continueImmediately;
            }
            set
            {
                if (this.continueImmediately == value)
                {
                    return;
                }
                this.continueImmediately = value;
                this.NotifyPropertyChanged(() => this.ContinueImmediately);
            }
        }

        /// <summary>
        /// Set by derived steps without notification; ClearWizardMessage resets it to null.
        /// </summary>
        public WizardMessage WizardMessage { get; protected set; }

        public void ClearWizardMessage()
        {
            this.WizardMessage = null;
        }

        public event Action<WizardStep> BackEvent;

        public void Back()
        {
            if (BackEvent != null)
            {
                BackEvent(this);
            }
        }

        public event Action<WizardStep> NextEvent;

        public void Next()
        {
            // If the step was not yet ready, this raises IsReadyForNextChanged and PropertyChanged
            // before NextEvent; if it was already ready, only NextEvent fires.
            IsReadyForNext = true;
            if (NextEvent != null)
            {
                NextEvent(this);
            }
        }

        public event Action<WizardStep> RetryEvent;

        public void Retry()
        {
            if (RetryEvent != null)
            {
                RetryEvent(this);
            }
        }

        public event Action<WizardStep> IsReadyForNextChanged;

		/// <summary>
		/// Does nothing by default; derived steps override it to react to being stopped.
		/// </summary>
		public virtual void Stop(StopMethod method)
		{
		}

		/// <summary>
		/// Returning false lets a derived step refuse to be entered again when the wizard moves
		/// back; the base always allows it.
		/// </summary>
		public virtual bool AllowEnteringBackStep()
		{
			return true;
		}
    }
}
