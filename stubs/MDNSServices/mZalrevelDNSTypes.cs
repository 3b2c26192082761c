// Stand-in for MDNSServices (the maker's mDNS/DNS-SD library) over the served Makaretu.Dns.Multicast: the service types. A member's DNS-SD type
// is its name with "_tcp_local_" read as "._tcp" (in the local domain); an empty first label
// is the maker's, "_zalrevel".
namespace MDNSServices
{
    public enum mZalrevelDNSTypes
    {
        _tcp_local_
    }

    internal static class ServiceTypes
    {
        /// <summary>"_x._tcp", "_x_tcp_local_" or "._tcp_local_" as a DNS-SD service type.</summary>
        public static string Normalize(string type)
        {
            string t = type.Replace("_tcp_local_", "._tcp").Replace("._tcp.local", "._tcp").Replace("..", ".");
            if (!t.Contains("._tcp"))
                t = t.Replace("_tcp", "._tcp");
            return t.StartsWith(".") ? "_zalrevel" + t : t;
        }
    }
}
