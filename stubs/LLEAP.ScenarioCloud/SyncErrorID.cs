// Stands in for LLEAP.ScenarioCloud (outside library): kinds of cloud sync error.
namespace LLEAP.ScenarioCloud
{
    public enum SyncErrorID
    {
        NotLoggedIn,
        OutOfDisk
    }
}
