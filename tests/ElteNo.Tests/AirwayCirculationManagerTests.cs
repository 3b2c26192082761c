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
    public class AirwayCirculationManagerTests : IClassFixture<SimulatorFixture>
    {
        private readonly SimulatorFixture simulator;

        public AirwayCirculationManagerTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
        }

        private string ServerValue(string name, string expected)
        {
            string value = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            do
            {
                value = DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(simulator.Host.Service.GetParameterValue("CL/" + name, 0)));
                if (value == expected)
                    break;
                Thread.Sleep(50);
            }
            while (DateTime.Now < end);
            return value;
        }

        [Fact]
        public void AirwayIssueSetOnTheSimulatorReachesThePaneAndTheInstructorsChangeGoesBack()
        {
            AirwayStatusManager manager = AirwayStatusManager.Instance;
            manager.SetupParameters();
            AirwayIssueEventArgs seen = null;
            manager.AirwayIssueChange += (s, args) => seen = args;

            simulator.Host.Service.SetParameterValue("CL/Zalrevel.Response.Airway.TongueEdema_Percent", 0, Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes("80")));
            DateTime end = DateTime.Now.AddSeconds(20);
            while ((seen == null || seen.tongueEdema != 80) && DateTime.Now < end)
            {
                simulator.Client.processBufferedData();
                Thread.Sleep(50);
            }
            Assert.Equal(80, seen?.tongueEdema);

            manager.LaryngospasmParam = true;
            Assert.Equal("True", ServerValue("Zalrevel.Response.Airway.Laryngospasm", "True"));
        }

        [Fact]
        public void SecretionsChangedInTheCirculationPaneAreSetOnTheSimulator()
        {
            Circulation_FluidsManager manager = Circulation_FluidsManager.Instance;
            manager.SetupParameters();

            manager.SecretionEyes = true;
            manager.UrineFlowType = 2;

            Assert.Equal("1", ServerValue("secretionEyes", "1"));
            Assert.Equal("2", ServerValue("urineFlowType", "2"));
        }
    }
}
