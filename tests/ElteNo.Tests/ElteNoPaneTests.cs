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

namespace ElteNo.Tests
{
    /// <summary>
    /// The simulator server stand-in on 127.0.0.1 and the program's net client (NetClient.Default, as
    /// NetClientManager and ParameterMaker give it) connected to it, once for all tests of the class:
    /// the managers are singletons that stay bound to that client.
    /// </summary>
    public sealed class SimulatorFixture : IDisposable
    {
        public const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        public readonly SimulatorHost Host = new SimulatorHost("127.0.0.1");
        public readonly NetClient Client = NetClient.Default;

        public SimulatorFixture()
        {
            try
            {
                Host.Start();
                Assert.True(Client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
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
    }

    /// <summary>
    /// 003's panes, dialogs and managers as 001 creates them (new X(parentForm), ConnectionObtained,
    /// SetupParameters), talking through the program's net client to the simulator server stand-in.
    /// </summary>
    public class ElteNoPaneTests : IClassFixture<SimulatorFixture>, IDisposable
    {
        private const string Target = SimulatorFixture.Target;
        private readonly SimulatorFixture simulator;
        private readonly NetClient client;
        private readonly Form parent = new Form();

        public ElteNoPaneTests(SimulatorFixture simulator)
        {
            this.simulator = simulator;
            client = simulator.Client;
        }

        public void Dispose()
        {
            parent.Dispose();
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>The value the server keeps for a parameter of list "CL", once it equals the expected one or 20 s pass.</summary>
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

        /// <summary>Processes window messages and the net client's buffered data until the condition holds or 20 s pass.</summary>
        private bool ProcessUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                client.processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void OxygenTherapyRegisteredIsSetOnTheServer()
        {
            VentilationAndOxygenTherapyManager manager = VentilationAndOxygenTherapyManager.get();
            manager.SetupParameters();

            manager.registerOxygenTherapyComposite(new OxygenTherapyComposite(OxygenTherapy.MaskVenturi40, 8));

            Assert.Equal(((int)OxygenTherapy.MaskVenturi40).ToString(), ServerValue("SAPS_oxygenTherapyMask", ((int)OxygenTherapy.MaskVenturi40).ToString()));
            Assert.Equal("8", ServerValue("SAPS_oxygenTherapyFlow", "8"));
            Assert.Equal(OxygenTherapy.MaskVenturi40, manager.getActiveOxygenTherapyComposite().MaskType);
        }

        /// <summary>Sets a parameter of list "CL" on the server, as the simulator does, and lets the client take it in.</summary>
        private void SetOnServer(string name, string value)
        {
            simulator.Host.Service.SetParameterValue("CL/" + name, 0, Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(value)));
        }

        [Fact]
        public void FlowCalibrationWizardStepsThroughItsPagesAsTheSimulatorReports()
        {
            FlowMeterCalibrationWizard wizard = new FlowMeterCalibrationWizard(LleapEventHubHandlerService.Instance());
            Button next = Find<Button>(wizard, "nextButton");

            SetOnServer("SAPS_UserFlowCalState", "1");  // preparation
            Assert.True(ProcessUntil(() => wizard.Visible && (string)next.Tag == "StartCalibration"));

            next.PerformClick();
            Assert.Equal("2", ServerValue("SAPS_UserFlowCalSignal", "2"));  // start

            SetOnServer("SAPS_UserFlowCalState", "2");  // in progress
            Assert.True(ProcessUntil(() => (string)next.Tag == "StopCalibration"));

            SetOnServer("SAPS_UserFlowCalState", "4");  // succeeded
            Assert.True(ProcessUntil(() => (string)Find<Button>(wizard, "cancelOkButton").Tag == "FinishCalibration"));
            Assert.False(next.Enabled);
            wizard.Dispose();
        }

        [Fact]
        public void ClientWarningReportedIsListedInTheWarningList()
        {
            ClientWarningListForm list = new ClientWarningListForm(parent, LleapEventHubHandlerService.Instance());
            list.Init();
            ClientWarningManager.get().reportWarning(ClientWarningManager.warning_enum.SAPS_WarningPropertyGeneral, "Compressor is hot");
            list.Show();

            ListView entries = Find<ListView>(list, "errorHistoryList");
            Assert.True(ProcessUntil(() => entries.Items.Count > 0));
            Assert.Equal("Compressor is hot", ((ClientWarningManager.WarningEventArgs)entries.Items[0].Tag).Text);
            list.Dispose();
        }
        [Fact]
        public void InfusionGivenInTheDrugDialogRunsOnTheServer()
        {
            Unit mlPerHour = new Unit(new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MILLI, 1), new UnitElement(UnitTypeEnum.UNIT_HOUR, UnitPrefix.UNIT_NONE, -1));
            Unit mgPerMl = new Unit(new UnitElement(UnitTypeEnum.UNIT_GRAM, UnitPrefix.UNIT_MILLI, 1), new UnitElement(UnitTypeEnum.UNIT_LITER, UnitPrefix.UNIT_MILLI, -1));
            DrugList drugs = new DrugList(new[] { new DrugAdminInfo
            {
                indexKey = 7, drugId = 3, drugDisplayName = "Dopamine", displayDecimals = 1, conversionFactorToISO = 1,
                adminType = AdminType.INFUSION, picture = FocusPictureType.IV_Dur,
                defaultValue = new UnitValue(10, mlPerHour), maxValue = new UnitValue(100, mlPerHour), concentrationValue = new UnitValue(1.6, mgPerMl)
            } });
            RegisterDrugDialog dialog = new RegisterDrugDialog(drugs, 7, LleapEventHubHandlerService.Instance());
            dialog.Show();
            Button register = Find<Button>(dialog, "registerButton");
            Assert.True(ProcessUntil(() => register.Enabled));

            register.PerformClick();

            InfusionInfo infusion = null;
            Assert.True(ProcessUntil(() => (infusion = simulator.Host.Service.getActiveInfusions().FirstOrDefault(i => i.indexKey == 7)) != null));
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

            Assert.True(ProcessUntil(() => Find<Label>(pane, "blinkingStatusLabel").Text == "FastEyeBlinking"));
            Assert.True(ProcessUntil(() => Find<Label>(pane, "eyesStatusLabel").Text == "R open, L closed"));
            pane.Dispose();
        }
    }
}
