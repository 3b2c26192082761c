// Stands in for Simbox.Client.PatientCaseInfo (outside library): a patient case of the store.
namespace Simbox.Client
{
    public class PatientCaseInfo
    {
        public string guid;
        /// <summary>A practice case: it runs without a licence, on a virtual manikin only.</summary>
        public bool practice;
    }
}
