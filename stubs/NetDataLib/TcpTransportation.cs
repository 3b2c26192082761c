// Stand-in for NetDataLib (the maker's networking library): a TCP transportation link. Subclasses accept and
// read connections; this base connects out, serializes packets and keeps the link's state.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace NetDataLib
{
    public abstract class TcpTransportation
    {
        protected Socket mSocket;
        protected LinkData mLinkData;
        protected List<SocketReceiver> mServerList = new List<SocketReceiver>();
        /// <summary>Retry timer for connections that read nothing; this stand-in sets none.</summary>
        protected Timer mTimer;
        protected ByteArrayFromDelegate mByteArrayFromDelegate;
        protected bool mIsReadyToReceive;
        protected bool mIsReadyToSend;

        protected TcpTransportation(ByteArrayFromDelegate aByteArrayFromDelegate)
        {
            mByteArrayFromDelegate = aByteArrayFromDelegate;
        }

        public bool IsReadyToSend() { return mIsReadyToSend; }
        public bool IsReadyToReceive() { return mIsReadyToReceive; }
        public bool IsConnected() { return mSocket != null && mIsReadyToReceive; }

        /// <summary>Closes the listening socket and gives the link a fresh one.</summary>
        public void CloseSocket()
        {
            if (mSocket != null)
                mSocket.Close();
            mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            mIsReadyToReceive = mIsReadyToSend = false;
        }

        public virtual int Connect(Uri aUri)
        {
            return Connect(aUri, IPAddress.Any);
        }

        /// <summary>Connects to the URI's host and port from aLocalAddress; OnConnect follows.</summary>
        public int Connect(Uri aUri, IPAddress aLocalAddress)
        {
            try
            {
                var state = new ConnectionState { socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp), remoteIP = aUri.Host };
                if (aLocalAddress != null && !aLocalAddress.Equals(IPAddress.Any))
                    state.socket.Bind(new IPEndPoint(aLocalAddress, 0));
                state.socket.BeginConnect(IPAddress.Parse(aUri.Host), aUri.Port, ar =>
                {
                    try { state.socket.EndConnect(ar); }
                    catch (Exception) { }
                    OnConnect(ar);
                }, state);
                return 0;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Connect to " + aUri + " failed");
                return -1;
            }
        }

        public abstract void OnConnect(IAsyncResult aAsyncResult);

        public abstract void OnRead(IAsyncResult aAsyncResult);

        public abstract long SendMessage(byte[] aBuffer);

        public long SendDataPacket(DataPacket aPacket)
        {
            return SendMessage(DataSerialization.SerializePacket(aPacket));
        }
    }
}
