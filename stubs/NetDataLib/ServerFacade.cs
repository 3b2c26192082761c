// Stand-in for NetDataLib (the maker's networking library): the sending side: transportation links and named
// send jobs.
using System;
using System.Collections.Generic;

namespace NetDataLib
{
    public class ServerFacade
    {
        static ServerFacade sThis;
        readonly Dictionary<string, DataTransmitJob> mJobs = new Dictionary<string, DataTransmitJob>();
        readonly Dictionary<string, ServiceData> mLinks = new Dictionary<string, ServiceData>();
        public bool mReadyToSend;

        public static ServerFacade sGet()
        {
            if (sThis == null)
                sThis = new ServerFacade();
            return sThis;
        }

        /// <summary>Registers the service offered on a link (address such as udp://host:port).</summary>
        public void AddTransportationLink(string aAddress, ServiceData aService)
        {
            lock (mLinks)
                mLinks[aAddress] = aService;
        }

        /// <summary>Adds a destination to the named job, creating the job when new.</summary>
        public DataTransmitJob AddSendJob(string aName, string aAddress, object aSender, object aReceiver, FormatterType aFormatter,
            bool aReliable, int aTimeout, bool aEncrypt, ServiceData aService, bool aIsLinkBox)
        {
            DataTransmitJob job;
            lock (mJobs)
            {
                if (!mJobs.TryGetValue(aName, out job))
                    mJobs[aName] = job = new DataTransmitJob(aName) { mIsLinkBox = aIsLinkBox };
            }
            job.AddDestination(new Uri(aAddress));
            return job;
        }

        public void DeleteFromSendJob(string aName, string aAddress)
        {
            DataTransmitJob job;
            lock (mJobs)
                mJobs.TryGetValue(aName, out job);
            if (job != null)
                job.RemoveDestination(new Uri(aAddress));
        }

        public void DeleteFromSendJob(string aName)
        {
            lock (mJobs)
            {
                DataTransmitJob job;
                if (mJobs.TryGetValue(aName, out job))
                {
                    job.Close();
                    mJobs.Remove(aName);
                }
            }
        }
    }
}
