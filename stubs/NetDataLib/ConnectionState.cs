// Stand-in for NetDataLib (the maker's networking library): state of an outgoing TCP connect.
using System.Net.Sockets;

namespace NetDataLib
{
    public class ConnectionState
    {
        public Socket socket;
        public string remoteIP;
    }
}
