// Stand-in for NetDataLib (outside library): receiving side of server data jobs. Keeps the
// receive jobs by name and hands packets given to ProcessReceivedPacket to every job while the
// content filter is open (not 1, the closed value).
using System.Collections.Generic;

namespace NetDataLib
{
    public class ClientFacade
    {
        private static readonly ClientFacade sInstance = new ClientFacade();
        private readonly Dictionary<string, DataTransmitJob> mReceiveJobs = new Dictionary<string, DataTransmitJob>();
        private uint mReceiveContentFilter = 1u;

        public static ClientFacade sGet()
        {
            return sInstance;
        }

        public uint ReceiveContentFilter
        {
            get { return mReceiveContentFilter; }
        }

        public void SetReceiveContentFilter(uint aFilter)
        {
            mReceiveContentFilter = aFilter;
        }

        public DataTransmitJob AddReceiveJob(string aUri, string aJobName, DataPacketDelegate aDataPacketDelegate, bool aReplace, FormatterType aFormatterType)
        {
            lock (mReceiveJobs)
            {
                DataTransmitJob job;
                if (mReceiveJobs.TryGetValue(aJobName, out job) && !aReplace)
                    return job;
                job = new DataTransmitJob { mJobName = aJobName, mUri = aUri, mDataPacketDelegate = aDataPacketDelegate, mFormatterType = aFormatterType };
                mReceiveJobs[aJobName] = job;
                return job;
            }
        }

        public void ProcessReceivedPacket(DataPacket aPacket, object aSender, object aLinkData)
        {
            if (aPacket == null || mReceiveContentFilter == 1u)
                return;
            List<DataTransmitJob> jobs;
            lock (mReceiveJobs)
            {
                jobs = new List<DataTransmitJob>(mReceiveJobs.Values);
            }
            foreach (DataTransmitJob job in jobs)
            {
                if (job.mDataPacketDelegate != null)
                    job.mDataPacketDelegate(aPacket);
            }
        }
    }
}
