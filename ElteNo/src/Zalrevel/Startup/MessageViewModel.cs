using System.Threading;
using Zalrevel.Startup;
using ElteNoPublic.Tools;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Common implementation of an offline error message view model.
    /// </summary>
    internal class MessageViewModel : WizardStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message">Message to be presented.</param>
        /// <param name="details">Details to be presented.</param>
        public MessageViewModel(string message, string details, LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            // Back is allowed so the user can return from the message to the step that raised it.
            CanGoBack = true;
            this.message = message;
            this.details = details;
        }

        /// <summary>
        /// Message currently presented.
        /// </summary>
        public string Message => message;

        /// <summary>
        /// Details currently presented.
        /// </summary>
        public string Details => details;

        /// <summary>
        /// Makes this view ready for next step.
        /// </summary>
        /// <param name="token"></param>
        public override void Start(CancellationToken token)
        {
            // The message and details are logged as well as shown, so they remain in the log after
            // the view closes.
            Log.Info("Message to user: {0} - {1}", message, details);
            IsReadyForNext = true;
        }
        string message;
        string details;
    }
}
