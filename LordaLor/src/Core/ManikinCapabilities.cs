/*
 * Loads the capabilities XML beside the assembly into three static tables: manikin groups by name,
 * responses by number and events by id. Every lookup reads only these tables, and nothing here
 * reloads or changes them, so an edit to the file takes effect in a new process only. Without the
 * file all three tables stay empty, so lookups return null, false or an empty dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LordaLor
{
    /// <summary>
    /// The simulator's responses, events and manikin groups, read once from
    /// LordaLor.Capabilities.xml beside the assembly (without it there are none):
    ///   &lt;Capabilities&gt;
    ///     &lt;ManikinGroup Name="Infant"&gt;&lt;Manikin&gt;SimBaby&lt;/Manikin&gt;&lt;/ManikinGroup&gt;
    ///     &lt;Response Id="1" Name="heart_rate" Type="System.Double" Manikins="SimMan3G"&gt;&lt;Settings Default="80"/&gt;&lt;/Response&gt;
    ///     &lt;Event Id="Zalrevel.Event.X"&gt;&lt;Value&gt;a&lt;/Value&gt;&lt;/Event&gt;
    ///   &lt;/Capabilities&gt;
    /// </summary>
    internal static class ManikinCapabilities
    {
        /// <summary>
        /// One Response element of the file; the static constructor sets every property, and
        /// nothing here changes them afterwards.
        /// </summary>
        private class Response : IResponse
        {
            public string Name { get; set; }
            public Type DataType { get; set; }
            public IEnumerable<Scenario.ResponseEnum> DependsOn { get; set; }
            public IResponseSettings Settings { get; set; }
            public HashSet<ManikinNameEnum> Manikins { get; set; }

            /// <summary>
            /// Picks the setting by manikin alone; the dependent response values passed in are not
            /// consulted.
            /// </summary>
            public IResponseSetting GetSettings(ManikinNameEnum? manikin, IEnumerable<KeyValuePair<Scenario.ResponseEnum, string>> dependentResponseValues)
            {
                return Settings.GetSetting(manikin);
            }
        }

        /// <summary>
        /// A later ManikinGroup with the same Name replaces the earlier one rather than merging.
        /// </summary>
        public static Dictionary<string, List<ManikinNameEnum>> ManikinGroups { get; } = new Dictionary<string, List<ManikinNameEnum>>();
        private static readonly Dictionary<Scenario.ResponseEnum, Response> responses = new Dictionary<Scenario.ResponseEnum, Response>();
        private static readonly Dictionary<string, EventInfoType> events = new Dictionary<string, EventInfoType>();

        /// <summary>
        /// Runs once, before the class is first used. A manikin name that is not a ManikinNameEnum
        /// member, or a Response without an Id, throws here, and the runtime then reports
        /// TypeInitializationException on every use of the class.
        /// </summary>
        static ManikinCapabilities()
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(ManikinCapabilities).Assembly.Location), "LordaLor.Capabilities.xml");
            if (!File.Exists(path))
            {
                return;
            }
            XElement root = XElement.Load(path);
            foreach (XElement group in root.Elements("ManikinGroup"))
            {
                // Enum.Parse is case-sensitive here, so "simbaby" fails where "SimBaby" parses.
                ManikinGroups[(string)group.Attribute("Name")] = group.Elements("Manikin").Select(m => (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), m.Value)).ToList();
            }
            foreach (XElement response in root.Elements("Response"))
            {
                // A repeated Id overwrites the earlier entry. Type defaults to System.String; a
                // name Type.GetType cannot resolve leaves DataType null. DependsOn and Manikins
                // are space-separated: Manikins="SimMan3G SimBaby" gives a set of two, and an
                // absent attribute gives an empty set, so IsResponseSupported is false for every
                // manikin.
                responses[(Scenario.ResponseEnum)(int)response.Attribute("Id")] = new Response
                {
                    Name = (string)response.Attribute("Name"),
                    DataType = Type.GetType((string)response.Attribute("Type") ?? "System.String"),
                    DependsOn = ((string)response.Attribute("DependsOn") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(d => (Scenario.ResponseEnum)int.Parse(d)).ToList(),
                    Settings = new ResponseSettings(response),
                    Manikins = new HashSet<ManikinNameEnum>(((string)response.Attribute("Manikins") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(m => (ManikinNameEnum)Enum.Parse(typeof(ManikinNameEnum), m)))
                };
            }
            foreach (XElement ev in root.Elements("Event"))
            {
                // The values keep their document order, and a repeated Id keeps only the last
                // event.
                events[(string)ev.Attribute("Id")] = new EventInfoType { Id = (string)ev.Attribute("Id"), Values = ev.Elements("Value").Select(v => v.Value).ToArray() };
            }
        }

        public static IDictionary<string, EventInfoType> GetAllEvents()
        {
            // Returns a new dictionary, so callers cannot add or remove entries in the cache; the
            // EventInfoType objects are still shared.
            return new Dictionary<string, EventInfoType>(events);
        }

        public static bool IsResponseSupported(ManikinNameEnum manikinType, Scenario.ResponseEnum responseEnum)
        {
            Response response;
            // An unknown response number gives false, the same answer as a manikin missing from
            // the list.
            return responses.TryGetValue(responseEnum, out response) && response.Manikins.Contains(manikinType);
        }

        public static IResponse GetResponse(string responseName)
        {
            Scenario.ResponseEnum? responseEnum = GetResponseEnum(responseName);
            // The indexer cannot miss, since the number came from a scan of the same table.
            return responseEnum.HasValue ? responses[responseEnum.Value] : null;
        }

        public static IResponse GetResponse(Scenario.ResponseEnum responseEnum)
        {
            Response response;
            return responses.TryGetValue(responseEnum, out response) ? response : null;
        }

        public static string GetResponseName(Scenario.ResponseEnum responseEnum)
        {
            Response response;
            return responses.TryGetValue(responseEnum, out response) ? response.Name : null;
        }

        public static Scenario.ResponseEnum? GetResponseEnum(string responseString)
        {
            // A linear, case-sensitive scan by name; if two responses share a name, the
            // dictionary's enumeration order decides which one is returned.
            foreach (KeyValuePair<Scenario.ResponseEnum, Response> entry in responses)
            {
                if (entry.Value.Name == responseString)
                {
                    return entry.Key;
                }
            }
            return null;
        }

        /// <summary>The enum type of an enumerated response; null for other responses.</summary>
        public static Type GetEnumTypeFromParameterName(string responseString)
        {
            IResponse response = GetResponse(responseString);
            // For example, Type="System.Double" gives null, and only a Type that resolves to an
            // enum returns non-null.
            return response != null && response.DataType != null && response.DataType.IsEnum ? response.DataType : null;
        }
    }
}
