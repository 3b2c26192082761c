/*
 * Final wizard step that is ready at once. When its Next command runs, it moves on only after at
 * least half a second has passed since Start.
 */
using Zalrevel.Startup;
using Lleap.Ui.Base.Tools;
using System;
using System.Threading;
using System.Windows.Input;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace Zalrevel.Startup
{
    class InProgressViewModel : WizardStep
    {
        public InProgressViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        private string text;
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                if (text != value)
                {
                    text = value;
                    NotifyPropertyChanged(() => Text);
                }
            }
        }

        /// <summary>
        /// Reset by Start; this initializer only covers a PerformNext that runs before any Start.
        /// </summary>
        DateTime _openTime = DateTime.Now;

        public override void Start(CancellationToken cancellationToken)
        {
            IsReadyForNext = true;

            IsFinal = true;

            _openTime = DateTime.Now;
        }

        /// <summary>
        /// Blocks the calling thread in 100 ms sleeps until 0.5 seconds have passed since Start.
        /// For example, a click 0.2 s after Start waits about 0.3 s before Next runs.
        /// </summary>
        public void PerformNext()
        {
            while ((DateTime.Now - _openTime).TotalSeconds < 0.5)
            {
                Thread.Sleep(100);
            }
            Next();
        }
        public ICommand NextCommand
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        PerformNext();
                    });
            }
        }
    }
}
