// Stands in for UnifiedTools.WindowHelper (outside library): brings another program's main window
// to the front, as AVS2.Client.Debrief and 001's dialogs call it.
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace UnifiedTools
{
    public static class WindowHelper
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private const int SW_RESTORE = 9;

        /// <summary>Brings another running process of that name to the front, if there is one.</summary>
        public static void BringToFrontIfExist(string processName)
        {
            int self = Process.GetCurrentProcess().Id;
            foreach (var process in Process.GetProcessesByName(processName))
            {
                if (process.Id != self)
                {
                    ForceAppForeground(process);
                    return;
                }
            }
        }

        public static void ForceAppForeground(Process process)
        {
            IntPtr hWnd = process.MainWindowHandle;
            if (hWnd == IntPtr.Zero)
                return;
            ShowWindow(hWnd, SW_RESTORE);
            SetForegroundWindow(hWnd);
        }
    }
}
