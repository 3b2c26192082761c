/*
 * Wizard step that warns when a full license is missing. Start marks the step ready and refreshes
 * the session license. If the local session license is FullIA, it asks the wizard to skip the
 * step. Otherwise the user can move on with NextCommand or open the license manager, which also
 * ends this process.
 */
using System;
using System.Windows.Input;
using Zalrevel.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNo.Startup;

namespace Zalrevel.Startup
{
    public class LicenseManagerWarningViewModel : WizardStep
    {
        public ICommand AddLicenseCommand { get; set; }
        public ICommand NextCommand { get; set; }

        public LicenseManagerWarningViewModel(LleapEventHubHandlerService lleapEventHubHandlerService)
          : base(lleapEventHubHandlerService)
        {
            HasHeader = true;
            CanGoBack = false;
            Title = Resources.Header_AddLLEAPLicense;

            AddLicenseCommand = new Lleap.Ui.Base.Tools.RelayCommand( a => OnAddLicenseCommand());
            NextCommand = new Lleap.Ui.Base.Tools.RelayCommand(a => Next());
        }

        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
            IsReadyForNext = true;

            // The session license is checked and set before the next line reads it, so the
            // comparison sees the refreshed value.
            LicenseLib.CheckAndSetSessionLicense();

            if (ObsaVex.SessionManager.get().GetLocalSessionLicense() == ObsaVex.LicenseType.FullIA)
            {
                ContinueImmediately = true;
            }
        }

        public void OnAddLicenseCommand()
        {
            string licenseManagerPath = System.IO.Path.Combine(UnifiedTools.InstallationManager.Instance.GetInstallation(UnifiedTools.InstallationManager.InstallationEnum.LICENSE_MANAGER).InstallPath, "LicenseManager.exe");
            if (System.IO.File.Exists(licenseManagerPath))
            {
                System.Diagnostics.Process.Start(licenseManagerPath);
            }

            // Exits with code 0 whether or not LicenseManager.exe was found and started.
            System.Environment.Exit(0);
        }

    }
}
