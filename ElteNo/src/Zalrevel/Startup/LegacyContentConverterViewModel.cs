/*
 * A wizard step that offers to launch a converter for content from legacy products. It is shown
 * only when such a product is installed and the user has not opted out. Installation facts are
 * read once into static properties, shared by every instance and by the static
 * ShowLegacyContentConverterMessage check. Start skips the step when there is nothing to show;
 * otherwise one of the two commands closes it by clearing ShowPage and calling Next.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;

using ElteNoPublic.Tools;
using Zalrevel.Startup;
using ObsaVex;
using ElteNo.Startup;
using System.Threading;
using UnifiedTools;

namespace Zalrevel.Startup
{
    public class LegacyContentConverterViewModel : WizardStep
    {
        /// <summary>
        /// Null until ReadInstallationInfo first runs. Once it is set, the installation scan does
        /// not run again.
        /// </summary>
        protected static InstallationManager installationManager = null;
        public static bool ShowPage { get; set; }
        public static bool ShowSimDesignerNeededInfo { get; set; }
        public static bool ShowConverterLauncher { get; set; }
        public bool RemindMeChecked { get; set; }
        public static List<string> InstalledSimulators { get; set; }

        public string SimDesignerNotInstalledInfoText
        {
            get { return ElteNo.Startup.Resources.LegacyContentConverter_SimDesignerNotInstalledInfo; }
        }

        public string LaunchConverterText
        {
            get { return ElteNo.Startup.Resources.LegacyContentConverter_LaunchConverter; }
        }

        public string RemindMeAgainText
        {
            get { return ElteNo.Startup.Resources.LegacyContentConverter_RemindMe; }
        }

        public string NotNowText
        {
            get { return ElteNo.Startup.Resources.LegacyContentConverter_NotNow; }
        }
        public ICommand NotNowCommand { get; set; }
        public ICommand LaunchCommand { get; set; }


        /// <summary>
        /// Reading this triggers the one-time scan, so it can be used before any instance exists.
        /// </summary>
        public static bool ShowLegacyContentConverterMessage
        {
            get
            {
                if (installationManager == null)
                {
                    ReadInstallationInfo();
                }
                return ShowPage;
            }
        }

        public LegacyContentConverterViewModel()
        {
            HasHeader = false;
            CanGoBack = false;
            if (installationManager == null)
            {
                ReadInstallationInfo();
            }
            RemindMeChecked = true;
            NotNowCommand = new RelayCommand(DoNotNowCommand);
            LaunchCommand = new RelayCommand(DoLaunchCommand);
        }

        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
            if (!ShowLegacyContentConverterMessage)
            {
                ContinueImmediately = true;
                IsReadyForNext = true;
                return;
            }
        }

        protected void DoNotNowCommand(object o)
        {
            // The local converter directory serves as the opt-out marker, and ReadInstallationInfo
            // hides the page while that directory exists. With RemindMeChecked left true, nothing
            // is created, so the page can return when the scan runs again in a later session.
            if (!RemindMeChecked)
                Directory.CreateDirectory(FolderManager.get().getLocalLegacyContentConverterDirectory());
            // ShowPage is static, so Start on any later instance in this process skips the step.
            ShowPage = false;
            Next();
        }

        protected void DoLaunchCommand(object o)
        {
            ApplicationExecuter.get().startLegacyContentConverter();
            ShowPage = false;
            Next();
        }


        /// <summary>
        /// ShowPage ends true only when at least one legacy product other than SimRadio is
        /// installed and the converter directory is absent. Separately, exactly one of
        /// ShowSimDesignerNeededInfo and ShowConverterLauncher ends true, depending on whether the
        /// converter can be started.
        /// </summary>
        public static void ReadInstallationInfo()
        {
            InstalledSimulators = new List<string>();
            ShowPage = false;
            ShowSimDesignerNeededInfo = false;
            ShowConverterLauncher = false;
            if (installationManager == null)
            {
                installationManager = new InstallationManager();
            }
            var retVal = false;

            InstalledSimulators = new List<string>();
            var installedProducts = new List<InstallationManager.InstallationEnum>();
            foreach (var product in installationManager.LegacyProducts)
            {
                // Each qualifying product's display name is collected for the page to list.
                if ((installationManager.GetInstallation(product).Installed) &&
                    (product != InstallationManager.InstallationEnum.SimRadio))
                {
                    installedProducts.Add(product);
                    retVal = true;
                    InstalledSimulators.Add(installationManager.GetInstallation(product).ProductName);
                }
            }
            ShowPage = true;
            if (!retVal)
            {
                ShowPage = false;
            }
            if (Directory.Exists(FolderManager.get().getLocalLegacyContentConverterDirectory()))
            {
                ShowPage = false;
            }
            if(!ApplicationExecuter.get().canStartLegacyContentConverter())
            {
                ShowSimDesignerNeededInfo = true;
                return;
            }

            ShowConverterLauncher = true;
        }
    }
}
