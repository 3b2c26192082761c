// Stands in for mDNSServices' ServiceItem (older mDNS/Bonjour library, outside library): one
// discovered service instance: its short name, TXT record entries ("key=value") and addresses.
using System.Collections.Generic;
using System.Net;

namespace mDNSServices
{
    public class ServiceItem
    {
        private readonly List<IPAddress> addresses;

        public ServiceItem(string shortname, List<string> txtEntries, List<IPAddress> addresses)
        {
            this.shortname = shortname;
            getTXTArray = txtEntries ?? new List<string>();
            this.addresses = addresses ?? new List<IPAddress>();
        }

        public string shortname { get; }

        public List<string> getTXTArray { get; }

        public List<IPAddress> getAddresses()
        {
            return new List<IPAddress>(addresses);
        }
    }
}
