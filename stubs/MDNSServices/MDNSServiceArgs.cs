// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: a service added or changed.
using System;

namespace MDNSServices
{
    public class MDNSServiceArgs : EventArgs
    {
        public MDNSServiceArgs(string name, MDNSServiceItem item)
        {
            Name = name;
            Item = item;
        }

        public string Name { get; private set; }
        public MDNSServiceItem Item { get; private set; }
    }
}
