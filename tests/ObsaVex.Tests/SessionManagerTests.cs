using System;
using System.IO;
using System.Linq;
using System.Text;
using NetClientLib;
using NetDataLib;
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
    }
}
