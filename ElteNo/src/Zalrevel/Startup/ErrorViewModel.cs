/*
 * Holds a short error message and a longer details text for a wizard step, and marks the step
 * ready to advance as soon as it starts.
 */
using System.Threading;
using System;
using Log = ElteNoPublic.Tools.Log;
namespace Zalrevel.Startup
{
    class ErrorViewModel : WizardStep
    {
        private string message;
        public string Message { get { return message; } }

        private string details;
        public string Details { get { return details; } }

        public ErrorViewModel(Exception ex, string message, string details)
        {
            HasHeader = false;
            this.message = message;
            // Details repeats the message, then adds the optional details, the log file path and
            // the exception text, each after a blank line; a null details or exception is left
            // out.
            this.details = message + (details != null ? ("\n\n" + details) : "")
                                     + String.Format("\n\nPlease see the log file for more details: '{0}'", Log.FilePath)
                                     + (ex != null ? "\n\n" + ex.ToString() : "");
        }

        override public void Start(CancellationToken token)
        {
            IsReadyForNext = true;
        }
    }
}
