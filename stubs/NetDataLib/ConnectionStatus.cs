// Stand-in for NetDataLib (the maker's networking library): state of a peer connection.
namespace NetDataLib
{
    public enum ConnectionStatus { DISCONNECTED = 0, CONNECTING = 1, CONNECTED = 2 }
}
