// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: a discovered service instance.
using System.Collections.Generic;
using System.Linq;

namespace MDNSServices
{
    public class MDNSServiceItem
    {
        public MDNSServiceItem(string fullName, string hostName, int interfaceIndex, int port, Dictionary<string, string> txt)
        {
            FullName = fullName;
            HostName = hostName;
            Port = port;
            TxtDictionary = txt ?? new Dictionary<string, string>();
            Addresses = new List<MDNSServiceItemLocation>();
        }

        public string FullName { get; private set; }
        public string HostName { get; internal set; }
        public int Port { get; internal set; }
        public Dictionary<string, string> TxtDictionary { get; internal set; }
        public List<MDNSServiceItemLocation> Addresses { get; private set; }

        public string HostNameWithoutDomain
        {
            get { return HostName == null ? null : HostName.Split('.')[0]; }
        }

        /// <summary>The TXT record as bytes (its entries, one a line).</summary>
        public byte[] TxtRecord
        {
            get { return System.Text.Encoding.UTF8.GetBytes(string.Join("\n", TxtArray)); }
        }

        public List<string> TxtArray
        {
            get { return TxtDictionary.Select(kv => kv.Key + "=" + kv.Value).ToList(); }
        }

        public string GetDictionaryValue(string key)
        {
            string v;
            return TxtDictionary.TryGetValue(key, out v) ? v : "";
        }

        public void AddOrUpdateAddress(MDNSServiceItemLocation location)
        {
            if (!Addresses.Any(a => a.Address.Equals(location.Address)))
                Addresses.Add(location);
        }
    }
}
