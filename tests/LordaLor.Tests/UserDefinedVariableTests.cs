using System;
using System.Linq;
using NetClientLib;
using NetDataLib;
using SimulatorServer;
using Xunit;

namespace LordaLor.Tests
{
    /// <summary>User-defined variables through LordaLor against the simulator server stand-in on 127.0.0.1.</summary>
    public class UserDefinedVariableTests : IDisposable
    {
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();
        private readonly SimulatorHost host = new SimulatorHost("127.0.0.1");
        private readonly NetClient second = new NetClient();

        public UserDefinedVariableTests()
        {
            try
            {
                host.Start();
                Assert.True(NetClient.Default.startClient(host.ManikinServiceAddress, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
                Assert.True(second.startClient(host.ManikinServiceAddress, "", ClientType.INSTRUCTOR, FormatterType.BINARY, true, false, 1, ""));
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            NetClientManager.sSet(null);
            second.terminateClient();
            NetClient.Default.terminateClient();
            host.Dispose();
            ports.Dispose();
        }

        [Fact]
        public void VariableAddedByOneClientIsReadBackByAnother()
        {
            IUserDefinedVariableString added = Tools.CreateManikin().AddUserDefinedVariable("Pulse note", "weak");
            Assert.NotNull(added);
            Assert.Equal("weak", added.Value);
            Assert.Equal("weak", host.Service.GetUserDefinedVariableValue("Pulse note"));

            added.Value = "strong";
            Assert.Equal("strong", host.Service.GetUserDefinedVariableValue("Pulse note"));

            NetClientManager.sSet(second);
            IUserDefinedVariable read = Tools.CreateManikin().GetUserDefinedVariables().Single(v => v.Name == "Pulse note");
            Assert.Equal(UserDefinedVariableTypeEnum.String, read.Type);
            Assert.Equal("strong", ((IUserDefinedVariableString)read).Value);
        }
    }
}
