// Stand-in for the outside mDNS library: a service the server found by mDNS.
using System;
using System.Collections.Generic;

namespace NetDataLib
{
    [Serializable]
    public class MDNSServiceItemBase
    {
        public string fullName;
        public string hostName;
        public int port;
        public Dictionary<string, string> txtRecord;
        public List<string> ipList = new List<string>();
    }
}
