// Stands in for the SimStore 2020 scenario cloud client (LLEAP.ScenarioCloud, outside library;
// a cloud service). There is no cloud here: nobody is signed in, a sync does nothing and reports
// that, no scenario is forced, no sync runs, and no file has a cloud licence.
using System;
using System.Collections.Generic;
using System.IO;
using LLEAP.ScenarioCloud.API_Dataformat;

namespace LLEAP.ScenarioCloud
{
    public class ScenarioCloudManager
    {
        private static readonly ScenarioCloudManager instance = new ScenarioCloudManager();

        public static ScenarioCloudManager Get()
        {
            return instance;
        }

        public bool IsLoggedIn => false;

        /// <summary>Whether the program was started from the cloud's web page; it is not here.</summary>
        public bool StartedApplicationFromScenarioCloud => false;

        /// <summary>Whether a sync is running; none runs without a cloud.</summary>
        public bool _SyncInProgress => false;

        /// <summary>Reads the cloud scenarios kept on this computer again; there are none.</summary>
        public void ReloadLocalData()
        {
        }

        /// <summary>The signed-in account; null while nobody is signed in.</summary>
        public LoginData _LoginData => null;

        /// <summary>Signs in to the cloud; there is no cloud here.</summary>
        public bool Login()
        {
            return false;
        }

        public DateTime LastSynched => DateTime.MinValue;

        public bool IsUsingForbiddenDebugData => false;

        public SyncResult Sync(Action<SyncProgress> progress)
        {
            progress?.Invoke(new SyncProgress { TotalProgressPercent = 100 });
            var result = new SyncResult();
            result.Errors.Add(new SyncError { ID = SyncErrorID.NotLoggedIn });
            return result;
        }

        public List<string> GetForcedScenarioFiles()
        {
            return new List<string>();
        }

        /// <summary>The local folder of a cloud scenario: "&lt;name&gt;." and its cloud id under the cloud scenario root.</summary>
        public string GetScenarioFolder(ScenarioSimplified scenario)
        {
            string name;
            scenario.name.TryGetValue("en", out name);
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Zalrevel Medical", "SimStore2020", "Scenarios");
            return Path.Combine(root, name + ".");
        }

        /// <summary>No file has a cloud licence without a signed-in cloud account.</summary>
        public bool IsLicenseValid(string scenarioPath)
        {
            return false;
        }
    }
}
