/*
 * Wizard step that asks the user something. It holds a title, message, details and button text for
 * the view, plus the step that led here and a data object for whoever reads the step afterwards.
 * It is ready as soon as it starts, logs the message, and its OK command moves on.
 */
using Zalrevel.Startup;
using Lleap.Ui.Base.Tools;
using System.Threading;
using System.Windows.Input;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    class QuestionViewModel : WizardStep
    {
        /// <summary>
        /// Kept only to be read through Referer; nothing in this class uses it.
        /// </summary>
        private WizardStep referer;
        public WizardStep Referer
        {
            get
            {
                return referer;
            }
        }

        private string title;
        public string Title
        {
            get
            {
                return title;
            }
        }

        private string message;
        public string Message
        {
            get
            {
                return message;
            }
        }

        private string details;
        public string Details
        {
            get
            {
                return details;
            }
        }

        private string button;
        public string Button
        {
            get
            {
                return button;
            }
        }

        /// <summary>
        /// Untyped payload from the creator, returned unchanged through Data.
        /// </summary>
        private object data;
        public object Data
        {
            get
            {
                return data;
            }
        }

        public QuestionViewModel(
            WizardStep referer,
            object data,
            string title,
            string message,
            string details,
            string button,
            LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            CanGoBack = true;
            SkipOnBack = true;

            this.referer = referer;
            this.data = data;
            this.title = title;
            this.message = message;
            this.details = details;
            this.button = button;
        }

        /// <summary>
        /// Logs the message and details, then allows Next right away.
        /// </summary>
        public override void Start(CancellationToken token)
        {
            Log.Info("Message to user: {0} - {1}", message, details);
            IsReadyForNext = true;
        }

        private void Ok()
        {
            Next();
        }
        /// <summary>
        /// Each read returns a new RelayCommand, so every binding gets its own command object that
        /// calls Ok.
        /// </summary>
        public ICommand OkCommand
        {
            get
            {
                return
                    new RelayCommand(o =>
                    {
                        Ok();
                    });
            }
        }
    }
}
