// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: an address a service was found at.
using System.Net;

namespace MDNSServices
{
    public class MDNSServiceItemLocation
    {
        public MDNSServiceItemLocation(IPAddress address, string interfaceName)
        {
            Address = address;
            InterfaceName = interfaceName;
        }

        public IPAddress Address { get; private set; }
        public string InterfaceName { get; private set; }
        public System.Net.Sockets.AddressFamily AddressFamily { get { return Address.AddressFamily; } }

        public override string ToString() { return Address.ToString(); }
    }
}
