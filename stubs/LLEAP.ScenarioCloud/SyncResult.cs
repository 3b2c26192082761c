// Stands in for LLEAP.ScenarioCloud (outside library): the outcome of a cloud sync.
using System.Collections.Generic;

namespace LLEAP.ScenarioCloud
{
    public class SyncResult
    {
        public List<SyncError> Errors { get; } = new List<SyncError>();
    }
}
