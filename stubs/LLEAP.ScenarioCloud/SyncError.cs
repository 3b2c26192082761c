// Stands in for LLEAP.ScenarioCloud (outside library): one error of a cloud sync.
namespace LLEAP.ScenarioCloud
{
    public class SyncError
    {
        public SyncErrorID ID { get; set; }
    }
}
