/*
 * Lazily creates one shared LicenseManager and uses it at startup to decide whether to open the
 * license manager application and to pass the license type to the session. The first read of
 * LicenseManager reads the enableZalrevelDomain app setting and builds the instance; later reads
 * return the cached one. CheckAndSetSessionLicense runs the check first and then sets the session
 * license, both on that cached instance.
 */
using System;
using System.Configuration;
using ElteNo.Properties;
using ElteNoPublic.Tools;
using UnifiedTools_CS;
using Zalrevel.Startup;
using ObsaVex;
using System.Windows;
using NetClientLib;
using Lleap.Ui.Base.Bases;
using System.Windows.Controls;
using Lleap.EventHub.Handler.Services;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using System.Windows.Forms;

namespace Zalrevel.Startup
{
    public static class LicenseLib
    {
        private static LicenseManager licenseManager;
        public static LicenseManager LicenseManager
        {
            get
            {
                if (licenseManager == null)
                {
                    // The flag starts false, so a configuration error still yields a manager, one
                    // with the domain disabled.
                    bool isZalrevelDomainEnabled = false;
                    try
                    {
                        // Only the exact string "true" enables the domain; a missing key, "True"
                        // or any other value gives false.
                        isZalrevelDomainEnabled = ConfigurationManager.AppSettings["enableZalrevelDomain"] == "true";
                    }
                    catch (ConfigurationErrorsException ceex)
                    {
                        if (ElteNoPublic.Startup.StartupState.ConfigurationErrorsHandler != null)
                        {
                            // The error goes to the registered startup handler when there is one;
                            // otherwise it is only logged, and creation continues either way.
                            ElteNoPublic.Startup.StartupState.ConfigurationErrorsHandler.HandleConfigurationErrorsException(ceex);
                        }
                        else
                        {
                            NetDataLib.Log.Info("Exception while in LicenseManager.get and ConfigurationErrorsHandler is null");
                        }
                    }

                    licenseManager = new LicenseManager(isZalrevelDomainEnabled);
                }
                return licenseManager;
            }
        }

        public static void CheckLicenseMaybeOpenLicenseManager(LicenseManager licenseManager)
        {
            // The application is opened only when the domain is disabled and the package merge
            // check reports that a merge is needed.
            if (!licenseManager.IsZalrevelDomainEnabled && licenseManager.NeedNewPackagesMerge())
            {
                licenseManager.OpenLicenseManagerApplication(true, true);
            }
        }

        internal static void SetSessionLicense(LicenseManager licenseManager)
        {
            SessionManager.get().SetSessionLicense(licenseManager.LicenseType);
        }

        public static void CheckAndSetSessionLicense()
        {
            CheckLicenseMaybeOpenLicenseManager(LicenseManager);
            SetSessionLicense(LicenseManager);
        }
    }
}
