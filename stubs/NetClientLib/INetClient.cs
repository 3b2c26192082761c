// Stands in for NetClientLib.INetClient (outside library): the client's connection to the
// simulator server as the program's panes, dialogs and managers use it. Implemented by NetClient
// over 005's SapsManikinProxy.
using NetDataLib;
using NetFileLib.Wcf.Client;
using NetRpcLib;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Client;
using System;

namespace NetClientLib
{
    public interface INetClient
    {
        // connection
        bool startClient(string aServerMainTarget, string aServerDataTarget, ClientType aClientType, FormatterType aFormatterType, bool aUsePolling, bool aReconnecting, int aConnectionAttempts, string aCertificateName);
        void stopClient();
        void terminateClient();
        bool IsConnected();
        bool isServerConnectionOk();
        void CancelServerConnectionCheck();
        string getServerAddress();
        string getServerHostName();
        AliveData GetServerAliveData();
        ClientInfo[] getRegisteredClientInfos();
        void addOldJobs();
        void resendAllParameters();
        void preProcessBufferedData(object sender, EventArgs e);
        void processBufferedData();
        void processBufferedData(object sender, EventArgs e);
        void AddComponent(string aName, IGenericUserControl aControl);
        void SetOnReconnectCallback(SapsManikinProxy.OnReconnectDelegate onReconnect);
        void SetOnShutDownCallback(SapsManikinProxy.OnShutDownDelegate onShutDown);
        void SetModifyWindowPropertiesCallback(SapsManikinProxy.ModifyWindowPropertiesDelegate modifyWindowProperties);
        void SetModifyWindowLayoutCallback(SapsManikinProxy.ModifyWindowLayoutDelegate modifyWindowLayout);
        void SetServerTime(DateTime utcTime, DateTime localTime, int bias, DayLightInfo standardPeriod, DayLightInfo daylightSavingPeriod);
        int GetAvailableDiskSpacePercentage(char drive);
        MDNSServiceItemBase[] UpdateMDNSDiscovery(bool listenToMDNS);
        bool SetDebriefingSystem(string address, bool isAVS2Server);
        DebriefState SetDebriefingSystemVer2(string address, bool isAVS2Server);
        bool ReleaseDebriefingSystem(string address);

        // files
        bool uploadFileAndWait(string localFileName, string remoteFileName);
        bool downloadFileAndWait(string remoteFileName, string localFileName);
        void downloadFile(string remoteFileName, string localFileName, FileTransferClient.FileTransferCompleteDelegate transferComplete, object data);
        void SetTransferProgressCallback(FileTransferClient.TransferProgressDelegate progress);
        string[] getFilesInDirectory(string path, bool recursive, string filter);

        // session
        void prepareForNewSession();
        int startScenario(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId);
        int switchTheme(string aThemeName);
        void restartScenario(string aUserId, string aClientMasterId);
        void startPatient(string aPatientName, string aProfileName, string aClientMasterId);
        void restartPatient(string aClientMasterId);
        void restartDebrief(string aScenarioName, string aUserId, string aProfileName, string aClientMasterId, int restartTime);
        int getSimulationID();
        ExecutionMode getExecutionMode();
        bool isBleedingSession();
        PatientDescription[] getPatients();
        string CreateScenarioFileFromCurrentStates();

        // events and log
        void eventOccurred(EventValue eventWithValues);
        void drugEventOccurred(UnifiedDrugAdministration drugEvent);
        void compositeEventOccurred(string compositeEventId, EventValue[] eventsWithValues);
        void logComment(string comment, LogArgument[] arguments);
        void registerSessionBookmark();
        void setReporterName(string aReporterName);
        ProbableEvent[] getProbableEvents();

        // drugs
        DrugAdminInfo[] getDrugAdminInfo();
        bool administerDrug(DrugAdministration drugAdmin);
        bool changeDrugAdministration(int indexKey, double newRate, double newCapTotal, bool putOnHold);
        bool endDrugAdministration(int indexKey);
        InfusionInfo[] getActiveInfusions();
        NebulizerInfo[] getActiveNebulizers();
        DermalInfo[] getActiveDermals();
        PendingRFID getCurrentRFIDTag();

        // trends and handlers
        int addTrendFromClient(string trendNameFullPath);
        void startTrend(int trendID);
        void stopTrend(int trendID);
        void pauseTrend(int trendID);
        void resumeTrend(int trendID);
        void restartTrend(int trendID);
        void pauseAllTrends();
        void resumeAllTrends();
        bool isTrendRunning(int trendID);
        int getTrendLength(int trendID);
        int getTrendPlayedLength(int trendID);
        NamedId[] getRunningTrends();
        void startHandler(string handlerName);
        void stopHandler(int handlerId);
        NamedId[] getRunningHandlers();

        // media, lab, model
        void addMediaAction(MediaAction mediaAction, MediaAction.MediaType type);
        MediaAction[] getMedia(MediaAction.MediaType type);
        MediaAction[] getMediaDelayed(MediaAction.MediaType type);
        string[] getLabReport(string reportType);
        void orderVenousBloodTest(int panels, int[] individualLabs);
        bool removeUnprocessedLabReport(string reportId);
        ModelControlVariable[] getModelControlVariables();
        int easyGetInt(string aId, string aLocation);

        // user-defined variables
        string[] GetUserDefinedVariables();
        int SetUserDefinedVariableValue(string name, string value);
        int SetUserDefinedVariableSubscription(string name, bool subscribe);
    }
}
