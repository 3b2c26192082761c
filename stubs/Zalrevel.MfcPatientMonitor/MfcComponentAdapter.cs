// Stands in for the native (MFC, C++/CLI) patient monitor component (Zalrevel.MfcPatientMonitor,
// outside library; Windows-only native code). It is not available here: CreateInstance fails, so
// the program's monitor pane stays empty and reports why.
using System;
using NetClientLib;
using NetDataLib;
using NetRpcLib;

namespace Zalrevel.MfcPatientMonitor
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        private MfcComponentAdapter()
        {
        }

        /// <summary>Creates the monitor window inside the frame the window manager gives; not available here.</summary>
        public static MfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection)
        {
            throw new PlatformNotSupportedException("The native patient monitor is not available");
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }

        // No instance is ever made (CreateInstance fails), so the parameter subscriptions are never asked for.
        public int AddSubscription(string aParameterListName) => throw new PlatformNotSupportedException();
        public VariantData[] AddParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, ByteArrayIndexDelegate aByteArrayIndexDelegate) => throw new PlatformNotSupportedException();
        public string GetParameterValue(string aParameterName, int aParameterType) => throw new PlatformNotSupportedException();
        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue) => throw new PlatformNotSupportedException();
        public int ResendParameterValue(string aParameterName, int aParameterType) => throw new PlatformNotSupportedException();

        public void setCommandCallback(Action<int> callback)
        {
        }

        public void setupParameters()
        {
        }

        public void prepareToClose()
        {
        }

        public void editMonitorSetup(string monitorFileDirectory)
        {
        }

        public void openSelectECGDialog(bool waitingRhythm)
        {
        }

        /// <summary>0 shows the cyanosis control, 2 hides it.</summary>
        public void CyanosisControlVisibleState(int state)
        {
        }

        // Older monitor pane (003's MFCPatientMonitorControl): layout choice, curves, debrief files
        // and the lab window of the monitor.
        public void selectMonitorSetup(bool forPatientMonitor)
        {
        }

        public void synchronizeCurves()
        {
        }

        public void equalMonitorSetup(bool equal)
        {
        }

        public void setDontStartDebriefStatus(bool value)
        {
        }

        public int getExpectedDebriefFiles() => throw new PlatformNotSupportedException();
        public int getLatestDebriefViewerId() => throw new PlatformNotSupportedException();
        public IntPtr getLabWindow() => throw new PlatformNotSupportedException();
        public int getLabWindowRightPos() => throw new PlatformNotSupportedException();
    }
}
