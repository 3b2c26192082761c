// Stand-in for NetDataLib (outside library): a client as registered at the simulator server,
// with a new unique id per instance.
using System;

namespace NetDataLib
{
    [Serializable]
    public class ClientInfo
    {
        private string mClientId;
        private ClientType mClientType;

        public ClientInfo(ClientType aClientType)
        {
            mClientId = Guid.NewGuid().ToString();
            mClientType = aClientType;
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
