/*
 * Wizard step shown when a connection is refused for lack of a license. The constructor turns the
 * patient-monitor and link-box inputs into four exclusive flags for the view, and LicenseText
 * reports the current license level. The commands either return to the previous step, or start the
 * license manager and exit the process.
 */
using System;
using System.Windows.Input;
using Zalrevel.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ElteNoPublic;
using ElteNo.Startup;

namespace Zalrevel.Startup
{
    public class MustGetLicenseToConnectViewModel : WizardStep
    {
        /// <summary>
        /// A nullable simulator type, passed to Simulator.GetManikinDisplayName to build the
        /// link-box message.
        /// </summary>
        private ManikinNameEnum? simType;
        /// <summary>
        /// Both commands are recreated on every property read and ignore their parameter.
        /// </summary>
        public ICommand AddLicenseCommand { get { return new Lleap.Ui.Base.Tools.RelayCommand(a => OnAddLicenseCommand()); } }
        public ICommand GoBackCommand { get { return new Lleap.Ui.Base.Tools.RelayCommand(o => GoBack()); } }
        public bool LLEAPConnectedToLinkBox { get; set; }
        public bool LLEAPConnectedToPatientSimulator { get; set; }
        public bool PMConnectedToLinkBox { get; set; }
        public bool PMConnectedToPatientSimulator { get; set; }
        public bool IsUnknownSimulatorType { get; set; }
        public bool IsPatientMonitor { get; set; }

        public string NoValidLicenseLLEAPToLinkBoxText
        {
            get
            {
                return String.Format(ElteNo.Properties.Resources.NoValidLicenseLLEAPToLinkBoxTextFormat, Simulator.GetManikinDisplayName(simType));
            }
        }


        public MustGetLicenseToConnectViewModel(ManikinNameEnum? aSimType,
                                                bool isConnectedToLinkBox,
                                                bool isPatientMonitor,
                                                bool isUnknownSimulatorType,
                                                LleapEventHubHandlerService lleapEventHubHandlerService)
          : base(lleapEventHubHandlerService)
        {
            HasHeader = true;
            CanGoBack = true;

            simType = aSimType;
            Title = Resources.Whoops_YouCannotDoThat;

            IsPatientMonitor = isPatientMonitor;
            IsUnknownSimulatorType = isUnknownSimulatorType;

            // Exactly one of the four connection flags is true. For example, isPatientMonitor
            // false and isConnectedToLinkBox true sets only LLEAPConnectedToLinkBox, while true
            // and false sets only PMConnectedToPatientSimulator.
            LLEAPConnectedToLinkBox = !isPatientMonitor && isConnectedToLinkBox;
            LLEAPConnectedToPatientSimulator = !isPatientMonitor && !isConnectedToLinkBox; 

            PMConnectedToLinkBox = isPatientMonitor && isConnectedToLinkBox;
            PMConnectedToPatientSimulator = isPatientMonitor && !isConnectedToLinkBox;
        }

        /// <summary>
        /// Nothing happens on start; all state for this step is set in the constructor.
        /// </summary>
        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
         
        }

        public string LicenseText
        {
            get
            {
                // FullIA and BasicIA map to the full and basic license names inside the same
                // format string; any other license type gives the no-license text.
                if (LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.FullIA)
                {
                    return String.Format(Resources.License_YouCurrentLicenseIs, Resources.License_Full);
                }
                if (LicenseLib.LicenseManager.LicenseType == ObsaVex.LicenseType.BasicIA)
                {
                    return String.Format(Resources.License_YouCurrentLicenseIs, Resources.License_Basic);
                }

                return Resources.License_NoLicenseFound;
            }
        }

        /// <summary>
        /// Virtual so that a subclass can change what going back does; by default it calls the base
        /// Back.
        /// </summary>
        protected virtual void GoBack()
        {
            Back();
        }

        public void OnAddLicenseCommand()
        {
            string licenseManagerPath = System.IO.Path.Combine(UnifiedTools.InstallationManager.Instance.GetInstallation(UnifiedTools.InstallationManager.InstallationEnum.LICENSE_MANAGER).InstallPath, "LicenseManager.exe");
            if (System.IO.File.Exists(licenseManagerPath))
            {
                System.Diagnostics.Process.Start(licenseManagerPath);
            }

            // Exits with code 0 even when LicenseManager.exe is not present under the license
            // manager's install path.
            System.Environment.Exit(0);
        }

    }
}
