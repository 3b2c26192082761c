// Stands in for the outside NetClientLib's connection to the simulator server: INetClient over
// 005's SapsManikinProxy. Every call goes to the matching operation of ISapsManikinServiceBase.
// Mirrored parameters (ParameterMaker) are subscribed list by list; their new values go to the
// server with SetParameterValue, and the server's changes come back as DataPackets, by callback
// (duplex) or by polling GetCompressedParameterListUpdates. Received packets are buffered and
// applied, raising the parameters' listeners, when the program calls processBufferedData on its
// user-interface thread.
using NetDataLib;
using NetDataLib.Client;
using NetFileLib.Wcf.Client;
using NetParamLibCS;
using NetRpcLib;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Client;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace NetClientLib
{
    public class NetClient : INetClient
    {
        private static NetClient sDefault;

        /// <summary>Interval between two polls of the server in polling mode.</summary>
        private const int PollIntervalMs = 100;

        private readonly SapsManikinProxy mProxy = new SapsManikinProxy();
        private readonly object mLock = new object();
        private readonly Dictionary<string, List<Parameter>> mParameters = new Dictionary<string, List<Parameter>>();
        private readonly Dictionary<Parameter, Queue<string>> mSentValues = new Dictionary<Parameter, Queue<string>>();
        private readonly HashSet<string> mSubscribedLists = new HashSet<string>();
        private readonly Dictionary<string, IGenericUserControl> mComponents = new Dictionary<string, IGenericUserControl>();
        private List<DataPacket> mReceived = new List<DataPacket>();
        private List<DataPacket> mToProcess = new List<DataPacket>();

        private string mServerAddress = "";
        private string mServerHostName = "";
        private string mDataTarget = "";
        private FormatterType mFormatterType = FormatterType.BINARY;
        private bool mConnected;
        private Thread mPollThread;
        private volatile bool mPolling;
        private FileTransferClient.TransferProgressDelegate mTransferProgress;

        public static NetClient Default
        {
            get
            {
                if (sDefault == null)
                    sDefault = new NetClient();
                return sDefault;
            }
        }

        #region connection

        public bool startClient(string aServerMainTarget, string aServerDataTarget, ClientType aClientType, FormatterType aFormatterType, bool aUsePolling, bool aReconnecting, int aConnectionAttempts, string aCertificateName)
        {
            StopPolling();
            mProxy.usePolling = aUsePolling;
            mProxy.nrConnectionAttempts = aConnectionAttempts;
            if (mProxy.ConnectToServer(aServerMainTarget, aClientType) < 0)
            {
                mConnected = false;
                return false;
            }
            ExceptionHandlingClient.sGet().ReportNetworkConnected();
            mServerAddress = new Uri(aServerMainTarget).Host;
            mServerHostName = "";
            mDataTarget = aServerDataTarget ?? "";
            mFormatterType = aFormatterType;
            mConnected = true;
            if (mTransferProgress != null)
                mProxy.GetFileTransferClient().TransferProgress = mTransferProgress;
            addOldJobs();
            if (!mProxy.CanCallback)
            {
                mPolling = true;
                mPollThread = new Thread(Poll) { IsBackground = true, Name = "NetClient polling" };
                mPollThread.Start();
            }
            return true;
        }

        /// <summary>Drops the connection; the parameters stay and are subscribed again on the next start.</summary>
        public void stopClient()
        {
            StopPolling();
            mConnected = false;
            lock (mLock)
            {
                mSubscribedLists.Clear();
            }
            mProxy.DisconnectAll();
        }

        /// <summary>Leaves the server for good: the server forgets this client, the connection drops and does not reconnect.</summary>
        public void terminateClient()
        {
            mProxy.SetOnReconnectCallback(null);
            if (mConnected && mProxy.RegisteredClientInfo != null)
                mProxy.removeClient(mProxy.RegisteredClientInfo.ClientId);
            stopClient();
        }

        public bool IsConnected()
        {
            return mConnected && mProxy.IsConnected;
        }

        public bool isServerConnectionOk()
        {
            return mProxy.IsServerConnectionOk();
        }

        public void CancelServerConnectionCheck()
        {
            mProxy.CancelServerConnectionCheck();
        }

        public string getServerAddress()
        {
            return mServerAddress;
        }

        /// <summary>The server's host name as the name service gives it; its address when the name is not known.</summary>
        public string getServerHostName()
        {
            if (mServerHostName.Length == 0 && mServerAddress.Length > 0)
            {
                try
                {
                    mServerHostName = Dns.GetHostEntry(mServerAddress).HostName;
                }
                catch (Exception)
                {
                    return mServerAddress;
                }
            }
            return mServerHostName;
        }

        public AliveData GetServerAliveData()
        {
            return mProxy.GetServerAliveData();
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            return mProxy.getRegisteredClientInfos();
        }

        /// <summary>Subscribes again every parameter list and parameter made so far, e.g. after a reconnect.</summary>
        public void addOldJobs()
        {
            List<Parameter> all;
            lock (mLock)
            {
                mSubscribedLists.Clear();
                all = mParameters.Values.SelectMany(l => l).ToList();
            }
            foreach (Parameter p in all)
                Subscribe(p);
        }

        public void resendAllParameters()
        {
            List<string> lists;
            lock (mLock)
            {
                lists = mSubscribedLists.ToList();
            }
            foreach (string list in lists)
                mProxy.ResendJob(JobName(list));
        }

        public void AddComponent(string aName, IGenericUserControl aControl)
        {
            lock (mLock)
            {
                mComponents[aName] = aControl;
            }
        }

        public void SetOnReconnectCallback(SapsManikinProxy.OnReconnectDelegate onReconnect)
        {
            mProxy.SetOnReconnectCallback(onReconnect);
        }

        public void SetOnShutDownCallback(SapsManikinProxy.OnShutDownDelegate onShutDown)
        {
            mProxy.SetOnShutDownCallback(onShutDown);
        }

        public void SetModifyWindowPropertiesCallback(SapsManikinProxy.ModifyWindowPropertiesDelegate modifyWindowProperties)
        {
            mProxy.SetModifyWindowPropertiesCallback(modifyWindowProperties);
        }

        public void SetModifyWindowLayoutCallback(SapsManikinProxy.ModifyWindowLayoutDelegate modifyWindowLayout)
        {
            mProxy.SetModifyWindowLayoutCallback(modifyWindowLayout);
        }

        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            mProxy.SetServerTime(utcTime, localTime, bias, standardPeriod, daylightSavingPeriod);
        }

        /// <summary>The server's contract has no operation for its disk space: -1, "could not be read".</summary>
        public int GetAvailableDiskSpacePercentage(char drive)
        {
            return -1;
        }

        public MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS)
        {
            return mProxy.UpdateMDNSDiscovery(listenToMDNS);
        }

        public bool SetDebriefingSystem(string address, bool isAVS2Server)
        {
            return mProxy.SetDebriefingSystem(address, isAVS2Server);
        }

        public DebriefState SetDebriefingSystemVer2(string address, bool isAVS2Server)
        {
            if (!IsConnected())
                return null;
            return new DebriefState { isConnected = mProxy.SetDebriefingSystem(address, isAVS2Server) };
        }

        public bool ReleaseDebriefingSystem(string address)
        {
            return mProxy.ReleaseDebriefingSystem(address);
        }

        #endregion

        #region files

        public bool uploadFileAndWait(string localFileName, string remoteFileName)
        {
            return mProxy.UploadFileAndWait(localFileName, remoteFileName);
        }

        public bool downloadFileAndWait(string remoteFileName, string localFileName)
        {
            return mProxy.DownloadFileAndWait(remoteFileName, localFileName);
        }

        public void downloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data)
        {
            mProxy.DownloadFile(remoteFileName, localFileName, transferComplete, data);
        }

        public void SetTransferProgressCallback(FileTransferClient.TransferProgressDelegate progress)
        {
            mTransferProgress = progress;
            if (mConnected)
                mProxy.GetFileTransferClient().TransferProgress = progress;
        }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            return mProxy.getFilesInDirectory(path, recursive, filter);
        }

        #endregion

        #region session

        public void prepareForNewSession()
        {
            mProxy.prepareForNewSession();
        }

        public int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            return mProxy.startScenario(aScenarioName, aUserId, aProfileName, aClientMasterId);
        }

        /// <summary>A theme is started on the server like a scenario, for the session's user and master.</summary>
        public int switchTheme(string aThemeName)
        {
            return mProxy.startScenario(aThemeName, "", "", "");
        }

        public void restartScenario(string aUserId, string aClientMasterId)
        {
            mProxy.restartScenario(aUserId, aClientMasterId);
        }

        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            mProxy.startPatient(aPatientName, aProfileName, aClientMasterId);
        }

        public void restartPatient(string aClientMasterId)
        {
            mProxy.restartPatient(aClientMasterId);
        }

        public void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime)
        {
            mProxy.restartDebrief(aScenarioName, aUserId, aProfileName, aClientMasterId, restartTime);
        }

        public int getSimulationID()
        {
            return mProxy.getSimulationID();
        }

        public ExecutionMode getExecutionMode()
        {
            return mProxy.getExecutionMode();
        }

        public bool isBleedingSession()
        {
            return mProxy.isBleedingSession();
        }

        public PatientDescription[] getPatients()
        {
            return mProxy.getPatients();
        }

        /// <summary>The server's contract has no operation that writes the current states to a file: empty, none made.</summary>
        public string CreateScenarioFileFromCurrentStates()
        {
            return "";
        }

        #endregion

        #region events and log

        public void eventOccurred(EventValue eventWithValues)
        {
            mProxy.eventOccurred(eventWithValues);
        }

        public void drugEventOccurred(UnifiedDrugAdministration drugEvent)
        {
            mProxy.drugEventOccurred(drugEvent);
        }

        public void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            mProxy.compositeEventOccurred(compositeEventId, eventsWithValues);
        }

        public void logComment(string comment, LogArgument[] arguments)
        {
            mProxy.logComment(comment, arguments);
        }

        public void registerSessionBookmark()
        {
            mProxy.registerSessionBookmark();
        }

        public void setReporterName(string aReporterName)
        {
            mProxy.setReporterName(aReporterName);
        }

        public ProbableEvent[] getProbableEvents()
        {
            return mProxy.getProbableEvents();
        }

        #endregion

        #region drugs

        public DrugAdminInfo[] getDrugAdminInfo()
        {
            return mProxy.getDrugAdminInfo();
        }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            return mProxy.administerDrug(drugAdmin);
        }

        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            return mProxy.changeDrugAdministration(indexKey, newRate, newCapTotal, putOnHold);
        }

        public bool endDrugAdministration(int indexKey)
        {
            return mProxy.endDrugAdministration(indexKey);
        }

        public InfusionInfo[] getActiveInfusions()
        {
            return mProxy.getActiveInfusions();
        }

        public NebulizerInfo[] getActiveNebulizers()
        {
            return mProxy.getActiveNebulizers();
        }

        public DermalInfo[] getActiveDermals()
        {
            return mProxy.getActiveDermals();
        }

        public PendingRFID getCurrentRFIDTag()
        {
            return mProxy.getCurrentRFIDTag();
        }

        #endregion

        #region trends and handlers

        public int addTrendFromClient(string trendNameFullPath)
        {
            return mProxy.addTrendFromClient(trendNameFullPath);
        }

        public void startTrend(int trendID)
        {
            mProxy.startTrend(trendID);
        }

        public void stopTrend(int trendID)
        {
            mProxy.stopTrend(trendID);
        }

        public void pauseTrend(int trendID)
        {
            mProxy.pauseTrend(trendID);
        }

        public void resumeTrend(int trendID)
        {
            mProxy.resumeTrend(trendID);
        }

        public void restartTrend(int trendID)
        {
            mProxy.restartTrend(trendID);
        }

        public void pauseAllTrends()
        {
            mProxy.pauseAllTrends();
        }

        public void resumeAllTrends()
        {
            mProxy.resumeAllTrends();
        }

        public bool isTrendRunning(int trendID)
        {
            return mProxy.isTrendRunning(trendID);
        }

        public int getTrendLength(int trendID)
        {
            return mProxy.getTrendLength(trendID);
        }

        public int getTrendPlayedLength(int trendID)
        {
            return mProxy.getTrendPlayedLength(trendID);
        }

        public NamedId[] getRunningTrends()
        {
            return mProxy.getRunningTrends();
        }

        public void startHandler(string handlerName)
        {
            mProxy.startHandler(handlerName);
        }

        public void stopHandler(int handlerId)
        {
            mProxy.stopHandler(handlerId);
        }

        public NamedId[] getRunningHandlers()
        {
            return mProxy.getRunningHandlers();
        }

        #endregion

        #region media, lab, model

        public void addMediaAction(MediaAction mediaAction, MediaAction.MediaType type)
        {
            mProxy.addMediaAction(mediaAction, type);
        }

        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            return mProxy.getMedia(type);
        }

        public MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            return mProxy.getMediaDelayed(type);
        }

        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            mProxy.orderVenousBloodTest(panels, individualLabs);
        }

        public string[] getLabReport(string reportType)
        {
            return mProxy.getLabReport(reportType);
        }

        public bool removeUnprocessedLabReport(string reportId)
        {
            return mProxy.removeUnprocessedLabReport(reportId);
        }

        public ModelControlVariable[] getModelControlVariables()
        {
            return mProxy.getModelControlVariables();
        }

        public int easyGetInt(string aId, string aLocation)
        {
            return mProxy.easyGetInt(aId, aLocation);
        }

        public string[] GetUserDefinedVariables()
        {
            return mProxy.GetUserDefinedVariables();
        }

        public int SetUserDefinedVariableValue(string name, string value)
        {
            return mProxy.SetUserDefinedVariableValue(name, value);
        }

        public int SetUserDefinedVariableSubscription(string name, bool subscribe)
        {
            return mProxy.SetUserDefinedVariableSubscription(name, subscribe);
        }

        #endregion

        #region mirrored parameters

        /// <summary>
        /// The parameter of the given class for a list entry: the one made before, or a new one,
        /// subscribed at the server when connected. A plain Parameter is any one made before.
        /// </summary>
        internal Parameter Mirror(Type type, string listName, string name, ParameterType parameterType, SendBehavior behavior)
        {
            string key = ParameterId(listName, name);
            Parameter p;
            lock (mLock)
            {
                List<Parameter> made;
                if (!mParameters.TryGetValue(key, out made))
                    mParameters[key] = made = new List<Parameter>();
                p = made.FirstOrDefault(m => m.GetType() == type || (type == typeof(Parameter) && made.Count > 0));
                if (p != null)
                    return p;
                p = ParameterRequest.Make(type, listName, name, parameterType, behavior);
                p.Publish = Publish;
                made.Add(p);
                mSentValues[p] = new Queue<string>();
            }
            if (mConnected)
                Subscribe(p);
            return p;
        }

        private static string ParameterId(string listName, string name)
        {
            return listName + "/" + name;
        }

        /// <summary>One receive job per parameter list; the server keeps it per client.</summary>
        private static string JobName(string listName)
        {
            return listName;
        }

        private void Subscribe(Parameter p)
        {
            bool newList;
            lock (mLock)
            {
                newList = mSubscribedLists.Add(p.ListName);
            }
            if (newList)
            {
                if (mProxy.CanCallback)
                    mProxy.AddSubscription(mDataTarget, mFormatterType, true, 0, JobName(p.ListName), p.ListName, Received);
                else
                    mProxy.AddSubscription(mDataTarget, (int)mFormatterType, true, 0, JobName(p.ListName), p.ListName);
            }
            VariantData[] current = mProxy.AddParameterToSubscription(p.ListName, p.Name, (int)p.Type, (int)p.Behavior);
            if (current != null && current.Length > 0)
            {
                string value = Text(current[0]);
                if (!string.IsNullOrEmpty(value))
                    p.SetFromServer(value);
            }
            // a model variable's range, when the server has one, follows its value
            ParameterVariable<double> variable = p as ParameterVariable<double>;
            if (variable != null && current != null && current.Length == 3)
            {
                variable.MinRange = double.Parse(Text(current[1]), CultureInfo.InvariantCulture);
                variable.MaxRange = double.Parse(Text(current[2]), CultureInfo.InvariantCulture);
            }
        }

        private static string Text(VariantData data)
        {
            return data.mValueBytes != null ? DataSerialization.DefaultEncoding.GetString(data.mValueBytes) : data.mValue;
        }

        private void Publish(Parameter p)
        {
            if (!mConnected)
                return;
            string value = p.WireValue;
            lock (mLock)
            {
                mSentValues[p].Enqueue(value);
            }
            if (mProxy.SetParameterValue(ParameterId(p.ListName, p.Name), (int)p.Type, value) < 0)
            {
                lock (mLock)
                {
                    mSentValues[p].Clear();
                }
            }
        }

        private long Received(DataPacket packet)
        {
            lock (mLock)
            {
                mReceived.Add(packet);
            }
            return 0;
        }

        private void Poll()
        {
            while (mPolling)
            {
                CompressedDataPacket[] packets = mProxy.GetCompressedParameterListUpdates();
                if (packets != null)
                {
                    foreach (CompressedDataPacket packet in packets)
                        Received(packet.GetDataPacket(false, null));
                }
                Thread.Sleep(PollIntervalMs);
            }
        }

        private void StopPolling()
        {
            mPolling = false;
            if (mPollThread != null && mPollThread != Thread.CurrentThread)
                mPollThread.Join();
            mPollThread = null;
        }

        /// <summary>Takes the packets received so far for the next processBufferedData.</summary>
        public void preProcessBufferedData(object sender, EventArgs e)
        {
            lock (mLock)
            {
                mToProcess.AddRange(mReceived);
                mReceived = new List<DataPacket>();
            }
        }

        public void processBufferedData(object sender, EventArgs e)
        {
            processBufferedData();
        }

        /// <summary>
        /// Applies the server's new values to the mirrored parameters, raising their listeners on
        /// the calling thread. A value this client sent itself comes back once and is skipped;
        /// another value means the server has moved on, so the echoes still awaited are dropped
        /// (one that arrives after it is taken as the server's value).
        /// </summary>
        public void processBufferedData()
        {
            preProcessBufferedData(this, EventArgs.Empty);
            List<DataPacket> packets;
            lock (mLock)
            {
                packets = mToProcess;
                mToProcess = new List<DataPacket>();
            }
            foreach (DataPacket packet in packets)
            {
                for (int i = 0; i < packet.mParameterNames.Length && i < packet.mValues.Length; i++)
                {
                    string value = packet.mValues[i];
                    List<Parameter> targets = new List<Parameter>();
                    lock (mLock)
                    {
                        List<Parameter> made;
                        if (!mParameters.TryGetValue(ParameterId(packet.mParameterListName, packet.mParameterNames[i]), out made))
                            continue;
                        foreach (Parameter p in made)
                        {
                            Queue<string> sent = mSentValues[p];
                            if (sent.Contains(value))
                            {
                                while (sent.Dequeue() != value) { }
                                continue;
                            }
                            sent.Clear();
                            targets.Add(p);
                        }
                    }
                    foreach (Parameter p in targets)
                        p.SetFromServer(value);
                }
            }
        }

        #endregion
    }
}
