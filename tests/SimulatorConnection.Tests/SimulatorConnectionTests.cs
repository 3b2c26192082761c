using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using NetRpcLib.Wcf;
using SimulatorServer;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using Xunit;

namespace SimulatorConnection.Tests
{
    /// <summary>
    /// The net client (NetClientLib over 005's SapsManikinProxy) against the simulator server
    /// stand-in, both on 127.0.0.1 with the ports the code fixes. The proxy polls (basicHttp on
    /// 15020), as the program does for a patient monitor or when set to.
    /// </summary>
    public class SimulatorConnectionTests : IDisposable
    {
        private const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");

        public SimulatorConnectionTests()
        {
            try
            {
                host.Start();
            }
            catch (Exception)
            {
                // xunit disposes no instance whose constructor failed: let the next test have the ports
                ports.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            host.Dispose();
            ports.Dispose();
        }

        private static NetClient Connect(ClientType type = ClientType.INSTRUCTOR)
        {
            NetClient client = new NetClient();
            Assert.True(client.startClient(Target, "", type, FormatterType.BINARY, true, false, 1, ""));
            return client;
        }

        /// <summary>Calls processBufferedData, as the program's timer does, until the condition holds or 5 s pass.</summary>
        private static bool ProcessUntil(NetClient client, Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                client.processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void ConnectedClientIsRegisteredAtTheServer()
        {
            NetClient client = Connect(ClientType.MONITOR);
            try
            {
                Assert.True(client.IsConnected());
                Assert.True(client.isServerConnectionOk());
                Assert.Equal("127.0.0.1", client.getServerAddress());
                Assert.Contains(client.getRegisteredClientInfos(), c => c.ClientType == ClientType.MONITOR);
                AliveData alive = client.GetServerAliveData();
                Assert.False(string.IsNullOrEmpty(alive.mRev));
                Assert.Equal("127.0.0.1", alive.mIP);
            }
            finally
            {
                client.terminateClient();
            }
        }

        [Fact]
        public void ValueSetByOneClientReachesTheOtherClientsListener()
        {
            NetClient a = Connect(), b = Connect();
            try
            {
                var valueA = (ParameterDocValue<int>)new ParameterMaker(a).createServerMirrorParameter("CL", "pauseAlarmsTimeout", ParameterType.Shared, SendBehavior.ON_CHANGE);
                var valueB = (ParameterDocValue<int>)new ParameterMaker(b).createServerMirrorParameter("CL", "pauseAlarmsTimeout", ParameterType.Shared, SendBehavior.ON_CHANGE);
                int raisedB = 0;
                valueB.AddValueListener((object o, PropertyChangedEventArgs e) => raisedB++);

                valueA.paramValue = 42;

                Assert.True(ProcessUntil(b, () => valueB.paramValue == 42));
                Assert.Equal(1, raisedB);
                // the server answers what the clients sent
                Assert.Equal(42, b.easyGetInt("pauseAlarmsTimeout", "CL"));
            }
            finally
            {
                a.terminateClient();
                b.terminateClient();
            }
        }

        [Fact]
        public void OwnChangeIsNotRaisedAgainWhenTheServerEchoesIt()
        {
            NetClient a = Connect(), b = Connect();
            try
            {
                var nameA = (ParameterVariableString)new ParameterMaker(a).createServerMirrorParameter("CL", "SessionLanguage");
                var nameB = (ParameterVariableString)new ParameterMaker(b).createServerMirrorParameter("CL", "SessionLanguage");
                int raisedA = 0;
                nameA.AddValueListener((object o, PropertyChangedEventArgs e) => raisedA++);

                nameA.paramValue = "nb-NO";
                nameA.paramValue = "en-US";
                Assert.True(ProcessUntil(b, () => nameB.paramValue == "en-US"));
                Thread.Sleep(300);
                a.processBufferedData();

                Assert.Equal(2, raisedA);
                Assert.Equal("en-US", nameA.paramValue);
            }
            finally
            {
                a.terminateClient();
                b.terminateClient();
            }
        }

        [Fact]
        public void EventTriggeredOnOneClientRaisesTheEventListenersOfTheOther()
        {
            NetClient a = Connect(), b = Connect();
            try
            {
                var startA = (ParameterDocEventBool)new ParameterMaker(a).createServerMirrorParameter("CL", "Started Simulation", ParameterType.DocEventBool, SendBehavior.WhenStarted);
                var startB = (ParameterDocEventBool)new ParameterMaker(b).createServerMirrorParameter("CL", "Started Simulation", ParameterType.DocEventBool, SendBehavior.WhenStarted);
                int eventsB = 0, valuesB = 0;
                startB.AddEventListener((o, e) => eventsB++);
                startB.AddValueListener((o, e) => valuesB++);

                startA.TriggerEvent(null, null);

                Assert.True(ProcessUntil(b, () => eventsB == 1));
                Assert.Equal(0, valuesB);
            }
            finally
            {
                a.terminateClient();
                b.terminateClient();
            }
        }

        [Fact]
        public void DuplexClientGetsParameterChangesAndWindowCommandsByCallback()
        {
            NetClient duplex = new NetClient();
            Assert.True(duplex.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, false, false, 1, ""));
            NetClient other = Connect(ClientType.MONITOR);
            try
            {
                string layout = null;
                duplex.SetModifyWindowLayoutCallback(file => layout = file);
                var doc = (ParameterDocValue<string>)new ParameterMaker(duplex).createServerMirrorParameter("CL", "SAPS_AVS2ServerName");
                var set = (ParameterDocValue<string>)new ParameterMaker(other).createServerMirrorParameter("CL", "SAPS_AVS2ServerName");

                set.paramValue = "debrief-pc";
                host.Service.ModifyWindowLayout(duplex.getRegisteredClientInfos().Single(c => c.ClientType == ClientType.INSTRUCTOR).ClientId, "layout.xml");

                Assert.True(ProcessUntil(duplex, () => doc.paramValue == "debrief-pc" && layout == "layout.xml"));
            }
            finally
            {
                duplex.terminateClient();
                other.terminateClient();
            }
        }

        [Fact]
        public void EventsAndCommentsReachTheSessionLog()
        {
            NetClient client = Connect();
            try
            {
                client.setReporterName("Instructor 1");
                client.eventOccurred(new EventValue { eventId = "Chest compressions", values = new[] { "30" } });
                client.logComment("Good ventilation", new[] { new LogArgument { name = "time", value = "00:01:10" } });
                client.registerSessionBookmark();

                ManikinService.LogEntry[] log = host.Service.SessionLog;
                Assert.Equal(new[] { "event", "comment", "bookmark" }, log.Select(e => e.Kind).ToArray());
                Assert.Equal("Chest compressions", log[0].Text);
                Assert.Equal(new[] { "30" }, log[0].Values);
                Assert.Equal("Good ventilation", log[1].Text);
                Assert.All(log, e => Assert.Equal("Instructor 1", e.Reporter));
            }
            finally
            {
                client.terminateClient();
            }
        }

        [Fact]
        public void StartingAScenarioGivesANewSimulationIdAndScenarioMode()
        {
            NetClient client = Connect();
            try
            {
                client.prepareForNewSession();
                Assert.Equal(ExecutionMode.UNKNOWN, client.getExecutionMode());

                Assert.Equal(0, client.startScenario("Cardiac arrest.scx", "user", "profile", "master"));
                int first = client.getSimulationID();
                Assert.Equal(ExecutionMode.ScenarioExecutor, client.getExecutionMode());
                client.restartScenario("user", "master");

                Assert.True(first > 0);
                Assert.True(client.getSimulationID() > first);
                Assert.NotEqual(0, client.startScenario("", "user", "profile", "master"));
            }
            finally
            {
                client.terminateClient();
            }
        }

        [Fact]
        public void DrugGivenByPumpIsListedAsActiveInfusionUntilEnded()
        {
            NetClient client = Connect();
            try
            {
                Assert.True(client.administerDrug(new DrugAdministration { indexKey = 7, adminDose = 5, usingPump = true }));
                Assert.True(client.administerDrug(new DrugAdministration { indexKey = 8, adminDose = 1 }));
                Assert.True(client.changeDrugAdministration(7, 10, 0, true));

                InfusionInfo infusion = Assert.Single(client.getActiveInfusions());
                Assert.Equal(7, infusion.indexKey);
                Assert.True(infusion.putOnHold);

                Assert.True(client.endDrugAdministration(7));
                Assert.Empty(client.getActiveInfusions());
                Assert.False(client.changeDrugAdministration(7, 10, 0, false));
            }
            finally
            {
                client.terminateClient();
            }
        }

        [Fact]
        public void ParametersMadeBeforeAReconnectFollowTheNewServer()
        {
            NetClient client = Connect();
            var mode = (ParameterDocValue<int>)new ParameterMaker(client).createServerMirrorParameter("CL", "executerRunningMode", ParameterType.Shared, SendBehavior.PeriodicAndOutOfBandOnChange);
            host.Stop();
            using (SimulatorHost restarted = new SimulatorHost("127.0.0.1"))
            {
                restarted.Start();
                Assert.True(client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, true, 1, ""));
                NetClient other = Connect();
                try
                {
                    ((ParameterDocValue<int>)new ParameterMaker(other).createServerMirrorParameter("CL", "executerRunningMode")).paramValue = 3;

                    Assert.True(ProcessUntil(client, () => mode.paramValue == 3));
                }
                finally
                {
                    other.terminateClient();
                    client.terminateClient();
                }
            }
        }

        [Fact]
        public void StoppedServerIsReportedAndTheReconnectCallbackCalled()
        {
            NetClient client = Connect();
            bool reconnect = false;
            client.SetOnReconnectCallback(() => reconnect = true);
            Assert.True(client.isServerConnectionOk());

            host.Stop();
            Thread.Sleep(1500);

            Assert.False(client.isServerConnectionOk());
            Assert.True(reconnect);
            client.terminateClient();
        }
    }
}
