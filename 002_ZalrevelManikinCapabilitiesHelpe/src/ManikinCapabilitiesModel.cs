using System;
using System.Collections.Generic;
using System.Linq;
using Zalrevel.ManikinCapabilitiesLib;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>
    /// What the manikin types can do, from the capabilities library's data: loaded once, on the
    /// first get().
    /// </summary>
    public class ManikinCapabilitiesModel
    {
        private static ManikinCapabilitiesModel instance;

        public ManikinCapabilitiesData Capabilities { get; }
        public EventCapabilitiesData EventCapabilities { get; }

        private ManikinCapabilitiesModel(ManikinCapabilitiesData capabilities, EventCapabilitiesData eventCapabilities)
        {
            Capabilities = capabilities;
            EventCapabilities = eventCapabilities;
        }

        public static ManikinCapabilitiesModel get()
        {
            if (instance == null)
            {
                instance = new ManikinCapabilitiesModel(ManikinCapabilitiesData.Load(), EventCapabilitiesData.Load());
            }
            return instance;
        }

        /// <summary>True when the manikin type supports the response.</summary>
        public bool HasFeature(AllResponsesEnum response, ManikinNameEnum manikinType)
        {
            HashSet<string> responses;
            return Capabilities.Responses.TryGetValue(manikinType, out responses) && responses.Contains(response.ToString());
        }

        /// <summary>The values the response can take on the manikin type; empty when it has none.</summary>
        public List<string> GetChoices(AllResponsesEnum response, ManikinNameEnum manikinType, object filter = null)
        {
            Dictionary<string, List<string>> choices;
            List<string> values;
            if (Capabilities.Choices.TryGetValue(manikinType, out choices) && choices.TryGetValue(response.ToString(), out values))
                return new List<string>(values);
            return new List<string>();
        }

        /// <summary>
        /// The range of a numeric response on the manikin type: from the lowest to the highest of
        /// its values; 0..0 when it has no numeric values. The platform does not narrow it here.
        /// </summary>
        public ResponseRange GetRange(AllResponsesEnum response, PlatformNameEnum platform, ManikinNameEnum manikinType)
        {
            List<double> values = new List<double>();
            foreach (string choice in GetChoices(response, manikinType))
            {
                double value;
                if (double.TryParse(choice, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                    values.Add(value);
            }
            return values.Count == 0 ? new ResponseRange(0, 0) : new ResponseRange(values.Min(), values.Max());
        }

        /// <summary>The manikin types of a group, e.g. "Infant" or "Child".</summary>
        public IEnumerable<ManikinNameEnum> GetGroup(string group)
        {
            return Capabilities.Groups.Where(g => g.Value.Contains(group)).Select(g => g.Key).ToList();
        }

        /// <summary>
        /// The choices of a response on the manikin type (any platform); defaultValue is the first of
        /// them ("" when none). selectedValue gives the values already chosen for other responses.
        /// </summary>
        public List<string> GetChoices(AllResponsesEnum response, out string defaultValue, PlatformNameEnum platform, ManikinNameEnum manikinType, Func<AllResponsesEnum, string> selectedValue)
        {
            List<string> choices = GetChoices(response, manikinType);
            defaultValue = choices.FirstOrDefault() ?? "";
            return choices;
        }

        /// <summary>The configuration responses (ids "Zalrevel.Response.Config.*") the manikin type supports.</summary>
        public List<string> GetConfigurationResponses(ManikinNameEnum manikinType)
        {
            HashSet<string> responses;
            if (!Capabilities.Responses.TryGetValue(manikinType, out responses))
                return new List<string>();
            var ids = new List<string>();
            foreach (string name in responses)
            {
                AllResponsesEnum response;
                if (Enum.TryParse(name, out response) && AllResponsesEnumToString(response).StartsWith("Zalrevel.Response.Config."))
                    ids.Add(AllResponsesEnumToString(response));
            }
            return ids;
        }

        /// <summary>Hardware feature groups the connected simulator reports (e.g. the fetal package).</summary>
        public HashSet<SimulatorFeaturesEnum> HwFeatureGroups { get; } = new HashSet<SimulatorFeaturesEnum>();

        public bool HasHwFeatureGroup(SimulatorFeaturesEnum feature)
        {
            return HwFeatureGroups.Contains(feature);
        }

        public Dictionary<string, string> GetResponseValueUnits()
        {
            return Capabilities.ResponseValueUnits;
        }
    }
}
