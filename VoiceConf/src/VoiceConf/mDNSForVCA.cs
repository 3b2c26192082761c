using MDNSServices;
using NetDataLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace VoiceConf
{
    /// <summary>
    /// Process-wide wrapper that publishes this station's VCA record set over Bonjour and discovers
    /// the other stations.
    /// </summary>
    public class mDNSForVCA : IDisposable
    {
        #region Singleton
        static mDNSForVCA mInstance;
        /// <summary>
        /// Singleton. Creates the only instance if not available 
        /// </summary>
        /// <returns></returns>
        public static mDNSForVCA get()
        {
            // Created on the first call. Every later call returns the same instance, even after
            // Dispose.
            if (mInstance == null)
            {
                mInstance = new mDNSForVCA();
            }

            return mInstance;
        }
        #endregion

        #region Fields
        mDNSPublisher publisher;
        IMDNSService discovery;
        bool isDisposed;
        Dictionary<string, string> lastPublishedRecords;
        #endregion

        #region Events

        public event Action<string> TraceAdded;    // if set, traces are published

        #endregion

        #region Methods
        void Trace(string msg)
        {
            if (TraceAdded != null)
                TraceAdded(msg); // broadcast trace message to listeners
        }
        #endregion

        #region Publishing service

        /// <summary>
        /// using object to lockObj access while changing local service data and publish its extensions
        /// </summary>
        object lockObj = new object();

        /// <summary>
        /// using object to lockObj access while updating the LocalService properties to publish (keep the same Publish thread)
        /// </summary>
        object updatedLockObj = new object();

        /// <summary>
        /// storeage of all local service data as an VCA Service Item to be extended and re-published
        /// </summary>
        VcaServiceItem _localService = new VcaServiceItem();


        /// <summary>
        /// Init the interaction layer with Bonjour for session service publishing and discovery
        /// </summary>
        private mDNSForVCA()
        {
            publisher = new mDNSPublisher(mZalrevelDNSTypes._tcp_local_, null, 80);

            // The host name goes out as the src record unless a caller replaces Sender.
            LocalService.Sender = Dns.GetHostName();
        }

        /// <summary>
        /// destroy publishing and discovery. To Be Called on Device Shut Down
        /// </summary>
        public void Dispose()
        {
            StopDiscovery();
            // StopDiscovery must run before the flag is set, because it returns early once
            // isDisposed is true.
            isDisposed = true;

            publisher.UnPublish();
        }
        /// <summary>
        /// activate publishing of the Record data for this session. 
        /// </summary>
        public void Init()
        {
            if (isDisposed)
                return;

            lock (lockObj)
            {
                // start publishing
                publisher.Publish();
            }
        }

        /// <summary>
        /// Update all local service data published for session discovery
        /// </summary>
        public void RefreshLocalService()
        {
            if (isDisposed)
                return;

            lock (lockObj)
            {
                // make temporary records data structure to hold all local data
                bool recordsChanged = true;
                // The first call always publishes, since lastPublishedRecords is still null.
                var localRecords = new Dictionary<string, string>(LocalService.Records);

                // check to see if publishing should be done due to local service data changes
                if (lastPublishedRecords != null)
                {
                    // Key/value pairs are compared in enumeration order, so equal content counts
                    // as equal only when both dictionaries list their keys in the same order.
                    recordsChanged = !lastPublishedRecords.SequenceEqual(localRecords);
                }

                if (recordsChanged) // republish for the changes to all connected sessions
                {
                    // clear and update publishing service data
                    publisher.ClearRecords();
                    publisher.SetRecords(localRecords);

                    // update basis for comparison
                    lastPublishedRecords = localRecords;
                }
            }
        }
        #endregion

        #region Discovery
        public string Id
        {
            get
            {
                if (publisher == null)
                    return "";

                return publisher.Id;
            }
        }

        public VcaServiceItem LocalService
        {
            get
            {
                return _localService;
            }
        }

        /// <summary>
        /// enable to enable/disable Bonjour (mdns) stack debug output to the trace log 
        /// </summary>
        public bool EnableLogging
        {
            get; 
            set;
        }

        /// <summary>
        /// event indicating underlying service items were added/removed/updated
        /// </summary>
        public event Action ServiceListUpdated;


        /// <summary>
        /// Discovery is active exactly while a discovery service object exists.
        /// </summary>
        public bool IsDiscovering
        {
            get { return discovery != null; }
            private set
            {
                if (isDisposed)
                    return;

                if (IsDiscovering == value)
                    return;

                if (value == true)
                {
                    StartDiscovery();
                }
                else
                {
                    StopDiscovery();
                }
            }
        }

        public bool StartDiscovery()
        {
            if (isDisposed)
                return false;

            // Returns false both when disposed and when already discovering. Only a fresh start
            // returns true.
            if (discovery != null)
                return false;

            var serviceTypes = new List<string>();
            // The enum name _tcp_local_ becomes ._tcp_local_ here.
            serviceTypes.Add(mZalrevelDNSTypes._tcp_local_.ToString().Replace("_tcp", "._tcp"));

            discovery = MDNSServiceFactory.CreateService(serviceTypes);

            // EnableLogging is read only at start. Changing it later has no effect until discovery
            // is restarted.
            if (EnableLogging == true)
            {
                discovery.LogEvent += (s) => ClientWarningManager.get().reportTrace(s);
            }

            discovery.AddedService += discovery_AddedService;
            discovery.ChangedService += discovery_ChangedService;
            discovery.RemovedService += discovery_RemovedService;

            return true;
        }



        public void StopDiscovery()
        {
            if (isDisposed)
                return;

            if (discovery == null)
                return;

            discovery.AddedService -= discovery_AddedService;
            discovery.ChangedService -= discovery_ChangedService;
            discovery.RemovedService -= discovery_RemovedService;

            // Handlers are detached first, so events raised while disconnecting do not reach
            // ServiceListUpdated.
            discovery.Disconnect();

            discovery = null;
        }

        /// <summary>
        /// Builds fresh items from the current discovery list on every read. Returns an empty map
        /// when disposed or not discovering.
        /// </summary>
        public Dictionary<string, VcaServiceItem> Services
        {
            get
            {
                var result = new Dictionary<string, VcaServiceItem>();
                if (isDisposed || discovery == null)
                    return result;
               
                Dictionary<string, MDNSServiceItem> serviceList = discovery.ServiceList;
                foreach (var x in serviceList)
                {
                    result[x.Key] = new VcaServiceItem(x.Value);
                }
                return result;
            }
        }

        /// <summary>
        /// All three discovery events collapse into one notification without details. Listeners
        /// must read Services to see what changed.
        /// </summary>
        private void discovery_RemovedService(object sender, string name)
        {
            if (ServiceListUpdated != null)
                ServiceListUpdated();
        }

        private void discovery_ChangedService(object sender, MDNSServiceArgs args)
        {
            if (ServiceListUpdated != null)
                ServiceListUpdated();
        }

        private void discovery_AddedService(object sender, MDNSServiceArgs args)
        {
            if (ServiceListUpdated != null)
                ServiceListUpdated();
        }
        #endregion
    }
}
