using NetParamLibCS;
using System;
using System.Diagnostics;
using NetClientLib;
using System.Globalization;

namespace ObsaVex
{
    /// <summary>
    /// Shares through server mirror parameters which process owns the training session, and
    /// converts times to the owner's local clock. There is one instance per process, reached
    /// through get().
    /// </summary>
    public class MasterManager
    {
        private static MasterManager instance;
        private int masterUtcOffset;
        private int localUtcOffset;
        public ParameterDocValue<string> masterClientDoc;      // masterId from utility server
        public ParameterDocValue<int> masterLocalTime;          // seconds since 1/1-1970 UTC+0
        public ParameterDocValue<string> masterTimeFormat;
        public ParameterDocValue<string> avs2ServerNameDoc;		//Server used for debrief.
        public ParameterDocValue<int> useDebriefingSystemDoc;	//Is a server used for debrief?
        public ParameterDocValue<int> isSimViewServerDoc;   // Set if AVS2 runs as server
        public ParameterDocValue<int> recordingEventDoc;
		public ParameterDocValue<string> avs2SessionID;			//The AVS2 session ID to be filled in by AVS2, so the session info can be sent when it chooses to after an exam.
		public event Action SessionEndedByOthers;


        public static MasterManager get()
        {
            if (instance == null)
            {
                instance = new MasterManager();
            }
            return instance;
        }

        private MasterManager()
        {
            masterClientDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_masterId", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            masterClientDoc.AddValueListener(masterIdChanged);
            masterLocalTime = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_masterLocalTime", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            masterLocalTime.AddValueListener(masterLocalTimeChanged);
            masterTimeFormat = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_masterTimeFormat", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            isSimViewServerDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_isAVS2Server", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            useDebriefingSystemDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_useAVS2Server", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            avs2ServerNameDoc = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_AVS2ServerName", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            recordingEventDoc = (ParameterDocValue<int>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS Video Recording Event", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
			avs2SessionID = (ParameterDocValue<string>)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter("UT", "SAPS_AVS2SessionID", ParameterType.PARAM_STRING_TYPE, SendBehavior.SEND_ONLY);
            // Until a master reports its time, the offset is this machine's own UTC offset, so
            // master times fall back to local time. Example: at UTC+2 the offset is 7200 seconds.
            TimeSpan diff = DateTime.Now - DateTime.UtcNow;
            this.localUtcOffset = (int)Math.Round(diff.TotalSeconds);
            masterUtcOffset = localUtcOffset;
        }

        // returns this UtilityController's masterId, identical to this UtilityController's clientId
        public static string getOwnMasterId()
        {
            // The process id lets two applications on the same machine have different ids.
            return Environment.MachineName + " " + Process.GetCurrentProcess().Id.ToString();
        }

        // if anybody calls this methods, any attached manager will be disconnected and its training stopped
        // use with caution!
        public void clearMasterId()
        {
            if (masterClientDoc != null)
            {
                masterClientDoc.paramValue = "";
            }
        }

        /// <summary>
        /// If this instance is used on this machine it will clear the masterId.
        /// The logic of this is that another session should be able to start 
        /// SimView without this station having knowledge. This instance of 
        /// MasterManager should therefore not be used afterwards.
        /// 
        /// Valid usecase is in SBS Quick WPF. When closing an aed session it 
        /// will open a SimView session. This old session needs to release
        /// SimView when it is done, but needs still to keep the internal
        /// link to SimView to get latest information about exam status. This 
        /// causes a cleanup scenario when they are run on the same machine.
        /// </summary>
        public void removeMeAsMasterManager()
        {
            if (masterClientDoc != null)
            {
                // Clears the id only when this process is the master, so a session owned by
                // another station keeps running.
                if (masterClientDoc.paramValue.Equals(getOwnMasterId()))
                {
                    masterClientDoc.paramValue = "";
                }
            }
        }

        public long getMastersNow()
        {
            // Whole seconds since 1970 UTC shifted by the master's offset. This is the master's
            // local wall clock, not a true UTC timestamp.
            return (long)Math.Round((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds) + masterUtcOffset;
        }

        public string getMastersNowAsString(bool forceSkipSeconds, bool forceUseSeconds)
        {
            string format = "HH:mm";
            if (masterTimeFormat != null && masterTimeFormat.paramValue.Length > 0)
            {
                // The check is case sensitive, so only a lowercase h selects the 12-hour clock.
                // "HH:mm:ss" stays 24-hour, and "h:mm:ss tt" gives "hh:mm:ss tt". forceUseSeconds
                // wins when both flags are set.
                if (masterTimeFormat.paramValue.Contains("h"))
                {
                    format = "hh:";
                }
                else
                {
                    format = "HH:";
                }
                format += "mm";
                if (forceUseSeconds || (!forceSkipSeconds && masterTimeFormat.paramValue.Contains("s")))
                {
                    format += ":ss";
                }
                if (masterTimeFormat.paramValue.Contains("t"))
                {
                    format += " tt";
                }
            }
            
            // UTC plus the offset gives the master's local time. The format has no zone, so the
            // UTC kind does not show.
            return (DateTime.UtcNow + TimeSpan.FromSeconds(masterUtcOffset)).ToString(format);
        }

        private void masterIdChanged(object sender, EventArgs args)
        {
            if ((masterClientDoc != null))
            {
                // The master publishes its long time pattern and its local wall clock in seconds
                // since 1970. Other clients derive their offset from these.
                if (masterClientDoc.paramValue.Equals(getOwnMasterId()))
                {
                    DateTimeFormatInfo dtfi = System.Globalization.DateTimeFormatInfo.CurrentInfo;
                    masterTimeFormat.paramValue = dtfi.LongTimePattern;
                    TimeSpan localElapsed = (DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
                    masterLocalTime.paramValue = (int)System.Math.Round(localElapsed.TotalSeconds);
                }
                else
                {
                    // getOwnMasterId always holds a space, so an empty id never matches it. Only
                    // non-master clients raise the event.
                    if (masterClientDoc.paramValue.Length == 0)
                    {
                        // lost master id; notify subscribers
                        if (SessionEndedByOthers != null)
                        {
                            SessionEndedByOthers();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Used by non-master clients; calculates the diff between UT servers local time and this client local time on report
        /// </summary>
        private void masterLocalTimeChanged(object sender, EventArgs args)
        {
            // Zero means no time has been reported. Running masterIdChanged again lets the master
            // publish its time again.
            if (masterLocalTime.paramValue == 0)
            {
                masterIdChanged(null, null);
                return;
            }
            TimeSpan utcElapsed = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            // This also absorbs any clock difference between the machines. Example: if the master
            // reports 3600 seconds more than this client's UTC seconds, the offset is 3600 and
            // getMastersNow matches the master's clock.
            masterUtcOffset = masterLocalTime.paramValue - (int)System.Math.Round(utcElapsed.TotalSeconds);
        }
    }

}
