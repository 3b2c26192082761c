using ElteNo;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using ObsaVex;
using SimulatorServer;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ElteNo.Tests
{
    /// <summary>
    /// 003's panes, dialogs and managers as 001 creates them (new X(parentForm), ConnectionObtained,
    /// SetupParameters), talking through the program's net client (NetClient.Default, as
    /// NetClientManager and ParameterMaker give it) to the simulator server stand-in on 127.0.0.1.
    /// </summary>
    public class ElteNoPaneTests : IDisposable
    {
        private const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");
        private readonly NetClient client = NetClient.Default;
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ElteNoTests_" + Guid.NewGuid().ToString("N"));
        private readonly Form parent = new Form();

        public ElteNoPaneTests()
        {
            try
            {
                host.Start();
                Directory.CreateDirectory(folder);
                FolderManager.Comments.PATH = Path.Combine(folder, "logged_comments.xml");
                Assert.True(client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
            }
            catch (Exception)
            {
                // xunit disposes no instance whose constructor failed: let the next test have the ports
                host.Dispose();
                ports.Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            parent.Dispose();
            client.terminateClient();
            host.Dispose();
            ports.Dispose();
            Directory.Delete(folder, true);
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>Processes window messages and the net client's buffered data until the condition holds or 5 s pass.</summary>
        private bool ProcessUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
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
        public void OxygenTherapyRegisteredIsSetOnTheServerForOtherClients()
        {
            VentilationAndOxygenTherapyManager manager = VentilationAndOxygenTherapyManager.get();
            manager.SetupParameters();
            NetClient other = new NetClient();
            Assert.True(other.startClient(Target, "", ClientType.MONITOR, FormatterType.BINARY, true, false, 1, ""));
            try
            {
                var mask = (ParameterDocValue<int>)new ParameterMaker(other).createServerMirrorParameter("CL", "SAPS_oxygenTherapyMask", ParameterType.INT, SendBehavior.ON_CHANGE);
                var flow = (ParameterDocValue<double>)new ParameterMaker(other).createServerMirrorParameter("CL", "SAPS_oxygenTherapyFlow", ParameterType.DOUBLE, SendBehavior.ON_CHANGE);

                manager.registerOxygenTherapyComposite(new OxygenTherapyComposite(OxygenTherapy.MaskVenturi40, 8));

                DateTime end = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < end && (mask.paramValue != (int)OxygenTherapy.MaskVenturi40 || flow.paramValue != 8))
                {
                    other.processBufferedData();
                    Thread.Sleep(50);
                }
                Assert.Equal((int)OxygenTherapy.MaskVenturi40, mask.paramValue);
                Assert.Equal(8, flow.paramValue);
                Assert.Equal(OxygenTherapy.MaskVenturi40, manager.getActiveOxygenTherapyComposite().MaskType);
            }
            finally
            {
                other.terminateClient();
            }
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
    }
}
