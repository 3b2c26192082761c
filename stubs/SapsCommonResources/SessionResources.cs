// Stands in for SapsCommonResources.SessionResources (outside library): language and texts of
// the running session. Scenario texts are read from "*.resources.txt" files of an unpacked
// scenario, one "key=text" a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SapsCommonResources
{
    public class SessionResources
    {
        private static readonly SessionResources sInstance = new SessionResources();
        private CultureInfo sessionLanguage;
        private readonly Dictionary<string, string> presentationTexts = new Dictionary<string, string>();
        private Dictionary<string, string> responseValueUnits = new Dictionary<string, string>();
        private Dictionary<string, string> eventValueUnits = new Dictionary<string, string>();

        /// <summary>The session's grades for comments (label to value); empty when the session has none.</summary>
        public Dictionary<string, string> CommentScales { get; } = new Dictionary<string, string>();

        public static SessionResources Get()
        {
            return sInstance;
        }

        /// <summary>The session's language; the user interface's until one is set.</summary>
        public CultureInfo GetSessionLanguage()
        {
            return sessionLanguage ?? new CultureInfo(Translator.SpecificLocale);
        }

        public void SetSessionLanguage(CultureInfo language)
        {
            sessionLanguage = language;
        }

        /// <summary>False when the key has no text; the text is then the key without its type prefix ("Type_Name" gives "Name").</summary>
        public bool TranslatePresentation(string key, out string text)
        {
            if (presentationTexts.TryGetValue(key, out text))
                return true;
            int separator = key.IndexOf('_');
            text = separator >= 0 ? key.Substring(separator + 1) : key;
            return false;
        }

        public void LoadScenarioResourcesFromDir(string directory)
        {
            foreach (string file in Directory.GetFiles(directory, "*.resources.txt"))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int separator = line.IndexOf('=');
                    if (separator > 0)
                        presentationTexts[line.Substring(0, separator)] = line.Substring(separator + 1);
                }
            }
        }

        /// <summary>
        /// The scenario's header (its ScenarioInfo.xml) from a scenario file, which is a zip archive;
        /// null when the file has none.
        /// </summary>
        public static byte[] GetScenarioInfo(string scenarioFilePath)
        {
            using (var zip = System.IO.Compression.ZipFile.OpenRead(scenarioFilePath))
            {
                foreach (var entry in zip.Entries)
                {
                    if (string.Equals(entry.Name, "ScenarioInfo.xml", System.StringComparison.OrdinalIgnoreCase))
                    {
                        using (var stream = entry.Open())
                        using (var data = new MemoryStream())
                        {
                            stream.CopyTo(data);
                            return data.ToArray();
                        }
                    }
                }
            }
            return null;
        }

        public void SetResponseValueUnits(Dictionary<string, string> units)
        {
            responseValueUnits = units;
        }

        public void SetEventValueUnits(Dictionary<string, string> units)
        {
            eventValueUnits = units;
        }
    }
}
