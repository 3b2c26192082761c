// Stands in for the native (MFC, C++/CLI) patient monitor component (Zalrevel.MfcPatientMonitor,
// outside library; Windows-only native code). It is not available here: CreateInstance fails, so
// the program's monitor pane stays empty and reports why.
// Still to do when NetClientLib has IMfcComponentAdapter/IWndManager: implement that interface,
// type the parameters as IWndManager/INetClient and return it from CreateInstance.
using System;

namespace Zalrevel.MfcPatientMonitor
{
    public class MfcComponentAdapter
    {
        private MfcComponentAdapter()
        {
        }

        /// <summary>Creates the monitor window inside the frame the window manager gives; not available here.</summary>
        public static MfcComponentAdapter CreateInstance(object wndManager, object connection)
        {
            throw new PlatformNotSupportedException("The native patient monitor is not available");
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }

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
    }
}
