// Stand-in for NetDataLib (the maker's networking library): what a voice station knows of a peer.
namespace NetDataLib
{
    public class ClientInfo
    {
        public ConnectionStatus connectionStatus;
        public string ipAddress;
        public SoundData clientSoundInfo;
        public bool isLinkBox;
        public long timeForLastAlivePacket;
    }
}
