/*
 * Declares shared types with no logic of their own: a status enum, an interface for two-way string
 * lookup that also lists choices, and a plain struct of physical measurements.
 */
using System.Collections.Generic;
using Zalrevel.ScenarioFile;
using Zalrevel.ManikinCapabilities;

namespace Zalrevel.ManikinCapabilitiesHelper
{
    public enum CompatibilityStatusEnum
    {
        Compatible,
        FeatureNotSupported,
        ValueNotAllowed,
        ValueOutOfRange,
        ValueIsExpression,
        ValueIsVer5Expression
    }

    public interface IEnumMap
    {
        string LookUp(string key);
        string ReverseLookUp(string value);
        List<ChoiceItem> GetChoices();
        bool ValueExist(string value);
        bool IsEmpty {get;}
    }

    public struct ManikinPhysicalData
    {
        public double weightKg;
        public double ageYear;
        /// <summary>
        /// Length holds whole centimetres as an int, while weight and age are doubles and can hold
        /// fractions.
        /// </summary>
        public int lengthCm;
        public bool isMale; // false means female
    }
}
