// Stand-in for NetDataLib (outside library): the session part of a server's alive data: who started
// it (mMaster, "" when none runs), on which server, and the last physical check ("" when none).
using System;

namespace NetDataLib
{
    [Serializable]
    public class AliveSessionData
    {
        public string mMaster = "";
        public string mServer = "";
        public string mPhysCheck = "";
    }
}
