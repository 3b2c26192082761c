// Stand-in for NetDataLib (outside library): the receiving side. Voice receive jobs name the peers
// they take packets from (udp://host:port); one UDP socket per local port hands each datagram that
// passes the contents filter to the jobs that name its sender. Server data jobs name no peer: packets
// given to ProcessReceivedPacket that pass the filter go to them. It also lists the connections to a
// simulator server that the old manikin selection offers (from alive data and name resolution).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace NetDataLib
{
    public class ClientFacade
    {
        static readonly ClientFacade sThis = new ClientFacade();
        readonly Dictionary<string, DataTransmitJob> mJobs = new Dictionary<string, DataTransmitJob>();
        readonly Dictionary<int, UdpClient> mSockets = new Dictionary<int, UdpClient>();
        IPAddress mLocalAddress = IPAddress.Any;
        uint mContentFilter = 1u;

        public static ClientFacade sGet()
        {
            return sThis;
        }

        public void SetLocalAddress(IPAddress aAddress) { mLocalAddress = aAddress; }

        /// <summary>Bit n set: contents of ContentsType value n are taken.</summary>
        public void SetReceiveContentFilter(uint aFilter) { mContentFilter = aFilter; }

        public DataTransmitJob GetJob(string aName)
        {
            lock (mJobs)
            {
                DataTransmitJob job;
                mJobs.TryGetValue(aName, out job);
                return job;
            }
        }

        /// <summary>A job for server data packets; an existing job of the name stays unless aReplace.</summary>
        public DataTransmitJob AddReceiveJob(string aUri, string aName, DataPacketDelegate aDelegate, bool aReplace, FormatterType aFormatter)
        {
            lock (mJobs)
            {
                DataTransmitJob job;
                if (mJobs.TryGetValue(aName, out job) && !aReplace)
                    return job;
                mJobs[aName] = job = new DataTransmitJob(aName) { mDelegate = aDelegate };
                return job;
            }
        }

        public DataTransmitJob AddReceiveJob(string aAddress, string aName, DataPacketDelegate aDelegate, bool aReliable,
            IPAddress aLocalAddress, FormatterType aFormatter, bool aIsLinkBox)
        {
            Uri uri = new Uri(aAddress);
            DataTransmitJob job;
            lock (mJobs)
            {
                if (!mJobs.TryGetValue(aName, out job))
                    mJobs[aName] = job = new DataTransmitJob(aName);
                job.mDelegate = aDelegate;
                job.mIsLinkBox = aIsLinkBox;
                if (!job.mReceiveFrom.Contains(uri))
                    job.mReceiveFrom.Add(uri);
                job.GetJobData().mJobsTotalCounter = job.mReceiveFrom.Count;
                if (!mSockets.ContainsKey(uri.Port))
                {
                    try
                    {
                        UdpClient udp = new UdpClient(new IPEndPoint(mLocalAddress, uri.Port));
                        mSockets[uri.Port] = udp;
                        new Thread(() => ReceiveLoop(udp, uri.Port)) { IsBackground = true, Name = "UDP " + uri.Port }.Start();
                    }
                    catch (SocketException e)
                    {
                        ClientWarningManager.get().reportException(e, "Receive job " + aName + ": port " + uri.Port + " cannot be bound");
                    }
                }
            }
            return job;
        }

        void ReceiveLoop(UdpClient aUdp, int aPort)
        {
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] data;
                try { data = aUdp.Receive(ref from); }
                catch (Exception) { return; }
                List<DataTransmitJob> jobs;
                lock (mJobs)
                    jobs = mJobs.Values.Where(j => j.mReceiveFrom.Any(u => u.Port == aPort && u.Host == from.Address.ToString())).ToList();
                if (jobs.Count == 0)
                    continue;
                DataPacket packet = DataSerialization.DeserializePacket(data);
                if (packet != null && !Passes(packet))
                    continue;
                if (packet != null)
                    packet.mSenderIp = from.Address.ToString();
                Deliver(jobs, packet);
            }
        }

        /// <summary>Hands a packet from the server to the jobs that name no peer, if the filter lets it through.</summary>
        public void ProcessReceivedPacket(DataPacket aPacket, object aSender, object aLinkData)
        {
            if (aPacket == null || !Passes(aPacket))
                return;
            List<DataTransmitJob> jobs;
            lock (mJobs)
                jobs = mJobs.Values.Where(j => j.mReceiveFrom.Count == 0).ToList();
            Deliver(jobs, aPacket);
        }

        bool Passes(DataPacket aPacket)
        {
            ContentsType type = aPacket.mContentsData != null ? aPacket.mContentsData.mType : ContentsType.CONTENT_TYPE_PARAMETERDATA;
            return ((mContentFilter >> (int)type) & 1) != 0;
        }

        static void Deliver(List<DataTransmitJob> aJobs, DataPacket aPacket)
        {
            foreach (DataTransmitJob job in aJobs)
            {
                try { job.Received(aPacket); }
                catch (Exception e) { ClientWarningManager.get().reportException(e, "Receive job " + job.GetJobData().mName); }
            }
        }

        public void DeleteFromReceiveJob(string aName)
        {
            lock (mJobs)
            {
                mJobs.Remove(aName);
                foreach (int port in mSockets.Keys.ToList())
                    if (!mJobs.Values.Any(j => j.mReceiveFrom.Any(u => u.Port == port)))
                    {
                        mSockets[port].Close();
                        mSockets.Remove(port);
                    }
            }
        }

        public void RemoveAllConnections()
        {
            lock (mJobs)
            {
                foreach (UdpClient udp in mSockets.Values)
                    udp.Close();
                mSockets.Clear();
                mJobs.Clear();
            }
        }

        /// <summary>Local port on which this client takes the server's data packets.</summary>
        public const int DataPort = 15022;

        /// <summary>Where the server sends this client's data: the protocol given (udp when none), the local address and DataPort.</summary>
        public string getConnectionDataUri(string aProtocol)
        {
            return string.Format("{0}://{1}:{2}", string.IsNullOrEmpty(aProtocol) ? "udp" : aProtocol, mLocalAddress, DataPort);
        }

        /// <summary>UDP port on which simulator servers answer a request for their alive data.</summary>
        public const int AliveDataPort = 15024;
        const string AliveDataRequest = "ALIVE?";
        readonly List<KeyValuePair<DateTime, AliveData>> mAliveData = new List<KeyValuePair<DateTime, AliveData>>();

        /// <summary>
        /// Asks the servers on the local network (broadcast) for their alive data; each answer is one
        /// AliveData in XML. Answers that come within half a second are kept with their time.
        /// </summary>
        public void RequestAliveData()
        {
            using (var udp = new UdpClient(new IPEndPoint(mLocalAddress, 0)))
            {
                udp.EnableBroadcast = true;
                byte[] request = System.Text.Encoding.UTF8.GetBytes(AliveDataRequest);
                udp.Send(request, request.Length, new IPEndPoint(IPAddress.Broadcast, AliveDataPort));
                udp.Client.ReceiveTimeout = 500;
                var serializer = new System.Xml.Serialization.XmlSerializer(typeof(AliveData));
                while (true)
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    byte[] data;
                    try { data = udp.Receive(ref from); }
                    catch (SocketException) { return; }
                    try
                    {
                        var alive = (AliveData)serializer.Deserialize(new System.IO.MemoryStream(data));
                        if (string.IsNullOrEmpty(alive.mIP))
                            alive.mIP = from.Address.ToString();
                        lock (mAliveData)
                        {
                            mAliveData.RemoveAll(a => a.Value.mIP == alive.mIP);
                            mAliveData.Add(new KeyValuePair<DateTime, AliveData>(DateTime.Now, alive));
                        }
                    }
                    catch (InvalidOperationException e)
                    {
                        ClientWarningManager.get().reportException(e, "Alive data from " + from.Address + " cannot be read");
                    }
                }
            }
        }

        /// <summary>The alive data received within the last aMilliseconds.</summary>
        public List<AliveData> GetServerAliveDataNoOlderThan(int aMilliseconds)
        {
            DateTime limit = DateTime.Now.AddMilliseconds(-aMilliseconds);
            lock (mAliveData)
                return mAliveData.Where(a => a.Key >= limit).Select(a => a.Value).ToList();
        }

        /// <summary>Forgets the alive data received so far.</summary>
        public void RemoveServerAliveJobs()
        {
            lock (mAliveData)
                mAliveData.Clear();
        }

        /// <summary>This machine's IPv4 addresses, separated by ';'.</summary>
        public string getAvailableLocalIPAsString()
        {
            var ips = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up || n.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(a => a.Address.ToString());
            return string.Join(";", ips);
        }

        const string ManikinServiceFormat = "net.tcp://{0}:15021/SapsServices/ManikinService/Binary";
        readonly List<string> mConnections = new List<string>();

        /// <summary>
        /// The ways to reach the named simulator server: its address from the alive data received,
        /// then the addresses its name resolves to, each as the server's net.tcp URI. They are kept
        /// for getConnectionUri; aSourceAddress is where the connection would leave this computer
        /// (every address is listed).
        /// </summary>
        public List<string> updateManikinConnectionList(string aManikinName, IPAddress aSourceAddress)
        {
            var addresses = new List<string>();
            lock (mAliveData)
                addresses.AddRange(mAliveData.Select(a => a.Value)
                    .Where(a => string.Equals(a.mSender, aManikinName, StringComparison.OrdinalIgnoreCase) || a.mIP == aManikinName)
                    .Select(a => a.mIP));
            try
            {
                addresses.AddRange(Dns.GetHostAddresses(aManikinName).Where(a => a.AddressFamily == AddressFamily.InterNetwork).Select(a => a.ToString()));
            }
            catch (SocketException) { }  // a name nobody resolves: the alive data's address only
            catch (ArgumentException) { }
            lock (mConnections)
            {
                mConnections.Clear();
                mConnections.AddRange(addresses.Distinct().Select(a => string.Format(ManikinServiceFormat, a)));
                return new List<string>(mConnections);
            }
        }

        public int getNumConnectionEntries()
        {
            lock (mConnections)
                return mConnections.Count;
        }

        public string getConnectionUri(int aIndex)
        {
            lock (mConnections)
                return mConnections[aIndex];
        }

        /// <summary>Where the server sends this client's data on the given connection: the same for every connection (udp).</summary>
        public string getConnectionDataUri(int aIndex)
        {
            return getConnectionDataUri("udp");
        }

        /// <summary>Lists the connections to the simulator server and gives the index of the best: the first; -1 when there is none.</summary>
        public int getBestTarget(string aManikinName, IPAddress aSourceAddress)
        {
            return updateManikinConnectionList(aManikinName, aSourceAddress).Count > 0 ? 0 : -1;
        }

        /// <summary>This computer's network interfaces that are up and have an IPv4 address (no loopback).</summary>
        public List<NetworkInterface> getAvailableLocalNetworks()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Where(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.AddressFamily == AddressFamily.InterNetwork))
                .ToList();
        }

        /// <summary>Signal strength (percent) of a wireless adapter: 0, the WLAN service is not there (see NeoSmart.Wlan).</summary>
        public double getWanStrength(string aAdapterDescription)
        {
            return 0;
        }

        /// <summary>A word for a signal strength in percent.</summary>
        public string getSignalStrengthDescription(double aStrength)
        {
            if (aStrength >= 80) return "Excellent";
            if (aStrength >= 60) return "Very good";
            if (aStrength >= 40) return "Good";
            if (aStrength >= 20) return "Low";
            return "Very low";
        }

        public List<IPAddress> getAvailableLocalIPFromString(string aList)
        {
            var result = new List<IPAddress>();
            foreach (string s in aList.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IPAddress ip;
                if (IPAddress.TryParse(s.Trim(), out ip))
                    result.Add(ip);
            }
            return result;
        }
    }
}
