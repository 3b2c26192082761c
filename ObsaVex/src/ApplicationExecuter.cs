using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NetDataLib;

namespace ObsaVex
{
    /// <summary>
    /// Starts the program's sibling tools and service scripts. Each tool is an executable in the
    /// folder FolderManager gives for it; a tool can be started when that file is there.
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

        private const string PATIENT_MONITOR_FILENAME = "PatientMonitorApplication.exe";
        private const string SIM_DESIGNER_FILENAME = "SimDesigner.exe";
        private const string SIMULATION_SETUP_ASSISTANT_FILENAME = "SimulationSetupAssistant.exe";
        private const string ACTION_EDITOR_FILENAME = "CommonActionEditor.exe";
        // The legacy content converter comes with SimDesigner.
        private const string LEGACY_CONTENT_CONVERTER_FILENAME = "LegacyContentConverter.exe";

        private string getPatientMonitorPath() { return getToolPath(FolderManager.get().getPatientMonitorAppFolder(), PATIENT_MONITOR_FILENAME); }
        private string getSimDesignerPath() { return getToolPath(FolderManager.get().getSimDesignerPath(), SIM_DESIGNER_FILENAME); }
        private string getSimulationSetupAssistantPath() { return getToolPath(FolderManager.get().getSimulationSetupAssistantPath(), SIMULATION_SETUP_ASSISTANT_FILENAME); }
        private string getActionEditorPath() { return getToolPath(FolderManager.get().getActionEditDirectory(), ACTION_EDITOR_FILENAME); }
        private string getLegacyContentConverterPath() { return getToolPath(FolderManager.get().getSimDesignerPath(), LEGACY_CONTENT_CONVERTER_FILENAME); }

        public bool canStartPatientMonitor() { return File.Exists(getPatientMonitorPath()); }
        public bool canStartSimDesigner() { return File.Exists(getSimDesignerPath()); }
        public bool canStartSimulationSetupAssistant() { return File.Exists(getSimulationSetupAssistantPath()); }
        public bool canStartLegacyContentConverter() { return File.Exists(getLegacyContentConverterPath()); }

        /// <summary>Starts the patient monitor with the arguments that connect it to this session's simulator.</summary>
        public bool startPatientMonitor(string connectionArguments) { return startTool(getPatientMonitorPath(), connectionArguments); }
        /// <summary>Starts SimDesigner on the scenario; with none, SimDesigner opens empty.</summary>
        public bool startSimDesigner(string scenarioPath) { return startTool(getSimDesignerPath(), quote(scenarioPath)); }
        public bool startSimulationSetupAssistant() { return startTool(getSimulationSetupAssistantPath(), ""); }
        /// <summary>Starts the action editor on the user's action file.</summary>
        public bool startActionEditor(string userActionPath) { return startTool(getActionEditorPath(), quote(userActionPath)); }
        public bool startLegacyContentConverter() { return startTool(getLegacyContentConverterPath(), ""); }
        /// <summary>Converts a legacy scenario or theme into the converted file, without asking the user.</summary>
        public bool startAutoConversion(string scenario, string convertedScenario) { return startTool(getLegacyContentConverterPath(), quote(scenario) + " " + quote(convertedScenario)); }

        /// <summary>The version and build of the running program, from its file's version information, e.g. "(5.1.0.123)".</summary>
        public string GetVersionAndBuildInfoFromFile()
        {
            return "(" + FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion + ")";
        }

        private static string getToolPath(string folder, string fileName)
        {
            return string.IsNullOrEmpty(folder) ? null : Path.Combine(folder, fileName);
        }

        private static string quote(string argument)
        {
            return string.IsNullOrEmpty(argument) ? "" : "\"" + argument + "\"";
        }

        /// <summary>
        /// Starts a tool from its own folder; false (the failure reported) when it is not there or
        /// does not start.
        /// </summary>
        private static bool startTool(string path, string arguments)
        {
            try
            {
                Process.Start(new ProcessStartInfo(path, arguments) { WorkingDirectory = Path.GetDirectoryName(path), UseShellExecute = false });
                return true;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Unable to start " + path);
                return false;
            }
        }
    }
}
