// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: creates a discovery; it browses with Makaretu's
// ServiceDiscovery and gathers each instance's SRV, TXT and A records from the answers.
using System;
using System.Collections.Generic;
using System.Linq;
using Makaretu.Dns;

namespace MDNSServices
{
    public static class MDNSServiceFactory
    {
        public static IMDNSService CreateService(List<string> serviceTypes)
        {
            return new Discovery(serviceTypes.Select(ServiceTypes.Normalize).ToList());
        }

        class Discovery : IMDNSService
        {
            readonly ServiceDiscovery sd = new ServiceDiscovery();
            readonly List<string> types;
            readonly Dictionary<string, MDNSServiceItem> items = new Dictionary<string, MDNSServiceItem>();

            public event MDNSServiceHandler AddedService;
            public event MDNSServiceHandler ChangedService;
            public event MDNSServiceRemovedHandler RemovedService;
            public event Action<string> LogEvent;

            public Discovery(List<string> types)
            {
                this.types = types;
                sd.ServiceInstanceDiscovered += (s, e) => sd.Mdns.SendQuery(e.ServiceInstanceName, DnsClass.IN, DnsType.ANY);
                sd.ServiceInstanceShutdown += (s, e) => Removed(e.ServiceInstanceName.ToString());
                sd.Mdns.AnswerReceived += (s, e) => Answer(e.Message);
                foreach (string t in types)
                    sd.QueryServiceInstances(t);
            }

            public Dictionary<string, MDNSServiceItem> ServiceList
            {
                get { lock (items) return new Dictionary<string, MDNSServiceItem>(items); }
            }

            bool Wanted(string instance)
            {
                return types.Any(t => instance.EndsWith("." + t + ".local", StringComparison.OrdinalIgnoreCase));
            }

            void Answer(Message m)
            {
                var records = m.Answers.Concat(m.AdditionalRecords).ToList();
                foreach (var srv in records.OfType<SRVRecord>().Where(r => Wanted(r.Name.ToString())))
                {
                    string name = srv.Name.ToString();
                    MDNSServiceItem item;
                    bool added;
                    lock (items)
                    {
                        added = !items.TryGetValue(name, out item);
                        if (added)
                            items[name] = item = new MDNSServiceItem(name, srv.Target.ToString(), 0, srv.Port, null);
                        item.HostName = srv.Target.ToString();
                        item.Port = srv.Port;
                        foreach (var txt in records.OfType<TXTRecord>().Where(r => r.Name.ToString() == name))
                            item.TxtDictionary = txt.Strings.Select(x => x.Split(new[] { '=' }, 2))
                                .GroupBy(kv => kv[0]).ToDictionary(g => g.Key, g => g.Last().Length > 1 ? g.Last()[1] : "");
                        foreach (var a in records.OfType<AddressRecord>().Where(r => r.Name.ToString() == item.HostName))
                            item.AddOrUpdateAddress(new MDNSServiceItemLocation(a.Address, null));
                    }
                    if (LogEvent != null)
                        LogEvent("mDNS " + (added ? "added " : "changed ") + name);
                    var handler = added ? AddedService : ChangedService;
                    if (handler != null)
                        handler(this, new MDNSServiceArgs(name, item));
                }
            }

            void Removed(string name)
            {
                bool removed;
                lock (items)
                    removed = items.Remove(name);
                if (removed && RemovedService != null)
                    RemovedService(this, name);
            }

            public void Disconnect()
            {
                sd.Dispose();
            }
        }
    }
}
