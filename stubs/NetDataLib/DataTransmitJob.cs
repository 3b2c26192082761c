// Stand-in for NetDataLib (outside library): a named send or receive job. A send job sends to its
// destinations over UDP (udp://host:port) or over framed TCP (tcp://host:port); a receive job
// hands packets to its delegate and tells of a packet it could not read (mNotifyWhenPackageLoss).
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace NetDataLib
{
    public class DataTransmitJob
    {
        readonly JobData mJobData = new JobData();
        readonly UdpSender mUdp = new UdpSender();
        readonly Dictionary<Uri, Socket> mTcp = new Dictionary<Uri, Socket>();
        internal readonly List<Uri> mReceiveFrom = new List<Uri>();
        internal DataPacketDelegate mDelegate;
        internal bool mIsLinkBox;
        long mReceiveErrors;

        public event IncorrectPacketNo mNotifyWhenPackageLoss;

        internal DataTransmitJob(string aName)
        {
            mJobData.mName = aName;
        }

        public JobData GetJobData() { return mJobData; }

        public long GetTotalReceiveErrorCount() { return mReceiveErrors; }

        public object ActualTransportationLink { get { return mUdp; } }

        internal void AddDestination(Uri aUri)
        {
            lock (mUdp.Destinations)
            {
                if (aUri.Scheme == "tcp")
                {
                    if (!mTcp.ContainsKey(aUri))
                        mTcp[aUri] = null;
                }
                else if (!mUdp.Destinations.Contains(aUri))
                    mUdp.Destinations.Add(aUri);
                mJobData.mJobsTotalCounter = mUdp.Destinations.Count + mTcp.Count;
            }
        }

        internal bool RemoveDestination(Uri aUri)
        {
            lock (mUdp.Destinations)
            {
                Socket s;
                if (mTcp.TryGetValue(aUri, out s) && s != null)
                    s.Close();
                bool removed = mTcp.Remove(aUri) | mUdp.Destinations.Remove(aUri);
                mJobData.mJobsTotalCounter = mUdp.Destinations.Count + mTcp.Count;
                return removed;
            }
        }

        public void SendRaw(ContentsData aContents)
        {
            var packet = new DataPacket { mSenderId = HostNameInfo.GetLocalNameGiven(), mContentsData = aContents };
            SendRaw(DataSerialization.SerializePacket(packet));
        }

        public void SendRaw(byte[] aData)
        {
            mJobData.mSendTotalCounter += mUdp.Send(aData);
            lock (mUdp.Destinations)
                foreach (Uri u in new List<Uri>(mTcp.Keys))
                {
                    try
                    {
                        if (mTcp[u] == null || !mTcp[u].Connected)
                        {
                            mTcp[u] = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                            mTcp[u].Connect(u.Host, u.Port);
                        }
                        mTcp[u].Send(SocketReceiver.BuildPacketFrameFromData(aData));
                        mJobData.mSendTotalCounter++;
                    }
                    catch (SocketException e)
                    {
                        ClientWarningManager.get().reportException(e, "TCP send to " + u + " failed");
                    }
                }
        }

        internal void Received(DataPacket aPacket)
        {
            if (aPacket == null)
            {
                mReceiveErrors++;
                IncorrectPacketNo handler = mNotifyWhenPackageLoss;
                if (handler != null)
                    handler(mJobData.mName);
                return;
            }
            mJobData.mReceiveTotalCounter++;
            if (mDelegate != null)
                mDelegate(aPacket);
        }

        internal void Close()
        {
            mUdp.Close();
            lock (mUdp.Destinations)
                foreach (Socket s in mTcp.Values)
                    if (s != null)
                        s.Close();
        }
    }
}
