/*
 * Tests user-defined variables across two instructor clients, the program's default NetClient and
 * a second one, both connected to a SimulatorHost on loopback. The constructor starts the host and
 * then both clients. Dispose undoes this in reverse: it clears the manager's client, terminates
 * both clients, and then disposes the host and the port holder. Until polls a condition, with the
 * default client processing buffered data on each round, because values pushed by the server only
 * reach held variables through that processing.
 */
using System;
using System.Linq;
using System.Threading;
using NetClientLib;
using NetDataLib;
using SimulatorServer;
using Xunit;

namespace LordaLor.Tests
{
    /// <summary>User-defined variables through LordaLor against the simulator server stand-in on 127.0.0.1.</summary>
    public class UserDefinedVariableTests : IDisposable
    {
        /// <summary>
        /// Created first among the fields and disposed last in Dispose, after the host it outlives.
        /// </summary>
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
                // xUnit does not call Dispose on an instance whose constructor threw, so a failed
                // start cleans up here before rethrowing.
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // Clears the client the first test switched to with sSet(second), so it does not carry
            // into later tests.
            NetClientManager.sSet(null);
            second.terminateClient();
            NetClient.Default.terminateClient();
            host.Dispose();
            ports.Dispose();
        }

        /// <summary>Whether the condition holds within 20 s, while the program's client takes in what the server sent.</summary>
        private static bool Until(Func<bool> condition)
        {
            // A 20 s deadline with 50 ms sleeps allows roughly 400 rounds before it gives up with
            // false.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end)
            {
                NetClient.Default.processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        [Fact]
        public void VariableHeldByOneClientFollowsAnotherClientsWrite()
        {
            IUserDefinedVariableString held = Tools.CreateManikin().AddUserDefinedVariable("Pulse note", "weak");
            Assert.NotNull(held);
            Assert.True(Until(() => held.IsSubscribed));  // the server answered the subscription

            // From here on, Tools.CreateManikin works through the second client, so the write
            // below comes from a different client than the one holding the subscription.
            NetClientManager.sSet(second);
            IUserDefinedVariableString written = (IUserDefinedVariableString)Tools.CreateManikin().GetUserDefinedVariables().Single(v => v.Name == "Pulse note");
            Assert.Equal(UserDefinedVariableTypeEnum.String, written.Type);
            Assert.Equal("weak", written.Value);
            written.Value = "strong";

            // Passes only if the server forwards the second client's write to the first client's
            // subscription.
            Assert.True(Until(() => held.Value == "strong"));
        }

        [Fact]
        public void ListReadAgainHoldsTheServersNewValueWithItsSemicolons()
        {
            host.Service.SetUserDefinedVariableValue("Airway note", "clear");  // set on the simulator, no client subscribed
            IManikin manikin = Tools.CreateManikin();
            IUserDefinedVariableString note = (IUserDefinedVariableString)manikin.GetUserDefinedVariables().Single(v => v.Name == "Airway note");
            Assert.Equal("clear", note.Value);

            host.Service.SetUserDefinedVariableValue("Airway note", "tube; cuff; 22 cm");
            // Reading the list again returns the same object and updates its value in place,
            // rather than creating a new variable.
            Assert.Same(note, manikin.GetUserDefinedVariables().Single(v => v.Name == "Airway note"));
            // The full value comes back with its semicolons, so reading the list does not cut the
            // value at them.
            Assert.Equal("tube; cuff; 22 cm", note.Value);
        }
    }
}
