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

        public Dictionary<string, string> GetResponseValueUnits()
        {
            return Capabilities.ResponseValueUnits;
        }

        /// <summary>
        /// The responses set up once at session start on the manikin type, by their scenario-file
        /// ids (e.g. "Zalrevel.Response...."); empty when it has none.
        /// </summary>
        public List<string> GetConfigurationResponses(ManikinNameEnum manikinType)
        {
            List<string> responses;
            if (!Capabilities.ConfigurationResponses.TryGetValue(manikinType, out responses))
                return new List<string>();
            return responses.Select(r => AllResponsesEnumToString((AllResponsesEnum)Enum.Parse(typeof(AllResponsesEnum), r))).ToList();
        }

        /// <summary>The lowest and highest value of the response on the manikin type; 0 to 0 when it has no range.</summary>
        public ResponseRange GetRange(AllResponsesEnum response, PlatformNameEnum platform, ManikinNameEnum manikinType)
        {
            Dictionary<string, double[]> ranges;
            double[] range;
            if (Capabilities.Ranges.TryGetValue(manikinType, out ranges) && ranges.TryGetValue(response.ToString(), out range))
                return new ResponseRange { Min = range[0], Max = range[1] };
            return new ResponseRange();
        }

        /// <summary>True when the simulator has the hardware feature group.</summary>
        public bool HasHwFeatureGroup(SimulatorFeaturesEnum group)
        {
            return Capabilities.HwFeatureGroups.Contains(group.ToString());
        }
    }
}

