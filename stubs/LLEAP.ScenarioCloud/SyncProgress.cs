// Stands in for LLEAP.ScenarioCloud (outside library): progress of a cloud sync.
namespace LLEAP.ScenarioCloud
{
    public class SyncProgress
    {
        public int TotalProgressPercent { get; set; }
    }
}
