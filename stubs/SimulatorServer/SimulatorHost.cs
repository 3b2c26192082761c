// Simulator server stand-in: hosts the manikin service (005's contract) and the file transfer
// service on the ports the program's code fixes.
using NetFileLib.Wcf;
using NetRpcLib.Wcf;
using System;
using System.ServiceModel;

namespace SimulatorServer
{
    public class SimulatorHost : IDisposable
    {
        public const int HttpPort = 15020;
        public const int NetTcpPort = 15021;
        public const int FileTransferPort = 15023;

        public readonly ManikinService Service;
        public readonly FileTransferService Files = new FileTransferService();
        public readonly string ManikinServiceAddress;
        public readonly string FileTransferServiceAddress;
        private readonly string mHost;
        private ServiceHost mManikinHost;
        private ServiceHost mFileHost;

        public SimulatorHost(string host)
        {
            mHost = host;
            Service = new ManikinService(Files);
            ManikinServiceAddress = "net.tcp://" + host + ":" + NetTcpPort + "/SapsServices/ManikinService/Binary";
            FileTransferServiceAddress = "http://" + host + ":" + FileTransferPort + "/SapsServices/FileTransferService/Binary";
        }

        /// <summary>Opens both services; when one cannot be opened (e.g. its port is taken) neither stays open.</summary>
        public void Start()
        {
            try
            {
                Open();
            }
            catch (Exception)
            {
                Stop();
                throw;
            }
        }

        private void Open()
        {
            mManikinHost = new ServiceHost(Service);
            BasicHttpBinding http = new BasicHttpBinding(BasicHttpSecurityMode.None);
            http.MaxReceivedMessageSize = int.MaxValue;
            http.MaxBufferSize = int.MaxValue;
            http.ReaderQuotas.MaxArrayLength = int.MaxValue;
            http.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            mManikinHost.AddServiceEndpoint(typeof(ISapsManikinServiceBase), http,
                "http://" + mHost + ":" + HttpPort + "/SapsServices/ManikinService/Binary");
            NetTcpBinding tcp = new NetTcpBinding(SecurityMode.None);
            tcp.MaxReceivedMessageSize = int.MaxValue;
            tcp.ReaderQuotas.MaxArrayLength = int.MaxValue;
            tcp.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            mManikinHost.AddServiceEndpoint(typeof(ISapsManikinService), tcp, ManikinServiceAddress);
            mManikinHost.Open();

            mFileHost = new ServiceHost(Files);
            mFileHost.AddServiceEndpoint(typeof(IFileTransferService), FileTransferBinding.Create(TimeSpan.FromMinutes(5)), FileTransferServiceAddress);
            mFileHost.Open();
        }

        public void Stop()
        {
            Close(ref mManikinHost);
            Close(ref mFileHost);
        }

        private static void Close(ref ServiceHost host)
        {
            if (host == null)
                return;
            try
            {
                host.Close(TimeSpan.FromSeconds(2));
            }
            catch (Exception)
            {
                host.Abort();
            }
            host = null;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
