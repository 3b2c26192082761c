/*
 * Wraps the Simbox client behind a singleton created on first access. Its constructor registers a
 * log callback and registers the device with the product version. SetupParameters must run before
 * CurrentGuid, HasSupportMaterial or the parameterless SupportMaterial can find anything, because
 * the scenario parameter is null until then. Support material is found by matching the current
 * scenario guid against file names in the Simbox support folder and is shown in one reused window.
 * Options keeps at most one options view open and raises OnLastSynchronizationChanged when its
 * view model's LastSynchronization changes. GetCases turns the scenario list into grouped
 * directory entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows;
using ObsaVex;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using SimStore;
using Directory = System.IO.Directory;

namespace ElteNo {
    public class SimStoreManager {
        private const string LogMessagePrefix = "[simbox] ";

        public event Action<string> OnLastSynchronizationChanged;
        public const string ParameterListName = "CL";

        private static SimStoreManager instance;
        /// <summary>
        /// The constructor, with its Simbox registration, runs on the first read of this property.
        /// </summary>
        public static SimStoreManager Instance {
            get {
                if (instance == null) instance = new SimStoreManager();
                return instance;
            }
        }
        private ParameterDocValue<string> currentSimStoreScenarioId;
        private string supportMaterialContentPath;
        private SupportMaterialWindow window;
        private IView view;
        /// <summary>
        /// Reads from Simbox on each access; nothing is cached here.
        /// </summary>
        public string LastSynchronization { get { return Simbox.Client.SimboxManager.GetLastSynced(); } }

        public string ScenarioFolder { get { return Simbox.Client.SimboxManager.ScenarioFolder; } }
        public bool HasDeviceId {
            get {
                string Id = Simbox.Client.SimboxManager.DeviceId();
                return !string.IsNullOrEmpty( Id );
            }
        }
        /// <summary>
        /// True only when a scenario guid is known; it does not check that a support file exists.
        /// </summary>
        public bool HasSupportMaterial {
            get {
                if ( !string.IsNullOrEmpty( Instance.CurrentGuid ) ) return true;
                return false;
            }
        }
        private SimStoreManager() {
            Config.InitializeLocators();
            // Each Simbox log line is reported as a trace with the "[simbox] " prefix and written
            // to the console without it.
            Simbox.Client.SimboxManager.LogWriteCallback SimBoxLogWriteCallback = ( string message ) =>
                {
                    ClientWarningManager.get().reportTrace( LogMessagePrefix + message );
                    System.Console.WriteLine( message );
                }
                ;
            Simbox.Client.SimboxManager.RegisterLogWriteCallback( SimBoxLogWriteCallback );
            Simbox.Client.SimboxManager.InitDeviceId( "SimSW" , SimMan3GVersion );
        }

        /// <summary>
        /// Computed as major + 0.1 × minor, so 5.2 gives 5.2. A minor part above 9 carries into the
        /// whole number: 5.12 gives 6.2.
        /// </summary>
        private double SimMan3GVersion {
            get {
                var localAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                var fileVersionInfo = FileVersionInfo.GetVersionInfo(localAssembly.Location);
                return (fileVersionInfo.ProductMajorPart) + 0.1 * (fileVersionInfo.ProductMinorPart);
            }
        }

        /// <summary>
        /// Creates the mirrored scenario-id parameter in the "CL" list, which CurrentGuid reads.
        /// </summary>
        public void SetupParameters() {
            ParameterMaker pm = ParameterMaker.sGet();
            currentSimStoreScenarioId = (ParameterDocValue<string>)pm.createServerMirrorParameter(
                ParameterListName, "CurrentSimStoreScenarioId",
                ParameterType.PATIENT, SendBehavior.DISTRIBUTE_EDIT
            );
        }

        /// <summary>
        /// Values starting with "p" are resolved as patient cases and give that case's guid, or
        /// null when Simbox has none. Any other value is returned unchanged as the guid.
        /// </summary>
        private string CurrentGuid {
            get {
                if ( currentSimStoreScenarioId == null ) return null;
                var paramValue = currentSimStoreScenarioId.paramValue;
                if ( paramValue.StartsWith("p") ) {
                    var pci = Simbox.Client.SimboxManager.GetPatientCase(paramValue);
                    return pci == null ? null : pci.guid;
                } else {
                    return currentSimStoreScenarioId.paramValue;
                }
            }
        }

        /// <summary>
        /// output also works as a cache: an earlier path that still contains the guid and exists is
        /// returned without scanning. Otherwise the first file whose lowercased path contains the
        /// guid is used. The guid itself is not lowercased, so only lowercase guid text can match.
        /// </summary>
        private static bool FindSupportMaterial( string guid, ref string output ) {
            if ( string.IsNullOrEmpty( guid ) ) {
                output = null;
                return false;
            }
            if ( output != null && output.ToLower().Contains( guid ) && File.Exists( output ) ) return true;
            foreach ( var path in Directory.GetFiles( Simbox.Client.SimboxManager.SupportMaterialFolder ) ) {
                if ( path.ToLower().Contains( guid ) ) {
                    output = path;
                    return true;
                }
            }
            output = null;
            return false;
        }

        public void SupportMaterial() {
            // The result goes into supportMaterialContentPath, so the next call can reuse the path
            // found this time.
            FindSupportMaterial( CurrentGuid, ref supportMaterialContentPath );
            if ( string.IsNullOrEmpty( supportMaterialContentPath ) ) {
                var m = ServiceLocator.Instance.GetService<IMessageBoxService>();
                m.Show( Properties.Resources.NoSupportMaterial, Properties.Resources.SimStore, MessageBoxButton.OK, MessageBoxImage.Asterisk );
                return;
            }
            SupportMaterial( supportMaterialContentPath );
        }

        public void SupportMaterial( string fileName ) {
            // A new window is created when none exists or its handle is gone. Otherwise the
            // existing window is restored from minimised and brought to the front before showing
            // the file.
            if ( window == null || !window.IsHandleCreated ) {
                window = new SupportMaterialWindow();
            } else {
                if ( window.WindowState == System.Windows.Forms.FormWindowState.Minimized ) {
                    window.WindowState = System.Windows.Forms.FormWindowState.Normal;
                }
                window.BringToFront();
            }
            window.Show( fileName );
        }

        /// <summary>
        /// While the view is open, a further call only brings it into view. The result of DeviceId
        /// is discarded.
        /// </summary>
        public void Options() {
            if ( view != null ) {
                view.BringIntoView();
            } else {
                Simbox.Client.SimboxManager.DeviceId();
                view = ViewModelLocator.Instance.CreateView<OptionsViewModel>();
                var viewModel = new OptionsViewModel();
                viewModel.PropertyChanged += ( s , e ) => {
                    if ( e.PropertyName == "LastSynchronization" && OnLastSynchronizationChanged != null ) {
                        OnLastSynchronizationChanged( viewModel.LastSynchronization );
                    }
                };
                // The handler is first declared as null so the lambda can unsubscribe itself. It
                // then closes the view and clears the field, so the next Options call builds a new
                // view.
                EventHandler sender = null;
                sender = ( a , b ) => {
                    viewModel.RequestClose -= sender;
                    view.Close();
                    view = null;
                };
                viewModel.RequestClose += sender;
                view.DataContext = viewModel;

                view.ShowModal();
            }
        }

        /// <summary>
        /// Group names are ordered by SortedList with the default string comparer. Each named group
        /// becomes a folder entry with an empty path holding its scenarios in Simbox order, and
        /// scenarios with an empty group follow at the top level. For example, X in group B, Y in
        /// no group and Z in group A give [A:{Z}, B:{X}, Y].
        /// </summary>
        public List<DirectoryEntry> GetCases() {
            var list = new List<DirectoryEntry>();
            var cases = Simbox.Client.SimboxManager.GetScenarios();

            var groupList = new SortedList<string , int>();
            foreach ( var c in cases ) {
                if ( !groupList.ContainsKey( c.group ) ) {
                    groupList.Add( c.group , 0 );
                }
            }

            //Add groups to the dropdown menu
            foreach ( var t in groupList.Keys ) {
                if ( t != "" ) {
                    var item = new DirectoryEntry( "" , t , true );
                    list.Add( item );
                    item.next = new List<DirectoryEntry>();

                    foreach ( var c in cases ) {
                        if ( c.group == t ) item.next.Add( new DirectoryEntry( c.scenarioFilenameOnDisk , c.name , true ) );
                    }
                }
            }

            // Add cases to the dropdown menu
            foreach ( var c in cases ) {
                if ( c.group == "" ) list.Add( new DirectoryEntry( c.scenarioFilenameOnDisk , c.name , true ) );
            }

            return list;
        }

        /// <summary>
        /// Ok and DeviceIsUnregistered both return an empty string, so a caller cannot tell them
        /// apart by the text. Any result not listed here returns "File not found.".
        /// </summary>
        public string GetScenarioStartErrorMessage( Simbox.Client.Result result ) {
            switch ( result ) {
                case ( Simbox.Client.Result.Ok ):
                    return "";
                case ( Simbox.Client.Result.InvalidSignature ):
                case Simbox.Client.Result.MalformedLic:
                    return "The SimStore license files seems to be corrupted. Please synchronize with the SimStore server.";
                case Simbox.Client.Result.Inactive:
                    return "The clock on this computer seems to be wrong. Please adjust the clock and try again.";
                case Simbox.Client.Result.NoLicense:
                    return "A SimStore license for this scenario could not be found.";
                case ( Simbox.Client.Result.Expired ):
                    return "The scenario has expired. Please synchronize with the SimStore server.";
                case Simbox.Client.Result.DeviceIsUnregistered:
                    return "";
                default:
                    return "File not found.";
            }
        }

        /// <summary>
        /// Browse, Register, Synchronize and Import each build a fresh OptionsViewModel and run one
        /// of its commands with a null parameter; no view model is kept.
        /// </summary>
        public void Browse() {
            var vm = new OptionsViewModel();
            vm.BrowseCommand.Execute( null );
        }

        public void Register() {
            var vm = new OptionsViewModel();
            vm.RegisterCommand.Execute( null );
        }

        public void Synchronize() {
            var vm = new OptionsViewModel();
            vm.SynchronizeCommand.Execute( null );
        }

        public void Import() {
            var vm = new OptionsViewModel();
            vm.ImportCommand.Execute( null );
        }
    }
}
