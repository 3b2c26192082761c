using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using InstructorApplication;
using NetClientLib;
using NetDataLib;
using SimulatorServer;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// The example plugin (examples/Plugin_UserVariables, built beside the program by this test
    /// project) as 001's PluginManager loads it, against the simulator server stand-in on 127.0.0.1.
    /// The client connects before InstructorApplication.dll is loaded, and this class names none
    /// of its types outside the test's body: once that assembly is loaded, Mono's WCF cannot make
    /// a client from the configuration (it reads every loaded assembly's types and fails on the
    /// WPF ones). For the same reason these tests have a project of their own.
    /// </summary>
    public class PluginTests : IDisposable
    {
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ia-plugins-" + Guid.NewGuid().ToString("N"));

        public PluginTests()
        {
            try
            {
                host.Start();
                Assert.True(NetClient.Default.startClient(host.ManikinServiceAddress, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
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
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        [Fact]
        public void ExamplePluginListsTheUserDefinedVariablesAndCountsItsOpeningsOnTheSimulator()
        {
            Directory.CreateDirectory(folder);
            PluginManager.CopyPlugins(AppDomain.CurrentDomain.BaseDirectory, folder);
            Assert.True(File.Exists(Path.Combine(folder, "LordaLor.dll")));

            // The plugin's pane content is a Forms control; the test thread pumps no messages for
            // the Forms context its creation would install, so none is installed.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // Loaded twice, as two runs of the program would: the second sees the first's count.
            foreach (int count in new[] { 0, 1 })
            {
                PluginManager manager = new PluginManager();
                manager.Load();
                PluginPane pane = manager.Plugins.Single();
                pane.SetupParameters();

                Assert.Equal("UserVariables", pane.ContentId);
                Assert.Equal("User variables", pane.Title);
                Assert.Equal(new[] { "PluginOpened = " + count }, ((ListBox)pane.Content).Items.Cast<string>());
                Assert.Equal((count + 1).ToString(), host.Service.GetUserDefinedVariableValue("PluginOpened"));
            }
        }
    }
}
