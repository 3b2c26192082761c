/*
 * Declares the identifiers for application and user events, for session modes and for recording
 * state changes. It holds no logic, only named values.
 */
using System;

namespace InstructorApplication
{
    /// <summary>
    /// Members have no explicit values, so each one's number is its position counting from zero
    /// (StartNewSession is 0, RestartSession 1). Inserting or reordering members renumbers every
    /// member after it.
    /// </summary>
    internal enum EventEnum
    {
        StartNewSession,
        RestartSession,
        LoadSession,
        ToggleScenarioExecuterMode,
        GotoDebriefViewer,
        TransferMediaFiles,
        AutoLabReports,
        Exit,
        CommonActions_123,
        CommonActions_ABC,
        CommonActions_Custom,
        ResetLayout,
        SaveLayout,
        DefaultEventView,
        DynamicEventView,
        PatientMonitorSetup,
        PatientMonitor,
        SimulationSetup,
        ProfileEditor,
        SimDesigner,
        ActionEditor,
        ToggleVcaSpeak,
        VoiceConf,
        ResetBloodCounter,
        CalibrateBP,
        CalibrateLungValves,
        CalibrateIVFlowMeter,
        ChangeIVCatheterFilter,
        CheckManikinStatistics,
        ManikinActiveInPause,
        MessagesHistory,
        MessagesConfigure,
        SimStoreBrowse,
        SimStoreOptions,
        SimStoreRegister,
        SimStoreSynchronize,
        SimStoreImport,
        SupportMaterial,
        Help,
        About,
        LicenseManager,
        TogglePaused,
        ToggleFullScreen,
        ExitFullScreen,
        ToggleMenu,
        ToogleAllowLayout,
        StartPause,
        EndSession,
        AddComment,
        FastForward,
        BackToLastLayout,
        StartOrResume,
        Pause,
        BrowseUserLayouts,
        BrowseFactoryLayouts,
        ShowDisabledMessages,
        AddVideoBookmark,
        ScenarioUnpacked,
        DebriefingFailed,
        DebriefingMissing,
        DebriefingConnectionRestored,
        ToggleDynamicEventView,
    }

    /// <summary>
    /// Each mode is its own bit, so both can be set at once: PatientCase | Scenario gives 3. No
    /// member is 0, so a default value matches neither mode.
    /// </summary>
    [Flags]
    internal enum SessionModeEnum
    {
        PatientCase = 0x1,
        Scenario = 0x2,
    }

    /// <summary>
    /// Values are explicit, so reordering members keeps their numbers, and UNDEFINED at 0 is what a
    /// default field holds.
    /// </summary>
    internal enum RecordingEvent
    {
        UNDEFINED = 0,
        INIT = 1,
        RECORD = 2,
        RESTART = 3,
        STOP = 4,
        STOP_IGNORE = 5,
        PAUSE = 6,
        RESUME = 7,
        DEBRIEF = 8,
    }
}
