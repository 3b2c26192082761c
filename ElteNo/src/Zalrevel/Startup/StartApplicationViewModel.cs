/*
 * Final wizard step that shows a fixed message and a growing detail log while it runs a startup
 * delegate supplied by the caller. The constructor rejects a null message, action or dispatcher,
 * so Start uses them unchecked. Start queues the delegate on the dispatcher and records the
 * outcome in Details and Result. It then either advances the wizard or, after a failed start over
 * a direct simulator link with no connection, stores the simulator in the startup state and
 * restarts the application.
 */
using System;
using System.Linq.Expressions;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using System.Threading;
using System.Windows;
using Lleap.EventHub.Handler.Services;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using System.Windows.Threading;
using System.Windows.Forms;
using System.Runtime.Remoting.Contexts;
using ObsaVex;
using NetClientLib;

namespace Zalrevel.Startup
{
    class StartApplicationViewModel : WizardStep
    {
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
            set
            {
                if (details == value)
                {
                    return;
                }

                details = value;
                NotifyPropertyChanged(() => Details);
            }
        }

        /// <summary>
        /// Writes the field and raises the notification itself instead of going through the Details
        /// setter, so every call appends a line even when the text repeats; starting from null,
        /// adding A then B gives "A", newline, "B", newline.
        /// </summary>
        private void AddDetail(string detail)
        {
            Log.Info(detail);
            details = details + detail + Environment.NewLine;
            NotifyPropertyChanged(() => Details);
        }

        private Dispatcher dispatcher;
        private StartApplicationDelegate action;
        /// <summary>
        /// Message has no setter, so the text given here is the one shown for the life of the step.
        /// </summary>
        public StartApplicationViewModel(string message, StartApplicationDelegate action, Dispatcher dispatcher, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            IsFinal = true;

            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (dispatcher == null)
            {
                throw new ArgumentNullException("dispatcher");
            }

            this.message = message;
            this.action = action;
            this.dispatcher = dispatcher;
        }

        public bool Result
        {
            get;
            private set;
        }

        /// <summary>
        /// The action runs on the given dispatcher, so Start returns before Result is known.
        /// </summary>
        public override void Start(CancellationToken token)
        {
            // Reset before the action is queued, so Result reads false until the delegate has
            // finished with success.
            Result = false;
            dispatcher.BeginInvoke(new Action(() =>
            {
                bool result = action();
                // Cleared on both outcomes, before the step moves on or restarts.
                InterruptibleTaskViewModel.DetectedSessionStartedByOtherIA = false;
                if (result)
                {
                    AddDetail(ElteNo.Properties.Resources.DETAIL_AppStartupSucceeded);
                    Result = true;
                    Next();
                }
                else
                {
                    AddDetail(ElteNo.Properties.Resources.DETAIL_AppStartupFailed);
                    bool isConnected = NetClientManager.sGet().IsConnected();
                    // When the client has a direct simulator link but is not connected, the
                    // simulator is saved in the startup state and the app restarts instead of
                    // moving on.
                    if (StartupLib.IsConnectedDirectlyToSimPadLinkBox && !isConnected)
                    {
                        Log.Info("PM Startup of the application failed");
                        Log.Info("Client is connected directly to mcbapp. Restart to try again.");
                        ElteNoPublic.Startup.StartupState state = ElteNoPublic.Startup.StartupState.Load();
                        state.Simulator = StartupLib.GetConnectionSimulator();
                        ElteNoPublic.Startup.StartupState.Save(state);
                        // Next is not called on this path, so the wizard stays on this step while
                        // the application restarts.
                        Tools.Restart();
                    }
                    else
                    {
                        Result = false;
                        Next();
                    }
                }
            }));
        }
    }
}
