/*
 * Names the features the program can refer to; members take implicit values counting up from 0, so
 * ConnectToManikin is 0 and PatientMonitorConnectToLinkBox is 8.
 */
namespace ObsaVex
{
    public enum FeatureEnum
    {
        ConnectToManikin,
        ConnectToRemoteVirtualSimulationEngine,
        ConnectToRemoteSessionViewer,
        ConnectToSimViewServer,
        ConnectPatientMonitorToSession,
        SaveDebriefFile,
        SessionViewerCanRecordVideo,
        CTG,
        PatientMonitorConnectToLinkBox
    }
}
