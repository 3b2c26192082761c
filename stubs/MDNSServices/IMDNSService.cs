// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: discovery of services of some types.
using System;
using System.Collections.Generic;

namespace MDNSServices
{
    public delegate void MDNSServiceHandler(object sender, MDNSServiceArgs args);
    public delegate void MDNSServiceRemovedHandler(object sender, string name);

    public interface IMDNSService
    {
        event MDNSServiceHandler AddedService;
        event MDNSServiceHandler ChangedService;
        event MDNSServiceRemovedHandler RemovedService;
        event Action<string> LogEvent;
        Dictionary<string, MDNSServiceItem> ServiceList { get; }
        void Disconnect();
    }
}
