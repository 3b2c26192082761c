/*
 * Runs SessionManager, ProfileManager and DrugManager against a simulator host on the loopback
 * address, with the default client connected as instructor before each test and torn down after
 * it. Tests that must see what other clients see open a second NetClient, mirror one server
 * parameter through a ParameterMaker bound to it, and poll with ProcessUntil, since updates arrive
 * only when processBufferedData runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using SimulatorServer;
using Xunit;

namespace ObsaVex.Tests
{
    /// <summary>
    /// SessionManager against the simulator server stand-in on 127.0.0.1. The program starts a
    /// scenario only after LicenseManager.HasLicenseForScenario has let it; these tests begin
    /// behind that check, with a scenario that needs no licence.
    /// </summary>
    public class SessionManagerTests : IDisposable
    {
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");

        /// <summary>
        /// Order matters: the host must be listening before the client connects, and SessionManager
        /// gets the connection only once it exists. On failure Dispose is called by hand, because
        /// no instance exists for xUnit to dispose when the constructor throws, and the exception
        /// is rethrown.
        /// </summary>
        public SessionManagerTests()
        {
            TestFolders.NewFolder("session");
            try
            {
                host.Start();
                Assert.True(NetClient.Default.startClient(host.ManikinServiceAddress, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
                SessionManager.get().ConnectionObtained(NetClientManager.sGet());
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            NetClient.Default.terminateClient();
            host.Dispose();
            ports.Dispose();
        }

        [Fact]
        public void ScenarioIsUploadedAndStartedOnTheSimulator()
        {
            string scenarioFolder = FolderManager.get().getLocalScenarioDirectory(null);
            File.WriteAllText(Path.Combine(scenarioFolder, "Chest pain.sce"), "scenario");

            // Starting uploads the file to CurrentSession on the server, logs the start there,
            // keeps a copy under PendingSessionFiles in the temp folder and records the local file
            // as the current session file; a scenario without a licence leaves the session licence
            // at None.
            SessionManager.ScenarioStartResult result = SessionManager.get().startScenario("Chest pain.sce", false);

            Assert.Equal(SessionManager.ScenarioStartResult.Started, result);
            Assert.Equal("scenario", Encoding.UTF8.GetString(host.Files.DownloadFile(Path.Combine("CurrentSession", "Chest pain.sce"))));
            Assert.Contains(host.Service.SessionLog, e => e.Text == "Scenario started: Chest pain.sce");
            Assert.Equal(Path.Combine(scenarioFolder, "Chest pain.sce"), SessionManager.get().GetCurrentSessionFilePath());
            Assert.True(File.Exists(Path.Combine(FolderManager.get().GetSafeTempFolder(), "PendingSessionFiles", "Chest pain.sce")));
            Assert.Equal(LicenseType.None, SessionManager.get().SessionLicense);
        }

        [Fact]
        public void ScenarioIsNotStartedWithoutAConnection()
        {
            NetClient.Default.terminateClient();

            Assert.Equal(SessionManager.ScenarioStartResult.FailedToStart, SessionManager.get().startScenario("Chest pain.sce", false));
            Assert.DoesNotContain(host.Service.SessionLog, e => e.Text.StartsWith("Scenario started"));
        }

        /// <summary>Calls processBufferedData, as the program's timer does, until the condition holds or 5 s pass.</summary>
        private static bool ProcessUntil(Func<bool> condition, NetClient client = null)
        {
            // Each pass processes the chosen client's buffered data, checks the condition and
            // sleeps 50 ms; true comes back on the first pass where the condition holds, false
            // once 5 s have gone by.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (DateTime.Now < end)
            {
                (client ?? NetClient.Default).processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void ProfileChosenHereIsTheOneAnotherClientSeesOnTheServer()
        {
            ProfileManager.get().ConnectionObtained(NetClientManager.sGet());
            string chosen = Path.Combine(FolderManager.get().getLocalProfileDirectory(), "Trauma.ricfg");
            File.WriteAllText(chosen, "<profile/>");
            NetClient other = new NetClient();
            try
            {
                Assert.True(other.startClient(host.ManikinServiceAddress, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
                // The second client's mirror of SAPS_activeProfileId shows the value as a client
                // other than the one that set it receives it.
                var active = (ParameterDocValue<string>)new ParameterMaker(other).createServerMirrorParameter("UT", "SAPS_activeProfileId", ParameterType.String, SendBehavior.OTHER_CLIENTS);

                ProfileManager.get().RunningProfileWithPath = chosen;

                // Setting the path is expected to send only the file name, Trauma.ricfg, and to
                // upload the file itself to CurrentSession; the last value seen is the failure
                // message.
                Assert.True(ProcessUntil(() => active.paramValue == "Trauma.ricfg", other), active.paramValue);
                Assert.Equal("<profile/>", Encoding.UTF8.GetString(host.Files.DownloadFile(Path.Combine("CurrentSession", "Trauma.ricfg"))));
            }
            finally
            {
                other.terminateClient();
            }
        }

        [Fact]
        public void InfusionGivenWhileNoPaneListensToTheDrugListsIsTakenFromTheServer()
        {
            // The listener only sets a flag; the update is seen once ProcessUntil has processed
            // what the server sends back after drug 7 is registered.
            DrugManager.get().SetupParameters();
            bool updated = false;
            var infusions = (ParameterDocEvent)ParameterMaker.sGet().createServerMirrorParameter(DrugManager.ParameterListName, "SAPS_activeInfusionsUpdated", ParameterType.DOUBLE, SendBehavior.SERVER_ONLY);
            infusions.AddEventListener((s, e) => updated = true);

            DrugManager.get().registerDrugAdm(7, 10, false, true, 20, 0, false);

            Assert.True(ProcessUntil(() => updated));
            Assert.Contains(NetClientManager.sGet().getActiveInfusions(), i => i.indexKey == 7);
            // After the update, drug 7 is among the server's active infusions and its
            // concentration range tops out at 100.
            Assert.Equal(100, DrugManager.get().AllDrugs.getConcentration(7).MaxValue.value);
        }

        [Fact]
        public void DebriefStatusFollowsTheServersDebriefSystemStatus()
        {
            NetClient recorder = new NetClient();
            try
            {
                Assert.True(recorder.startClient(host.ManikinServiceAddress, "", ClientType.DebriefingSystem, FormatterType.BINARY, true, false, 1, ""));
                var status = (ParameterDocValue<string>)new ParameterMaker(recorder).createServerMirrorParameter("UT", "SAPS_debriefSystem_Status", ParameterType.RealtimeDoc, SendBehavior.Reliable);
                Guid simulation = Guid.NewGuid();
                AVS2.SimViewStatus received = null;
                SessionManager.get().DebriefingStatusUpdated += s => received = s;

                StringWriter xml = new StringWriter();
                // The status travels over the parameter as XML text made by XmlSerializer;
                // SessionManager is expected to read it back into a SimViewStatus with the same
                // SimulationId.
                new System.Xml.Serialization.XmlSerializer(typeof(AVS2.SimViewStatus)).Serialize(xml, new AVS2.SimViewStatus { SimulationId = simulation });
                status.paramValue = xml.ToString();

                Assert.True(ProcessUntil(() => received != null));
                Assert.Equal(simulation, received.SimulationId);
                Assert.Equal(simulation, SessionManager.get().LastDebriefingStatus.SimulationId);

                // An empty value clears the last status, so LastDebriefingStatus goes back to
                // null.
                status.paramValue = "";
                Assert.True(ProcessUntil(() => SessionManager.get().LastDebriefingStatus == null));
            }
            finally
            {
                recorder.terminateClient();
            }
        }
    }
}
