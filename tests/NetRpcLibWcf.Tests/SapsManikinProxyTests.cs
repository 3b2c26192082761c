/*
 * Tests SapsManikinProxy's connect, its paged parameter-list read and its duplex callback against
 * WCF ServiceHosts built in each test. The polling tests host TestManikinService over
 * BasicHttpBinding at the http addresses the proxy rewrites to, plus TestFileTransferService. The
 * duplex test hosts TestDuplexManikinService over NetTcpBinding on a free port. Each test
 * disconnects the proxy and aborts its hosts in finally so the fixed ports are free for the next
 * one. The collection attribute keeps tests that share those ports from running in parallel.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NetDataLib;
using NetFileLib.Wcf;
using NetRpcLib;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Client;
using Xunit;

namespace NetRpcLibWcf.Tests
{
    /// <summary>
    /// SapsManikinProxy in polling mode against in-test services on 127.0.0.1. The proxy itself
    /// rewrites the address to the server's fixed ports, 15020 (manikin service) and 15023 (file
    /// transfer), so the services listen there.
    /// </summary>
    [Collection("fixed ports")]
    public class SapsManikinProxyTests : IDisposable
    {
        private readonly TestSupport.FixedPorts ports = new TestSupport.FixedPorts();

        public void Dispose()
        {
            ports.Dispose();
        }

        /// <summary>
        /// Nothing listens on 15021, so the polling tests can only connect because the proxy
        /// rewrites this address to the ports hosted below.
        /// </summary>
        private const string ServerAddress = "net.tcp://127.0.0.1:15021/SapsManikinService";

        private static ServiceHost HostManikinService(TestManikinService service)
        {
            // Passing an instance to ServiceHost requires the singleton instance mode that
            // TestManikinService declares, and it lets the test read the Clients and PageStarts
            // lists of that same object afterwards.
            ServiceHost host = new ServiceHost(service);
            // The default 65536-byte limit is too small for a 1000-entry page; in buffered mode
            // MaxBufferSize must equal MaxReceivedMessageSize, so both are raised.
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue };
            host.AddServiceEndpoint(typeof(ISapsManikinServiceBase), binding, "http://127.0.0.1:15020/SapsManikinService");
            host.Open();
            return host;
        }

        private static ServiceHost HostFileTransferService()
        {
            // Hosted by type, since this service keeps no state the test needs to read.
            ServiceHost host = new ServiceHost(typeof(TestFileTransferService));
            host.AddServiceEndpoint(typeof(IFileTransferService), FileTransferBinding.Create(TimeSpan.FromSeconds(5)), "http://127.0.0.1:15023/SapsFileTransferService");
            host.Open();
            return host;
        }

        [Fact]
        public void PollingProxyReadsParameterListInBatchesAndDecodesBase64()
        {
            TestManikinService service = new TestManikinService();
            for (int i = 0; i < 1500; i++)
            {
                ParameterListEntry entry = new ParameterListEntry();
                entry.mData.mValue = "v" + i;
                service.Entries.Add(entry);
            }
            // Index 1200 falls in the second page, which starts at 1000, so decoding is checked on
            // a page after the first; the test expects the text after "b64_" to arrive decoded in
            // mValueBytes.
            service.Entries[1200].mData.mValue = "b64_" + Convert.ToBase64String(Encoding.UTF8.GetBytes("bytes"));

            ServiceHost manikinHost = HostManikinService(service);
            ServiceHost fileHost = HostFileTransferService();
            SapsManikinProxy proxy = new SapsManikinProxy();
            try
            {
                proxy.usePolling = true;
                // Zero means the connect succeeded.
                Assert.Equal(0, proxy.ConnectToServer(ServerAddress, ClientType.Instructor));
                Assert.True(proxy.IsConnected);
                Assert.Single(service.Clients);
                Assert.Equal(ClientType.Instructor, service.Clients[0].ClientType);

                ParameterListEntry[] entries = proxy.GetParameterListEntries("SAPS");

                Assert.Equal(1500, entries.Length);
                // The first call returned 1000 entries, the second returned the remaining 500, and
                // no third call followed.
                Assert.Equal(new[] { 0, 1000 }, service.PageStarts.ToArray());
                Assert.Equal("v1499", entries[1499].mData.mValue);
                Assert.Equal("bytes", Encoding.UTF8.GetString(entries[1200].mData.mValueBytes));
            }
            finally
            {
                proxy.DisconnectAll();
                manikinHost.Abort();
                fileHost.Abort();
            }
        }

        [Fact]
        public void ConnectFailsWhenFileTransferServiceDoesNotAnswer()
        {
            TestManikinService service = new TestManikinService();
            ServiceHost manikinHost = HostManikinService(service);
            SapsManikinProxy proxy = new SapsManikinProxy();
            try
            {
                proxy.usePolling = true;
                // With no file transfer host, the connect returns -1 even though the manikin
                // service answered.
                Assert.Equal(-1, proxy.ConnectToServer(ServerAddress, ClientType.Instructor));
                // The manikin service was reached (at the rewritten http address) before the file
                // transfer service failed, and the proxy is left disconnected.
                Assert.Single(service.Clients);
                Assert.False(proxy.IsConnected);
                // While disconnected, the list read gives null rather than an empty array.
                Assert.Null(proxy.GetParameterListEntries("SAPS"));
            }
            finally
            {
                proxy.DisconnectAll();
                manikinHost.Abort();
            }
        }

        [Fact]
        public void DuplexProxyRegistersAndReceivesServerCallback()
        {
            // Binds port 0 to learn a free port and releases it at once, so the duplex host can
            // listen on it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string address = "net.tcp://127.0.0.1:" + port + "/SapsManikinService";

            TestDuplexManikinService service = new TestDuplexManikinService();
            ServiceHost manikinHost = new ServiceHost(service);
            // The duplex contract ISapsManikinService is hosted here, which gives
            // registerClientInfo a callback channel to store.
            manikinHost.AddServiceEndpoint(typeof(ISapsManikinService), new NetTcpBinding(SecurityMode.None), address);
            manikinHost.Open();
            ServiceHost fileHost = HostFileTransferService();
            SapsManikinProxy proxy = new SapsManikinProxy();
            try
            {
                string layout = null;
                ManualResetEvent received = new ManualResetEvent(false);
                // The callback can run on a WCF thread, so the test waits on the event before it
                // reads layout.
                proxy.SetModifyWindowLayoutCallback(delegate(string file) { layout = file; received.Set(); });

                Assert.Equal(0, proxy.ConnectToServer(address, ClientType.VCA));
                Assert.True(proxy.CanCallback);
                Assert.Equal(ClientType.VCA, service.Clients.Single().ClientType);

                // Calls through the channel that registerClientInfo stored when the proxy
                // connected, which checks the server-to-client direction.
                service.Callback.ModifyWindowLayoutCallback("layout.xml");
                // Waits up to 5 s for the delegate to run.
                Assert.True(received.WaitOne(5000));
                Assert.Equal("layout.xml", layout);
            }
            finally
            {
                proxy.DisconnectAll();
                manikinHost.Abort();
                fileHost.Abort();
            }
        }
    }
}
