/*
 * Wizard step telling the user that either this application or the connected device must be
 * updated before connecting. The constructor derives view flags from whether the device is a real
 * manikin, uses a link box, or runs a newer version, and picks the header title from those flags.
 * One command opens a web address and the other starts the device update tool; both then exit the
 * process.
 */
using System;
using System.Windows.Input;
using Zalrevel.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNo.Startup;
using ElteNoPublic.Tools;
using ElteNoPublic.Resources;
using Lleap.Ui.Base.Tools;

namespace Zalrevel.Startup
{
    public class MustUpgradeToConnectViewModel : WizardStep
    {
        public ICommand LaunchDeviceUpdateCommand { get; set; }
        public ICommand LaunchLLEAPUpdateCommand { get; set; }

        public bool IsLinkbox { get; set; }
        public bool IsNotLinkbox { get; set; }
        public bool IsManikinAndOlder { get; set; }
        public bool IsVirtualAndOlder { get; set; }
        public bool IsNewer { get; set; }

        /// <summary>
        /// These texts put Tools.ProgramName into resource format strings and are rebuilt on every
        /// read.
        /// </summary>
        public string LinkBoxRequiresUpdate { get { return String.Format(ElteNo.Properties.Resources.Format_LinkBoxRequiresUpdate, Tools.ProgramName); } }
        public string SimulatorRequiresUpdate { get { return String.Format(ElteNo.Properties.Resources.Format_SimulatorRequiresUpdate, Tools.ProgramName); } }
        public string ThisAppNeedsUpdating { get { return String.Format(ElteNo.Properties.Resources.Format_ThisAppNeedsUpdating, Tools.ProgramName); } }
        public string LatestAppVersionFoundHere { get { return String.Format(ElteNo.Properties.Resources.Format_LatestAppVersionFoundHere, Tools.ProgramName); } }


        public string RemoteLLEAPMustBeUpdated { get; set; }
        
        public MustUpgradeToConnectViewModel(bool isRealManikin, bool manikinUsesLinkbox, bool simulatorIsNewerVersion, LleapEventHubHandlerService lleapEventHubHandlerService)
          : base(lleapEventHubHandlerService)
        {
            HasHeader = true;
            CanGoBack = true;
            LaunchDeviceUpdateCommand = new RelayCommand(a => OnLaunch());
            LaunchLLEAPUpdateCommand = new RelayCommand(a => OnLLEAPUpdate());
            IsNewer = simulatorIsNewerVersion;
            // Both older-device flags are false when the simulator is newer; otherwise
            // isRealManikin decides which one of them is true.
            IsManikinAndOlder = isRealManikin && !IsNewer;
            IsVirtualAndOlder = !isRealManikin && !IsNewer;
            IsLinkbox = manikinUsesLinkbox;
            IsNotLinkbox = !manikinUsesLinkbox;

            // The installed version of LEARNING_LIBRARY_APPLICATION is put into the message
            // stating which version the remote LLEAP must reach.
            var installation = UnifiedTools.InstallationManager.Instance.GetInstallation(UnifiedTools.InstallationManager.InstallationEnum.LEARNING_LIBRARY_APPLICATION);

            RemoteLLEAPMustBeUpdated = String.Format(Texts.Format_RemoteLLEAPMustBeUpdated, installation.Version);
            // A newer simulator means this app must be upgraded, so its title takes precedence.
            // Otherwise a real manikin gets the device header and a virtual one the virtual-device
            // header. For example, isRealManikin false with simulatorIsNewerVersion false gives
            // Header_MustUpgradeVirtualDevice.
            Title = IsNewer ? string.Format(Resources.Header_MustUpgradeApp_Format, Tools.ProgramName) : (IsManikinAndOlder ? Resources.Header_MustUpgradeDevice  :  Resources.Header_MustUpgradeVirtualDevice);
        }

        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
        }

        public void OnLLEAPUpdate()
        {
            // Opens a fixed web address through the shell, then exits the process with code 0.
            System.Diagnostics.Process.Start("http://www.vendor.example/downloads");

            System.Environment.Exit(0);

        }

        public void OnLaunch()
        {
            string deviceUpdatePath = System.IO.Path.Combine(UnifiedTools.InstallationManager.Instance.GetInstallation(UnifiedTools.InstallationManager.InstallationEnum.ZALREVEL_UPDATE_MANAGER).InstallPath, "ZalrevelManikinUpdate.exe");
            if (System.IO.File.Exists(deviceUpdatePath))
            {
                // Passes the /closeLLEAP argument to the update tool; the process exits afterwards
                // whether or not the tool was found.
                System.Diagnostics.Process.Start(deviceUpdatePath, "/closeLLEAP");
            }

            System.Environment.Exit(0);
        }
    }
}
