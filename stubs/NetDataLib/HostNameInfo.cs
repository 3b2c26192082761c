// Stand-in for NetDataLib.HostNameInfo (outside library): the name this computer goes by on the
// network (in Bonjour announcements and alive data).
using System;

namespace NetDataLib
{
    public static class HostNameInfo
    {
        public static string GetLocalNameGiven()
        {
            return Environment.MachineName;
        }

        public static string GetBonjourAndAliveDataName()
        {
            return Environment.MachineName;
        }
    }
}
