using ElteNoPublic.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using MDNSServices;
using NetClientLib;
using ObsaVex;
using SimulatorServer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Xunit;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Zalrevel.Startup;

namespace Startup.Tests
{
    /// <summary>
    /// The simulator server stand-in on 127.0.0.1, for the tests of the start-up wizard; the program's
    /// data folders (profiles, ...) under a temporary folder.
    /// </summary>
    public sealed class StartupFixture : IDisposable
    {
        private const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        public SimulatorHost Host = new SimulatorHost("127.0.0.1");
        private readonly string root = Path.Combine(Path.GetTempPath(), "ElteNo.Tests." + Guid.NewGuid().ToString("N"));

        public StartupFixture()
        {
            // The test runner's application domain has no entry assembly; this test program takes its place.
            if (Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(StartupFixture).Assembly.Location);
            }
            Environment.SetEnvironmentVariable("SIMSW_DATA_ROOT", Path.Combine(root, "SimSW"));
            FolderManager.Init("Client_IA");
            Directory.CreateDirectory(Path.Combine(root, "SimSW", "CommonDocuments", "Client", "profiles"));
            // The client polls the server (http) rather than taking its callbacks, as the other tests here do.
            Tools.UsePolling = true;
            try
            {
                Host.Start();
                // Mono's WCF fails the first connection of a process that holds the wizard's WPF types
                // (ReflectionTypeLoadException while it looks through them); the fixture makes that one.
                if (!NetClientManager.sGet().startClient(Target, "", NetDataLib.ClientType.INSTRUCTOR, NetDataLib.FormatterType.BINARY, true, false, 1, ""))
                    NetClientManager.sGet().startClient(Target, "", NetDataLib.ClientType.INSTRUCTOR, NetDataLib.FormatterType.BINARY, true, false, 1, "");
                NetClientManager.sGet().terminateClient();
            }
            catch (Exception)
            {
                Host.Dispose();
                ports.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            NetClientManager.sGet().terminateClient();
            Host.Dispose();
            ports.Dispose();
            Directory.Delete(root, true);
        }
    }

    /// <summary>
    /// The start-up wizard's steps, made as StartupManager makes them and run as the wizard window runs
    /// them (Start, then the user's command, which ends in Next). The step order is followed
    /// through StartupManager itself (GetNextStartupStep_Raw).
    /// </summary>
    public class StartupTests : IClassFixture<StartupFixture>
    {
        private readonly StartupFixture fixture;
        private readonly LleapEventHubHandlerService service = LleapEventHubHandlerService.Instance();

        public StartupTests(StartupFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Runs the step's command and tells whether the step asked the wizard to go on.</summary>
        private static bool GoesOn(WizardStep step, Action command)
        {
            bool next = false;
            step.NextEvent += s => next = true;
            command();
            return next;
        }

        /// <summary>The simulator stand-in reached by its address as the virtual engine on this computer: one the licence check lets through.</summary>
        private static Simulator VirtualSimulatorAtLocalAddress()
        {
            return new Simulator { Name = "127.0.0.1", Host = "127.0.0.1", ManualItem = true, IsLocalSimEngine = true, IsVirtual = true, CanConnect = true };
        }

        /// <summary>Behind the licence check (see VirtualSimulatorAtLocalAddress): the connection step, run to its end.</summary>
        private ConnectSimulatorViewModel ConnectBehindTheLicenceCheck()
        {
            var connect = new ConnectSimulatorViewModel(VirtualSimulatorAtLocalAddress(), false, service);
            connect.Start(CancellationToken.None);
            Assert.True(connect.Connected, connect.WizardMessage?.Details + connect.WizardMessage?.Message + connect.Details);
            return connect;
        }

        [Fact]
        public void FreshStartStopsAtTheLicenceWarningAsTheStandInLicenceRefuses()
        {
            Assert.Null(new StartupState().Simulator);
            var warning = new LicenseManagerWarningViewModel(service);
            warning.Start(CancellationToken.None);

            Assert.Equal(LicenseType.None, SessionManager.get().GetLocalSessionLicense());
            Assert.False(warning.ContinueImmediately);
            Assert.True(GoesOn(warning, () => warning.NextCommand.Execute(null)));
        }

        [Fact]
        public void SimulatorChosenByAddressIsConnectedOnlyBehindTheLicenceCheck()
        {
            var byAddress = new SelectSimulatorAdvViewModel(service) { Name = "127.0.0.1" };
            Assert.True(GoesOn(byAddress, () => byAddress.ConnectCommand.Execute(null)));
            Assert.True(byAddress.Simulator.ManualItem);
            Assert.Equal("127.0.0.1", byAddress.Simulator.Host);

            // A manikin needs a licence to connect: the stand-in licence refuses.
            var connect = new ConnectSimulatorViewModel(byAddress.Simulator, false, service);
            connect.Start(CancellationToken.None);
            Assert.False(connect.Connected);
            Assert.True(byAddress.Simulator.NoLicense);

            // Behind the check: the same address taken as the virtual engine the stand-in is.
            connect = ConnectBehindTheLicenceCheck();
            Assert.True(NetClientManager.sGet().isServerConnectionOk());
            Assert.Contains("127.0.0.1", NetClientManager.sGet().getServerAddress());
            Assert.Same(connect.Simulator, connect.Simulator.ConnectionResult.Simulator);
        }

        [Fact]
        public void VirtualModelIsChosenFromTheListOrFromTheCommandLineName()
        {
            var models = new SelectVirtualSimulatorViewModel(service);
            var simMan3G = models.VirtualSimulatorsLeft.Concat(models.VirtualSimulatorsRight).Single(v => v.ManikinType == ManikinNameEnum.SimMan3G);
            Assert.DoesNotContain(models.VirtualSimulatorsLeft.Concat(models.VirtualSimulatorsRight), v => v.ManikinType == ManikinNameEnum.SimMan);

            Assert.True(GoesOn(models, () => simMan3G.SelectCommand.Execute(null)));
            Assert.Same(simMan3G, models.VirtualSimulator);
            Assert.Equal(0, Tools.GetRecent(Tools.RecentType.SelectedVirtualSimulators)[simMan3G.Name]);

            // "manikintype=" on the command line: the model is chosen and the wizard goes on by itself.
            var given = new SelectVirtualSimulatorViewModel(service, ManikinNameEnum.LjSimManikin);
            Assert.Equal(ManikinNameEnum.LjSimManikin, given.VirtualSimulator.ManikinType);
            Assert.True(given.ForceNext);
        }

        /// <summary>
        /// Behind the licence check, a simulator found by its address and not yet by its version, whose
        /// manikin is one of those whose disk space is checked: Continue, run on a thread with a window's
        /// synchronization context, asks the simulator for its version (no answer here) and goes on.
        /// </summary>
        [Fact]
        public void ContinueOnAWindowsThreadAsksForTheVersionAndGoesOn()
        {
            var connect = new ConnectSimulatorViewModel(new Simulator { Name = "127.0.0.1", IP = "127.0.0.1", IsLocalSimEngine = true, IsVirtual = true, CanConnect = true }, false, service);
            connect.Start(CancellationToken.None);
            Assert.True(connect.Connected, connect.WizardMessage?.Details + connect.WizardMessage?.Message + connect.Details);
            var manikinType = SessionManager.get().ManikinType;
            SessionManager.get().ManikinType = ManikinNameEnum.Sim3G;
            try
            {
                var window = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new System.Windows.Forms.WindowsFormsSynchronizationContext());
                    connect.ContinueCommand.Execute(null);
                }) { IsBackground = true };
                Assert.True(GoesOn(connect, () => { window.Start(); Assert.True(window.Join(TimeSpan.FromSeconds(20))); }));
            }
            finally
            {
                SessionManager.get().ManikinType = manikinType;
            }
        }

        [Fact]
        public void DebriefingCanBeLeftOutOrChosenAndAChosenOneMustAnswer()
        {
            ConnectBehindTheLicenceCheck();
            var select = new SelectDebriefingViewModel(service);
            Assert.True(GoesOn(select, () => select.ContinueWithoutDebriefCommand.Execute(null)));
            Assert.Equal(DebriefingType.None, select.Debriefing.Type);
            Assert.False(select.Debriefing.IsEnabled);

            var none = new ConnectDebriefingViewModel(select.Debriefing, VirtualSimulatorAtLocalAddress(), service);
            none.Start(CancellationToken.None);
            Assert.False(none.Connected);
            Assert.True(none.IsReadyForNext);

            // A chosen debriefing system is handed to the simulator, which takes it.
            var chosen = new Debriefing("Debrief", DebriefingType.SessionViewer, "", "", "127.0.0.1", new List<IPAddress> { IPAddress.Loopback }, new Version(1, 0), new Version(1, 0)) { Address = "127.0.0.1" };
            var connect = new ConnectDebriefingViewModel(chosen, VirtualSimulatorAtLocalAddress(), service);
            connect.Start(CancellationToken.None);
            Assert.True(chosen.IsEnabled);
            Assert.True(connect.Connected);
        }

        /// <summary>After OK the set-up instructions show the next configuration's picture.</summary>
        [Fact]
        public void InstructionsShowTheNextConfigurationsPicture()
        {
            var instructions = new InstructionsViewModel(new Dictionary<string, string>
            {
                { "Zalrevel.Response.Config.FetalPresentation", "LEGACY_SHOULDER_DYSTOCIA" },
                { "Zalrevel.Response.Config.FetalPosition", "OCCIPUT_ANTERIOR" },
            }, service);
            string shown = instructions.ImagePath;
            instructions.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(instructions.ImagePath)) shown = instructions.ImagePath; };
            instructions.NextCommand.Execute(null);
            Assert.Equal("/ElteNo;component/Startup/Resources/SimMom_setup_oa.png", shown);
        }

        [Fact]
        public void ProfileIsChosenFromTheProfileFolder()
        {
            string profileFile = Path.Combine(FolderManager.get().getLocalProfileDirectory(), "StartupTests" + FolderManager.profilesExt);
            File.WriteAllText(profileFile, "<profile/>");
            try
            {
                var profiles = new SelectProfileViewModel(service);
                var profile = profiles.ProfilesLeft.Concat(profiles.ProfilesRight).Single(p => p.Name == "StartupTests");
                Assert.True(GoesOn(profiles, () => profile.SelectCommand.Execute(null)));
                Assert.Same(profile, profiles.Profile);
                Assert.Same(profile, profiles.ProfilesLeft[0]);
                Assert.True(Tools.GetRecent(Tools.RecentType.SelectedProfiles).ContainsKey(profile.FullName));
            }
            finally
            {
                File.Delete(profileFile);
            }
        }

        /// <summary>
        /// Without a licence the discovery reports a simulator of another major version as needing a
        /// licence. (With one it marks the version, and StartupManager follows the choice of that
        /// simulator with the must-upgrade step; on the way it sets the header's WPF picture, which
        /// Mono cannot load.)
        /// </summary>
        [Fact]
        public void SimulatorOfAnotherMajorVersionIsReportedAsNeedingALicence()
        {
            var discovery = new SimulatorDiscovery();
            var item = new MDNSServiceItem("Sim._simse._tcp.local", "othersim.local", 0, 15021,
                new Dictionary<string, string> { { "simulator", "SimMan3G" }, { "ver", "2.0.0.0" }, { "virtual", "0" } });
            item.AddOrUpdateAddress(new MDNSServiceItemLocation(IPAddress.Loopback, null));
            typeof(SimulatorDiscovery).GetMethod("AddSimulationEngine", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(discovery, new object[] { item });

            var simulator = discovery.Simulators.Single(s => s.Host == "othersim");
            Assert.True(simulator.SimulatorVersionIsNewer);
            Assert.True(simulator.NoLicense);
            Assert.False(simulator.CanConnect);
        }

        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private static StartupManager manager;

        /// <summary>StartupManager, made as StartupLib.Initialize makes it (Initialize itself first checks the firewall, whose dialog is WPF), from a fresh state.</summary>
        private static StartupManager Manager
        {
            get
            {
                if (manager == null)
                    manager = new StartupManager(LleapEventHubHandlerService.Instance());
                return manager;
            }
        }

        private static StartupState State => (StartupState)typeof(StartupManager).GetField("state", Private).GetValue(Manager);

        private static WizardStep Next(WizardStep step, params WizardStep[] previousSteps)
        {
            return (WizardStep)typeof(StartupManager).GetMethod("GetNextStartupStep_Raw", Private).Invoke(Manager, new object[] { step, new Stack<WizardStep>(previousSteps) });
        }

        [Fact]
        public void FreshStateStartsWithTheLicenceWarningThenAsksForWhatTheStateLacks()
        {
            Manager.ClearAutoConnect();
            var warning = Next(null);
            Assert.IsType<LicenseManagerWarningViewModel>(warning);
            Assert.IsType<SelectSimulatorViewModel>(Next(warning));

            // Behind the licence check (the stand-in licence refuses every simulator but the
            // local virtual engine, so the state is filled as a connection behind it fills it).
            State.Simulator = new Simulator { Name = "127.0.0.1", Host = "127.0.0.1", ManualItem = true, IsLocalSimEngine = true, IsVirtual = true, CanConnect = true };
            Assert.IsType<SelectSimulatorViewModel>(Next(warning));
            State.SimulatorConnected = true;
            Assert.IsType<SelectDebriefingViewModel>(Next(warning));
            State.Debriefing = new Debriefing { Name = "-", Type = DebriefingType.None };
            Assert.IsType<SelectProfileViewModel>(Next(warning));
        }

        /// <summary>
        /// Behind the licence check (the connection as the local virtual engine; the patient case
        /// needs no licence, as its empty licence description says: the stand-in licence grants none).
        /// The task menu's SelectCommand and both steps' Start name WPF types (message boxes, the
        /// dispatcher, the selection window), which Mono cannot load: the menu's result is left as
        /// SelectCommand("StartAuto") leaves it, and the start-session step loads the chosen patient
        /// case as it does when its selection window closes.
        /// </summary>
        [Fact]
        public void TaskMenuStartLoadsTheChosenPatientCaseOnTheSimulator()
        {
            ConnectBehindTheLicenceCheck();
            Manager.ClearAutoConnect();
            State.HasCheckedLicense = true;
            State.Simulator = VirtualSimulatorAtLocalAddress();
            State.SimulatorConnected = true;
            State.Debriefing = new Debriefing { Name = "-", Type = DebriefingType.None };
            State.Profile = "StartupTests";
            var menu = Assert.IsType<SelectTaskViewModel>(Next(new LicenseManagerWarningViewModel(service)));
            typeof(SelectTaskViewModel).GetProperty("Result").SetValue(menu, SelectTaskViewModel.ResultEnum.StartAuto);

            var start = Assert.IsType<StartSessionViewModel>(Next(menu));
            Assert.True(start.AutoMode);
            var chosen = new ElteNoWPF.LoginManagers.ScenarioFileItem { PhysicalPatientCase = new NetRpcLib.PatientDescription { id = "StartupTestsPatient" } };
            var args = new object[] { chosen, start.AutoMode, start.IsEcoHubMode, false, false, "" };
            Assert.True((bool)typeof(StartSessionViewModel).GetMethod("TryLoadScenarioOrPhysiologicalPatientCase", Private).Invoke(start, args));
            Assert.True((bool)args[3] && (bool)args[4]);
            Assert.Equal(NetRpcLib.Wcf.ExecutionMode.PATIENTCASEMODE, fixture.Host.Service.getExecutionMode());
            Assert.Contains(fixture.Host.Service.SessionLog, e => e.Text == "Patient started: StartupTestsPatient");
        }

        /// <summary>The patient monitor is not asked for a debriefing system: without one the wizard goes on to the profile.</summary>
        [Fact]
        public void PatientMonitorWithoutDebriefingGoesOnToTheProfile()
        {
            Manager.ClearAutoConnect();
            State.Simulator = VirtualSimulatorAtLocalAddress();
            State.SimulatorConnected = true;
            Tools.IsPatientMonitor = true;
            try
            {
                Assert.IsType<SelectProfileViewModel>(Next(new LicenseManagerWarningViewModel(service)));
            }
            finally
            {
                Tools.IsPatientMonitor = false;
            }
        }

        /// <summary>A scenario chosen through a shortcut with a long name: the temporary copy of the shortcut goes, the scenario it names stays.</summary>
        [Fact]
        public void LongNamedShortcutLeavesItsScenarioInPlace()
        {
            string folder = Path.Combine(Path.GetTempPath(), "StartupTests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string scenario = Path.Combine(folder, "Scenario.scx");
                File.WriteAllText(scenario, "<scenario/>");
                // A shell link with only its link info: the local base path of the target.
                byte[] target = System.Text.Encoding.ASCII.GetBytes(scenario + "\0\0");
                var link = new byte[0x4C + 0x1C + target.Length];
                BitConverter.GetBytes(0x4C).CopyTo(link, 0);
                BitConverter.GetBytes(0x2).CopyTo(link, 0x14);
                BitConverter.GetBytes(0x1C + target.Length).CopyTo(link, 0x4C);
                BitConverter.GetBytes(0x1C).CopyTo(link, 0x4C + 4);
                BitConverter.GetBytes(0x1).CopyTo(link, 0x4C + 8);
                BitConverter.GetBytes(0x1C).CopyTo(link, 0x4C + 16);
                BitConverter.GetBytes(0x1C + target.Length - 1).CopyTo(link, 0x4C + 24);
                target.CopyTo(link, 0x4C + 0x1C);
                string shortcut = Path.Combine(folder, new string('S', 160) + ".lnk");
                File.WriteAllBytes(shortcut, link);

                var start = new StartSessionViewModel(null, new StartupState(), service);
                var args = new object[] { shortcut, null };
                bool converted = (bool)typeof(StartSessionViewModel).GetMethod("TryCopyToTempPathIfNeeded", Private).Invoke(start, args);
                Assert.Equal(scenario, args[1]);
                // As TryLoadScenarioFile does after the start.
                if (converted)
                    File.Delete((string)args[1]);
                Assert.True(File.Exists(scenario));
                Assert.True(File.Exists(shortcut));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
