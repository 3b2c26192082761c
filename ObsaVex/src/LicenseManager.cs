/*
 * Turns the activated license packages on this machine into a fixed set of feature flags and a
 * license level, and answers feature, scenario and patient license queries from them.
 * LicenseManager loads the package store in its constructor and recomputes state through
 * UpdateLicenseState, which also runs when the info text is requested and when the external
 * license manager process exits. Each run builds a new LicenseFeatures snapshot and clears the
 * cached formatted license string. The static members share one crypto adapter and that cached
 * string, which is loaded lazily on first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Management;
using NetLicenses;
using NetDataLib;
using System.Threading;

namespace ObsaVex 
{
    /// <summary>
    /// Snapshot of the features granted by four license flags; the feature array and level are set
    /// only in the constructor.
    /// </summary>
    internal sealed class LicenseFeatures
    {
        private LicenseType licenseType;
        private FeatureEnum[] features;
        
        internal LicenseFeatures(bool basicia, bool fullia, bool ctg, bool pmlinkbox)
        {
            
            List<FeatureEnum> featureList = new List<FeatureEnum>();

            // Add features based on what licenses are present
            if (basicia | fullia)
            {
                // Basic and full IA share this base set of five features; for example basicia
                // true, fullia false, ctg true and pmlinkbox true yield these five plus CTG and
                // the link-box feature, seven in all, at level BasicIA.
                featureList.Add(FeatureEnum.ConnectToSimViewServer);
                featureList.Add(FeatureEnum.ConnectPatientMonitorToSession);
                featureList.Add(FeatureEnum.SaveDebriefFile);
                featureList.Add(FeatureEnum.ConnectToRemoteSessionViewer);
                featureList.Add(FeatureEnum.SessionViewerCanRecordVideo);
            }

            if (fullia)
            {
                featureList.Add(FeatureEnum.ConnectToManikin);
                featureList.Add(FeatureEnum.ConnectToRemoteVirtualSimulationEngine);
            }

            if (ctg)
            {
                featureList.Add(FeatureEnum.CTG);
            }

            if (pmlinkbox)
            {
                featureList.Add(FeatureEnum.PatientMonitorConnectToLinkBox);
            }


            // Now, copy this into an array
            features = featureList.ToArray();

            // And also set a license type
            if (fullia)
            {
                // Full IA outranks basic when both flags are set, so the level reflects the
                // highest license present.
                licenseType = LicenseType.FullIA;
            }
            else if (basicia)
            {
                licenseType = LicenseType.BasicIA;
            }
            else
            {
                licenseType = LicenseType.None;
            }
        }

        /// <summary>
        /// Linear search over the feature array built by the constructor.
        /// </summary>
        internal bool HasFeature(FeatureEnum feature)
        {
            if (features == null)
                return false;

            return features.Contains<FeatureEnum>(feature);
        }

        internal LicenseType LicenseType
        {
            get
            {
                return licenseType;
            }
        }
    }

    /// <summary>
    /// Manages license registration. This class provides only requested features according 
    /// to what licenses are detected on the host.
    /// </summary>
    public class LicenseManager
    {
        /// <summary>
        /// Cache for FormattedLicenseString; empty means not yet loaded, and
        /// ResetFormattedLicenseString forces a reload on the next read.
        /// </summary>
        private static string formattedLicenseString = "";
        private static CryptoAdapterNS.CryptoAdapter CA = new CryptoAdapterNS.CryptoAdapter();

        private LicenseFeatures licenseFeatures;
        private Licenses licenses;
        private bool enableZalrevelDomain;

        /// <summary>
        /// Get the highest level license key type active on this install
        /// </summary>
        public LicenseType LicenseType
        {
            get
            {
                // Reports None while no feature snapshot has been computed.
                if (licenseFeatures == null)
                    return LicenseType.None;

                return licenseFeatures.LicenseType;
            }
        }       

        /// <summary>
        /// Identify if a certain feature is available
        /// </summary>
        /// <param name="feature">Feature to identify</param>
        /// <returns>True if available, false if not</returns>
        public bool HasFeature(FeatureEnum feature)
        {
            if (licenseFeatures == null)
                return false;

            return licenseFeatures.HasFeature(feature);
        }

        public bool IsZalrevelDomainEnabled
        {
            get
            {
                return enableZalrevelDomain;
            }
        }


        /// <summary>
        /// Get the machine id used for license manager
        /// </summary>
        /// <returns>The machine id</returns>
        public string GetMachineId()
        {
            return licenses.getMachineId().ToString();
        }         

        /// <summary>
        /// Returns the textual version of getAcquiredPackages, can be presented to the user.
        /// </summary>
        /// <returns>License information text</returns>
        public string GetLicenseInformation()
        {
            // Reloads license state first so the text matches the packages currently stored, not
            // those seen at construction.
            UpdateLicenseState();

            // Variables for iterating over the package returned from License Manager
            Package[] optionsFound = licenses.acquirablePackages();
            List<Package> iteratedOverOptions = new List<Package>();
            
            if (optionsFound.Length == 0)
                return "No licenses found.";

            string s = "";

            foreach (Package option in optionsFound)
            {
                // A package listed more than once is printed only once, and hidden packages are
                // skipped; for example A, A, B with B hidden yields a single line for A. Entries
                // after the first are separated by a newline.
                if (iteratedOverOptions.IndexOf(option) == -1 && !licenses.isPackageHidden(option))
                {
                    // Separate packages with line breaks
                    if(s.Length > 0)
                        s += "\n";

                    s = s + licenses.packageToString(option) + " - Registered key(s): " + licenses.getLicenseKeys(option);
                    iteratedOverOptions.Add(option);               
                }
            }

            return s;                 
        }

        public LicenseManager(bool enableZalrevelDomain)
        {
            try
            {
                this.enableZalrevelDomain = enableZalrevelDomain;
                // Any failure while getting or loading the license store, including the first
                // UpdateLicenseState, ends the process after the message and a five-second pause,
                // with exit code 0.
                licenses = Licenses.get();
                UpdateLicenseState();
            }
            catch (Exception e)
            {
                // The device id could not be read, so the application quits.
                Log.Error(e, "Error reading device id");
                MessageBox.Show("Error reading device id.\r\nThis may be because hardware has changed too much.\r\nPlease reinstall application and register new licenses. \r\nApplication will now quit.");
                Thread.Sleep(5000);
                System.Environment.Exit(0);
            }
        }

        public bool NeedNewPackagesMerge()
        {
            return licenses.needNewPackagesMerge();
        }

        public void OpenLicenseManagerApplication(bool waitForExit, bool mergeOnly)
        {
            string installationDir = FolderManager.get().getLicenseManagerDirectory();
            string licenseManagerPath = Path.Combine(installationDir, "LicenseManager.exe");

            // Looks for LicenseManager.exe in the install folder first and then under bin\Release;
            // if neither exists the user is told and nothing starts.
            if (!File.Exists(licenseManagerPath))
            {
                // Try "Release" subdir
                licenseManagerPath = Path.Combine(installationDir, "bin\\Release\\LicenseManager.exe");
                if (!File.Exists(licenseManagerPath))
                {
                    MessageBox.Show("Unable to start program '" + licenseManagerPath + "'");
                    return;
                }
            }

            try
            {
                Process theProcess = new Process();
                theProcess.StartInfo.FileName = licenseManagerPath;
                // The product argument is chosen from the name of the running executable; any
                // other executable starts the tool with no arguments.
                if (Application.ExecutablePath.EndsWith("InstructorApplication.exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    theProcess.StartInfo.Arguments = "product=UIA lang= ";
                }
                else if (Application.ExecutablePath.EndsWith("PatientMonitorApplication.exe", StringComparison.InvariantCultureIgnoreCase))
                {
                    theProcess.StartInfo.Arguments = "product=PatientMonitor lang= ";
                }

                // Raising events makes Exited fire, which reloads license state so features
                // granted in the external tool take effect here.
                theProcess.EnableRaisingEvents = true;
                theProcess.Exited += new EventHandler(LicenseManagerApplication_Exited);
                // In merge-only mode the argument string is replaced, so the product argument set
                // above is not passed.
                if (mergeOnly == true)
                    theProcess.StartInfo.Arguments = "-mergeonly";

                theProcess.Start();

                // Waiting blocks the calling thread until the external process ends; otherwise
                // this returns right after start and the Exited handler updates state later.
                if (waitForExit == true)
                    theProcess.WaitForExit();
            }
            catch (Exception ex)
            {
                // Start failures are shown to the user rather than thrown to the caller.
                MessageBox.Show(ex.Message, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void LicenseManagerApplication_Exited(object sender, System.EventArgs e)
        {
            UpdateLicenseState();
        }

        /// <summary>
        /// Lists packages that are neither activated nor deleted and have no other active entry,
        /// each formatted as package name, a dash and the key; a package with an active duplicate
        /// entry is left out.
        /// </summary>
        public List<string> GetNotActivatedLicenses()
        {
            List<string> returnValues = new List<string>();

            foreach (LicenseInfo info in licenses.allPackages())
            {
                if (!info.activated && !info.deleted)
                {
                    if (!IsPackageActive(info.packageId))
                    {
                        returnValues.Add(licenses.packageToString(info.packageId) + " - " + info.key);
                    }
                }
            }

            return returnValues;
        }

        /// <summary>
        /// A package counts as active only if some entry for it is on a valid machine, has days
        /// remaining, is activated and is not deleted; every entry is scanned, so duplicates of a
        /// package are judged together.
        /// </summary>
        private bool IsPackageActive(Package aPackage)
        {
            foreach (LicenseInfo info in licenses.allPackages())
            {
                Package thePackage = info.packageId;
                if (thePackage.Equals(aPackage))
                {
                    // Verify status to make sure no duplicates are taken into account
                    if (info.validMachine && info.daysRemaining > 0 && info.activated && !info.deleted)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private static Guid GetNTDomainGuid(string domainName)
        {
            // Backslashes and single quotes are escaped so the name fits inside the quoted WQL
            // string literal; a null name is queried as an empty one.
            string escapedDomainName = (domainName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");

            // Query system for Domains
            ManagementObjectSearcher objDS = new ManagementObjectSearcher(String.Format("SELECT DomainGuid FROM Win32_NTDomain where DomainName = '{0}'", escapedDomainName));

            ManagementObjectCollection objDSCollection = objDS.Get();

            // Returns the GUID of the first matching domain, or Guid.Empty when the query finds
            // none.
            foreach (ManagementObject mObj in objDSCollection)
            {
                return new Guid(Convert.ToString(mObj.Properties["DomainGuid"].Value));
            }
            return Guid.Empty;
        }

        private void UpdateLicenseState()
        {
            bool basicIA = false;
            bool fullIA = false;
            bool ctg = false;
            bool patientMonitorLS = false;

            // Reloads the package store before reading activation so results reflect its current
            // contents.
            licenses.load();

            // Query the Acquired Options to see what is available on this system
            licenses.allPackages();

            basicIA = licenses.isActivated(Package.IA_BASIC);
            fullIA = licenses.isActivated(Package.IA_FULL);
            // CTG comes with either IA license; the patient-monitor link box flag is always
            // granted.
            ctg = basicIA | fullIA;

            patientMonitorLS = true;

            // The domain override runs only when enabled and the user's domain name is exactly LM,
            // and then only if the needed license is missing; the domain's GUID must also match
            // the fixed value before every flag is set true.
            if (enableZalrevelDomain && System.Environment.UserDomainName == "LM")
            {
                bool isInstructorApplication = Application.ExecutablePath.EndsWith("InstructorApplication.exe", StringComparison.InvariantCultureIgnoreCase);

                // One final check for ZalrevelDomain
                if ((isInstructorApplication && !fullIA) || (!isInstructorApplication && !patientMonitorLS))
                {
                    // check if LM and guid = 93b4f3ef-e346-465b-9ef6-1eea8e4ad2c3
                    if (GetNTDomainGuid("LM") == new Guid("93b4f3ef-e346-465b-9ef6-1eea8e4ad2c3"))
                    {
                        // Add all features for ZalrevelDomain
                        basicIA = true;
                        fullIA = true;
                        ctg = true;
                        patientMonitorLS = true;
                    }
                }
            }
            
            // Replaces the previous snapshot; the cached license string is then cleared so its
            // next read reflects the reloaded store.
            licenseFeatures = new LicenseFeatures(basicIA, fullIA, ctg, patientMonitorLS);

            ResetFormattedLicenseString();
        }

        public static string FormattedLicenseString
        {
            get
            {
                // Loads lazily; an empty result from the store is not kept as loaded and is
                // fetched again on the next read.
                if (string.IsNullOrEmpty(formattedLicenseString))
                {
                    formattedLicenseString = Licenses.get().getFormattedLicenseString();
                }
                return formattedLicenseString;
            }
        }

        public static void ResetFormattedLicenseString()
        {
            formattedLicenseString = "";
        }

        /// <summary>
        /// Checks the scenario file against the cached string field directly, not through the lazy
        /// property.
        /// </summary>
        public static bool HasLicenseForScenario(string file)
        {
            return CA.IsAllowedToExecute(file, formattedLicenseString);
        }

        public static bool HasLicenseForPatient(string licenseDescription, string patientId)
        {
            // An empty description means the patient needs no license; otherwise a local match
            // against the formatted license string is tried before asking the server about this
            // patient id.
            if (licenseDescription == "")
            {
                // No license required for the patient
                return true;
            }
            else
            {
                // Check the local license using CA
                if (CA.TryMatchLicenses(FormattedLicenseString, licenseDescription))
                {
                    return true;
                }
                else
                {
                    // Check with the server if there is a license available through the internet
                    return Simbox.Client.SimboxManager.CheckPatientCaseLicense(patientId);
                }
            }
        }

        public static bool IsEncrypted(string filename)
        {
            return CA.IsEncrypted(filename);
        }

        public static string GetPackageNameFromFileName(string fileName)
        {
            return Licenses.get().getPackageNameFromFileName(fileName);
        }


    }
}
