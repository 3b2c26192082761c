// Stand-in for NetDataLib (the maker's networking library): the UDP side of a send job: the job's destinations,
// less those in its IP filter.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace NetDataLib
{
    public class UdpSender
    {
        readonly UdpClient mClient = new UdpClient(AddressFamily.InterNetwork);
        readonly List<Uri> mDestinations = new List<Uri>();
        readonly List<Uri> mIpFilter = new List<Uri>();

        public UdpSender()
        {
            mClient.EnableBroadcast = true;
        }

        internal List<Uri> Destinations { get { return mDestinations; } }

        /// <summary>The first destination: for a link-box job, the link box.</summary>
        public Uri GetLinkBoxUri()
        {
            lock (mDestinations)
                return mDestinations.Count > 0 ? mDestinations[0] : null;
        }

        /// <summary>Sends nothing more to this address.</summary>
        public void AddToIpFilter(Uri aUri)
        {
            lock (mDestinations)
                if (aUri != null && !mIpFilter.Contains(aUri))
                    mIpFilter.Add(aUri);
        }

        internal int Send(byte[] aData)
        {
            int sent = 0;
            lock (mDestinations)
                foreach (Uri u in mDestinations)
                    if (!mIpFilter.Contains(u))
                    {
                        try
                        {
                            mClient.Send(aData, aData.Length, new IPEndPoint(IPAddress.Parse(u.Host), u.Port));
                            sent++;
                        }
                        catch (SocketException e)
                        {
                            ClientWarningManager.get().reportException(e, "UDP send to " + u + " failed");
                        }
                    }
            return sent;
        }

        internal void Close() { mClient.Close(); }
    }
}
