// Stand-in for NetDataLib.HostNameInfo (outside library): the name this computer goes by on the
// network (in Bonjour announcements, alive data and voice packets).
using System;

namespace NetDataLib
{
    public static class HostNameInfo
    {
        /// <summary>The name given to this station: NETDATALIB_LOCALNAME if set, else the machine name.</summary>
        public static string GetLocalNameGiven()
        {
            string given = Environment.GetEnvironmentVariable("NETDATALIB_LOCALNAME");
            return string.IsNullOrEmpty(given) ? Environment.MachineName : given;
        }

        public static string GetBonjourAndAliveDataName()
        {
            return GetLocalNameGiven();
        }
    }
}
