using System.Diagnostics;
using System.IO;

namespace ObsaVex
{
    /// <summary>
    /// Starts the program's sibling tools and service scripts.
    /// </summary>
    public class ApplicationExecuter
    {
        private static ApplicationExecuter mInstance;

        public static ApplicationExecuter get()
        {
            if (mInstance == null)
            {
                mInstance = new ApplicationExecuter();
            }
            return mInstance;
        }

        /// <summary>
        /// Runs a script of the auxiliary tools' Misc folder through cmd; false when the script is
        /// not there.
        /// </summary>
        public bool startServiceScript(string script, string arguments, bool waitForExit)
        {
            string path = Path.Combine(FolderManager.get().getAuxMiscPath(), script);
            if (!File.Exists(path))
            {
                return false;
            }
            Process process = Process.Start(new ProcessStartInfo("cmd.exe", "/C \"" + path + "\"" + arguments) { WorkingDirectory = Path.GetDirectoryName(path), UseShellExecute = false });
            if (waitForExit)
            {
                process.WaitForExit();
            }
            return true;
        }

        /// <summary>Opens the scenario in SimDesigner (to upgrade it); nothing when SimDesigner is not installed.</summary>
        public void startSimDesigner(string scenarioPath)
        {
            string folder = FolderManager.get().getSimDesignerPath();
            if (string.IsNullOrEmpty(folder))
            {
                return;
            }
            Process.Start(Path.Combine(folder, "SimDesigner.exe"), "\"" + scenarioPath + "\"");
        }

        public bool canStartPatientMonitor()
        {
            return canStart(FolderManager.get().getPatientMonitorAppFolder(), "PatientMonitorApplication.exe");
        }

        public bool canStartSimDesigner()
        {
            return canStart(FolderManager.get().getSimDesignerPath(), "SimDesigner.exe");
        }

        public bool canStartSimulationSetupAssistant()
        {
            return canStart(FolderManager.get().getSimulationSetupAssistantPath(), "SimulationSetupAssistant.exe");
        }

        /// <summary>The patient monitor must be run from its own folder.</summary>
        public void startPatientMonitor(string arguments)
        {
            start(FolderManager.get().getPatientMonitorAppFolder(), "PatientMonitorApplication.exe", arguments);
        }

        public void startSimulationSetupAssistant()
        {
            start(FolderManager.get().getSimulationSetupAssistantPath(), "SimulationSetupAssistant.exe", "");
        }

        public void startActionEditor(string actionFile)
        {
            start(FolderManager.get().getActionEditDirectory(), "CommonActionEditor.exe", "\"" + actionFile + "\"");
        }

        private static bool canStart(string folder, string program)
        {
            return folder != null && File.Exists(Path.Combine(folder, program));
        }

        private static void start(string folder, string program, string arguments)
        {
            Process.Start(new ProcessStartInfo(Path.Combine(folder, program), arguments) { WorkingDirectory = folder });
        }
    }
}
