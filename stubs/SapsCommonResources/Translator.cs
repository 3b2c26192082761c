// Stands in for SapsCommonResources.Translator (outside library): the program's text catalogue.
// This stand-in ships no catalogue, so, as gettext does for a text it has no translation of,
// it gives back the text it was asked for.
using System.Globalization;

namespace SapsCommonResources
{
    public static class Translator
    {
        /// <summary>The manikin type of the session; texts that differ per manikin are looked up for it.</summary>
        public static string ManikinUsed { get; set; }

        /// <summary>Two-letter language of the user interface, e.g. "en".</summary>
        public static string Locale
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
        }

        /// <summary>Specific culture name of the user interface, e.g. "en-US".</summary>
        public static string SpecificLocale
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.IsNeutralCulture || culture.Name == "")
                    culture = CultureInfo.CreateSpecificCulture(culture.Name == "" ? "en" : culture.Name);
                return culture.Name;
            }
        }

        /// <summary>Culture chosen for the user interface; worker threads take it on.</summary>
        public static CultureInfo SelectedCulture
        {
            get { return CultureInfo.CurrentUICulture; }
        }

        public static string gettextTranslate(string text, bool useSessionLanguage)
        {
            return text;
        }

        public static string gettextTranslate(string text)
        {
            return gettextTranslate(text, false);
        }

        /// <summary>Text of a response's value (e.g. a rhythm name); without a catalogue, the value itself.</summary>
        public static string responseValueTranslate(string response, string value)
        {
            return value;
        }

        /// <summary>
        /// Forgets the user's saved answer to the question about changing the system locale. This
        /// stand-in never asks that question, so there is no answer to forget.
        /// </summary>
        public static void ClearQueryAboutChangingSystemLocaleMessageSaved()
        {
        }

        /// <summary>
        /// The picture of a drug or route button by its key. This stand-in ships no pictures: each key
        /// gives a blank 32x32 placeholder.
        /// </summary>
        public static System.Drawing.Image drugImageTranslate(string key)
        {
            return new System.Drawing.Bitmap(32, 32);
        }

        public static string drugNameTranslate(string drugName)
        {
            return drugName;
        }

        public static string drugStringTranslate(string text)
        {
            return text;
        }

        /// <summary>
        /// Would ask whether to change the system locale to the program's. This stand-in ships no
        /// catalogue for another language, so it has nothing to ask.
        /// </summary>
        public static void QueryAboutChangingSystemLocale(string locale, System.Windows.Forms.IWin32Window owner)
        {
        }

        public static string patientNameTranslate(string name)
        {
            return name;
        }

        public static string patientShortDescriptionTranslate(string description)
        {
            return description;
        }

        /// <summary>The catalogue's introduction of a patient case; null: there is no catalogue.</summary>
        public static string patientIntroductionTranslate(string patientId)
        {
            return null;
        }

        /// <summary>The catalogue's general learning objectives of a patient case; null: there is no catalogue.</summary>
        public static string patientGeneralLearningObjectivesTranslate(string patientId)
        {
            return null;
        }

        /// <summary>The catalogue's specific learning objectives of a patient case; null: there is no catalogue.</summary>
        public static string patientSpecificLearningObjectivesTranslate(string patientId)
        {
            return null;
        }

        /// <summary>Culture whose drug alias list is loaded: the one chosen for the user interface.</summary>
        public static CultureInfo DrugAliasLocation
        {
            get { return SelectedCulture; }
        }
    }
}
