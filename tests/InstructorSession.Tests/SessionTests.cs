using NetClientLib;
using NetCommonLib;
using NetDataLib;
using SimulatorServer;
using System;
using System.Threading;
using Xunit;

namespace InstructorApplication.Tests
{
    /// <summary>
    /// 001's session component (SessionLib, as Global sets it up) against the simulator server
    /// stand-in on 127.0.0.1, through the program's net client. It connects before InstructorApplication.dll
    /// is loaded, in a test program of its own: once that assembly is loaded, Mono's WCF cannot make a client
    /// from the configuration (it reads every loaded assembly's types and fails on the WPF ones).
    /// </summary>
    public class SessionTests : IDisposable
    {
        private const string Target = "net.tcp://127.0.0.1:15021/SapsServices/ManikinService/Binary";
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");
        private readonly NetClient client = NetClient.Default;

        public SessionTests()
        {
            host.Start();
            Assert.True(client.startClient(Target, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
        }

        public void Dispose()
        {
            client.terminateClient();
            host.Dispose();
            ports.Dispose();
        }

        /// <summary>The value the server keeps for a parameter of list "CL", once it equals the expected one or 20 s pass.</summary>
        private string ServerValue(string name, string expected)
        {
            string value = null;
            DateTime end = DateTime.Now.AddSeconds(20);
            do
            {
                value = DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(host.Service.GetParameterValue("CL/" + name, 0)));
                if (value == expected)
                    break;
                Thread.Sleep(50);
            }
            while (DateTime.Now < end);
            return value;
        }

        [Fact]
        public void FastForwardAsksTheServerForAMinute()
        {
            var session = new SessionLib();
            session.SetupParameters();

            session.FastForward();
            Assert.Equal("60", ServerValue("Fast Forward", "60"));
        }
    }
}
