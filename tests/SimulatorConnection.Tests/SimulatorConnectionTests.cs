using NetClientLib;
using NetDataLib;
using SimulatorServer;
using System;
using System.Threading;
using Xunit;

namespace SimulatorConnection.Tests
{
    /// <summary>
    /// The net client (NetClientLib over 005's SapsManikinProxy) against the simulator server
    /// stand-in, both on 127.0.0.1 with the ports the code fixes. The proxy polls (basicHttp on
    /// 15020), as the program does for a patient monitor or when set to. The jobs of the other
    /// calls rest on the stand-ins and are tested where the program's parts use them.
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

        [Fact]
        public void StoppedServerIsReportedAndTheReconnectCallbackCalled()
        {
            NetClient client = new NetClient();
            Assert.True(client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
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
