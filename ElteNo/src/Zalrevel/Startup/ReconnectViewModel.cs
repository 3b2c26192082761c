/*
 * Acts as a fixed pause in the wizard. Start blocks its calling thread for about 2.5 seconds,
 * logging progress and letting pending Windows Forms messages run, then asks the wizard to advance
 * without user input. Result is reset to false and is never set true here.
 */
using System.Linq.Expressions;
using ElteNoPublic.Tools;
using Zalrevel.Startup;
using System.Threading;
using NetClientLib;
using System.Windows;
using Lleap.EventHub.Handler.Services;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using System.Windows.Forms;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Waits five half-second steps, 2.5 seconds in total, pumping messages so the UI stays
    /// responsive, then moves on by itself.
    /// </summary>
    class ReconnectViewModel : WizardStep
    {
        public ReconnectViewModel() : this(null) { }
        public ReconnectViewModel(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) { }
        public bool Result
        {
            get;
            private set;
        }

        public override void Start(CancellationToken token)
        {
            Result = false;
            for (int i = 0; i < 5; ++i)
            {
                Thread.Sleep(500);
                Log.Info($"Waiting {i + 1}/{5} ...");
                System.Windows.Forms.Application.DoEvents();
            }
            // Both flags are set only after the whole wait, so the wizard cannot advance early.
            ContinueImmediately = true;
            IsReadyForNext = true;
        }
    }
}
