// Stand-in for the outside mDNS library: a service the server found by mDNS.
using System;

namespace NetDataLib
{
    [Serializable]
    public class MDNSServiceItemBase
    {
    }
}
