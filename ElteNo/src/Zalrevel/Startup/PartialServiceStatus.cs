using System.Collections.Generic;

namespace Zalrevel.Startup
{
    /// <summary>
    /// The part of the simulator's https://host/api/status answer the wizard reads: the modules
    /// installed on it, each with its version.
    /// </summary>
    public class PartialServiceStatus
    {
        public List<PartialModule> Modules { get; set; } = new List<PartialModule>();
    }
}
