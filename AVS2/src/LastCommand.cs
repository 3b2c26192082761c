/*
 * Holds one client command's details as public fields with neutral defaults (empty strings, false,
 * None, -1 license, empty Guid); LastCommandEnum names the command kind.
 */
using System;

namespace AVS2
{
    internal class LastCommand
    {
        public bool checkDiskSpace = false;
        public bool forceReconnect = false;
        public LastCommandEnum LastCommandEnum = LastCommandEnum.None;
        public string ID = "";
        public string host = "";
        public Guid Caller_id = default(Guid);
        public string command = "";
        public int license = -1;

        public string folder = "";
        public string fullname = "";
        public string filename = "";
    }
}
