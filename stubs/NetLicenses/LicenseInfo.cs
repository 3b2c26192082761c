// Stands in for NetLicenses.LicenseInfo (outside licence library): one licence key of the store.
namespace NetLicenses
{
    public class LicenseInfo
    {
        public Package packageId;
        public string key = "";
        public bool activated;
        public bool deleted;
        public bool validMachine;
        public int daysRemaining;
    }
}
