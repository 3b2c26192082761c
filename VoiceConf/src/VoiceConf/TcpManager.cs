/*
 * Tracks every TCP peer socket in a locked list and moves framed byte messages over them.
 * StartSetupSocket binds a listener whose accept callback re-arms itself, and OnConnect handles
 * outgoing connections. Both paths go through CreateNewReceiveConnection, which adds a
 * SocketReceiver and raises ConnectionAdded. The send methods frame the buffer per client and
 * collect clients that fail, then after the loop hand them to CloseClients, which removes them and
 * raises ConnectionLost per peer IP. OnRead forwards received messages to the delegate given to
 * the constructor and re-arms receiving.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

using NetDataLib;

namespace VoiceConf
{
    public class TcpManager : TcpTransportation
    {
        /// <summary>
        /// Handlers get the peer IP text with the port cut off, as computed from RemoteEndPoint
        /// before each event.
        /// </summary>
        public delegate void ConnectionChangedHandler(String ip);
        public event ConnectionChangedHandler ConnectionLost;       //tcp
        public event ConnectionChangedHandler ConnectionAdded;      //tcp
        public event ConnectionChangedHandler ConnectionFailed;     //tcp

        /// <summary>
        /// Holds one entry per accepted or connected socket, and every read or change here happens
        /// under a lock on the list itself. getClientList returns this same list, so outside
        /// callers must take that lock too while enumerating.
        /// </summary>
        private List<SocketReceiver> mClientsList = new List<SocketReceiver>();

        public TcpManager(ByteArrayFromDelegate aByteArrayFromDelegate) : base(aByteArrayFromDelegate) { }

        public List<SocketReceiver> getClientList() {
            return mClientsList;
        }

        //client
        public void CreateNewReceiveConnection(Socket aSocket)
        {
            // The client is added before ConnectionAdded fires, so a handler that sends to this IP
            // will already find it.
            SocketReceiver lNewClient = new SocketReceiver( aSocket, this, true );
            System.Console.WriteLine("TCP client {0}, joined", lNewClient.GetSocket().RemoteEndPoint);
            lock (mClientsList)
            {
                mClientsList.Add(lNewClient);
            }

            String ip = aSocket.RemoteEndPoint.ToString();
            if ( ip.IndexOf(":") > 0 )      //IPv4 looks like : 192.168.0.1:1234, IPv6 looks like  :::1234      D:
                ip = ip.Substring(0, ip.IndexOf(":"));

            if(ConnectionAdded != null)
                ConnectionAdded(ip);
        }

        //server
        public void OnConnectRequestFromClient( IAsyncResult aAsyncResult )
        {
            // AsyncState is the listening socket, passed by both BeginAccept calls so the callback
            // can end this accept and start the next.
            Socket lHandler = (Socket)aAsyncResult.AsyncState;

            try
            {
                CreateNewReceiveConnection(lHandler.EndAccept(aAsyncResult));
            }
            catch (ObjectDisposedException)
            {
                // EndAccept throws ObjectDisposedException once the listener is closed; returning
                // here without a new BeginAccept ends the accept loop.
                return;
            }
            catch (Exception lEx)
            {
                // Any other accept error is only reported, and control falls through so the
                // listener keeps accepting.
                ClientWarningManager.get().reportException(lEx, "Unexpected error during accept of client: " + lEx.Message);
            }
            try
            {
                // Starts the next accept; without it the listener would take only one client.
                lHandler.BeginAccept(new AsyncCallback(OnConnectRequestFromClient), lHandler);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        //client (including server if no backup expert end point)
        public override void OnConnect( IAsyncResult aAsyncResult )
        {
            // AsyncState must be a ConnectionState carrying the socket and remote IP; any other
            // object makes this cast throw before the try.
            ConnectionState lCS = (ConnectionState)aAsyncResult.AsyncState;
            Socket lSocket = lCS.socket;
            string ip = lCS.remoteIP;
            try
            {
                // Success is judged by Connected alone. A socket that didn't connect raises
                // ConnectionFailed with the stored remote IP instead of being added.
                if (lSocket.Connected)
                {
                    CreateNewReceiveConnection( lSocket);
                }
                else
                {
                    ClientWarningManager.get().reportTrace("Unable to connect to remote server");

                    if (this.ConnectionFailed != null)
                        this.ConnectionFailed(ip);
                }
            }
            catch (Exception lEx)
            {
                // Errors here, including ones thrown by ConnectionAdded or ConnectionFailed
                // handlers, are reported and not rethrown.
                ClientWarningManager.get().reportException(lEx, "Unexpected error during connect to server!: " + lEx.Message);
            }
        }

        public override int Connect( Uri aUri ) {
            return Connect(aUri, new IPAddress(0));
        }

        // Server startup procedure using TCP port.
        // aUri is formatted, for example, : "Tcp://0.0.0.0:1234"
        public int StartSetupSocket( Uri aUri )
        {
            // Returns 0 once the listener is bound, listening and accepting, and -1 after
            // reporting any exception on the way.
            try
            {
                // A second call closes the existing socket first; CloseSocket gives the link a
                // fresh one, so this also acts as a restart.
                if( this.mSocket == null ) {
                    this.mSocket = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
                }
                else {
                    this.CloseSocket();
                }

                // IPAddress.Parse needs a literal address as the URI host; a host name throws
                // FormatException, which ends in -1.
                IPAddress lAddress = IPAddress.Parse( aUri.Host );
                IPEndPoint lIPEndPoint = new IPEndPoint( lAddress, aUri.Port );

                // ReuseAddress must be set before Bind so that a restart can bind the same port
                // again while old connections on it linger.
                mSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
                mSocket.Bind( lIPEndPoint );
                // Up to 10 pending connections wait in the backlog until accepted.
                mSocket.Listen(10);

                if( this.mLinkData == null ) {
                    // DataLib needs mLinkData in the case Ds talk with each other.
                    this.mLinkData = new LinkData();
                }

                this.mLinkData.mName = System.Net.Dns.GetHostName().ToLower()+" "+aUri.ToString();
                this.mLinkData.mUriList = new String[] { aUri.ToString().Replace(aUri.Host, lIPEndPoint.Address.ToString())}; 

                mSocket.BeginAccept( new AsyncCallback( OnConnectRequestFromClient ), mSocket );

                System.Console.WriteLine("TCP socket bound: " + aUri.ToString());
                // Both ready flags are set only after accepting is armed, so a failure above
                // leaves them as they were.
                this.mIsReadyToReceive = true;
                this.mIsReadyToSend = true;

                return 0;
            }
            catch( Exception lException )
            {
                NetDataLib.ClientWarningManager.get().reportException( lException, "Server connect failed!" );
            }

            return -1;
        }

        //ONLY SEND TO A SPECIFIC TCP DEVICE!!!rembr you can send to any with UDP, not just a localhost like tcp
        private long SendMessage(byte[] aBuffer, string aIP)
        {
            // Sends to the first client whose IP text exactly matches aIP and stops there, so
            // other connections from the same IP get nothing. Returns the framed byte count
            // queued, not bytes confirmed sent.
            List<SocketReceiver> lClientsToClose = new List<SocketReceiver>();
            long lNumSent = 0;
            if (!IsReadyToSend())
            {
                NetDataLib.ClientWarningManager.get().reportError("TCP connection not ready");
                return lNumSent;
            }

            lock (mClientsList) {
                foreach (SocketReceiver receiver in mClientsList) {
                    // Send TCP messages to the client.
                    Socket lSocket = receiver.GetSocket();
                    
                    string ip = lSocket.RemoteEndPoint.ToString();
                    if ( ip.IndexOf(":") > 0 )      //IPv4 looks like : 192.168.0.1:1234, IPv6 looks like  :::1234      D:
                        ip = ip.Substring(0, ip.IndexOf(":"));

                    // CompareTo is a culture-aware string comparison. A match needs aIP without a
                    // port, in the form produced above.
                    if (aIP.CompareTo(ip) == 0) {
                        try {
                            Byte[] lSrc = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                            lSocket.BeginSend(lSrc, 0, lSrc.Length, SocketFlags.None, new AsyncCallback(Async_Send_Callback), receiver);
                            lNumSent += lSrc.Length;
                        }
                        catch (Exception) {
                            // Failed clients are gathered and closed after the loop because
                            // CloseClients removes them from mClientsList, which would break this
                            // foreach.
                            lClientsToClose.Add(receiver);
                        }
                        break;
                    }
                }
            }

            // Escape from exception when an disconnected danted Expert .
            CloseClients(lClientsToClose);

            return lNumSent;
        }

        public override long SendMessage(byte[] aBuffer)
        {
            List<SocketReceiver> lClientsToClose = new List<SocketReceiver>();
            long lNumSent = 0;
            if (!IsReadyToSend())
            {
                NetDataLib.ClientWarningManager.get().reportError("TCP connection not ready");
                return lNumSent;
            }

            lock (mClientsList) {
                //loop every device through device list. then check which ip it is using. then send there
                string lastSent = "";
                for (int i = mClientsList.Count; i > 0; i--) {
                    SocketReceiver receiver = mClientsList[i-1];

                    // Send TCP messages to the client.
                    Socket lSocket = receiver.GetSocket();
                    
                    string ip = lSocket.RemoteEndPoint.ToString();
                    if ( ip.IndexOf(":") > 0 )      //IPv4 looks like : 192.168.0.1:1234, IPv6 looks like  :::1234      D:
                        ip = ip.Substring(0, ip.IndexOf(":"));

                    if (!(lastSent.Equals(ip))) {
                        lastSent = ip;
                        try
                        {
                            Byte[] lSrc = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                            // A disconnected socket goes through the catch, so it is closed with
                            // the others after the loop.
                            if (!lSocket.Connected)
                                throw new Exception("Client disconnected!");
                            lSocket.BeginSend(lSrc, 0, lSrc.Length, SocketFlags.None, new AsyncCallback(Async_Send_Callback), receiver);
                            // Counts framed bytes handed to BeginSend; the real outcome is checked
                            // in Async_Send_Callback.
                            lNumSent += lSrc.Length;
                        }
                        catch (Exception)
                        {
                            lClientsToClose.Add(receiver);
                        }
                    }
                }
            }

            // Escape from exception when an disconnected danted Expert .
            CloseClients(lClientsToClose);

            return lNumSent;
        }

        // Send the same TCP message to all clients, synchronously. (Actually that is bad!)
        public long SendMessageSync(byte[] aBuffer)
        {
            // Blocks on each Send while holding the list lock, with no IP de-duplication, and adds
            // up the byte counts Send returns.
            List<SocketReceiver> lClientsToClose = new List<SocketReceiver>();
            long lNumSent = 0;
            if (!IsReadyToSend())
            {
                NetDataLib.ClientWarningManager.get().reportError("TCP connection not ready");
                return lNumSent;
            }

            lock (mClientsList) {
                //loop every device through device list and send there, n.b sync so less effective
                for (int i = mClientsList.Count; i > 0; i--) {
                    SocketReceiver receiver = mClientsList[i-1];

                    // Send TCP messages to the client.
                    Socket lSocket = receiver.GetSocket();
                    try
                    {
                        Byte[] lSrc = SocketReceiver.BuildPacketFrameFromData(aBuffer);
                        if (!lSocket.Connected)
                            throw new Exception("Client disconnected!");
                        lNumSent += lSocket.Send(lSrc);
                    }
                    catch (Exception)
                    {
                        lClientsToClose.Add(receiver);
                    }
                }
            }

            // Escape from exception when an disconnected danted Expert .
            CloseClients(lClientsToClose);

            return lNumSent;
        }

        /// <summary>
        /// AsyncState is the SocketReceiver given to BeginSend. EndSend with an out SocketError
        /// reports failures through it instead of throwing. Any error, or a socket no longer
        /// connected, closes that client.
        /// </summary>
        private void Async_Send_Callback(IAsyncResult result) {
            SocketReceiver lReceiver = (SocketReceiver)result.AsyncState;
            Socket lSocket = lReceiver.GetSocket();
            SocketError lSocketError;
            if (lSocket.Connected)
            {
                lSocket.EndSend(result, out lSocketError);
                if (lSocketError == SocketError.Success)
                    return;
            }

            List<SocketReceiver> toClose = new List<SocketReceiver>();
            toClose.Add(lReceiver);
            CloseClients(toClose);
        }

        /// <summary>
        /// Closes the first connected client whose IP equals clientIP and returns true. It returns
        /// false if none matches or closing throws, and matches already disconnected are passed
        /// over. Removing inside the foreach works because the method returns before the enumerator
        /// moves again, and ConnectionLost fires here while the lock is still held.
        /// </summary>
        public bool CloseClientIP(string clientIP)
        {
            lock (mClientsList) {
                try
                {
                    //loop every device through device list. then check which ip it is using. then close it
                    foreach (SocketReceiver receiver in mClientsList) {
                        Socket lSocket = receiver.GetSocket();

                        string ip = lSocket.RemoteEndPoint.ToString();
                        if (ip.IndexOf(":") > 0)      //IPv4 looks like : 192.168.0.1:1234, IPv6 looks like  :::1234      D:
                            ip = ip.Substring(0, ip.IndexOf(":"));

                        if (ip.Equals(clientIP))
                        {
                            if (lSocket.Connected)
                            {
                                try
                                {
                                    lSocket.Shutdown(SocketShutdown.Both);
                                    lSocket.Close();
                                    mClientsList.Remove(receiver);

                                    if (this.ConnectionLost != null)
                                        this.ConnectionLost(clientIP);

                                    return true;
                                }
                                catch (Exception ex)
                                {
                                    string errorMsg = ex.Message;
                                    return false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    string errorMsg = ex.Message;
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Removes each given client and shuts down sockets still connected. After releasing the
        /// lock it raises ConnectionLost once per IP it could read. A socket whose RemoteEndPoint
        /// throws is still removed but raises no event.
        /// </summary>
        private void CloseClients(List<SocketReceiver> clients) {
            if (clients.Count == 0)
                return;//don't lock for nothing, it's wasteful
            List<string> toREmove = new List<string>();
            lock (mClientsList) {
                foreach (SocketReceiver receiver in clients) {
                    Socket lSocket = receiver.GetSocket();
                    try
                    {
                        try
                        {
                            string ip = lSocket.RemoteEndPoint.ToString();
                            if (ip.IndexOf(":") > 0)      //IPv4 looks like : 192.168.0.1:1234, IPv6 looks like  :::1234      D:
                                ip = ip.Substring(0, ip.IndexOf(":"));

                            toREmove.Add(ip);
                            NetDataLib.ClientWarningManager.get().reportException("TCP send to client " + lSocket.RemoteEndPoint.ToString() + " failed");
                        }
                        catch (Exception)
                        {
                            NetDataLib.ClientWarningManager.get().reportException("Error closing (no remote endpoint in socket)");
                        }
                    }
                    finally
                    {
                        // Runs in finally so removal happens even when reading the endpoint
                        // failed. Shutdown or Close errors on an already closed socket are
                        // ignored.
                        if (lSocket.Connected)
                        {
                            try {
                                lSocket.Shutdown(SocketShutdown.Both);
                                lSocket.Close();
                            }
                            catch {//already closed and everything
                            }
                        }
                        mClientsList.Remove(receiver);
                    }
                }
            }
            if (this.ConnectionLost != null) {
                //trigger that a client was lost for each one.
                foreach (string ip in toREmove) {
                    this.ConnectionLost(ip);
                }
            }
        }
        //triggered when data received
        public override void OnRead(IAsyncResult aAsyncResult) {
            // Drains everything GetReceivedData can give for this completion, passing each message
            // with the local and remote endpoints to the constructor's delegate. GetReceivedData
            // updates lContentLeft by reference, and the loop stops when it reaches 0 or on null.
            // With no delegate set, nothing is read and receiving is not re-armed.
            byte[] lContent;
            int lContentLeft = 0;

            SocketReceiver lReceiver = (SocketReceiver)aAsyncResult.AsyncState;

            // In the case we are a client(or a server if Backup Expert EndPoint is not defined)... then,
            // Executes the received delegate function on each byte array if we have a receiver.
            if( this.mByteArrayFromDelegate != null ) {
                int totalReceived = 0;
                do {
                    lContent = lReceiver.GetReceivedData(aAsyncResult, ref lContentLeft);
                    // Calls delegate function to forward message to Client which uses this library.
                    if (lContent == null) {
                        break;
                    }
                    totalReceived += lContent.Length;
                    this.mByteArrayFromDelegate(lContent, lReceiver.GetSocket().LocalEndPoint, lReceiver.GetSocket().RemoteEndPoint);
                }
                while (lContentLeft != 0);

                if (lReceiver.GetSocket().Connected)
                {
                    // Zero bytes on a still-connected socket queues the receiver in mServerList
                    // once. The timer is set for a single shot after 1000 ms only when this made
                    // the list hold one entry; later entries wait on that pending shot.
                    if (totalReceived <= 0) {//Nothing received!!! probably already reset, set timer
                        lock (mServerList) {
                            if (!mServerList.Contains(lReceiver)) {
                                mServerList.Add(lReceiver);
                                if (mServerList.Count <= 1 && mTimer != null)
                                    mTimer.Change(1000, System.Threading.Timeout.Infinite);
                            }
                        }
                    }
                    else
                        lReceiver.SetupReceiveDataCallback(lContentLeft);
                }
            }
        }
    }
}
