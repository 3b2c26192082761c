// Stand-in for NetDataLib (the maker's networking library): a channel and its on-line status (1 = on line).
using System;

namespace NetDataLib
{
    [Serializable]
    public class ChannelStatus
    {
        public string mName;
        public byte mStatus;
    }
}
