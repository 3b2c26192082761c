// Simulator server stand-in: hosts the manikin service (005's contract) and the file transfer
// service on the ports the program's code fixes, and answers requests for its alive data.
using NetDataLib;
using NetFileLib.Wcf;
using NetRpcLib.Wcf;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Xml.Serialization;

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
        private UdpClient mAlive;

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

            mAlive = new UdpClient(new IPEndPoint(IPAddress.Any, ClientFacade.AliveDataPort));  // any: the requests are broadcast
            new Thread(AnswerAliveRequests) { IsBackground = true, Name = "Alive data" }.Start(mAlive);
        }

        /// <summary>Answers each request on the alive data port with the service's alive data in XML, giving this host's address.</summary>
        private void AnswerAliveRequests(object udp)
        {
            UdpClient socket = (UdpClient)udp;
            XmlSerializer serializer = new XmlSerializer(typeof(AliveData));
            try
            {
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    socket.Receive(ref from);
                    AliveData alive = Service.GetServerAliveData();
                    alive.mIP = mHost;
                    MemoryStream xml = new MemoryStream();
                    serializer.Serialize(xml, alive);
                    socket.Send(xml.ToArray(), (int)xml.Length, from);
                }
            }
            catch (Exception) { }  // closed by Stop
        }

        public void Stop()
        {
            Close(ref mManikinHost);
            Close(ref mFileHost);
            mAlive?.Close();
            mAlive = null;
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
