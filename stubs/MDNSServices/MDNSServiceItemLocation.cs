// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: an address a service was found at.
using System.Linq;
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

        /// <summary>The address, under the name the start-up wizard reads it by.</summary>
        public IPAddress IPAddress { get { return Address; } }

        /// <summary>The network interface the service was found on (null when no interface has that name).</summary>
        public System.Net.NetworkInformation.NetworkInterface NetworkInterface
        {
            get { return System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().FirstOrDefault(n => n.Name == InterfaceName); }
        }

        /// <summary>Index of that interface, -1 when it is not known.</summary>
        public int InterfaceIndex
        {
            get
            {
                var properties = NetworkInterface?.GetIPProperties().GetIPv4Properties();
                return properties != null ? properties.Index : -1;
            }
        }

        public override string ToString() { return Address.ToString(); }
    }
}
