// Stand-in for NetDataLib (outside library): state of a simulator server as reported by
// GetServerAliveData; mRev is the server's revision text, mARev its application version, mSender
// its host name, mIP its address, LinkBoxId the link box it runs behind ("" for none) and mSession
// the session it runs.
using System;

namespace NetDataLib
{
    [Serializable]
    public class AliveData
    {
        public string mRev = "";
        public string mARev;
        public string mSender = "";
        public string mIP = "";
        public string LinkBoxId = "";
        public int SimMan3GManikinType;
        public bool IsVirtualManikin;
        public AliveSessionData mSession = new AliveSessionData();
    }
}
