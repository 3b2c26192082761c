// Stands in for UnifiedTranslation.Translator (outside library): translation of simulator
// texts. This stand-in ships no catalogue: a text stays as it is (as gettext does without a
// translation); ids are shown by their last part, units come from the session's unit tables,
// and a drug is formatted from its parts.
using System.Globalization;

namespace UnifiedTranslation
{
    public static class Translator
    {
        /// <summary>The manikin type of the session; texts that differ per manikin are looked up for it.</summary>
        public static string ManikinUsed { get; set; }

        private static readonly SessionTranslationData defaultData = new SessionTranslationData();

        public static void SetWantedCulture(SessionTranslationData data, CultureInfo culture)
        {
            data.WantedCulture = culture;
        }

        public static string Translate(string text, bool useSessionLanguage = false, SessionTranslationData alternativeSessionTranslationData = null)
        {
            return text;
        }

        public static string TranslateResponse(string response, bool useSessionLanguage, SessionTranslationData alternativeSessionTranslationData)
        {
            return response;
        }

        public static string TranslateResponseValue(string response, string value, bool useSessionLanguage = false, SessionTranslationData alternativeSessionTranslationData = null)
        {
            return value;
        }

        public static string TranslateResponseValueUnit(string response, SessionTranslationData alternativeSessionTranslationData)
        {
            string unit;
            return (alternativeSessionTranslationData ?? defaultData).ResponseValueUnits.TryGetValue(response, out unit) ? unit : "";
        }

        /// <summary>The alias when given, else the id's last part ("Zalrevel.Event.Pulse" gives "Pulse").</summary>
        public static string TranslateEvent(string eventId, bool useSessionLanguage, string alias, SessionTranslationData alternativeSessionTranslationData)
        {
            if (!string.IsNullOrEmpty(alias))
                return alias;
            return eventId.Substring(eventId.LastIndexOf('.') + 1);
        }

        public static string TranslateEventValue(string eventId, string value, bool useSessionLanguage = false, SessionTranslationData alternativeSessionTranslationData = null)
        {
            string unit;
            return (alternativeSessionTranslationData ?? defaultData).EventValueUnits.TryGetValue(eventId, out unit) && unit != "" ? value + " " + unit : value;
        }

        /// <summary>"name dose (concentration) route", with ", started" and the cap time when given.</summary>
        public static string TranslateFormattedDrugWithValue(string drugId, string routeId, string dose, string concentration, bool isStartedValid, bool hasStarted, int capTotalSeconds, bool useSessionLanguage = false, string alias = null, SessionTranslationData alternativeSessionTranslationData = null)
        {
            string text = (string.IsNullOrEmpty(alias) ? drugId.Substring(drugId.LastIndexOf('.') + 1) : alias) + " " + dose;
            if (!string.IsNullOrEmpty(concentration))
                text += " (" + concentration + ")";
            if (!string.IsNullOrEmpty(routeId))
                text += " " + routeId;
            if (isStartedValid && hasStarted)
                text += ", started";
            if (capTotalSeconds > 0)
                text += ", " + capTotalSeconds + " s";
            return text;
        }
    }
}
