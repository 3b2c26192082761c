// Stands in for Simbox.Client.ScenarioInfo (outside library): a scenario bought in the store.
namespace Simbox.Client
{
    public class ScenarioInfo
    {
        public string group = "";
        public string name = "";
        public string scenarioFilenameOnDisk = "";
        /// <summary>When the licence expires, as shown to the user ("" for none).</summary>
        public string expireInfo = "";
        /// <summary>A practice case: it runs without a licence, on a virtual manikin only.</summary>
        public bool practice;
    }
}
