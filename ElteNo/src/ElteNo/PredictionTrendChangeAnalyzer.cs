/*
 * Watches the server's running trends and raises NeedAttention when trends appear, when a tracked
 * trend with played length 0 or a changed running state is seen, or when a vanished trend was not
 * at its stored length. It also raises NeedAttention on every prediction change event. get creates
 * the single instance and needs the event hub service on its first call. Setup must run next to
 * obtain the net client and subscribe to two server-mirrored string parameters.
 */
using ElteNoWPF;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using System;
using System.Collections;

namespace ElteNo
{
    public class PredictionTrendChangeAnalyzer : INeedAttentionInterface
    {
        /// <summary>
        /// Resolved once from the session manager when the type is first used.
        /// </summary>
        private static string ParameterListName = ObsaVex.SessionManager.GetApplicationParameterListName("CL");
        private readonly LleapEventHubHandlerService _lleapEventHubHandlerService;

        private static PredictionTrendChangeAnalyzer mInstance = null;
        bool running = false;
        private ParameterDocEvent docEventTrendStatusChanged = null;
        private ParameterDocEvent docEventParameterPredictionChanged = null;

        INetClient ncm = null;

        /// <summary>
        /// Holds one trend object for each server trend seen in the last reconcile.
        /// </summary>
        ArrayList trendList = null;

        private PredictionTrendChangeAnalyzer(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            this._lleapEventHubHandlerService = lleapEventHubHandlerService;

            // Init internals
            trendList = new System.Collections.ArrayList();
        }

        public static PredictionTrendChangeAnalyzer get(LleapEventHubHandlerService lleapEventHubHandlerService = null)
        {
            // Only the first call needs the service; later calls ignore the argument and return
            // the existing instance.
            if (PredictionTrendChangeAnalyzer.mInstance == null && 
                lleapEventHubHandlerService == null)
            {
                throw new Exception("You have to provide a LleapEventHubHandlerService on first call");
            }

            if (PredictionTrendChangeAnalyzer.mInstance == null)
                PredictionTrendChangeAnalyzer.mInstance = new PredictionTrendChangeAnalyzer(lleapEventHubHandlerService);
            return PredictionTrendChangeAnalyzer.mInstance;
        }

        public void Setup()
        {
            ParameterMaker pm = ParameterMaker.sGet();
            // ncm is assigned only here, so IsConnected and every trend query need Setup to have
            // run first.
            ncm = NetClientManager.sGet();

            docEventTrendStatusChanged = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Trend Status Changed", ParameterType.STRING);
            docEventTrendStatusChanged.AddEventListener(trendStatusChangedEvent);
            docEventParameterPredictionChanged = (ParameterDocEvent)pm.createServerMirrorParameter(ParameterListName, "Parameter Prediction Need Attention", ParameterType.STRING);
            docEventParameterPredictionChanged.AddEventListener(parameterPredictionChangedEvent);
        }

        public void StartAnalyzing()
        {
            this.running = true;
        }

        public void StopAnalyzing()
        {
            this.running = false;
        }

        public void trendStatusChangedEvent(Object source, EventArgs e)
        {
            fillTrendList();
        }

        public void parameterPredictionChangedEvent(Object source, EventArgs e)
        {
            setNeedAttention();
        }

        private void fillTrendList()
        {
            Hashtable trendMapping = new Hashtable();

            // Without a connection the server list stays empty, so every tracked trend below is
            // treated as gone.
            NamedId[] trendData = new NamedId[0];
            if (IsConnected)
            {
                trendData = getRunningTrends();
            }
            else
            {
                ClientWarningManager.get().reportTrace("Unable to call trendHandlerController.fillTrendList() because a connection to the server was not obtained yet");
            }



            for (int i = 0; i < trendData.Length; i++)
            {
                // Maps each trend id to its position in trendData; a duplicate id would make Add
                // throw.
                trendMapping.Add(trendData[i].id, i);
            }

            ArrayList trendsToBeRemoved = new System.Collections.ArrayList();

            foreach (trend tempTrend in trendList)
            {
                int index = tempTrend.getTrendID();
                if (trendMapping.Contains(index))
                {
                    // Removing matched ids means only new trends are left in the map after this
                    // loop.
                    trendMapping.Remove(index);

                    // Get some info
                    int playedLength = getTrendPlayedLength(index);
                    bool isRunning = isTrendRunning(index);

                    // Check for changes
                    if (playedLength == 0)
                    {
                        // A tracked trend reporting played length 0 raises attention every time
                        // this runs.
                        setNeedAttention();
                    }
                    tempTrend.setPlayedLength(playedLength);
                    if (tempTrend.isRunning() != isRunning)
                    {
                        setNeedAttention();
                    }
                    tempTrend.setStatus(isRunning);
                }
                else
                {
                    //check if trend has just ended!
                    int currentPlayedLength = getTrendPlayedLength(tempTrend.getTrendID());
                    // Any difference from the stored length counts as a change. For example, with
                    // a stored length of 60, a played length of 45 raises attention and 60 does
                    // not.
                    if (currentPlayedLength < tempTrend.getLength() || currentPlayedLength > tempTrend.getLength())
                    {
                        setNeedAttention();
                    }
                    // Trends are collected here and removed after the loop, because an ArrayList
                    // can't be changed while foreach is enumerating it.
                    trendsToBeRemoved.Add(tempTrend);

                }
            }

            foreach (trend obj in trendsToBeRemoved)
            {
                if (trendList.Contains(obj))
                {
                    trendList.Remove(obj);
                }
            }

            // Anything left will be new trends
            foreach (int newTrendId in trendMapping.Keys)
            {
                // trendMapping gives the id's position in trendData, which is where the display
                // name is read from.
                trend tempTrend = new trend(trendData[(int)trendMapping[newTrendId]].displayName, newTrendId, getTrendLength(newTrendId), getTrendPlayedLength(newTrendId), isTrendRunning(newTrendId), null, _lleapEventHubHandlerService);
                trendList.Add(tempTrend);
            }

            // Attention is raised once for all new trends together, not once per trend.
            if (trendMapping.Count > 0)
            {
                setNeedAttention();
            }
        }

        public bool IsConnected
        {
            get { return ncm.IsConnected(); }
        }

        private bool isTrendRunning(int trendID)
        {
            return ncm.isTrendRunning(trendID);
        }

        private int getTrendLength(int trendID)
        {
            return ncm.getTrendLength(trendID);
        }

        private int getTrendPlayedLength(int trendID)
        {
            return ncm.getTrendPlayedLength(trendID);
        }

        private NamedId[] getRunningTrends()
        {
            return ncm.getRunningTrends();
        }


        #region INeedAttentionInterface Members

        public event ElteNoWPF.NeedAttentionHandler NeedAttention;
        public void setNeedAttention()
        {
            NeedAttentionArgs e = new NeedAttentionArgs();
            // SetPropertyEvenIfSelected is false for every attention raised here.
            e.SetPropertyEvenIfSelected = false;

            // Copy to a temporary variable to be thread-safe.
            NeedAttentionHandler needAttention = NeedAttention;
            // The handler was copied into a local first, so a listener removed between the check
            // and the call can't leave a null delegate to invoke.
            if (needAttention != null)
                needAttention(this, e);
        }
        #endregion
    }
}
