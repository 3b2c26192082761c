// Stand-in for NetDataLib (outside library): state of a simulator server as reported by
// GetServerAliveData; mRev is the server's revision text, mSender its host name and mIP its
// address.
using System;

namespace NetDataLib
{
    [Serializable]
    public class AliveData
    {
        public string mRev = "";
        public string mSender = "";
        public string mIP = "";
        public int SimMan3GManikinType;
        public bool IsVirtualManikin;
    }
}
