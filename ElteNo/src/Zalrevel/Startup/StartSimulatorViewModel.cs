using System;
using System.Threading;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Starts what the chosen simulator needs before it can be connected to (the local or LinkBox
    /// engine, a virtual simulator) and goes on to the connection step with the simulator to use.
    /// </summary>
    internal class StartSimulatorViewModel : WizardStep
    {
        private readonly SimulatorDiscovery simulatorDiscovery;
        private readonly SimulatorDiscovery.StartActionEnum startAction;
        private readonly object startupWindow;
        private readonly Action<Simulator> simulatorSelected;

        /// <summary>The simulator to connect to: the started one, else the chosen one.</summary>
        public Simulator Simulator { get; private set; }

        /// <summary>The virtual model chosen for a new virtual simulator; null otherwise.</summary>
        public VirtualSimulator VirtualSimulator { get; private set; }

        public StartSimulatorViewModel(SimulatorDiscovery simulatorDiscovery, SimulatorDiscovery.StartActionEnum startAction,
            Simulator simulator, object startupWindow, Action<Simulator> simulatorSelected, VirtualSimulator virtualSimulator,
            LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
            this.simulatorDiscovery = simulatorDiscovery;
            this.startAction = startAction;
            this.startupWindow = startupWindow;
            this.simulatorSelected = simulatorSelected;
            VirtualSimulator = virtualSimulator;
            Simulator = simulator;
            Title = simulator.Name;
            SkipOnBack = true;
        }

        public override void Start(CancellationToken cancellationToken)
        {
            Simulator = simulatorDiscovery.StartManikin(Simulator, startAction) ?? Simulator;
            simulatorSelected?.Invoke(Simulator);
            ForceNext = true;
        }
    }
}
