/*
 * Connects the application to the scenario store service and its support material through one
 * lazily created instance. The constructor notes whether the standalone store app is installed and
 * initialises its service locators. It also sets up the device id unless InitLicenses has already
 * done so. The two paths share the static deviceIdInited flag, so InitLicenses must run before
 * Instance is first read. SetupParameters must run before CurrentGuid, HasSupportMaterial or
 * SupportMaterial can find anything. Options either starts the installed app or shows a modal
 * options view, and it raises OnLastSynchronizationChanged when that view's model reports a new
 * synchronisation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Simbox.Client;
using NetParamLibCS;
using UnifiedTools;
using NetClientLib;
using System.IO;
using System.Windows;
using System.Reflection;
using System.Diagnostics;
using NetDataLib;
using NetLicenses;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;




namespace ObsaVex
{
    public class SimStoreManager
    {
        /// <summary>
        /// Created on first access. Creating it runs the constructor's device id setup.
        /// </summary>
        public static SimStoreManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SimStoreManager();
                }
                return instance;
            }
        }
        [DebuggerNonUserCode]
        public string LastSynchronization { get { return SimboxManager.GetLastSynced(); } }

        public string ScenarioFolder { get { return SimboxManager.ScenarioFolder; }}

        public bool HasDeviceId { get { return !String.IsNullOrEmpty(SimboxManager.DeviceId());}}
        /// <summary>
        /// This is true whenever the current scenario resolves to a non-empty guid. It does not
        /// check that a matching file exists on disk.
        /// </summary>
        public bool HasSupportMaterial { get { if (!String.IsNullOrEmpty(Instance.CurrentGuid)) { return true; } return false; } }

        private static void LogCallback(String message)
        {
            ClientWarningManager.get().reportTrace(LogMessagePrefix + message);
            ClientWarningManager.get().addDataToLocalLog(LogMessagePrefix + message);
            Console.WriteLine(message);
        }

        /// <summary>
        /// Throws if the device id was already set up, whether by an earlier call or by the
        /// constructor, because deviceIdInited is set on both paths.
        /// </summary>
        public static void InitLicenses()
        {
            if (deviceIdInited)
            {
                throw new Exception("Can't call InitLicense twice or after creating SimStoreManager");
            }
            Licenses.init("SimSW", ProductVersion, LogCallback);
            deviceIdInited = true;
        }

        private bool _isAppInstalled;
        private string _appPath = "";

        private SimStoreManager()
        {
            InstallationProductInfo installationProduct = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.SimStore);
            _isAppInstalled = installationProduct.Installed;

            if (_isAppInstalled)
            {
                // The executable path is only built when the store app is installed, and Options
                // starts it from here.
                _appPath = Path.Combine(installationProduct.InstallPath, "SimStore", "SimStore.exe");
            }

            SimStore.Config.InitializeLocators();

            // Skipped when InitLicenses has already run, so the device id is set up only once per
            // process.
            if (!deviceIdInited)
            {
                SimboxManager.RegisterLogWriteCallback(LogCallback);
                SimboxManager.InitDeviceId("SimSW", ProductVersion);
                deviceIdInited = true;
            }
        }

        private static double ProductVersion
        {
            get
            {
                System.Diagnostics.FileVersionInfo assemblyFileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                // The major part plus a tenth of the minor part, so product version 3.2 gives 3 +
                // 0.1 * 2 = 3.2.
                return assemblyFileInfo.ProductMajorPart + 0.1 * assemblyFileInfo.ProductMinorPart;
            }
        }
        public void SetupParameters()
        {
            ParameterMaker parameterMaker = ParameterMaker.sGet();
            // Creates the mirrored server parameter that holds the current scenario id. Until this
            // runs, the field stays null and CurrentGuid returns null.
            currentSimStoreScenarioId = (ParameterDocValue<string>)parameterMaker.createServerMirrorParameter(ParameterListName, "CurrentSimStoreScenarioId", ParameterType.string_parameter, SendBehavior.send_Always);
        }

        private string CurrentGuid
        {
            get
            {
                if (currentSimStoreScenarioId == null)
                {
                    return null;
                }
                string url =currentSimStoreScenarioId.paramValue;
                // A value starting with "p" is looked up as a patient case and replaced by that
                // case's guid, and it gives null when no case is found. Any other value is
                // returned as the guid itself.
                if (url.StartsWith("p"))
                {
                    PatientCaseInfo pci = SimboxManager.GetPatientCase(url);
                    if (pci != null)
                    {
                        return pci.guid;
                    }

                }
                else
                {
                    return currentSimStoreScenarioId.paramValue;
                }
                return null;
            }
        }

        /// <summary>
        /// On success, output holds the path of the matching file. On failure, output is set to
        /// null, which also clears the caller's cached path passed by ref.
        /// </summary>
        private static bool FindSupportMaterial(string guid, ref string output)
        {
            if (String.IsNullOrEmpty(guid))
            {
                output = null;
                return false;
            }
            else
            {
                // A cached path is reused without a directory scan if it still contains the guid
                // and the file still exists.
                if (output != null)
                {
                    string loweroutput = output.ToLower();
                    // Only the path is lowercased before the comparison, so a match needs the guid
                    // to appear in lowercase.
                    if (loweroutput.Contains(guid) && File.Exists(output))
                    {
                        return true;
                    }
                }

                string folder = SimboxManager.SupportMaterialFolder;
                // Only the folder's top level is searched, and the first file whose name contains
                // the guid wins.
                string[] files = Directory.GetFiles(folder);
                foreach (var file in files)
                {
                    if (file.ToLower().Contains(guid))
                    {
                        output = file;
                        return true;
                    }
                }
            }

            output = null;
            return false;
        }

        public void SupportMaterial()
        {
            string guid = CurrentGuid;
            // The field is passed by ref, so it keeps the last found path between calls, and a
            // failed lookup sets it to null.
            FindSupportMaterial(guid, ref supportMaterialContentPath);
            if (String.IsNullOrEmpty(supportMaterialContentPath))
            {
                SimStore.IMessageBoxService messageBoxService = SimStore.ServiceLocator.Instance.GetService<SimStore.IMessageBoxService>();
                messageBoxService.Show(Properties.Resources.NoSupportMaterial, Properties.Resources.SimStore, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            SupportMaterial(supportMaterialContentPath);
        }

        public void SupportMaterial(string fileName) 
        {
            // The window is reused unless it was never made or has no handle, as happens once it
            // has been closed. An existing window is restored from minimised and brought to the
            // front instead.
            if (window == null || !window.IsHandleCreated)
            {
                window = new SimStore.SupportMaterialWindow();
            }
            else
            {
                if (window.WindowState == FormWindowState.Minimized)
                {
                    window.WindowState = FormWindowState.Normal;
                }
                window.BringToFront();
            }
            window.Show(fileName);            
        }

        public void Options()
        {
            if(_isAppInstalled)
            {
                System.Diagnostics.Process.Start(_appPath);
            }
            else
            {
                // A non-null view means the options view is already open, so it is only brought
                // into view. view is set back to null when the view model asks to close.
                if (view == null)
                {
                    string deviceId = SimboxManager.DeviceId();
                    view = SimStore.ViewModelLocator.Instance.CreateView<SimStore.OptionsViewModel>();

                    var viewModel = new SimStore.OptionsViewModel();
                    viewModel.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == "LastSynchronization" && OnLastSynchronizationChanged != null)
                        {
                            OnLastSynchronizationChanged(viewModel.LastSynchronization);
                        }
                    };

                    // implement sharing of close event between viewmodel and view
                    EventHandler close = null;
                    close = (object e, EventArgs m) =>
                    {
                        // The handler removes itself before closing, so the view model does not
                        // keep a reference to the closed view.
                        viewModel.RequestClose -= close;
                        view.Close();
                        view = null;
                    };
                    viewModel.RequestClose += close;
                    view.DataContext = viewModel;
                }
                else
                {
                    view.BringIntoView();
                    return;
                }

                // Shown modally, so this call returns only after the view is closed.
                view.ShowModal();
            }
        }

        public List<DirectoryEntry> GetCases()
        {
            List<DirectoryEntry> res = new List<DirectoryEntry>();


            List<ScenarioInfo> entries = SimboxManager.GetScenarios();
            // Collects each distinct group name once. The SortedList orders the folders by the
            // default string comparer.
            SortedList<string, int> groups = new SortedList<string, int>();
            foreach (ScenarioInfo info in entries)
            {
                if (!groups.ContainsKey(info.group))
                {
                    groups.Add(info.group, 0);
                }
            }
            foreach (string group in groups.Keys)
            {
                // Scenarios without a group get no folder. They are added at the top level after
                // all folders.
                if (group != "")
                {
                    // For example, scenarios X in group "B", Y ungrouped and Z in group "A" give
                    // folder "A" holding Z, then folder "B" holding X, then Y.
                    DirectoryEntry parentEntry = new DirectoryEntry("", group, true);
                    res.Add(parentEntry);
                    parentEntry.next = new List<DirectoryEntry>();

                    foreach (ScenarioInfo info in entries)
                    {
                        if (info.group == group)
                        {
                            parentEntry.next.Add(new DirectoryEntry(info.scenarioFilenameOnDisk, info.name, true));
                        }
                    }
                }

            }
            foreach (ScenarioInfo info in entries)
            {
                if (info.group == "")
                {
                    res.Add(new DirectoryEntry(info.scenarioFilenameOnDisk, info.name, true));
                }
            }


            return res;
        }

        public event Action<string> OnLastSynchronizationChanged;

        public string GetScenarioStartErrorMessage(Result result)
        {
            switch (result)
            {
                // Both OK and CLOCK_STOPPED give an empty message. Any result not listed falls
                // back to the "license could not be found" text.
                case Result.OK: return "";
                case Result.LICENSE_KEY_NOT_VALID: return Properties.Resources.SimStoreError_LicenseFileCorrupted;
                case Result.CLOCK_CHEAT_PREVENTION: return Properties.Resources.SimStoreError_ClockWrong;
                case Result.NO_ACTIVATION_POINT: return Properties.Resources.SimStoreError_LicenseCouldNotBeFound;
                case Result.LICENSE_EXPIRED: return Properties.Resources.SimStoreError_ScenarioExpired;
                case Result.LICENSE_KEY_FILE_PROBLEM: return Properties.Resources.SimStoreError_LicenseCouldNotBeFound;
                case Result.LICENSE_KEY_FIELD_NOT_VALIDATING: return Properties.Resources.SimStoreError_LicenseFileCorrupted;
                case Result.CLOCK_STOPPED: return "";
                default: return Properties.Resources.SimStoreError_LicenseCouldNotBeFound;
            }
        }

        public void Browse()
        {
            // Each of these actions creates its own view model, separate from the one in Options.
            // The LastSynchronization handler is only attached in Options, so Synchronize here
            // does not raise OnLastSynchronizationChanged.
            SimStore.OptionsViewModel viewModel = new SimStore.OptionsViewModel();
            viewModel.BrowseCommand.Execute(null);
        }

        public void Register()
        {
            SimStore.OptionsViewModel viewModel =  new SimStore.OptionsViewModel();
            viewModel.RegisterCommand.Execute(null);
        }

        public void Synchronize()
        {
            SimStore.OptionsViewModel viewModel = new SimStore.OptionsViewModel();
            viewModel.SynchronizeCommand.Execute(null);
        }
        public void Import()
        {
            SimStore.OptionsViewModel viewModel = new SimStore.OptionsViewModel();
            viewModel.ImportCommand.Execute(null);
        }

        private const string LogMessagePrefix = "[simbox] ";
        /// <summary>
        /// The parameter list that SetupParameters uses for the scenario id parameter.
        /// </summary>
        public const string ParameterListName = "CL";
        private NetParamLibCS.ParameterDocValue<string> currentSimStoreScenarioId;
        private string supportMaterialContentPath;

        private static SimStoreManager instance;
        private static bool deviceIdInited;
        private SimStore.SupportMaterialWindow window;
        SimStore.IView view;
    }
}
