using System.IO;
using NetRpcLib;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// A scenario or theme file, or a patient case, that a session can be started with.
    /// </summary>
    public class ScenarioFileItem
    {
        /// <summary>Path of the scenario or theme file; for a patient case, where it was found.</summary>
        public string ScenarioFile { get; set; }

        /// <summary>The patient case; null for a scenario or theme.</summary>
        public PatientDescription PhysicalPatientCase { get; set; }

        public bool IsPhysicalPatientCase
        {
            get { return PhysicalPatientCase != null; }
        }

        /// <summary>A patient case, or a file that is there.</summary>
        public bool CanBeStarted
        {
            get { return IsPhysicalPatientCase || File.Exists(ScenarioFile); }
        }

        public string Name
        {
            get { return IsPhysicalPatientCase ? PhysicalPatientCase.name : Path.GetFileNameWithoutExtension(ScenarioFile); }
        }

        public static ScenarioFileItem FromScenarioOrTheme(string path)
        {
            return new ScenarioFileItem { ScenarioFile = path };
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
