// Stands in for LLEAP.ScenarioCloud's data format (outside library): a text per language code.
using System.Collections.Generic;

namespace LLEAP.ScenarioCloud.API_Dataformat
{
    public class LocaleString : Dictionary<string, string>
    {
    }
}
