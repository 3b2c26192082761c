/*
 * Declares the WCF service contract that clients use to call the simulator server, along with two
 * enums that travel with it. Every operation except the last two is request-reply. The caller
 * waits for the server's answer or fault, even when the method returns void. Many operations
 * declare one of two fault types. Clients can catch those as typed FaultException<T> instead of a
 * generic fault. The interface holds no state and imposes no call order itself. Any sequencing,
 * such as subscribing before polling for updates, is up to the implementing service.
 */
using NetDataLib;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using NetCommonLib;

namespace NetRpcLib.Wcf
{
  /// <summary>
  /// Tells ModifyWindowProperties what to do with each window flag it receives. Every flag argument
  /// gets its own value, so a single call can set one flag, force another, toggle a third and leave
  /// the rest untouched with IGNORE. The numeric values are explicit and travel over the wire.
  /// Renaming or renumbering a member can break clients built against the current contract.
  /// </summary>
  public enum SetWindowPropertyEnum
  {
    FALSE = 0,           // Set visible/active/floating to false
    TRUE = 1,            // Set visible/active/floating to true
    FORCEFALSE = 2,      // Set visible/active/floating to false forcefully overriding registered values
    FORCETRUE = 3,       // Set visible/active/floating to true forcefully overriding registered values
    TOGGLE = 4,          // Set visible/active/floating to opposite of what is currently propperty is set to
    IGNORE = 5,          // Ignore this field in operation
  }

  /// <summary>
  /// Carries explicit numeric values like SetWindowPropertyEnum. Keep existing members and numbers
  /// stable if any peer stores or exchanges them.
  /// </summary>
  public enum ServerMode
  {
    UNKNOWN_SERVER_MODE = 0,
    IGNORE_RPC_STARTING_MODE = 1,
    HOLD_RPC_STARTING_MODE = 2,
    FINISHED_STARTING_MODE = 3,
    SHUTTING_DOWN_MODE = 4,
  }

  /// <summary>
  /// The Name property fixes the contract name that appears in metadata and in message actions,
  /// whatever the C# interface is called. Renaming the interface leaves the wire contract alone,
  /// but changing Name breaks existing clients. SessionMode.Allowed accepts both sessionful and
  /// sessionless bindings, so implementations should not assume a per-client session exists.
  /// </summary>
  [ServiceContract(Name = "SapsManikinServiceBase", SessionMode = SessionMode.Allowed)]
  public interface ISapsManikinServiceBase
  {
    /// <summary>
    /// IsOneWay = false makes this a request-reply call. A client can use it as a cheap round-trip
    /// probe, since any transport failure surfaces as a communication exception instead of a false
    /// result.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    bool IsServerConnectionOk();

    [OperationContract(IsOneWay = false)]
    void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod);

    [OperationContract(IsOneWay = false)]
    int AddSubscription(string aClientId, string aClientListeningUri, int aFormatterType, bool aSendOnChange, int aSendInterval, string aJobName, string aParameterListName);

    [OperationContract(IsOneWay = false)]
    ParameterListEntry[] GetParameterListEntries(string aParameterListName, int start, int count);

    [OperationContract(IsOneWay = false)]
    VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, int aSendBehavior);

    [OperationContract(IsOneWay = false)]
    int RemoveSubscription(string aJobName, string aListeningUri);

    [OperationContract(IsOneWay = false)]
    string GetParameterValue(string aParameterName, int aParameterType);

    /// <summary>
    /// With the FaultContract attribute, the service can throw
    /// FaultException&lt;InvalidStateRetryException&gt; and the client receives it as that typed
    /// fault. Other exceptions thrown by the implementation arrive as general faults. Those do not
    /// carry this type unless exception details are turned on.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int SetParameterValue(string aParameterId, int aParameterType, string aParameterValue);

    /// <summary>
    /// Shares its signature and declared fault with SetParameterValue, so clients handle both the
    /// same way. Only the server-side implementation can differ between them.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int SetParameterValueSynchronous(string aParameterId, int aParameterType, string aParameterValue);

    [OperationContract(IsOneWay = false)]
    int GetNewLockId();

    [OperationContract(IsOneWay = false)]
    AliveData GetServerAliveData();

    [OperationContract(IsOneWay = false)]
    void ResendJob(string aJobName);

    [OperationContract(IsOneWay = false)]
    void ResendParameterValue(string aParameterId, int aParameterType);

    [OperationContract(IsOneWay = false)]
    Int64 SetException(ExceptionData aException);

    [OperationContract(IsOneWay = false)]
    void traceParameter(string aParameterId, int aParameterType, bool traceOn);

    [OperationContract(IsOneWay = false)]
    void setReporterName(string aReporterName);

    [OperationContract(IsOneWay = false)]
    void setEventReportingRole(string aRoleName);

    /// <summary>
    /// The easyGet family covers bool, int, double and string, with the same two string arguments
    /// and the same retry fault on each. A new typed getter should follow this pattern so client
    /// error handling stays uniform.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    bool easyGetBool(string aid, string alocation);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))] 
    int easyGetInt(string aid, string alocation);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    double easyGetDouble(string aid, string alocation);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    string easyGetGString(string aid, string alocation);

    /// <summary>
    /// The MediaAction.MediaType argument is a nested enum of a data type from a referenced
    /// library. Changing its members changes this contract as well.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    void addMediaAction(MediaAction xa, MediaAction.MediaType type);

    [OperationContract(IsOneWay = false)]
    bool updateDelayedMediaAction(MediaActionUpdate xa, MediaAction.MediaType type);

    [OperationContract(IsOneWay = false)]
    void prepareForNewSession();

    [OperationContract(IsOneWay = false)]
    int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int getSimulationID();

    [OperationContract(IsOneWay = false)]
    void restartScenario(string aUserId, string aClientMasterId);

    [OperationContract(IsOneWay = false)]
    void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    void orderVenousBloodTest(int panels, int[] individualLabs);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    MediaAction[] getMedia(MediaAction.MediaType type);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    MediaAction[] getMediaDelayed(MediaAction.MediaType type);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    PendingRFID getCurrentRFIDTag();

    [OperationContract(IsOneWay = false)]
    void setNumericParameter(int numId, int val1, int val2, int val3, int seconds, int trendshape);

    [OperationContract(IsOneWay = false)]
    void setECG31(EcgAction ecgData);
    
    /// <summary>
    /// Declares InvalidStateForgetException rather than the retry fault used by most getters. A
    /// client that only catches the retry type will not catch this fault as a typed
    /// FaultException&lt;T&gt;.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateForgetException))]
    EcgAction syncECGDataStructs(bool running);

    [OperationContract(IsOneWay = false)]
    void SetWaitEcgData(EcgAction _waitEcgData);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    PatientDescription[] getPatients();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    ModelControlVariable[] getModelControlVariables();

    [OperationContract(IsOneWay = false)]
    void startPatient(string aPatientName, string aProfileName, string aClientMasterId);

    [OperationContract(IsOneWay = false)]
    void restartPatient(string aClientMasterId);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    DrugAdminInfo[] getDrugAdminInfo();


    /// <summary>
    /// Like endDrugAdministration and changeDrugAdministration, this declares the forget fault.
    /// Client code for these three calls must catch
    /// FaultException&lt;InvalidStateForgetException&gt; separately from the retry fault.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateForgetException))]
    bool administerDrug(DrugAdministration drugAdmin);

    /// <summary>
    /// Takes an int key instead of the DrugAdministration object. That key is the only link between
    /// this call and a running administration.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateForgetException))]
    bool endDrugAdministration(int indexKey);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateForgetException))]
    bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    InfusionInfo[] getActiveInfusions();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    NebulizerInfo[] getActiveNebulizers();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    DermalInfo[] getActiveDermals();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    ProbableEvent[] getProbableEvents();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    EventInfo[] getEventInfos(string[] eventIds);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    EventInfo[] getAllKnownEventInfos();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    string getEventsViewAsXML();

    [OperationContract(IsOneWay = false)]
    void changeLogElement(int elementId, string newXMLRepresentation);

    [OperationContract(IsOneWay = false)]
    void logComment(string comment, LogArgument[] arguments);

    [OperationContract(IsOneWay = false)]
    void registerSessionBookmark();

    [OperationContract(IsOneWay = false)]
    void logInstructorFeedback(string msg, LogArgument[] arguments);

    [OperationContract(IsOneWay = false)]
    void eventOccurred(EventValue eventWithValues);

    [OperationContract(IsOneWay = false)]
    void drugEventOccurred(UnifiedDrugAdministration drugEvent);

    [OperationContract(IsOneWay = false)]
    void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int getElapsedScenarioTime();

    /// <summary>
    /// WCF serializes List&lt;string&gt; as a plain array on the wire. Depending on how a client
    /// generated its proxy, it may see string[] instead of a list.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    List<string> getAuscultationPresets(string presetParamId);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int getTrendLength(int TrendID);

    /// <summary>
    /// Declares the forget fault, while its neighbours getTrendLength and isTrendRunning declare
    /// the retry fault. Clients calling several trend queries need both catch clauses.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateForgetException))]
    int getTrendPlayedLength(int TrendID);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    bool isTrendRunning(int TrendID);

    [OperationContract(IsOneWay = false)]
    void startHandler(string handlerName);

    [OperationContract(IsOneWay = false)]
    void stopHandler(int handlerId);

    [OperationContract(IsOneWay = false)]
    void startTrend(int TrendID);

    [OperationContract(IsOneWay = false)]
    void stopTrend(int TrendID);

    [OperationContract(IsOneWay = false)]
    void restartTrend(int TrendID);

    [OperationContract(IsOneWay = false)]
    void pauseTrend(int TrendID);

    [OperationContract(IsOneWay = false)]
    void resumeTrend(int TrendID);

    [OperationContract(IsOneWay = false)]
    void pauseAllTrends();

    [OperationContract(IsOneWay = false)]
    void resumeAllTrends();

    /// <summary>
    /// Returns an int, apparently the identifier that the start, stop, pause and resume trend
    /// operations take. The server adds the trend and returns this value within the same
    /// request-reply call.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    int addTrendFromClient(string trendNameFullPath);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    ExecutionMode getExecutionMode();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    bool isBleedingSession();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    string[] getLabReport(string reportType);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    bool removeUnprocessedLabReport(string reportId);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    string[] getSavedSessionSummaryInfo();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    NamedId[] getRunningTrends();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    NamedId[] getRunningHandlers();

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))] 
    string[] getMonitorLayoutNames();

    [OperationContract(IsOneWay = false)]
    void setMonitorLayout(string layoutName);

    [OperationContract(IsOneWay = false)]
    [FaultContract(typeof(InvalidStateRetryException))]
    string[] getFilesInDirectory(string path, bool recursive, string filter);

    [OperationContract(IsOneWay = false)]
    void registerClientInfo(ClientInfo clientInfo);

    [OperationContract(IsOneWay = false)]
    void removeClient(string clientId);

    [OperationContract(IsOneWay = false)]
    ClientInfo[] getRegisteredClientInfos();

    /// <summary>
    /// The Baseboard operations pass raw bytes: a class id, a message id and a payload array. None
    /// of them declares a fault contract, so server errors reach clients as general faults.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    BaseboardPacket[] BaseboardRead();

    [OperationContract(IsOneWay = false)]
    void BaseboardWrite(byte classId, byte msgId, byte[] data);

    [OperationContract(IsOneWay = false)]
    void BaseboardSimulatePackage(byte classId, byte msgId, byte[] data);

    /// <summary>
    /// UInt32 is an unsigned 32-bit value, so the state argument can carry the full 32 bits.
    /// BaseboardGetState returns the same type.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    void BaseboardSetState(UInt32 state, bool enable);

    [OperationContract(IsOneWay = false)]
    UInt32 BaseboardGetState();

    [OperationContract(IsOneWay = false)]
    void BaseboardSetReadTimeout(int timeout);

    [OperationContract(IsOneWay = false)]
    string GetServerTime();

    [OperationContract(IsOneWay = false)]
    string[] GetUserDefinedVariables();

    [OperationContract(IsOneWay = false)]
    string GetUserDefinedVariableValue(string name);

    [OperationContract(IsOneWay = false)]
    int SetUserDefinedVariableValue(string name, string value);

    [OperationContract(IsOneWay = false)]
    int SetUserDefinedVariableSubscription(string name, bool subscribe);

    /// <summary>
    /// Has the same clientId argument as GetParameterListUpdates, but returns CompressedDataPacket
    /// instead of DataPacket. Clients pick one of the two according to the packet type they can
    /// decode.
    /// </summary>
    [OperationContract(IsOneWay = false)]
    CompressedDataPacket[] GetCompressedParameterListUpdates(string clientId);

    [OperationContract(IsOneWay = false)]
    DataPacket[] GetParameterListUpdates(string clientId);

    [OperationContract(IsOneWay = false)]
    StateInfo[] GetAvailableStates();

    [OperationContract(IsOneWay = false)]
    void SetActiveState(int stateId, int durationSeconds, string trendCurveEnumName);

    [OperationContract(IsOneWay = false)]
    ExtendedStateInfo GetResponsesInState(int stateId);

    [OperationContract(IsOneWay = false)]
    MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS);
    
    [OperationContract(IsOneWay = false)]
    string GetBestIP(string[] list);

    [OperationContract(IsOneWay = false)]
    bool SetDebriefingSystem(string address, bool isAVS2Server);

    [OperationContract(IsOneWay = false)]
    bool ReleaseDebriefingSystem(string address);

    /// <summary>
    /// IsOneWay = true means the client gets no reply. The call returns once the message is handed
    /// to the transport, and exceptions thrown by the service never reach the caller. WCF requires
    /// one-way operations to return void and forbids fault contracts on them. This method cannot
    /// gain a return value or a declared fault without becoming request-reply.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ModifyWindowProperties(string aClientId, string aWindowId, SetWindowPropertyEnum aVisible, SetWindowPropertyEnum aFloating, SetWindowPropertyEnum aActive, SetWindowPropertyEnum aEnabled, SetWindowPropertyEnum aSelected);

    /// <summary>
    /// Also one-way, so the client never learns whether the layout was found or applied. A caller
    /// needing confirmation must observe the result some other way.
    /// </summary>
    [OperationContract(IsOneWay = true)]
    void ModifyWindowLayout(string aClientId, string aWindowLayoutXmlFile);
  }

}
