// Stand-in for NetDataLib (outside library): state of a simulator server as reported by
// GetServerAliveData; mRev is the server's revision text.
using System;

namespace NetDataLib
{
    [Serializable]
    public class AliveData
    {
        public string mRev = "";
    }
}
