// Stands in for Simbox.Client.PatientCaseInfo (outside library): a patient case of the store.
namespace Simbox.Client
{
    public class PatientCaseInfo
    {
        public string guid;
        /// <summary>The simulator's patient the case starts.</summary>
        public string id;
        public string scenarioFilenameOnDisk;
        public bool expired;
        /// <summary>When the licence expires, as shown to the user ("" for none).</summary>
        public string expireInfo = "";
        /// <summary>A practice case: it runs without a licence, on a virtual manikin only.</summary>
        public bool practice;
    }
}
