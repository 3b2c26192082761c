// Stand-in for MDNSServices' HandleService (the maker's mDNS library): the state of the system's Bonjour
// service. The discovery here runs in the program (Makaretu.Dns.Multicast), so no system service is needed:
// it counts as running, and installing or starting it has nothing to do.
using System;

namespace MDNSServices
{
    public static class HandleService
    {
        public enum ServiceStatus_t
        {
            Bonjour_NotInstalled,
            Bonjour_Stopped,
            Bonjour_Running,
        }

        public static ServiceStatus_t getStatus
        {
            get { return ServiceStatus_t.Bonjour_Running; }
        }

        public static void installService()
        {
        }

        /// <summary>Returns the error that kept the service from starting; null when it runs.</summary>
        public static Exception startService()
        {
            return null;
        }
    }
}
