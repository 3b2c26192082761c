// Stands in for LLEAP.ScenarioCloud's data format (outside library): a cloud scenario's summary.
namespace LLEAP.ScenarioCloud.API_Dataformat
{
    public class ScenarioSimplified
    {
        public LocaleString name;
    }
}
