/*
 * Implements the manikin service contract for the proxy tests as a single shared instance.
 * registerClientInfo records callers, GetParameterListEntries serves pages from Entries and logs
 * each page's start, and IsServerConnectionOk reports true. Every other operation throws
 * NotSupportedException, which WCF returns to the client as a fault, so a test that reaches one
 * sees an error instead of a default value. Members are virtual so TestDuplexManikinService can
 * override registerClientInfo to capture the callback channel. Multiple concurrency means WCF may
 * run calls on several threads at once against these lists.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NetCommonLib;
using NetDataLib;
using NetRpcLib;
using NetRpcLib.Wcf;

namespace NetRpcLibWcf.Tests
{
    /// <summary>
    /// In-test side of the manikin service contract: registers clients and serves one parameter
    /// list; every other operation is not served here.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class TestManikinService : ISapsManikinServiceBase
    {
        /// <summary>
        /// Written under a lock in registerClientInfo because calls can run at the same time; tests
        /// read it after the connect has returned.
        /// </summary>
        public readonly List<ClientInfo> Clients = new List<ClientInfo>();
        /// <summary>
        /// Filled by the test before the host opens and only read during calls, so its contents
        /// must not change while a call runs.
        /// </summary>
        public readonly List<ParameterListEntry> Entries = new List<ParameterListEntry>();
        /// <summary>
        /// Gets one start index per page request, in the order the calls ran, for example [0, 1000]
        /// for 1500 entries served in pages of 1000.
        /// </summary>
        public readonly List<int> PageStarts = new List<int>();

        /// <summary>
        /// Returns true while the host is up, so any connection check the proxy makes against this
        /// service passes.
        /// </summary>
        public virtual bool IsServerConnectionOk() { return true; }
        public virtual void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod) { throw new NotSupportedException(); }
        public virtual int AddSubscription(string aClientId, string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName) { throw new NotSupportedException(); }
        public virtual ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count)
        {
            PageStarts.Add(start);
            // Clamps the page to what remains: with 1500 entries, start 1000 and count 1000 give
            // min(1000, 500) = 500. A start past the end, or a negative count, gives 0.
            int n = Math.Max(0, Math.Min(count, Entries.Count - start));
            // The start is capped at Entries.Count, so a start past the end becomes
            // GetRange(Count, 0) and returns an empty array instead of throwing. ToArray hands WCF
            // a copy of the page.
            return Entries.GetRange(Math.Min(start, Entries.Count), n).ToArray();
        }
        public virtual VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior) { throw new NotSupportedException(); }
        public virtual int RemoveSubscription(string aJobName, string aListeningUri) { throw new NotSupportedException(); }
        public virtual string GetParameterValue(string aParameterName, int aParameterType) { throw new NotSupportedException(); }
        public virtual int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue) { throw new NotSupportedException(); }
        public virtual int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue) { throw new NotSupportedException(); }
        public virtual int GetNewLockId() { throw new NotSupportedException(); }
        public virtual AliveData GetServerAliveData() { throw new NotSupportedException(); }
        public virtual void ResendJob(string aJobName) { throw new NotSupportedException(); }
        public virtual void ResendParameterValue(string aParameterId, int aParameterType) { throw new NotSupportedException(); }
        public virtual Int64 SetException(ExceptionData aException) { throw new NotSupportedException(); }
        public virtual void traceParameter(string aParameterId, int aParameterType, bool traceOn) { throw new NotSupportedException(); }
        public virtual void setReporterName(string aReporterName) { throw new NotSupportedException(); }
        public virtual void setEventReportingRole(string aRoleName) { throw new NotSupportedException(); }
        public virtual bool easyGetBool(string aid, string alocation) { throw new NotSupportedException(); }
        public virtual int easyGetInt(string aid, string alocation) { throw new NotSupportedException(); }
        public virtual double easyGetDouble(string aid, string alocation) { throw new NotSupportedException(); }
        public virtual string easyGetGString(string aid, string alocation) { throw new NotSupportedException(); }
        public virtual void addMediaAction(MediaAction xa, MediaAction.MediaType type) { throw new NotSupportedException(); }
        public virtual bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type) { throw new NotSupportedException(); }
        public virtual void prepareForNewSession() { throw new NotSupportedException(); }
        public virtual int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId) { throw new NotSupportedException(); }
        public virtual int getSimulationID() { throw new NotSupportedException(); }
        public virtual void restartScenario(string aUserId, string aClientMasterId) { throw new NotSupportedException(); }
        public virtual void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime) { throw new NotSupportedException(); }
        public virtual void orderVenousBloodTest(int panels, int[] individualLabs) { throw new NotSupportedException(); }
        public virtual MediaAction[] getMedia(MediaAction.MediaType type) { throw new NotSupportedException(); }
        public virtual MediaAction[] getMediaDelayed(MediaAction.MediaType type) { throw new NotSupportedException(); }
        public virtual PendingRFID getCurrentRFIDTag() { throw new NotSupportedException(); }
        public virtual void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape) { throw new NotSupportedException(); }
        public virtual void setECG31(EcgAction ecgData) { throw new NotSupportedException(); }
        public virtual EcgAction syncECGDataStructs(bool running) { throw new NotSupportedException(); }
        public virtual void SetWaitEcgData(EcgAction _waitEcgData) { throw new NotSupportedException(); }
        public virtual PatientDescription[] getPatients() { throw new NotSupportedException(); }
        public virtual ModelControlVariable[] getModelControlVariables() { throw new NotSupportedException(); }
        public virtual void startPatient(string aPatientName, string aProfileName, string aClientMasterId) { throw new NotSupportedException(); }
        public virtual void restartPatient(string aClientMasterId) { throw new NotSupportedException(); }
        public virtual DrugAdminInfo[] getDrugAdminInfo() { throw new NotSupportedException(); }
        public virtual bool administerDrug(DrugAdministration drugAdmin) { throw new NotSupportedException(); }
        public virtual bool endDrugAdministration(int indexKey) { throw new NotSupportedException(); }
        public virtual bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold) { throw new NotSupportedException(); }
        public virtual InfusionInfo[] getActiveInfusions() { throw new NotSupportedException(); }
        public virtual NebulizerInfo[] getActiveNebulizers() { throw new NotSupportedException(); }
        public virtual DermalInfo[] getActiveDermals() { throw new NotSupportedException(); }
        public virtual ProbableEvent[] getProbableEvents() { throw new NotSupportedException(); }
        public virtual EventInfo[] getEventInfos(string[] eventIds) { throw new NotSupportedException(); }
        public virtual EventInfo[] getAllKnownEventInfos() { throw new NotSupportedException(); }
        public virtual string getEventsViewAsXML() { throw new NotSupportedException(); }
        public virtual void changeLogElement(int elementId, string newXMLRepresentation) { throw new NotSupportedException(); }
        public virtual void logComment(string comment, LogArgument[] arguments) { throw new NotSupportedException(); }
        public virtual void registerSessionBookmark() { throw new NotSupportedException(); }
        public virtual void logInstructorFeedback(string msg, LogArgument[] arguments) { throw new NotSupportedException(); }
        public virtual void eventOccurred(EventValue eventWithValues) { throw new NotSupportedException(); }
        public virtual void drugEventOccurred(UnifiedDrugAdministration drugEvent) { throw new NotSupportedException(); }
        public virtual void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues) { throw new NotSupportedException(); }
        public virtual int getElapsedScenarioTime() { throw new NotSupportedException(); }
        public virtual List<string> getAuscultationPresets(string presetParamId) { throw new NotSupportedException(); }
        public virtual int getTrendLength(int TrendID) { throw new NotSupportedException(); }
        public virtual int getTrendPlayedLength(int TrendID) { throw new NotSupportedException(); }
        public virtual bool isTrendRunning(int TrendID) { throw new NotSupportedException(); }
        public virtual void startHandler(string handlerName) { throw new NotSupportedException(); }
        public virtual void stopHandler(int handlerId) { throw new NotSupportedException(); }
        public virtual void startTrend(int TrendID) { throw new NotSupportedException(); }
        public virtual void stopTrend(int TrendID) { throw new NotSupportedException(); }
        public virtual void restartTrend(int TrendID) { throw new NotSupportedException(); }
        public virtual void pauseTrend(int TrendID) { throw new NotSupportedException(); }
        public virtual void resumeTrend(int TrendID) { throw new NotSupportedException(); }
        public virtual void pauseAllTrends() { throw new NotSupportedException(); }
        public virtual void resumeAllTrends() { throw new NotSupportedException(); }
        public virtual int addTrendFromClient(string trendNameFullPath) { throw new NotSupportedException(); }
        public virtual ExecutionMode getExecutionMode() { throw new NotSupportedException(); }
        public virtual bool isBleedingSession() { throw new NotSupportedException(); }
        public virtual string[] getLabReport(string reportType) { throw new NotSupportedException(); }
        public virtual bool removeUnprocessedLabReport(string reportId) { throw new NotSupportedException(); }
        public virtual string[] getSavedSessionSummaryInfo() { throw new NotSupportedException(); }
        public virtual NamedId[] getRunningTrends() { throw new NotSupportedException(); }
        public virtual NamedId[] getRunningHandlers() { throw new NotSupportedException(); }
        public virtual string[] getMonitorLayoutNames() { throw new NotSupportedException(); }
        public virtual void setMonitorLayout(string layoutName) { throw new NotSupportedException(); }
        public virtual string[] getFilesInDirectory(string path, bool recursive, string filter) { throw new NotSupportedException(); }
        /// <summary>
        /// Each call appends, so repeated registrations of one client are kept as separate entries.
        /// </summary>
        public virtual void registerClientInfo(ClientInfo clientInfo) { lock (Clients) Clients.Add(clientInfo); }
        public virtual void removeClient(string clientId) { throw new NotSupportedException(); }
        public virtual ClientInfo[] getRegisteredClientInfos() { throw new NotSupportedException(); }
        public virtual BaseboardPacket[] BaseboardRead() { throw new NotSupportedException(); }
        public virtual void BaseboardWrite(byte classId, byte msgId, byte[] data) { throw new NotSupportedException(); }
        public virtual void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data) { throw new NotSupportedException(); }
        public virtual void BaseboardSetState(UInt32 state, bool enable) { throw new NotSupportedException(); }
        public virtual UInt32 BaseboardGetState() { throw new NotSupportedException(); }
        public virtual void BaseboardSetReadTimeout(int timeout) { throw new NotSupportedException(); }
        public virtual string GetServerTime() { throw new NotSupportedException(); }
        /// <summary>
        /// The user-defined variable operations are not served by this service; the user-defined
        /// variable tests run against SimulatorHost instead.
        /// </summary>
        public virtual string[] GetUserDefinedVariables() { throw new NotSupportedException(); }
        public virtual string GetUserDefinedVariableValue(string name) { throw new NotSupportedException(); }
        public virtual int SetUserDefinedVariableValue(string name, string value) { throw new NotSupportedException(); }
        public virtual int SetUserDefinedVariableSubscription(string name, bool subscribe) { throw new NotSupportedException(); }
        /// <summary>
        /// Both polling-update operations throw, so a polling test passes only as long as these
        /// operations do not have to succeed.
        /// </summary>
        public virtual CompressedDataPacket[] GetCompressedParameterListUpdates(string clientId) { throw new NotSupportedException(); }
        public virtual DataPacket[] GetParameterListUpdates(string clientId) { throw new NotSupportedException(); }
        public virtual StateInfo[] GetAvailableStates() { throw new NotSupportedException(); }
        public virtual void SetActiveState(int stateId, int durationSeconds, string trendCurveEnumName) { throw new NotSupportedException(); }
        public virtual ExtendedStateInfo GetResponsesInState(int stateId) { throw new NotSupportedException(); }
        public virtual MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS) { throw new NotSupportedException(); }
        public virtual string GetBestIP(string[] list) { throw new NotSupportedException(); }
        public virtual bool SetDebriefingSystem(string address, bool isAVS2Server) { throw new NotSupportedException(); }
        public virtual bool ReleaseDebriefingSystem(string address) { throw new NotSupportedException(); }
        public virtual void ModifyWindowProperties(string aClientId, string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected) { throw new NotSupportedException(); }
        /// <summary>
        /// Not served; the duplex test drives the window-layout path by calling the client callback
        /// directly from the service side.
        /// </summary>
        public virtual void ModifyWindowLayout(string aClientId, string aWindowLayoutXmlFile) { throw new NotSupportedException(); }
    }
}
