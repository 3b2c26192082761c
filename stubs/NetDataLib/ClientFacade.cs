// Stand-in for NetDataLib (outside library): the receiving side. Voice receive jobs name the peers
// they take packets from (udp://host:port); one UDP socket per local port hands each datagram that
// passes the contents filter to the jobs that name its sender. Server data jobs name no peer: packets
// given to ProcessReceivedPacket that pass the filter go to them.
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
