/*
 * Holds the patient's sex and age in one shared instance created on first use, and tells the
 * folder manager whenever either value is set.
 */
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace ElteNo
{
    public class PatientManager
    {

        protected static PatientManager instance;
        protected SexEnum _sex;     // Sex of patient.
        /// <summary>
        /// This is the age reported until one is set; the sex starts at the enum's default value.
        /// </summary>
        const double defaultAge = 40;
        protected double _age = defaultAge;

        public PatientManager()
        {

        }


        public static PatientManager Get()
        {
            // The instance is created on the first call, and later calls return the same one.
            if (PatientManager.instance == null)
                PatientManager.instance = new PatientManager();
            return PatientManager.instance;
        }

        /// <summary>
        /// Configures the patient sex.
        /// </summary>
        public SexEnum Sex
        {
            get { return this._sex; }
            // The new sex is stored first and then passed on by its enum name.
            set { this._sex = value; ObsaVex.FolderManager.get().GenderChanged(value.ToString()); }
        }

        /// <summary>
        /// Configures the patient age.
        /// </summary>
        public double Age
        {
            get { return this._age; }
            set 
            { 
                this._age = value;
                ObsaVex.FolderManager.get().AgeChanged(value);
            }
        }

        public static SexEnum GetSexFromString(string sSex)
        {
            // Delegates to SexEnumFromString, which is imported statically from the scenario file
            // enumerations.
            return SexEnumFromString(sSex);
        }

    }
}
