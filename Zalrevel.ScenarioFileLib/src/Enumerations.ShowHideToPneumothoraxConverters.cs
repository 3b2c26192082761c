/*
 * Converts the scenario file's enumeration values to and from the exact upper-case tokens used in
 * the XML text, and lists every token an enumeration can produce. Each enumeration gets up to
 * three static methods, and they share no state. A ToString switch maps a value to its token. A
 * FromString switch collapses whitespace with the runtime's Collapse and maps the token back. A
 * Names method walks Enum.GetValues and feeds each value through the ToString switch, so every
 * member of an enumeration needs a case there or listing its names throws. Unrecognized input on
 * either side raises LtInvalidValueException, naming the enumeration and the rejected value.
 */
namespace Zalrevel.ScenarioFileLib {
    
    
    /// <summary>
    /// A class containing methods to convert a Zalrevel.ScenarioFileLib.Enumeration value to and from its equivalent
    /// XML string representation or to list the allowable enumeration values as a string
    /// collection.
    /// </summary>
    public partial class Enumerations {
        
        /// <summary>
        /// Builds the token list for DoseAdjustEnum by passing each defined value through
        /// DoseAdjustEnumToString. The result therefore holds exactly the strings that converter
        /// produces, and a member the converter does not handle makes this method throw instead of
        /// returning a partial list.
        /// </summary>
        public static System.Collections.Specialized.StringCollection DoseAdjustEnumNames() {
            // A fresh collection is created on each call, so callers may add or remove entries
            // without affecting later calls.
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(DoseAdjustEnum);
            // Enum.GetValues returns the members sorted by their underlying numeric value, not by
            // the order they are written in the declaration, so the list order follows those
            // numbers.
            foreach (DoseAdjustEnum enumVal in System.Enum.GetValues(enumType)) {
                // If the converter throws for any value, the exception leaves the loop and the
                // partly filled collection is never returned.
                myNames.Add(DoseAdjustEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Maps each ShowHideEnum member to its XML token, which is the member name spelled
        /// identically. The three cases NONE, SHOW and HIDE are every value this converter accepts.
        /// </summary>
        public static string ShowHideEnumToString(ShowHideEnum enumValue) {
            switch (enumValue) {
                case ShowHideEnum.NONE:
                    return "NONE";
                case ShowHideEnum.SHOW:
                    return "SHOW";
                case ShowHideEnum.HIDE:
                    return "HIDE";
                default:
                    // Only a value outside the three named members, such as one produced by
                    // casting an integer, reaches this arm. Enum.ToString on such a value yields
                    // its digits, so (ShowHideEnum)7 produces a message ending in "[7]".
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ShowHideEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses a token back into ShowHideEnum as the inverse of ShowHideEnumToString: for each
        /// of the three members, FromString(ToString(v)) returns v.
        /// </summary>
        public static ShowHideEnum ShowHideEnumFromString(string enumValue) {
            // The input is whitespace-collapsed before the switch, but the comparison itself is an
            // exact, case-sensitive string match. "SHOW" succeeds, while "show" or "Show" falls to
            // the default arm and throws.
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "NONE":
                    return ShowHideEnum.NONE;
                case "SHOW":
                    return ShowHideEnum.SHOW;
                case "HIDE":
                    return ShowHideEnum.HIDE;
                default:
                    // The message quotes the caller's original string rather than the collapsed
                    // one, so the reported text is exactly what was supplied, including whitespace
                    // the match ignored.
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ShowHideEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the ShowHideEnum tokens. Each string returned is one of the three tokens above,
        /// and ShowHideEnumFromString accepts each of them.
        /// </summary>
        public static System.Collections.Specialized.StringCollection ShowHideEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(ShowHideEnum);
            foreach (ShowHideEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(ShowHideEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Converts the weight unit to its token, "KG" or "LBS". Only these two members have a
        /// case, so any other WeightUnitEnum value reaches the exception.
        /// </summary>
        public static string WeightUnitEnumToString(WeightUnitEnum enumValue) {
            switch (enumValue) {
                case WeightUnitEnum.KG:
                    return "KG";
                case WeightUnitEnum.LBS:
                    return "LBS";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.WeightUnitEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Accepts only the two tokens KG and LBS after whitespace collapsing. A lower-case "kg" or
        /// a different spelling such as "LB" is rejected with LtInvalidValueException rather than
        /// mapped to some default unit.
        /// </summary>
        public static WeightUnitEnum WeightUnitEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "KG":
                    return WeightUnitEnum.KG;
                case "LBS":
                    return WeightUnitEnum.LBS;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.WeightUnitEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Returns the weight-unit tokens in the numeric order of the members. Because it reuses
        /// WeightUnitEnumToString, the strings it lists and the strings that converter writes
        /// cannot drift apart.
        /// </summary>
        public static System.Collections.Specialized.StringCollection WeightUnitEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(WeightUnitEnum);
            foreach (WeightUnitEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(WeightUnitEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Turns a bleeding type into "VENOUS" or "ARTERIAL". The tokens are string literals, so
        /// renaming a member in the enum does not change the XML text unless this case is edited
        /// too.
        /// </summary>
        public static string BleedingTypeEnumToString(BleedingTypeEnum enumValue) {
            switch (enumValue) {
                case BleedingTypeEnum.VENOUS:
                    return "VENOUS";
                case BleedingTypeEnum.ARTERIAL:
                    return "ARTERIAL";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingTypeEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Reverses BleedingTypeEnumToString: ARTERIAL goes to "ARTERIAL" and back to ARTERIAL. A
        /// differently cased "Arterial" matches no case and throws.
        /// </summary>
        public static BleedingTypeEnum BleedingTypeEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "VENOUS":
                    return BleedingTypeEnum.VENOUS;
                case "ARTERIAL":
                    return BleedingTypeEnum.ARTERIAL;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BleedingTypeEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Produces the list of bleeding-type tokens as a new StringCollection, whose entries can
        /// be passed straight back into BleedingTypeEnumFromString.
        /// </summary>
        public static System.Collections.Specialized.StringCollection BleedingTypeEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(BleedingTypeEnum);
            foreach (BleedingTypeEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(BleedingTypeEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the media type token. Each of the three handled members, LAB, RADIOLOGY and
        /// OTHER, maps to a string identical to its name.
        /// </summary>
        public static string MediaTypeEnumToString(MediaTypeEnum enumValue) {
            switch (enumValue) {
                case MediaTypeEnum.LAB:
                    return "LAB";
                case MediaTypeEnum.RADIOLOGY:
                    return "RADIOLOGY";
                case MediaTypeEnum.OTHER:
                    return "OTHER";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaTypeEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Reads a media type token. "OTHER" is an ordinary token here, not a fallback, so
        /// unrecognized text such as "IMAGE" is not mapped to OTHER but throws.
        /// </summary>
        public static MediaTypeEnum MediaTypeEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "LAB":
                    return MediaTypeEnum.LAB;
                case "RADIOLOGY":
                    return MediaTypeEnum.RADIOLOGY;
                case "OTHER":
                    return MediaTypeEnum.OTHER;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaTypeEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists media type tokens through MediaTypeEnumToString, adding one entry per value that
        /// Enum.GetValues returns.
        /// </summary>
        public static System.Collections.Specialized.StringCollection MediaTypeEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(MediaTypeEnum);
            foreach (MediaTypeEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(MediaTypeEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the timer status token. UNCHANGED is a value in its own right, with its own
        /// token, and is serialized just like START and STOP.
        /// </summary>
        public static string TimerStatusEnumToString(TimerStatusEnum enumValue) {
            switch (enumValue) {
                case TimerStatusEnum.START:
                    return "START";
                case TimerStatusEnum.STOP:
                    return "STOP";
                case TimerStatusEnum.UNCHANGED:
                    return "UNCHANGED";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimerStatusEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Reads START, STOP or UNCHANGED. Because the default arm throws, a misspelled status
        /// cannot silently become UNCHANGED.
        /// </summary>
        public static TimerStatusEnum TimerStatusEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "START":
                    return TimerStatusEnum.START;
                case "STOP":
                    return TimerStatusEnum.STOP;
                case "UNCHANGED":
                    return TimerStatusEnum.UNCHANGED;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimerStatusEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Holds no strings of its own and only mirrors TimerStatusEnumToString, so any change to
        /// the timer token set must be made in that switch.
        /// </summary>
        public static System.Collections.Specialized.StringCollection TimerStatusEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(TimerStatusEnum);
            foreach (TimerStatusEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(TimerStatusEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Maps the six timeout kinds to tokens that keep the underscores of the member names. For
        /// example, RELATIVE_EXECUTION_ELEMENT becomes "RELATIVE_EXECUTION_ELEMENT", with no change
        /// of case or separator.
        /// </summary>
        public static string TimeoutEnumToString(TimeoutEnum enumValue) {
            switch (enumValue) {
                case TimeoutEnum.NONE:
                    return "NONE";
                case TimeoutEnum.RELATIVE_SCENARIO:
                    return "RELATIVE_SCENARIO";
                case TimeoutEnum.RELATIVE_HANDLER:
                    return "RELATIVE_HANDLER";
                case TimeoutEnum.RELATIVE_EXECUTION_ELEMENT:
                    return "RELATIVE_EXECUTION_ELEMENT";
                case TimeoutEnum.RELATIVE_VIEW:
                    return "RELATIVE_VIEW";
                case TimeoutEnum.RELATIVE_TIMER:
                    return "RELATIVE_TIMER";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// The six cases mirror TimeoutEnumToString one for one. A token must match in full, so a
        /// prefix such as "RELATIVE" or "RELATIVE_EXEC" fails rather than picking the nearest
        /// member.
        /// </summary>
        public static TimeoutEnum TimeoutEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "NONE":
                    return TimeoutEnum.NONE;
                case "RELATIVE_SCENARIO":
                    return TimeoutEnum.RELATIVE_SCENARIO;
                case "RELATIVE_HANDLER":
                    return TimeoutEnum.RELATIVE_HANDLER;
                case "RELATIVE_EXECUTION_ELEMENT":
                    return TimeoutEnum.RELATIVE_EXECUTION_ELEMENT;
                case "RELATIVE_VIEW":
                    return TimeoutEnum.RELATIVE_VIEW;
                case "RELATIVE_TIMER":
                    return TimeoutEnum.RELATIVE_TIMER;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Returns the timeout tokens. Every string a successful call yields is one of the six
        /// handled by TimeoutEnumToString.
        /// </summary>
        public static System.Collections.Specialized.StringCollection TimeoutEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(TimeoutEnum);
            foreach (TimeoutEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(TimeoutEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes a pulse strength token. The four cases STRONG, NORMAL, WEAK and ABSENT give
        /// distinct strings, so each member serializes differently.
        /// </summary>
        public static string PulseEnumToString(PulseEnum enumValue) {
            switch (enumValue) {
                case PulseEnum.STRONG:
                    return "STRONG";
                case PulseEnum.NORMAL:
                    return "NORMAL";
                case PulseEnum.WEAK:
                    return "WEAK";
                case PulseEnum.ABSENT:
                    return "ABSENT";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PulseEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses a pulse token. "NORMAL" is also a token of other enumerations in this class, and
        /// which member it becomes depends only on which FromString method the caller picks.
        /// </summary>
        public static PulseEnum PulseEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "STRONG":
                    return PulseEnum.STRONG;
                case "NORMAL":
                    return PulseEnum.NORMAL;
                case "WEAK":
                    return PulseEnum.WEAK;
                case "ABSENT":
                    return PulseEnum.ABSENT;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PulseEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists pulse tokens in the numeric order of PulseEnum's members, as given by
        /// Enum.GetValues.
        /// </summary>
        public static System.Collections.Specialized.StringCollection PulseEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(PulseEnum);
            foreach (PulseEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(PulseEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes a convulsion type token. OFF and ON are separate members from CLONIC and
        /// TONIC_CLONIC, and each of the four has its own string.
        /// </summary>
        public static string ConvulsionTypeEnumToString(ConvulsionTypeEnum enumValue) {
            switch (enumValue) {
                case ConvulsionTypeEnum.OFF:
                    return "OFF";
                case ConvulsionTypeEnum.CLONIC:
                    return "CLONIC";
                case ConvulsionTypeEnum.TONIC_CLONIC:
                    return "TONIC_CLONIC";
                case ConvulsionTypeEnum.ON:
                    return "ON";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConvulsionTypeEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Matches on the whole string, so "TONIC" alone matches none of the four cases, even
        /// though it is part of "TONIC_CLONIC", and the call throws.
        /// </summary>
        public static ConvulsionTypeEnum ConvulsionTypeEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "OFF":
                    return ConvulsionTypeEnum.OFF;
                case "CLONIC":
                    return ConvulsionTypeEnum.CLONIC;
                case "TONIC_CLONIC":
                    return ConvulsionTypeEnum.TONIC_CLONIC;
                case "ON":
                    return ConvulsionTypeEnum.ON;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ConvulsionTypeEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists convulsion tokens. Each entry passes through ConvulsionTypeEnumToString, so the
        /// list and the writer share one source of strings.
        /// </summary>
        public static System.Collections.Specialized.StringCollection ConvulsionTypeEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(ConvulsionTypeEnum);
            foreach (ConvulsionTypeEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(ConvulsionTypeEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the contraction phase token. The switch treats the four phases as unrelated
        /// values, so no order of phases is enforced here.
        /// </summary>
        public static string ContractionPhaseEnumToString(ContractionPhaseEnum enumValue) {
            switch (enumValue) {
                case ContractionPhaseEnum.RELAXED:
                    return "RELAXED";
                case ContractionPhaseEnum.CONTRACTING:
                    return "CONTRACTING";
                case ContractionPhaseEnum.CONTRACTED:
                    return "CONTRACTED";
                case ContractionPhaseEnum.RELAXING:
                    return "RELAXING";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ContractionPhaseEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses a contraction phase. "RELAXED" and "RELAXING" share a stem, but because matching
        /// is exact, each maps to its own member without overlap.
        /// </summary>
        public static ContractionPhaseEnum ContractionPhaseEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "RELAXED":
                    return ContractionPhaseEnum.RELAXED;
                case "CONTRACTING":
                    return ContractionPhaseEnum.CONTRACTING;
                case "CONTRACTED":
                    return ContractionPhaseEnum.CONTRACTED;
                case "RELAXING":
                    return ContractionPhaseEnum.RELAXING;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ContractionPhaseEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the contraction phase tokens in Enum.GetValues order, which follows the members'
        /// underlying numbers rather than any sequence implied by the phase names.
        /// </summary>
        public static System.Collections.Specialized.StringCollection ContractionPhaseEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(ContractionPhaseEnum);
            foreach (ContractionPhaseEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(ContractionPhaseEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the BoggyUterusEnum token. Each of the three handled members, ATONIC, HOLD and
        /// TONIC, maps to its own name.
        /// </summary>
        public static string BoggyUterusEnumToString(BoggyUterusEnum enumValue) {
            switch (enumValue) {
                case BoggyUterusEnum.ATONIC:
                    return "ATONIC";
                case BoggyUterusEnum.HOLD:
                    return "HOLD";
                case BoggyUterusEnum.TONIC:
                    return "TONIC";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BoggyUterusEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses ATONIC, HOLD or TONIC. String switch cases compare whole values, so "ATONIC"
        /// never matches the "TONIC" case and the two stay distinct.
        /// </summary>
        public static BoggyUterusEnum BoggyUterusEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "ATONIC":
                    return BoggyUterusEnum.ATONIC;
                case "HOLD":
                    return BoggyUterusEnum.HOLD;
                case "TONIC":
                    return BoggyUterusEnum.TONIC;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BoggyUterusEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the BoggyUterusEnum tokens in a new collection, holding only strings that
        /// BoggyUterusEnumFromString accepts.
        /// </summary>
        public static System.Collections.Specialized.StringCollection BoggyUterusEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(BoggyUterusEnum);
            foreach (BoggyUterusEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(BoggyUterusEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the urine flow token. OFF is a regular member here with the token "OFF", the same
        /// text that ConvulsionTypeEnum and ChestRiseEnum use for their own OFF members.
        /// </summary>
        public static string UrineFlowEnumToString(UrineFlowEnum enumValue) {
            switch (enumValue) {
                case UrineFlowEnum.OFF:
                    return "OFF";
                case UrineFlowEnum.NORMAL:
                    return "NORMAL";
                case UrineFlowEnum.POLYURIA:
                    return "POLYURIA";
                case UrineFlowEnum.MICTURITION:
                    return "MICTURITION";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UrineFlowEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Accepts only OFF, NORMAL, POLYURIA and MICTURITION. Anything else, including "ON", is
        /// rejected because this switch has no such case.
        /// </summary>
        public static UrineFlowEnum UrineFlowEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "OFF":
                    return UrineFlowEnum.OFF;
                case "NORMAL":
                    return UrineFlowEnum.NORMAL;
                case "POLYURIA":
                    return UrineFlowEnum.POLYURIA;
                case "MICTURITION":
                    return UrineFlowEnum.MICTURITION;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.UrineFlowEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists urine flow tokens by running each UrineFlowEnum value through
        /// UrineFlowEnumToString.
        /// </summary>
        public static System.Collections.Specialized.StringCollection UrineFlowEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(UrineFlowEnum);
            foreach (UrineFlowEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(UrineFlowEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the chest rise token. The five handled members map to their own names, and a
        /// value outside them, such as an integer cast that is not a member, reaches the default
        /// arm and throws.
        /// </summary>
        public static string ChestRiseEnumToString(ChestRiseEnum enumValue) {
            switch (enumValue) {
                case ChestRiseEnum.OFF:
                    return "OFF";
                case ChestRiseEnum.SHALLOW:
                    return "SHALLOW";
                case ChestRiseEnum.NORMAL:
                    return "NORMAL";
                case ChestRiseEnum.DEEP:
                    return "DEEP";
                case ChestRiseEnum.IRREGULAR:
                    return "IRREGULAR";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ChestRiseEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses a chest rise token. Only the five listed words match, so another descriptive word
        /// such as "NONE" is rejected.
        /// </summary>
        public static ChestRiseEnum ChestRiseEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "OFF":
                    return ChestRiseEnum.OFF;
                case "SHALLOW":
                    return ChestRiseEnum.SHALLOW;
                case "NORMAL":
                    return ChestRiseEnum.NORMAL;
                case "DEEP":
                    return ChestRiseEnum.DEEP;
                case "IRREGULAR":
                    return ChestRiseEnum.IRREGULAR;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.ChestRiseEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the chest rise tokens. It succeeds only while ChestRiseEnumToString handles every
        /// ChestRiseEnum member.
        /// </summary>
        public static System.Collections.Specialized.StringCollection ChestRiseEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(ChestRiseEnum);
            foreach (ChestRiseEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(ChestRiseEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the stomach distention token. DISABLED, ENABLED and INFLATED are three peer
        /// values, each serialized as its own name.
        /// </summary>
        public static string StomachDistentionEnumToString(StomachDistentionEnum enumValue) {
            switch (enumValue) {
                case StomachDistentionEnum.DISABLED:
                    return "DISABLED";
                case StomachDistentionEnum.ENABLED:
                    return "ENABLED";
                case StomachDistentionEnum.INFLATED:
                    return "INFLATED";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.StomachDistentionEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Matches the words exactly, so "ENABLE" or "Inflated" falls to the default arm.
        /// </summary>
        public static StomachDistentionEnum StomachDistentionEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "DISABLED":
                    return StomachDistentionEnum.DISABLED;
                case "ENABLED":
                    return StomachDistentionEnum.ENABLED;
                case "INFLATED":
                    return StomachDistentionEnum.INFLATED;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.StomachDistentionEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the stomach distention tokens through StomachDistentionEnumToString, one entry per
        /// enum value.
        /// </summary>
        public static System.Collections.Specialized.StringCollection StomachDistentionEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(StomachDistentionEnum);
            foreach (StomachDistentionEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(StomachDistentionEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the comparison operator token for a timeout. Only LESS_EQUAL and GREATER_EQUAL
        /// are handled, so this converter produces no token for a strict comparison.
        /// </summary>
        public static string TimeoutOperatorEnumToString(TimeoutOperatorEnum enumValue) {
            switch (enumValue) {
                case TimeoutOperatorEnum.LESS_EQUAL:
                    return "LESS_EQUAL";
                case TimeoutOperatorEnum.GREATER_EQUAL:
                    return "GREATER_EQUAL";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutOperatorEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Parses the operator token. Symbolic forms such as "&lt;=" or "&gt;=" match no case and
        /// throw, since only the spelled-out names are accepted.
        /// </summary>
        public static TimeoutOperatorEnum TimeoutOperatorEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "LESS_EQUAL":
                    return TimeoutOperatorEnum.LESS_EQUAL;
                case "GREATER_EQUAL":
                    return TimeoutOperatorEnum.GREATER_EQUAL;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TimeoutOperatorEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the operator tokens. If TimeoutOperatorEnum has a member that
        /// TimeoutOperatorEnumToString does not handle, the call throws on the first such value.
        /// </summary>
        public static System.Collections.Specialized.StringCollection TimeoutOperatorEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(TimeoutOperatorEnum);
            foreach (TimeoutOperatorEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(TimeoutOperatorEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the heart sound token, the largest switch in the class, with seventeen cases.
        /// Each returned string is the member name unchanged.
        /// </summary>
        public static string HeartSoundEnumToString(HeartSoundEnum enumValue) {
            switch (enumValue) {
                case HeartSoundEnum.NORMAL:
                    return "NORMAL";
                case HeartSoundEnum.AORTIC_STENOSIS:
                    return "AORTIC_STENOSIS";
                case HeartSoundEnum.AUSTIN_FLINT_MURMUR:
                    return "AUSTIN_FLINT_MURMUR";
                case HeartSoundEnum.FRICTION_RUB:
                    return "FRICTION_RUB";
                case HeartSoundEnum.MITRAL_VALVE_PROLAPSE:
                    return "MITRAL_VALVE_PROLAPSE";
                case HeartSoundEnum.SYSTOLIC_MURMUR:
                    return "SYSTOLIC_MURMUR";
                case HeartSoundEnum.DIASTOLIC_MURMUR:
                    return "DIASTOLIC_MURMUR";
                case HeartSoundEnum.OS70:
                    return "OS70";
                case HeartSoundEnum.STILLS_MURMUR:
                    return "STILLS_MURMUR";
                case HeartSoundEnum.VENTRICULAR_SEPTAL_DEFECT:
                    return "VENTRICULAR_SEPTAL_DEFECT";
                case HeartSoundEnum.ATRIAL_SEPTAL_DEFECT:
                    return "ATRIAL_SEPTAL_DEFECT";
                case HeartSoundEnum.PULMONARY_STENOSIS:
                    return "PULMONARY_STENOSIS";
                case HeartSoundEnum.HOLOSYSTOLIC_MURMUR:
                    return "HOLOSYSTOLIC_MURMUR";
                case HeartSoundEnum.EARLY_SYSTOLIC_MURMUR:
                    return "EARLY_SYSTOLIC_MURMUR";
                case HeartSoundEnum.GALLOP:
                    return "GALLOP";
                case HeartSoundEnum.CONTINOUS_MURMUR:
                    return "CONTINOUS_MURMUR";
                case HeartSoundEnum.NO_SOUND:
                    return "NO_SOUND";
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum [", enumValue.ToString(), "]"));
            }
        }
        
        /// <summary>
        /// Requires the whole token to match, so "SYSTOLIC_MURMUR", "EARLY_SYSTOLIC_MURMUR" and
        /// "HOLOSYSTOLIC_MURMUR" stay distinct. Changing a token here without the same change in
        /// HeartSoundEnumToString breaks the round trip for that member.
        /// </summary>
        public static HeartSoundEnum HeartSoundEnumFromString(string enumValue) {
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) {
                case "NORMAL":
                    return HeartSoundEnum.NORMAL;
                case "AORTIC_STENOSIS":
                    return HeartSoundEnum.AORTIC_STENOSIS;
                case "AUSTIN_FLINT_MURMUR":
                    return HeartSoundEnum.AUSTIN_FLINT_MURMUR;
                case "FRICTION_RUB":
                    return HeartSoundEnum.FRICTION_RUB;
                case "MITRAL_VALVE_PROLAPSE":
                    return HeartSoundEnum.MITRAL_VALVE_PROLAPSE;
                case "SYSTOLIC_MURMUR":
                    return HeartSoundEnum.SYSTOLIC_MURMUR;
                case "DIASTOLIC_MURMUR":
                    return HeartSoundEnum.DIASTOLIC_MURMUR;
                case "OS70":
                    return HeartSoundEnum.OS70;
                case "STILLS_MURMUR":
                    return HeartSoundEnum.STILLS_MURMUR;
                case "VENTRICULAR_SEPTAL_DEFECT":
                    return HeartSoundEnum.VENTRICULAR_SEPTAL_DEFECT;
                case "ATRIAL_SEPTAL_DEFECT":
                    return HeartSoundEnum.ATRIAL_SEPTAL_DEFECT;
                case "PULMONARY_STENOSIS":
                    return HeartSoundEnum.PULMONARY_STENOSIS;
                case "HOLOSYSTOLIC_MURMUR":
                    return HeartSoundEnum.HOLOSYSTOLIC_MURMUR;
                case "EARLY_SYSTOLIC_MURMUR":
                    return HeartSoundEnum.EARLY_SYSTOLIC_MURMUR;
                case "GALLOP":
                    return HeartSoundEnum.GALLOP;
                case "CONTINOUS_MURMUR":
                    return HeartSoundEnum.CONTINOUS_MURMUR;
                case "NO_SOUND":
                    return HeartSoundEnum.NO_SOUND;
                default:
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeartSoundEnum [", enumValue, "]"));
            }
        }
        
        /// <summary>
        /// Lists the heart sound tokens, one per value from Enum.GetValues. A member added to
        /// HeartSoundEnum without a case in the converter makes this throw.
        /// </summary>
        public static System.Collections.Specialized.StringCollection HeartSoundEnumNames() {
            System.Collections.Specialized.StringCollection myNames = new System.Collections.Specialized.StringCollection();
            System.Type enumType = typeof(HeartSoundEnum);
            foreach (HeartSoundEnum enumVal in System.Enum.GetValues(enumType)) {
                myNames.Add(HeartSoundEnumToString(enumVal));
            }
            return myNames;
        }
        
        /// <summary>
        /// Writes the pneumothorax token. OFF, SIMPLE and TENSION each map to their own name, and
        /// any other PneumothoraxEnum value reaches the exception below.
        /// </summary>
        public static string PneumothoraxEnumToString(PneumothoraxEnum enumValue) {
            switch (enumValue) {
                case PneumothoraxEnum.OFF:
                    return "OFF";
                case PneumothoraxEnum.SIMPLE:
                    return "SIMPLE";
                case PneumothoraxEnum.TENSION:
                    return "TENSION";
                default:
                    // Follows the same message format as the other converters: the enum's full
                    // type name, then the rejected value in square brackets, shown as digits when
                    // the value is not a named member.
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException(System.String.Concat("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum [", enumValue.ToString(), "]"));
            }
        }
    }
}
