// Simulator server stand-in: the manikin service of 005's contract (ISapsManikinService). It keeps
// in memory what the clients send - registered clients, parameter lists and values, the session,
// the session log (events, comments, bookmarks, drug events), drug administrations, trends,
// handlers, media, user-defined variables - and answers from that. It runs the session's clock
// and serves the content of SimulatorData.xml beside it (drugs, patient cases, lab reports,
// parameters it holds from the start). Parameter changes reach the other clients by callback
// (net.tcp) or through the per-client queue that GetParameterListUpdates drains (polling).
using NetCommonLib;
using NetDataLib;
using NetRpcLib;
using NetRpcLib.Wcf;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SimulatorServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ManikinService : ISapsManikinService
    {
        /// <summary>A client as registered, with its parameter lists and the changes it has not fetched yet.</summary>
        private class Client
        {
            public ClientInfo Info;
            public ISapsClientCallback Callback;
            public readonly Dictionary<string, string> Jobs = new Dictionary<string, string>(); // job name -> list
            public readonly Dictionary<string, Dictionary<string, string>> Pending = new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>One line of the session log.</summary>
        public class LogEntry
        {
            public int Id;
            public DateTime Time;
            public string Kind;
            public string Text;
            public string Reporter;
            public string[] Values;
        }

        private class Trend
        {
            public string Name;
            public bool Running;
            public bool Paused;
            public DateTime StartedAt;
            public TimeSpan Played;
        }

        private readonly object mLock = new object();
        private readonly FileTransferService mFiles;
        private readonly Dictionary<string, Client> mClients = new Dictionary<string, Client>();
        private readonly Dictionary<string, Dictionary<string, string>> mLists = new Dictionary<string, Dictionary<string, string>>();
        private readonly List<LogEntry> mLog = new List<LogEntry>();
        private readonly HashSet<string> mEventDocs = new HashSet<string>(); // "list/name" of the docs asked for as event docs
        private readonly Dictionary<int, DrugAdministration> mDrugs = new Dictionary<int, DrugAdministration>();
        private readonly HashSet<int> mDrugsOnHold = new HashSet<int>();
        private readonly Dictionary<int, double> mInfused = new Dictionary<int, double>(); // indexKey -> rate times the seconds it has run
        private readonly Dictionary<int, Trend> mTrends = new Dictionary<int, Trend>();
        private readonly Dictionary<int, string> mHandlers = new Dictionary<int, string>();
        private readonly Dictionary<MediaAction.MediaType, List<MediaAction>> mMedia = new Dictionary<MediaAction.MediaType, List<MediaAction>>();
        private readonly Dictionary<string, string> mUserDefinedVariables = new Dictionary<string, string>();
        private readonly HashSet<string> mSubscribedVariables = new HashSet<string>();
        private readonly Dictionary<string, string> mServerValues = new Dictionary<string, string>(); // name -> what the server set, for lists that take the name later
        private readonly Dictionary<string, double[]> mRanges = new Dictionary<string, double[]>(); // "list/name" -> min, max
        private readonly DrugAdminInfo[] mDrugInfos;
        private readonly PatientDescription[] mPatients;
        private readonly XElement[] mLabReports;
        private readonly Timer mClock;
        private bool mStarted;
        private bool mPaused;
        private int mSeconds;
        private readonly List<BaseboardPacket> mBaseboardPackets = new List<BaseboardPacket>();
        private int mNextId = 1;
        private int mSimulationId;
        private ExecutionMode mExecutionMode = ExecutionMode.UNKNOWN;
        private string mSessionName = "";
        private string mReporterName = "";
        private string mReportingRole = "";
        private string mDebriefingSystem = "";
        private string mMonitorLayout = "";
        private uint mBaseboardState;
        private EcgAction mEcg;
        private TimeSpan mClockOffset = TimeSpan.Zero;

        private const string TrendStatusChanged = "Trend Status Changed";
        private const string InfusionsUpdated = "SAPS_activeInfusionsUpdated";
        private const string NebulizersUpdated = "SAPS_activeNebulizersUpdated";
        private const string DermalsUpdated = "SAPS_activeDermalsUpdated";

        public ManikinService(FileTransferService files)
        {
            mFiles = files;
            XElement data = XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SimulatorData.xml"));
            mDrugInfos = data.Elements("Drug").Select(Read<DrugAdminInfo>).ToArray();
            mPatients = data.Elements("Patient").Select(Read<PatientDescription>).ToArray();
            mLabReports = data.Elements("LabReport").ToArray();
            foreach (XElement p in data.Elements("Parameter"))
            {
                List((string)p.Attribute("list"))[(string)p.Attribute("name")] = (string)p.Attribute("value");
                if (p.Attribute("min") != null)
                    mRanges[(string)p.Attribute("list") + "/" + (string)p.Attribute("name")] = new[] { (double)p.Attribute("min"), (double)p.Attribute("max") };
            }
            mClock = new Timer(Tick, null, 1000, 1000);
        }

        /// <summary>The session log as kept since the last prepareForNewSession.</summary>
        public LogEntry[] SessionLog
        {
            get { lock (mLock) { return mLog.ToArray(); } }
        }

        #region clients and connection

        public bool IsServerConnectionOk()
        {
            return true;
        }

        /// <summary>This server's revision, name and address; it drives no manikin hardware, so its manikin is virtual.</summary>
        public AliveData GetServerAliveData()
        {
            string ip = "";
            OperationContext context = OperationContext.Current;
            if (context != null)
                ip = context.EndpointDispatcher.EndpointAddress.Uri.Host;
            return new AliveData { mRev = typeof(ManikinService).Assembly.GetName().Version.ToString(), mSender = Dns.GetHostName(), mIP = ip, IsVirtualManikin = true };
        }

        public void registerClientInfo(ClientInfo clientInfo)
        {
            ISapsClientCallback callback = null;
            OperationContext context = OperationContext.Current;
            if (context != null && context.EndpointDispatcher.ContractName == "SapsManikinService")
                callback = context.GetCallbackChannel<ISapsClientCallback>();
            lock (mLock)
            {
                mClients[clientInfo.ClientId] = new Client { Info = clientInfo, Callback = callback };
            }
        }

        public void removeClient(string clientId)
        {
            lock (mLock)
            {
                mClients.Remove(clientId);
            }
        }

        public ClientInfo[] getRegisteredClientInfos()
        {
            lock (mLock)
            {
                return mClients.Values.Select(c => c.Info).ToArray();
            }
        }

        public void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod)
        {
            lock (mLock)
            {
                mClockOffset = localTime - DateTime.Now;
            }
        }

        public string GetServerTime()
        {
            lock (mLock)
            {
                return (DateTime.Now + mClockOffset).ToString("s", CultureInfo.InvariantCulture);
            }
        }

        public MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS)
        {
            return new MDNSServiceItemBase[0];
        }

        public string GetBestIP(string[] list)
        {
            return list == null ? "" : list.FirstOrDefault() ?? "";
        }

        public bool SetDebriefingSystem(string address, bool isAVS2Server)
        {
            lock (mLock)
            {
                mDebriefingSystem = address ?? "";
            }
            return true;
        }

        public bool ReleaseDebriefingSystem(string address)
        {
            lock (mLock)
            {
                if (string.IsNullOrEmpty(address) || address == mDebriefingSystem)
                    mDebriefingSystem = "";
            }
            return true;
        }

        public void ModifyWindowProperties(string aClientId, string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected)
        {
            foreach (ISapsClientCallback callback in Callbacks(aClientId))
                Notify(callback, c => c.ModifyWindowPropertiesCallback(aWindowId, aVisible, aFloating, aActive, aEnabled, aSelected));
        }

        public void ModifyWindowLayout(string aClientId, string aWindowLayoutXmlFile)
        {
            foreach (ISapsClientCallback callback in Callbacks(aClientId))
                Notify(callback, c => c.ModifyWindowLayoutCallback(aWindowLayoutXmlFile));
        }

        public long SetException(ExceptionData aException)
        {
            return AddLog("exception", Convert.ToString(aException), null);
        }

        #endregion

        #region parameters

        public int AddSubscription(string aClientId, string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName)
        {
            lock (mLock)
            {
                Client client;
                if (!mClients.TryGetValue(aClientId, out client))
                    return -1;
                client.Jobs[aJobName] = aParameterListName;
                List(aParameterListName);
                return 0;
            }
        }

        public int RemoveSubscription(string aJobName, string aListeningUri)
        {
            lock (mLock)
            {
                foreach (Client client in mClients.Values)
                    client.Jobs.Remove(aJobName);
            }
            return 0;
        }

        public ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            lock (mLock)
            {
                return List(aParameterListName).Values.Skip(start).Take(count)
                    .Select(v => new ParameterListEntry { mData = Variant(v) }).ToArray();
            }
        }

        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior)
        {
            lock (mLock)
            {
                Dictionary<string, string> list = List(aParameterListName);
                string value;
                if (!list.TryGetValue(aParameterName, out value))
                    list[aParameterName] = value = mServerValues.TryGetValue(aParameterName, out value) ? value : "";
                // 19, 25, 30: the doc kinds of the client's parameter types (DOC, DocEventBool, DocEvent)
                if (aParameterType == 19 || aParameterType == 25 || aParameterType == 30)
                    mEventDocs.Add(aParameterListName + "/" + aParameterName);
                // a model variable's range follows its value
                double[] range;
                if (mRanges.TryGetValue(aParameterListName + "/" + aParameterName, out range))
                    return new[] { Variant(value), Variant(range[0].ToString(CultureInfo.InvariantCulture)), Variant(range[1].ToString(CultureInfo.InvariantCulture)) };
                return new[] { Variant(value) };
            }
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            return Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(Value(aParameterName) ?? ""));
        }

        public int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue)
        {
            string value = DataSerialization.DefaultEncoding.GetString(Convert.FromBase64String(aParameterValue ?? ""));
            string listName, name;
            Split(aParameterId, out listName, out name);
            bool eventTriggered, eventDoc;
            lock (mLock)
            {
                string old;
                // A doc's value begins with its event count: a higher count is an event the client triggered.
                List(listName).TryGetValue(name, out old);
                eventTriggered = EventCount(value) > EventCount(old);
                eventDoc = mEventDocs.Contains(listName + "/" + name);
                List(listName)[name] = value;
            }
            if (eventTriggered && eventDoc)
                AddLog("event", name, null);
            Distribute(listName, name, value);
            // the session's commands (001's MainViewModel.StartOrResume and Pause)
            if (eventTriggered && name == "Start Simulation")
                RunSession(true, false);
            else if (eventTriggered && name == "Pause Simulation")
                RunSession(null, true);
            return 0;
        }

        public int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue)
        {
            return SetParameterValue(aParameterId, aParameterType, aParameterValue);
        }

        public void ResendJob(string aJobName)
        {
            lock (mLock)
            {
                foreach (Client client in mClients.Values)
                {
                    string listName;
                    if (client.Jobs.TryGetValue(aJobName, out listName))
                        foreach (KeyValuePair<string, string> entry in List(listName))
                            Queue(client, listName, entry.Key, entry.Value);
                }
            }
        }

        public void ResendParameterValue(string aParameterId, int aParameterType)
        {
            string listName, name;
            Split(aParameterId, out listName, out name);
            string value;
            lock (mLock)
            {
                if (!List(listName).TryGetValue(name, out value))
                    return;
            }
            Distribute(listName, name, value);
        }

        public CompressedDataPacket[] GetCompressedParameterListUpdates(string clientId)
        {
            return GetParameterListUpdates(clientId).Select(p => new CompressedDataPacket(p)).ToArray();
        }

        public DataPacket[] GetParameterListUpdates(string clientId)
        {
            lock (mLock)
            {
                Client client;
                if (!mClients.TryGetValue(clientId, out client))
                    return new DataPacket[0];
                DataPacket[] packets = client.Pending.Select(p => Packet(p.Key, p.Value)).ToArray();
                client.Pending.Clear();
                return packets;
            }
        }

        public void traceParameter(string aParameterId, int aParameterType, bool traceOn)
        {
            AddLog("trace", aParameterId + (traceOn ? " on" : " off"), null);
        }

        public int GetNewLockId()
        {
            return NextId();
        }

        public bool easyGetBool(string aid, string alocation)
        {
            string value = EasyValue(aid, alocation);
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        public int easyGetInt(string aid, string alocation)
        {
            int result;
            return int.TryParse(EasyValue(aid, alocation), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public double easyGetDouble(string aid, string alocation)
        {
            double result;
            return double.TryParse(EasyValue(aid, alocation), NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0;
        }

        public string easyGetGString(string aid, string alocation)
        {
            return EasyValue(aid, alocation) ?? "";
        }

        public string[] GetUserDefinedVariables()
        {
            lock (mLock)
            {
                return mUserDefinedVariables.Select(v => v.Key + ";0;" + v.Value.Replace(";", "\\;") + ";VariableTypeEnum_STRING;" + (mSubscribedVariables.Contains(v.Key) ? "1" : "0")).ToArray();
            }
        }

        public string GetUserDefinedVariableValue(string name)
        {
            lock (mLock)
            {
                string value;
                return mUserDefinedVariables.TryGetValue(name, out value) ? value : "";
            }
        }

        public int SetUserDefinedVariableValue(string name, string value)
        {
            lock (mLock)
            {
                mUserDefinedVariables[name] = value ?? "";
            }
            PostUserDefinedVariable(name);
            return 0;
        }

        public int SetUserDefinedVariableSubscription(string name, bool subscribe)
        {
            lock (mLock)
            {
                if (!mUserDefinedVariables.ContainsKey(name))
                    return -1;
                if (subscribe)
                    mSubscribedVariables.Add(name);
                else
                    mSubscribedVariables.Remove(name);
            }
            PostUserDefinedVariable(name);
            return 0;
        }

        /// <summary>
        /// Tells the clients a subscribed variable's value and that it is subscribed: "UT/UserDefinedVariable"
        /// takes "name;running;subscribed;value", a ';' in the value escaped as "\;" (as in the list). An
        /// unsubscribed variable is not posted.
        /// </summary>
        private void PostUserDefinedVariable(string name)
        {
            string post;
            lock (mLock)
            {
                if (!mSubscribedVariables.Contains(name))
                    return;
                post = name + ";0;1;" + mUserDefinedVariables[name].Replace(";", "\\;");
            }
            SetServerValue("UserDefinedVariable", post);
        }

        #endregion

        #region session

        public void prepareForNewSession()
        {
            lock (mLock)
            {
                mLog.Clear();
                mDrugs.Clear();
                mDrugsOnHold.Clear();
                mTrends.Clear();
                mHandlers.Clear();
                mMedia.Clear();
                mExecutionMode = ExecutionMode.UNKNOWN;
                mSessionName = "";
            }
            ResetSession();
            foreach (string changed in new[] { TrendStatusChanged, InfusionsUpdated, NebulizersUpdated, DermalsUpdated })
                RaiseServerEvent(changed);
        }

        /// <summary>Starts the scenario as a new simulation; 0 = started, 1 = no scenario given.</summary>
        public int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId)
        {
            if (string.IsNullOrEmpty(aScenarioName))
                return 1;
            StartSession(aScenarioName, ExecutionMode.ScenarioExecutor, "Scenario started: " + aScenarioName);
            return 0;
        }

        public void restartScenario(string aUserId, string aClientMasterId)
        {
            StartSession(mSessionName, ExecutionMode.ScenarioExecutor, "Scenario restarted: " + mSessionName);
        }

        public void startPatient(string aPatientName, string aProfileName, string aClientMasterId)
        {
            StartSession(aPatientName, ExecutionMode.PATIENTCASEMODE, "Patient started: " + aPatientName);
        }

        public void restartPatient(string aClientMasterId)
        {
            StartSession(mSessionName, ExecutionMode.PATIENTCASEMODE, "Patient restarted: " + mSessionName);
        }

        public void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime)
        {
            StartSession(aScenarioName, ExecutionMode.ScenarioExecutor, "Restarted from debrief at " + restartTime + " s: " + aScenarioName);
        }

        public int getSimulationID()
        {
            lock (mLock)
            {
                return mSimulationId;
            }
        }

        public ExecutionMode getExecutionMode()
        {
            lock (mLock)
            {
                return mExecutionMode;
            }
        }

        public int getElapsedScenarioTime()
        {
            lock (mLock)
            {
                return mSeconds;
            }
        }

        public bool isBleedingSession()
        {
            return false;
        }

        public PatientDescription[] getPatients()
        {
            return mPatients;
        }

        public string[] getSavedSessionSummaryInfo()
        {
            return new string[0];
        }

        public string[] getFilesInDirectory(string path, bool recursive, string filter)
        {
            return mFiles.GetFiles(path, recursive, filter);
        }

        public string[] getMonitorLayoutNames()
        {
            lock (mLock)
            {
                return mMonitorLayout.Length == 0 ? new string[0] : new[] { mMonitorLayout };
            }
        }

        public void setMonitorLayout(string layoutName)
        {
            lock (mLock)
            {
                mMonitorLayout = layoutName ?? "";
            }
        }

        #endregion

        #region events and session log

        public void setReporterName(string aReporterName)
        {
            lock (mLock)
            {
                mReporterName = aReporterName ?? "";
            }
        }

        public void setEventReportingRole(string aRoleName)
        {
            lock (mLock)
            {
                mReportingRole = aRoleName ?? "";
            }
        }

        public void eventOccurred(EventValue eventWithValues)
        {
            AddLog("event", eventWithValues.eventId, eventWithValues.values);
        }

        public void drugEventOccurred(UnifiedDrugAdministration drugEvent)
        {
            AddLog("drug", drugEvent.drugEvent, new[] { drugEvent.route, drugEvent.doseAndUnitAsRegistered, drugEvent.isoDose.ToString(CultureInfo.InvariantCulture) });
        }

        public void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues)
        {
            AddLog("composite", compositeEventId, eventsWithValues.Select(e => e.eventId).ToArray());
        }

        public void logComment(string comment, LogArgument[] arguments)
        {
            AddLog("comment", comment, (arguments ?? new LogArgument[0]).Select(a => a.name + "=" + a.value).ToArray());
        }

        public void logInstructorFeedback(string msg, LogArgument[] arguments)
        {
            AddLog("feedback", msg, (arguments ?? new LogArgument[0]).Select(a => a.name + "=" + a.value).ToArray());
        }

        public void registerSessionBookmark()
        {
            AddLog("bookmark", "", null);
        }

        public void changeLogElement(int elementId, string newXMLRepresentation)
        {
            lock (mLock)
            {
                LogEntry entry = mLog.FirstOrDefault(e => e.Id == elementId);
                if (entry != null)
                    entry.Text = newXMLRepresentation;
            }
        }

        public string getEventsViewAsXML()
        {
            lock (mLock)
            {
                return new XElement("SessionLog", new XAttribute("simulationId", mSimulationId),
                    mLog.Select(e => new XElement("Entry",
                        new XAttribute("id", e.Id), new XAttribute("kind", e.Kind),
                        new XAttribute("time", e.Time.ToString("s", CultureInfo.InvariantCulture)),
                        new XAttribute("reporter", e.Reporter),
                        new XElement("Text", e.Text),
                        (e.Values ?? new string[0]).Select(v => new XElement("Value", v))))).ToString();
            }
        }

        /// <summary>The events logged so far, each with how often it occurred.</summary>
        public ProbableEvent[] getProbableEvents()
        {
            lock (mLock)
            {
                return mLog.Where(e => e.Kind == "event").GroupBy(e => e.Text)
                    .Select(g => new ProbableEvent { eventName = g.Key, nrDone = g.Count() }).ToArray();
            }
        }

        public EventInfo[] getEventInfos(string[] eventIds)
        {
            return new EventInfo[0];
        }

        public EventInfo[] getAllKnownEventInfos()
        {
            return new EventInfo[0];
        }

        #endregion

        #region drugs

        public DrugAdminInfo[] getDrugAdminInfo()
        {
            return mDrugInfos;
        }

        public bool administerDrug(DrugAdministration drugAdmin)
        {
            lock (mLock)
            {
                mDrugs[drugAdmin.indexKey] = drugAdmin;
                mDrugsOnHold.Remove(drugAdmin.indexKey);
                mInfused[drugAdmin.indexKey] = 0;
            }
            AddLog("drugAdministration", drugAdmin.indexKey.ToString(CultureInfo.InvariantCulture), new[] { drugAdmin.adminDose.ToString(CultureInfo.InvariantCulture) });
            RaiseServerEvent(ActiveList(drugAdmin.indexKey));
            return true;
        }

        public bool endDrugAdministration(int indexKey)
        {
            bool ended;
            lock (mLock)
            {
                mDrugsOnHold.Remove(indexKey);
                ended = mDrugs.Remove(indexKey);
            }
            if (ended)
                RaiseServerEvent(ActiveList(indexKey));
            return ended;
        }

        public bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold)
        {
            lock (mLock)
            {
                DrugAdministration drug;
                if (!mDrugs.TryGetValue(indexKey, out drug))
                    return false;
                drug.adminDose = newRate;
                drug.capTotal = newCapTotal;
                if (putOnHold)
                    mDrugsOnHold.Add(indexKey);
                else
                    mDrugsOnHold.Remove(indexKey);
            }
            RaiseServerEvent(ActiveList(indexKey));
            return true;
        }

        /// <summary>The running infusions, each with its rate in the drug's unit and the dose given so far (a volume given times the concentration).</summary>
        public InfusionInfo[] getActiveInfusions()
        {
            lock (mLock)
            {
                return mDrugs.Values.Where(RunsOverTime).Select(d =>
                {
                    DrugAdminInfo info = mDrugInfos.First(i => i.indexKey == d.indexKey);
                    UnitValue given = new UnitValue(mInfused[d.indexKey], info.defaultValue.unit).mul(ReadUnitValue("1 s"));
                    return new InfusionInfo { indexKey = d.indexKey, rate = new UnitValue(d.adminDose, info.defaultValue.unit), capTotal = d.capTotal, putOnHold = mDrugsOnHold.Contains(d.indexKey),
                        accDose = given.unit.unitIsVolume() ? given.mul(info.concentrationValue) : given };
                }).ToArray();
            }
        }

        /// <summary>Whether the administration runs over time (by the infusion route or up to a total) rather than at once; nebulizers and dermals are listed apart.</summary>
        private bool RunsOverTime(DrugAdministration d)
        {
            DrugAdminInfo info = mDrugInfos.FirstOrDefault(i => i.indexKey == d.indexKey);
            return info != null && ActiveList(d.indexKey) == InfusionsUpdated
                && (d.capTotal > 0 || info.adminType == AdminType.INFUSION || info.adminType == AdminType.IV_DRIP || info.picture == FocusPictureType.IV_Dur);
        }

        /// <summary>The administrations of a nebulized drug, each with its dose in the drug's unit.</summary>
        public NebulizerInfo[] getActiveNebulizers()
        {
            lock (mLock)
            {
                return mDrugs.Values.Where(d => ActiveList(d.indexKey) == NebulizersUpdated)
                    .Select(d => new NebulizerInfo { indexKey = d.indexKey, dose = new UnitValue(d.adminDose, mDrugInfos.First(i => i.indexKey == d.indexKey).defaultValue.unit) })
                    .ToArray();
            }
        }

        public DermalInfo[] getActiveDermals()
        {
            lock (mLock)
            {
                return mDrugs.Values.Where(d => ActiveList(d.indexKey) == DermalsUpdated).Select(d => new DermalInfo { indexKey = d.indexKey }).ToArray();
            }
        }

        /// <summary>The list of active administrations a drug's route puts it in, named by the event that tells the clients it changed.</summary>
        private string ActiveList(int indexKey)
        {
            DrugAdminInfo info = mDrugInfos.FirstOrDefault(i => i.indexKey == indexKey);
            if (info != null && (info.adminType == AdminType.NEBULIZER || info.picture == FocusPictureType.Nebulized))
                return NebulizersUpdated;
            if (info != null && (info.adminType == AdminType.PATCH || info.picture == FocusPictureType.Dermal_Patch || info.picture == FocusPictureType.Dermal_Paste))
                return DermalsUpdated;
            return InfusionsUpdated;
        }

        public PendingRFID getCurrentRFIDTag()
        {
            return new PendingRFID();
        }

        #endregion

        #region trends and handlers

        public int addTrendFromClient(string trendNameFullPath)
        {
            lock (mLock)
            {
                int id = mNextId++;
                mTrends[id] = new Trend { Name = trendNameFullPath };
                return id;
            }
        }

        public void startTrend(int TrendID)
        {
            WithTrend(TrendID, t => { t.Running = true; t.Paused = false; t.Played = TimeSpan.Zero; t.StartedAt = DateTime.Now; });
        }

        public void stopTrend(int TrendID)
        {
            WithTrend(TrendID, t => { t.Played = Played(t); t.Running = false; t.Paused = false; });
        }

        public void restartTrend(int TrendID)
        {
            startTrend(TrendID);
        }

        public void pauseTrend(int TrendID)
        {
            WithTrend(TrendID, t => { if (t.Running && !t.Paused) { t.Played = Played(t); t.Paused = true; } });
        }

        public void resumeTrend(int TrendID)
        {
            WithTrend(TrendID, t => { if (t.Running && t.Paused) { t.Paused = false; t.StartedAt = DateTime.Now; } });
        }

        public void pauseAllTrends()
        {
            foreach (int id in TrendIds())
                pauseTrend(id);
        }

        public void resumeAllTrends()
        {
            foreach (int id in TrendIds())
                resumeTrend(id);
        }

        public bool isTrendRunning(int TrendID)
        {
            lock (mLock)
            {
                Trend t;
                return mTrends.TryGetValue(TrendID, out t) && t.Running && !t.Paused;
            }
        }

        /// <summary>The trend files are not read here, so no trend has a known length.</summary>
        public int getTrendLength(int TrendID)
        {
            return 0;
        }

        public int getTrendPlayedLength(int TrendID)
        {
            lock (mLock)
            {
                Trend t;
                return mTrends.TryGetValue(TrendID, out t) ? (int)Played(t).TotalSeconds : 0;
            }
        }

        public NamedId[] getRunningTrends()
        {
            lock (mLock)
            {
                return mTrends.Where(t => t.Value.Running).Select(t => new NamedId { id = t.Key, displayName = t.Value.Name }).ToArray();
            }
        }

        public void startHandler(string handlerName)
        {
            lock (mLock)
            {
                mHandlers[mNextId++] = handlerName;
            }
        }

        public void stopHandler(int handlerId)
        {
            lock (mLock)
            {
                mHandlers.Remove(handlerId);
            }
        }

        public NamedId[] getRunningHandlers()
        {
            lock (mLock)
            {
                return mHandlers.Select(h => new NamedId { id = h.Key, displayName = h.Value }).ToArray();
            }
        }

        public StateInfo[] GetAvailableStates()
        {
            return new StateInfo[0];
        }

        public void SetActiveState(int stateId, int durationSeconds, string trendCurveEnumName)
        {
            AddLog("state", stateId.ToString(CultureInfo.InvariantCulture), new[] { durationSeconds.ToString(CultureInfo.InvariantCulture), trendCurveEnumName });
        }

        public ExtendedStateInfo GetResponsesInState(int stateId)
        {
            return new ExtendedStateInfo();
        }

        #endregion

        #region media, lab, model, ECG, baseboard

        public void addMediaAction(MediaAction xa, MediaAction.MediaType type)
        {
            lock (mLock)
            {
                List<MediaAction> list;
                if (!mMedia.TryGetValue(type, out list))
                    mMedia[type] = list = new List<MediaAction>();
                list.Add(xa);
            }
        }

        public bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type)
        {
            return false;
        }

        public MediaAction[] getMedia(MediaAction.MediaType type)
        {
            lock (mLock)
            {
                List<MediaAction> list;
                return mMedia.TryGetValue(type, out list) ? list.Where(m => m.delay <= 0).ToArray() : new MediaAction[0];
            }
        }

        public MediaAction[] getMediaDelayed(MediaAction.MediaType type)
        {
            lock (mLock)
            {
                List<MediaAction> list;
                return mMedia.TryGetValue(type, out list) ? list.Where(m => m.delay > 0).ToArray() : new MediaAction[0];
            }
        }

        public void orderVenousBloodTest(int panels, int[] individualLabs)
        {
            AddLog("labOrder", panels.ToString(CultureInfo.InvariantCulture), (individualLabs ?? new int[0]).Select(i => i.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        public string[] getLabReport(string reportType)
        {
            return mLabReports.Where(r => (string)r.Attribute("type") == reportType).Select(r => r.Value).ToArray();
        }

        public bool removeUnprocessedLabReport(string reportId)
        {
            return false;
        }

        public List<string> getAuscultationPresets(string presetParamId)
        {
            return new List<string>();
        }

        /// <summary>The model variables held with a control switch (name + "ShowSlider", "ShowButton", "ShowCounter" or "ShowCountdown").</summary>
        public ModelControlVariable[] getModelControlVariables()
        {
            string[] postFixes = { "ShowSlider", "ShowButton", "ShowCounter", "ShowCountdown" };
            lock (mLock)
            {
                return mLists.Values.SelectMany(list => list.Keys.SelectMany(key => postFixes.Where(key.EndsWith).Select(postFix =>
                {
                    string name = key.Substring(0, key.Length - postFix.Length);
                    return new ModelControlVariable { name = name, postFix = postFix, hasUnit = list.ContainsKey(name + "Unit"), hasUnitFactor = list.ContainsKey(name + "UnitFactor") };
                }))).ToArray();
            }
        }

        public void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape)
        {
            AddLog("numeric", numId.ToString(CultureInfo.InvariantCulture), new[] { val1, val2, val3, seconds, trendshape }.Select(v => v.ToString(CultureInfo.InvariantCulture)).ToArray());
        }

        public void setECG31(EcgAction ecgData)
        {
            lock (mLock)
            {
                mEcg = ecgData;
            }
        }

        public EcgAction syncECGDataStructs(bool running)
        {
            lock (mLock)
            {
                return mEcg ?? new EcgAction();
            }
        }

        public void SetWaitEcgData(EcgAction _waitEcgData)
        {
            setECG31(_waitEcgData);
        }

        public BaseboardPacket[] BaseboardRead()
        {
            lock (mLock)
            {
                BaseboardPacket[] packets = mBaseboardPackets.ToArray();
                mBaseboardPackets.Clear();
                return packets;
            }
        }

        public void BaseboardWrite(byte classId, byte msgId, byte[] data)
        {
        }

        public void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data)
        {
            lock (mLock)
            {
                mBaseboardPackets.Add(new BaseboardPacket());
            }
        }

        public void BaseboardSetState(uint state, bool enable)
        {
            lock (mLock)
            {
                mBaseboardState = enable ? mBaseboardState | state : mBaseboardState & ~state;
            }
        }

        public uint BaseboardGetState()
        {
            lock (mLock)
            {
                return mBaseboardState;
            }
        }

        public void BaseboardSetReadTimeout(int timeout)
        {
        }

        #endregion

        #region helpers

        private int NextId()
        {
            lock (mLock)
            {
                return mNextId++;
            }
        }

        private void StartSession(string name, ExecutionMode mode, string text)
        {
            lock (mLock)
            {
                mSimulationId++;
                mExecutionMode = mode;
                mSessionName = name ?? "";
            }
            ResetSession();
            AddLog("session", text, null);
        }

        /// <summary>Starts or resumes (started, not paused) or pauses the session; null keeps whether it has started.</summary>
        private void RunSession(bool? started, bool paused)
        {
            bool isStarted;
            lock (mLock)
            {
                mStarted = started ?? mStarted;
                mPaused = paused;
                isStarted = mStarted;
            }
            SetServerValue("Started Simulation", isStarted.ToString());
            SetServerValue("Pause Simulation", paused.ToString());
        }

        /// <summary>A new or ended session: not started, paused, its clock at 0.</summary>
        private void ResetSession()
        {
            lock (mLock)
            {
                mSeconds = 0;
            }
            RunSession(false, true);
            SetServerValue("seconds", "0");
        }

        /// <summary>
        /// Each second of a running session "seconds" counts on and the infusions not on hold run; a "Fast Forward"
        /// request adds its seconds at once and is done.
        /// </summary>
        private void Tick(object state)
        {
            int seconds, fastForward;
            lock (mLock)
            {
                if (!mStarted || mPaused)
                    return;
                int.TryParse(EasyValue("Fast Forward", "CL"), out fastForward);
                int step = 1 + Math.Max(0, fastForward);
                mSeconds += step;
                seconds = mSeconds;
                foreach (DrugAdministration d in mDrugs.Values.Where(d => RunsOverTime(d) && !mDrugsOnHold.Contains(d.indexKey)))
                    mInfused[d.indexKey] += d.adminDose * step;
            }
            if (fastForward > 0)
                SetServerValue("Fast Forward", "0");
            SetServerValue("seconds", seconds.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A value the server sets itself, in every list that holds the name (a document keeps its event count and
        /// states), passed on to the clients; a list that takes the name later starts with it.
        /// </summary>
        private void SetServerValue(string name, string value)
        {
            ChangeEverywhere(name, old =>
            {
                string[] parts = old.Split(new[] { '|' }, 4);
                return parts.Length == 4 ? string.Join("|", parts[0], parts[1], parts[2], value) : value;
            }, value);
        }

        /// <summary>Triggers a document's event in every list that holds it: its event count goes up.</summary>
        private void RaiseServerEvent(string name)
        {
            ChangeEverywhere(name, old =>
            {
                string[] parts = old.Split(new[] { '|' }, 4);
                return parts.Length == 4 ? (EventCount(old) + 1) + "|" + string.Join("|", parts, 1, 3) : "1|1|1|" + old;
            }, null);
        }

        private void ChangeEverywhere(string name, Func<string, string> change, string held)
        {
            List<KeyValuePair<string, string>> changed = new List<KeyValuePair<string, string>>();
            lock (mLock)
            {
                if (held != null)
                    mServerValues[name] = held;
                foreach (KeyValuePair<string, Dictionary<string, string>> list in mLists)
                {
                    string old, now;
                    if (list.Value.TryGetValue(name, out old) && (now = change(old)) != old)
                    {
                        list.Value[name] = now;
                        changed.Add(new KeyValuePair<string, string>(list.Key, now));
                    }
                }
            }
            foreach (KeyValuePair<string, string> c in changed)
                Distribute(c.Key, name, c.Value);
        }

        /// <summary>An object of a wire type whose fields the element's attributes name (a unit value as "0.1 mg/ml").</summary>
        private static T Read<T>(XElement element) where T : new()
        {
            T result = new T();
            foreach (XAttribute a in element.Attributes())
            {
                System.Reflection.FieldInfo field = typeof(T).GetField(a.Name.LocalName);
                field.SetValue(result, field.FieldType == typeof(UnitValue) ? ReadUnitValue(a.Value)
                    : field.FieldType.IsEnum ? Enum.Parse(field.FieldType, a.Value)
                    : Convert.ChangeType(a.Value, field.FieldType, CultureInfo.InvariantCulture));
            }
            return result;
        }

        private static readonly Dictionary<string, UnitTypeEnum> UnitSymbols = new Dictionary<string, UnitTypeEnum>
        {
            { "g", UnitTypeEnum.UNIT_GRAM }, { "l", UnitTypeEnum.UNIT_LITER }, { "U", UnitTypeEnum.UNIT_UNIT }, { "mol", UnitTypeEnum.UNIT_MOL },
            { "s", UnitTypeEnum.UNIT_SECOND }, { "min", UnitTypeEnum.UNIT_MINUTE }, { "h", UnitTypeEnum.UNIT_HOUR },
        };

        private static readonly Dictionary<char, UnitPrefix> UnitPrefixes = new Dictionary<char, UnitPrefix>
        {
            { 'n', UnitPrefix.UNIT_NANO }, { 'µ', UnitPrefix.UNIT_MICRO }, { 'm', UnitPrefix.UNIT_MILLI }, { 'k', UnitPrefix.UNIT_KILO },
        };

        /// <summary>"0.1 mg/ml": a number, a space, the unit's numerator and its divisors, each a symbol with or without a prefix.</summary>
        private static UnitValue ReadUnitValue(string text)
        {
            string[] parts = text.Split(' ');
            return new UnitValue(double.Parse(parts[0], CultureInfo.InvariantCulture), new Unit(parts[1].Split('/').Select((symbol, i) => UnitSymbols.ContainsKey(symbol)
                ? new UnitElement(UnitSymbols[symbol], UnitPrefix.UNIT_NONE, i == 0 ? 1 : -1)
                : new UnitElement(UnitSymbols[symbol.Substring(1)], UnitPrefixes[symbol[0]], i == 0 ? 1 : -1)).ToArray()));
        }

        private static int EventCount(string docValue)
        {
            int count;
            return int.TryParse((docValue ?? "").Split('|')[0], out count) ? count : 0;
        }

        private int AddLog(string kind, string text, string[] values)
        {
            lock (mLock)
            {
                LogEntry entry = new LogEntry { Id = mNextId++, Time = DateTime.Now, Kind = kind, Text = text ?? "", Reporter = mReporterName, Values = values };
                mLog.Add(entry);
                return entry.Id;
            }
        }

        /// <summary>Changes a trend the server has and tells the clients that the trends changed.</summary>
        private void WithTrend(int id, Action<Trend> change)
        {
            Trend t;
            lock (mLock)
            {
                if (!mTrends.TryGetValue(id, out t))
                    return;
                change(t);
            }
            RaiseServerEvent(TrendStatusChanged);
        }

        private List<int> TrendIds()
        {
            lock (mLock)
            {
                return mTrends.Keys.ToList();
            }
        }

        private static TimeSpan Played(Trend t)
        {
            return t.Running && !t.Paused ? t.Played + (DateTime.Now - t.StartedAt) : t.Played;
        }

        private Dictionary<string, string> List(string listName)
        {
            Dictionary<string, string> list;
            if (!mLists.TryGetValue(listName, out list))
                mLists[listName] = list = new Dictionary<string, string>();
            return list;
        }

        /// <summary>A parameter id is "list/name"; an id without a list names a parameter of any list.</summary>
        private static void Split(string id, out string listName, out string name)
        {
            int slash = (id ?? "").IndexOf('/');
            listName = slash < 0 ? "" : id.Substring(0, slash);
            name = slash < 0 ? id ?? "" : id.Substring(slash + 1);
        }

        private string Value(string id)
        {
            string listName, name;
            Split(id, out listName, out name);
            return EasyValue(name, listName);
        }

        /// <summary>
        /// The value of a parameter as the easy getters give it. A document parameter travels as
        /// "eventCount|enabled|shown|value" (NetParamLibCS.ParameterDoc): its value is the last part.
        /// </summary>
        private string EasyValue(string name, string listName)
        {
            string value = null;
            lock (mLock)
            {
                if (!string.IsNullOrEmpty(listName))
                    List(listName).TryGetValue(name, out value);
                else
                    foreach (Dictionary<string, string> list in mLists.Values)
                        if (list.TryGetValue(name, out value))
                            break;
            }
            if (value == null)
                return null;
            string[] parts = value.Split(new[] { '|' }, 4);
            return parts.Length == 4 ? parts[3] : value;
        }

        private static VariantData Variant(string value)
        {
            return new VariantData { mValue = "b64_" + Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(value ?? "")) };
        }

        private static DataPacket Packet(string listName, Dictionary<string, string> values)
        {
            return new DataPacket { mParameterListName = listName, mParameterNames = values.Keys.ToArray(), mValues = values.Values.ToArray() };
        }

        private static void Queue(Client client, string listName, string name, string value)
        {
            Dictionary<string, string> pending;
            if (!client.Pending.TryGetValue(listName, out pending))
                client.Pending[listName] = pending = new Dictionary<string, string>();
            pending.Remove(name);
            pending[name] = value;
        }

        /// <summary>Passes a new value to every client subscribed to its list: by callback, or queued for its next poll.</summary>
        private void Distribute(string listName, string name, string value)
        {
            List<ISapsClientCallback> callbacks = new List<ISapsClientCallback>();
            lock (mLock)
            {
                foreach (Client client in mClients.Values)
                {
                    if (!client.Jobs.ContainsValue(listName))
                        continue;
                    if (client.Callback != null)
                        callbacks.Add(client.Callback);
                    else
                        Queue(client, listName, name, value);
                }
            }
            DataPacket packet = Packet(listName, new Dictionary<string, string> { { name, value } });
            foreach (ISapsClientCallback callback in callbacks)
                Notify(callback, c => c.ParameterListUpdate(packet));
        }

        private IEnumerable<ISapsClientCallback> Callbacks(string clientId)
        {
            lock (mLock)
            {
                Client client;
                if (mClients.TryGetValue(clientId ?? "", out client) && client.Callback != null)
                    return new[] { client.Callback };
                return new ISapsClientCallback[0];
            }
        }

        /// <summary>Calls a client back; a client that can no longer be reached is dropped.</summary>
        private void Notify(ISapsClientCallback callback, Action<ISapsClientCallback> call)
        {
            try
            {
                call(callback);
            }
            catch (Exception)
            {
                lock (mLock)
                {
                    foreach (string id in mClients.Where(c => c.Value.Callback == callback).Select(c => c.Key).ToList())
                        mClients.Remove(id);
                }
            }
        }

        #endregion
    }
}
