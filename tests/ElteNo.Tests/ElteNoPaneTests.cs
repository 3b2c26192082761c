using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetCommonLib;
using NetRpcLib;
using NetDataLib;
using NetParamLibCS;
using ObsaVex;
using SimulatorServer;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static ElteNo.Tests.SimulatorFixture;

namespace ElteNo.Tests
{
    /// <summary>
    /// The simulator server stand-in on 127.0.0.1 and the program's net client (NetClient.Default, as
    /// NetClientManager and ParameterMaker give it) connected to it, once for all tests that use it:
    /// the managers are singletons that stay bound to that client (the "Simulator" collection).
    /// </summary>
    public sealed class SimulatorFixture : IDisposable
    {
        public const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        public readonly SimulatorHost Host = new SimulatorHost("127.0.0.1");
        public readonly NetClient Client = NetClient.Default;

        public SimulatorFixture()
        {
            // Forms made on a test thread would install their synchronization context there; Mono's
            // WCF client then posts its call completions to that thread while the call blocks it,
            // and every call times out. The program's own UI thread keeps pumping, the tests do not.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            try
            {
                Host.Start();
                // Duplex net.tcp with callbacks, as the instructor program connects. (Polling goes over HTTP, and
                // Mono's HTTP client posts its completion to the calling thread's WinForms synchronization context:
                // a call made inside a form's event handler then waits out its timeout, and the proxy drops the connection.)
                // Mono's WCF fails the first connection of a process that holds the wizard's WPF types
                // (ReflectionTypeLoadException while it looks through them): a second one is made then.
                Assert.True(Client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, false, false, 1, "")
                    || Client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, false, false, 1, ""));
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
            Client.terminateClient();
            Host.Dispose();
            ports.Dispose();
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Processes window messages and the net client's buffered data until the condition holds or 20 s pass.</summary>
        public bool ProcessUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Client.processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        /// <summary>The value the server keeps for a parameter of list "CL".</summary>
        public string ServerValue(string name)
        {
            return DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(Host.Service.GetParameterValue("CL/" + name, 0)));
        }

        /// <summary>The value the server keeps for a parameter of list "CL", once it equals the expected one or 20 s pass.</summary>
        public string ServerValue(string name, string expected)
        {
            string value = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            do
            {
                value = ServerValue(name);
                if (value == expected)
                    break;
                Thread.Sleep(50);
            }
            while (DateTime.Now < end);
            return value;
        }

        /// <summary>Sets a parameter of list "CL" on the server, as the simulator does.</summary>
        public void SetOnServer(string name, string value)
        {
            Host.Service.SetParameterValue("CL/" + name, 0, Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(value)));
        }
    }

    /// <summary>The test classes that talk to the simulator share one server and one connected client.</summary>
    [CollectionDefinition("Simulator")]
    public class SimulatorCollection : ICollectionFixture<SimulatorFixture>
    {
    }

    /// <summary>
    /// 003's panes, dialogs and managers as 001 creates them (new X(parentForm), ConnectionObtained,
    /// SetupParameters), talking through the program's net client to the simulator server stand-in.
    /// </summary>
    [Collection("Simulator")]
    public class ElteNoPaneTests : IDisposable
    {
        private const string Target = SimulatorFixture.Target;
        private readonly SimulatorFixture simulator;
        private readonly Form parent = new Form();

        public ElteNoPaneTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        [Fact]
        public void OxygenTherapyRegisteredIsSetOnTheServer()
        {
            VentilationAndOxygenTherapyManager manager = VentilationAndOxygenTherapyManager.get();
            manager.SetupParameters();

            manager.registerOxygenTherapyComposite(new OxygenTherapyComposite(OxygenTherapy.MaskVenturi40, 8));

            Assert.Equal(((int)OxygenTherapy.MaskVenturi40).ToString(), simulator.ServerValue("SAPS_oxygenTherapyMask", ((int)OxygenTherapy.MaskVenturi40).ToString()));
            Assert.Equal("8", simulator.ServerValue("SAPS_oxygenTherapyFlow", "8"));
            Assert.Equal(OxygenTherapy.MaskVenturi40, manager.getActiveOxygenTherapyComposite().MaskType);
        }

        [Fact]
        public void AirwayDeviceChosenInTheDialogIsInsertedOnTheServer()
        {
            IntubationManager.get().SetupParameters();
            IntubationDialog dialog = new IntubationDialog(IntubationManager.get().getActiveTube(), LleapEventHubHandlerService.Instance());
            dialog.Show();
            Find<RadioButton>(dialog, "TubeCombitube").PerformClick();
            dialog.Close();
            Assert.Equal(Intubation.Combitube, dialog.getIntubation());

            Assert.True(IntubationManager.get().registerTube(dialog.getIntubation()));

            Assert.Equal(((int)Intubation.Combitube).ToString(), simulator.ServerValue("SAPS_OverrideIntubationId", ((int)Intubation.Combitube).ToString()));
        }

        [Fact]
        public void AirwayDeviceWithoutAnOkIsTakenByADoubleClickAndNeverAsNoTube()
        {
            IntubationDialog dialog = new IntubationDialog(Intubation.Endotracheal, LleapEventHubHandlerService.Instance());
            dialog.Show();
            Find<RadioButton>(dialog, "TubeCrico").PerformClick();  // from the endotracheal tube to a device OK does not take
            Assert.False(Find<Button>(dialog, "OKButton").Enabled);
            Find<RadioButton>(dialog, "TubeNasogastric").PerformClick();
            Find<RadioButton>(dialog, "TubeNasogastric").PerformClick();  // clicked twice: the dialog closes with OK
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(Intubation.Nasogastric, dialog.getIntubation());

            dialog = new IntubationDialog(Intubation.Extubated, LleapEventHubHandlerService.Instance());
            dialog.Show();
            Find<RadioButton>(dialog, "TubeNasopharyngeal").PerformClick();
            Find<RadioButton>(dialog, "TubeNasopharyngeal").PerformClick();
            Assert.Equal(Intubation.Nasopharyngeal, dialog.getIntubation());
        }

        [Fact]
        public void FlowCalibrationWizardStepsThroughItsPagesAsTheSimulatorReports()
        {
            FlowMeterCalibrationWizard wizard = new FlowMeterCalibrationWizard(LleapEventHubHandlerService.Instance());
            Button next = Find<Button>(wizard, "nextButton");

            simulator.SetOnServer("SAPS_UserFlowCalState", "1");  // preparation
            Assert.True(simulator.ProcessUntil(() => wizard.Visible && (string)next.Tag == "StartCalibration"));

            next.PerformClick();
            Assert.Equal("2", simulator.ServerValue("SAPS_UserFlowCalSignal", "2"));  // start

            simulator.SetOnServer("SAPS_UserFlowCalState", "2");  // in progress
            Assert.True(simulator.ProcessUntil(() => (string)next.Tag == "StopCalibration"));

            simulator.SetOnServer("SAPS_UserFlowCalState", "4");  // succeeded
            Assert.True(simulator.ProcessUntil(() => (string)Find<Button>(wizard, "cancelOkButton").Tag == "FinishCalibration"));
            Assert.False(next.Enabled);
            wizard.Dispose();
        }

        [Fact]
        public void LungCalibrationCancelledWithEscapeGivesBackTheRespirationRate()
        {
            simulator.SetOnServer("respRate", "14");
            LungCalibrationDialog dialog = new LungCalibrationDialog(LleapEventHubHandlerService.Instance());
            Assert.True(simulator.ProcessUntil(() => dialog.RespRateParam == 14));
            dialog.InitCalibration();  // as 001 opens it: the rate is overridden at 0

            typeof(Form).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(dialog, new object[] { Keys.Escape });

            Assert.Equal("Cancel", simulator.ServerValue("MM lungVentCalibCommand", "Cancel"));
            Assert.Equal("14", simulator.ServerValue("overrideRespRate", "14"));
            dialog.Dispose();
        }

        [Fact]
        public void VirtualManikinRunningOnThisComputerIsListedWithItsTypeInTheManikinSelection()
        {
            // As the log-in managers create it (new SelectManikinForm(this)); the simulator stand-in runs
            // on this computer and answers the form's alive data requests as a virtual manikin.
            SelectManikinForm form = new SelectManikinForm(FormsOpenTests.MonitorLoginManager());
            form.Show();
            ListBox manikins = Find<ListBox>(form, "manikinListBox");

            Assert.True(simulator.ProcessUntil(() => manikins.Items.Cast<object>().Any(i => i.ToString().StartsWith("Virtual manikin ["))));
            Assert.Single(manikins.Items.Cast<object>(), i => i.ToString().StartsWith("Virtual manikin"));
            form.Dispose();
        }

        [Fact]
        public void ClientWarningReportedIsListedInTheWarningList()
        {
            ClientWarningListForm list = new ClientWarningListForm(parent, LleapEventHubHandlerService.Instance());
            list.Init();
            ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.SAPS_WarningPropertyGeneral, "Compressor is hot");
            list.Show();

            ListView entries = Find<ListView>(list, "errorHistoryList");
            Assert.True(simulator.ProcessUntil(() => entries.Items.Count > 0));
            Assert.Equal("Compressor is hot", ((ClientWarningManager.WarningEventArgs)entries.Items[0].Tag).Text);
            list.Dispose();
        }

        [Fact]
        public void WarningListShowsClearHistoryBesideDone()
        {
            ClientWarningListForm list = new ClientWarningListForm(parent, LleapEventHubHandlerService.Instance());  // as 001's MainViewModel
            list.Init();
            list.Show();
            list.BringToFront();
            Application.DoEvents();

            Button clear = Find<Button>(list, "clearHistoryButton");
            var shown = clear.RectangleToScreen(clear.ClientRectangle);
            for (Control c = clear.Parent; c != null; c = c.Parent)
                Assert.True(c.RectangleToScreen(c.ClientRectangle).Contains(shown), c.Name + " cuts Clear history off");
            Button done = Find<Button>(list, "doneButton");
            Assert.False(done.RectangleToScreen(done.ClientRectangle).IntersectsWith(shown));
            list.Dispose();
        }

        /// <summary>The drug list as 001 hands it to the drug dialogs: DrugManager's, as the server gives it (index key 7: a Dopamine infusion).</summary>
        internal static DrugList Drugs()
        {
            return DrugManager.get().AllDrugs;
        }

        [Fact]
        public void DrugDialogListsTheDrugsTheServerGives()
        {
            RegisterDrugDialog dialog = new RegisterDrugDialog(Drugs(), LleapEventHubHandlerService.Instance());
            dialog.Show();

            Assert.Equal(new[] { "Adrenaline", "Aspirin", "Dopamine", "Nitroglycerin", "Salbutamol" }, Find<ListBox>(dialog, "drugsListBox").Items.Cast<object>().Select(i => i.ToString()));
            dialog.Dispose();
        }

        [Fact]
        public void InfusionGivenInTheDrugDialogRunsOnTheServer()
        {
            RegisterDrugDialog dialog = new RegisterDrugDialog(Drugs(), 7, LleapEventHubHandlerService.Instance());
            dialog.Show();
            Button register = Find<Button>(dialog, "registerButton");
            Assert.True(simulator.ProcessUntil(() => register.Enabled));

            register.PerformClick();

            InfusionInfo infusion = null;
            Assert.True(simulator.ProcessUntil(() => (infusion = simulator.Host.Service.getActiveInfusions().FirstOrDefault(i => i.indexKey == 7)) != null));
            dialog.Dispose();
        }
        [Fact]
        public void EyeSettingsChangedOnTheSimulatorShowInTheAutoModeEyePane()
        {
            AutoModeEyeControl pane = new AutoModeEyeControl(parent) { Name = "AutoModeEyes" };
            pane.SetupParameters();
            SimulatorService.EyeService eyes = new SimulatorService.EyeService(null);

            eyes.SetBlinkingFrequency(SimulatorService.EyeService.BlinkingFrequency.FastEyeBlinking);
            eyes.SetLidStatus(Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnumToString(Zalrevel.ScenarioFileLib.Enumerations.EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED));

            Assert.True(simulator.ProcessUntil(() => Find<Label>(pane, "blinkingStatusLabel").Text == "FastEyeBlinking"));
            Assert.True(simulator.ProcessUntil(() => Find<Label>(pane, "eyesStatusLabel").Text == "R open, L closed"));
            pane.Dispose();
        }
        [Fact]
        public void PausingTheSessionGreysTheAutoModeEyePaneUntilItResumes()
        {
            // PaneManager.SetPaused sets the pane's Paused on a pause and a resume of the session.
            AutoModeEyeControl pane = new AutoModeEyeControl(parent) { Name = "AutoModeEyes" };
            Label eyes = Find<Label>(pane, "eyesStatusLabel");
            Assert.True(eyes.Enabled);

            pane.Paused = true;
            Assert.False(eyes.Enabled);

            pane.Paused = false;
            Assert.True(eyes.Enabled);
            pane.Dispose();
        }
        [Fact]
        public void CommonActionOfADrugTheServerDoesNotListIsLeftAlone()
        {
            CommonActionsManager manager = CommonActionsManager.get(LleapEventHubHandlerService.Instance());
            CommonAction action = new CommonAction(new ProbableEvent { eventName = "Morphine", tag = "Morphine", route = "IV" });

            manager.PerformAction(action);
        }

        [Fact]
        public void BlinkRateChosenInTheManualModeEyePaneIsTheOneItsLabelNames()
        {
            ManualModeEyeControl pane = new ManualModeEyeControl(parent) { Name = "ManualModeEyes" };
            parent.Controls.Add(pane);
            ComboBox rates = Find<ComboBox>(pane, "blinkingFrequency");
            SimulatorService.EyeService eyes = new SimulatorService.EyeService(null);
            SimulatorService.EyeService.BlinkingFrequency set = SimulatorService.EyeService.BlinkingFrequency.OneScreenBlinkPerMinute;
            eyes.BlinkingFrequencyChanged += f => set = f;

            foreach (var rate in new[] { Tuple.Create(Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum.FREQUENTLY, SimulatorService.EyeService.BlinkingFrequency.FastEyeBlinking),
                Tuple.Create(Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnum.INFREQUENTLY, SimulatorService.EyeService.BlinkingFrequency.SlowEyeBlinking) })
            {
                string label = SapsCommonResources.Translator.responseValueTranslate(
                    Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnumToString(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseEyesBlinkRate),
                    Zalrevel.ScenarioFileLib.Enumerations.EyeBlinkRateEnumToString(rate.Item1));
                rates.SelectedIndex = rates.Items.Cast<object>().Select(rates.GetItemText).ToList().IndexOf(label);
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rates, new object[] { EventArgs.Empty });
                eyes.RefreshBlinkingFrequency();
                Assert.Equal(rate.Item2, set);
            }
            pane.Dispose();
        }
    }
}
