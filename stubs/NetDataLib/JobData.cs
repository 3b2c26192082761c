// Stand-in for NetDataLib (the maker's networking library): counters of a transmit job.
namespace NetDataLib
{
    public class JobData
    {
        public string mName;
        public long mJobsTotalCounter;
        public long mSendTotalCounter;
        public long mReceiveTotalCounter;
    }
}
