/*
 * Checks the managers behind the airway and circulation panes in both directions. A value set on
 * the simulator server must reach the manager's change event, and a property set on the manager
 * must be written to the server. Each manager is a singleton taken from Instance and bound with
 * SetupParameters before use. Both tests run against the shared fixture in the "Simulator"
 * collection.
 */
using System;
using System.Threading;
using ElteNoWPF;
using NetDataLib;
using Xunit;

namespace ElteNo.Tests
{
    /// <summary>
    /// The managers behind 001's airway and circulation panes (whose WPF views cannot load under
    /// Mono), set up as the panes do (SetupParameters), against the simulator server stand-in.
    /// </summary>
    [Collection("Simulator")]
    public class AirwayCirculationManagerTests
    {
        private readonly SimulatorFixture simulator;

        public AirwayCirculationManagerTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
        }

        [Fact]
        public void AirwayIssueSetOnTheSimulatorReachesThePaneAndTheInstructorsChangeGoesBack()
        {
            AirwayStatusManager manager = AirwayStatusManager.Instance;
            manager.SetupParameters();
            AirwayIssueEventArgs seen = null;
            // The handler keeps only the most recent event arguments.
            manager.AirwayIssueChange += (s, args) => seen = args;

            simulator.SetOnServer("Zalrevel.Response.Airway.TongueEdema_Percent", "80");
            DateTime end = DateTime.Now.AddSeconds(20);
            // Polls for up to 20 s. The client's buffered data is processed here, in the loop, so
            // the change event has a chance to fire.
            while ((seen == null || seen.tongueEdema != 80) && DateTime.Now < end)
            {
                simulator.Client.processBufferedData();
                Thread.Sleep(50);
            }
            // seen?. yields null when no event came, so the assertion fails instead of throwing.
            Assert.Equal(80, seen?.tongueEdema);

            manager.LaryngospasmParam = true;
            // ServerValue waits up to 20 s for "True" to appear on the server.
            Assert.Equal("True", simulator.ServerValue("Zalrevel.Response.Airway.Laryngospasm", "True"));
        }

        [Fact]
        public void SecretionsChangedInTheCirculationPaneAreSetOnTheSimulator()
        {
            Circulation_FluidsManager manager = Circulation_FluidsManager.Instance;
            manager.SetupParameters();

            manager.SecretionEyes = true;
            manager.UrineFlowType = 2;

            // The circulation manager's true is stored as "1" and its 2 as "2", unlike the airway
            // manager's "True".
            Assert.Equal("1", simulator.ServerValue("secretionEyes", "1"));
            Assert.Equal("2", simulator.ServerValue("urineFlowType", "2"));
        }
    }
}
