// Stands in for UnifiedTranslation.SessionTranslationData (outside library): the language and
// the value units one translation session uses.
using System.Collections.Generic;
using System.Globalization;

namespace UnifiedTranslation
{
    public class SessionTranslationData
    {
        internal CultureInfo WantedCulture = CultureInfo.CurrentUICulture;
        internal Dictionary<string, string> ResponseValueUnits = new Dictionary<string, string>();
        internal Dictionary<string, string> EventValueUnits = new Dictionary<string, string>();

        public void SetResponseValueUnits(Dictionary<string, string> units)
        {
            ResponseValueUnits = new Dictionary<string, string>(units);
        }

        public void SetEventValueUnits(Dictionary<string, string> units)
        {
            EventValueUnits = new Dictionary<string, string>(units);
        }

        public void AddCustomEventValueUnit(string eventId, string unit)
        {
            EventValueUnits[eventId] = unit;
        }
    }
}
