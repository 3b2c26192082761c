/*
 * Static front over the UnifiedTranslation Translator. A private singleton holds one
 * SessionTranslationData, and every method passes that same object to the Translator, so the
 * language set by SetLanguage and the units set or added by the unit methods apply to all later
 * translation calls in the process. TranslateFeedback and TranslateComment translate a message
 * template and then fill its named placeholders with translated arguments. TranslateDrug turns a
 * session log drug event into a dose string and formats it through TranslateFormattedDrug.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnifiedTranslation;

namespace LordaLor
{
    public class Translation
    {
   
        /// <summary>
        /// Private so Instance is the only object; callers use the static methods.
        /// </summary>
        private Translation()
        {
        }

        /// <summary>
        /// Created during type initialization, so the session data exists before any static method
        /// touches it; it is shared by all callers rather than held per call.
        /// </summary>
        static Translation Instance = new Translation();
        SessionTranslationData sessionTranslationData = new SessionTranslationData();

        public static void SetLanguage(CultureInfo language)
        {
            // Only the shared session data is switched, through the Translator; nothing else in
            // this class holds a culture.
            Translator.SetWantedCulture(Instance.sessionTranslationData, language);
        }

        public static void SetResponseValueUnits(Dictionary<string, string> units)
        {
            Instance.sessionTranslationData.SetResponseValueUnits(units);
        }
        public static void SetEventValueUnits(Dictionary<string, string> units)
        {
            Instance.sessionTranslationData.SetEventValueUnits(units);
        }

        /// <summary>
        /// Adds a unit for one event id on top of what SetEventValueUnits supplied.
        /// </summary>
        public static void AddCustomEventValueUnit(string eventId, string unit)
        {
            Instance.sessionTranslationData.AddCustomEventValueUnit(eventId, unit);
        }

        public static string Translate(string text)
        {
            return Translator.Translate(text, alternativeSessionTranslationData: Instance.sessionTranslationData);
        }
        public static string TranslateResponse(string response)
        {
            return Translator.TranslateResponse(response, false, Instance.sessionTranslationData);
        }
        public static string TranslateResponseValue(string response, string value)
        {
            return Translator.TranslateResponseValue(response, value, alternativeSessionTranslationData: Instance.sessionTranslationData);
        }
        public static string TranslateResponseValueUnit(string response, string value)
        {
            return Translator.TranslateResponseValueUnit(response, Instance.sessionTranslationData);
        }
        public static string TranslateEvent(string eventId, string alias = null)
        {
            return Translator.TranslateEvent(eventId, false, alias, Instance.sessionTranslationData);
        }
        public static string TranslateEventValue(string eventId, string value)
        {
            return Translator.TranslateEventValue(eventId, value, alternativeSessionTranslationData: Instance.sessionTranslationData);
        }
        public static string TranslateFormattedDrug(string drugId, string routeId, string dose, string concentration, bool isStartedValid, bool hasStarted, int capTotalSeconds, string alias = null)
        {
            return Translator.TranslateFormattedDrugWithValue(drugId, routeId, dose, concentration, isStartedValid, hasStarted, capTotalSeconds, alias: alias, alternativeSessionTranslationData: Instance.sessionTranslationData);
        }

        /// <summary>
        /// Every {Name} in the translated template is replaced with the translated argument value,
        /// in argument order. Example: template "Rate {rate}" with argument rate=80 becomes "Rate
        /// 80" when "80" translates to itself. A placeholder with no matching argument stays in the
        /// text as written.
        /// </summary>
        public static string TranslateFeedback(SessionLog.InstructorFeedbackType item)
        {
            string feedback = Translate(item.Feedback.Value);
            // Null Arguments returns the translated template unchanged.
            if (item.Arguments != null)
            {
                foreach (SessionLog.NameValueType nameValuePair in item.Arguments)
                {
                    feedback = feedback.Replace("{" + nameValuePair.Name + "}", Translate(nameValuePair.Value));
                }
            }
            return feedback;
        }

        /// <summary>
        /// Same placeholder filling as TranslateFeedback, applied to the comment message.
        /// </summary>
        public static string TranslateComment(SessionLog.CommentType item)
        {
            string comment = Translate(item.Message.Value);
            if (item.Arguments != null)
            {
                foreach (SessionLog.NameValueType nameValuePair in item.Arguments)
                {
                    comment = comment.Replace("{" + nameValuePair.Name + "}", Translate(nameValuePair.Value));
                }
            }
            return comment;
        }

        public static string TranslateDrug(SessionLog.DrugEventType drug)
        {
            // dose
            string doseString = "unspecified";
            // DoseAndUnit wins over Dose_ISO. With a comma decimal separator every dot becomes a
            // comma, so "0.5 mg" becomes "0,5 mg".
            if (drug.DoseAndUnit != null)
            {
                doseString = drug.DoseAndUnit;
                if (NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",")
                {
                    doseString = doseString.Replace(".", ",");
                }
            }
            else if (drug.Dose_ISOSpecified)
            {
                // ToString formats with the current culture, so the separator already matches.
                doseString = drug.Dose_ISO.ToString();
            }


            // ---------------------------------------------------------------
            // TRANSLATE DRUG
            // ---------------------------------------------------------------
            return TranslateFormattedDrug(
                drug.DrugId,
                drug.RouteEnumId,
                doseString.ToString(),
                drug.ConcentrationAndUnit,
                drug.StartedSpecified,
                drug.Started,
                drug.CapTotalSeconds
                );
        }
    }
}
