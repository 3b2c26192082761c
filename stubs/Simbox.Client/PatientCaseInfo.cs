// Stands in for Simbox.Client.PatientCaseInfo (outside library): a patient case of the store.
namespace Simbox.Client
{
    public class PatientCaseInfo
    {
        public string guid;
    }
}
