// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: publishes this station's service instance, with its
// TXT records, through Makaretu's ServiceDiscovery, announced in the background.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Makaretu.Dns;

namespace MDNSServices
{
    public class mDNSPublisher
    {
        readonly string serviceType;
        readonly ushort port;
        readonly Dictionary<string, string> records = new Dictionary<string, string>();
        ServiceDiscovery sd;
        ServiceProfile profile;

        public mDNSPublisher(mZalrevelDNSTypes type, string name, int port)
        {
            serviceType = ServiceTypes.Normalize(type.ToString());
            this.port = (ushort)port;
            Id = string.IsNullOrEmpty(name) ? Dns.GetHostName() + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) : name;
        }

        /// <summary>The instance name published.</summary>
        public string Id { get; private set; }

        public void Publish()
        {
            lock (records)
            {
                if (sd == null)
                    sd = new ServiceDiscovery();
                Advertise();
            }
        }

        public void UnPublish()
        {
            lock (records)
            {
                if (sd == null)
                    return;
                if (profile != null)
                    sd.Unadvertise(profile);
                sd.Dispose();
                sd = null;
                profile = null;
            }
        }

        public void SetRecords(Dictionary<string, string> newRecords)
        {
            lock (records)
            {
                foreach (var kv in newRecords)
                    records[kv.Key] = kv.Value;
                if (sd != null)
                    Advertise();
            }
        }

        public void ClearRecords()
        {
            lock (records)
                records.Clear();
        }

        void Advertise()
        {
            if (profile != null)
                sd.Unadvertise(profile);
            profile = new ServiceProfile(Id, serviceType, port);
            foreach (var kv in records)
                profile.AddProperty(kv.Key, kv.Value);
            sd.Advertise(profile);
            // Announce waits between its repeats; like a registration with the system's service,
            // the caller is not held meanwhile.
            ServiceDiscovery announcer = sd;
            ServiceProfile announced = profile;
            Task.Run(() => announcer.Announce(announced));
        }
    }
}
