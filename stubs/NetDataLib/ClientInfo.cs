// Stand-in for NetDataLib (outside library): a client as registered at the simulator server, with
// a new unique id per instance, and what a voice station knows of a peer.
using System;

namespace NetDataLib
{
    [Serializable]
    public class ClientInfo
    {
        private string mClientId;
        private ClientType mClientType;
        public ConnectionStatus connectionStatus;
        public string ipAddress;
        public SoundData clientSoundInfo;
        public bool isLinkBox;
        public long timeForLastAlivePacket;

        public ClientInfo()
        {
            mClientId = Guid.NewGuid().ToString();
        }

        public ClientInfo(ClientType aClientType) : this()
        {
            mClientType = aClientType;
        }

        /// <summary>This station's own id, as link boxes name the station they serve: its given name.</summary>
        public static string GetOwnId()
        {
            return HostNameInfo.GetLocalNameGiven();
        }

        public string ClientId
        {
            get { return mClientId; }
        }

        public ClientType ClientType
        {
            get { return mClientType; }
        }
    }
}
