using System.Collections.Generic;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// Scenarios the session must be started with (an EcoHub course's, or the cloud's forced ones):
    /// when there are any, only they are offered.
    /// </summary>
    public static class CustomScenarioFilter
    {
        public static List<string> ForcedScenarios { get; set; } = new List<string>();
    }
}
