/*
 * Turns one response name read from a scenario file into its member of AllResponsesEnum. The whole
 * job is done by a single static method in this part of the partial Enumerations class. The method
 * collapses the text, tests it against one switch of literal keys, and either returns the member
 * at once or throws LtInvalidValueException. It holds no state of its own, so every call stands
 * alone and calls may come in any order. Most keys start with "Zalrevel.Response." and a group
 * segment, but a few near the end are bare names with no prefix.
 */
namespace Zalrevel.ScenarioFileLib
{
    public partial class Enumerations
    {
        /// <summary>
        /// Maps one response name from a scenario file to its AllResponsesEnum member. Each key is
        /// the dotted name written out in full. The member name is the same text with the dots
        /// removed and the segments joined, while the underscore before a unit stays. For example,
        /// "Zalrevel.Response.CVP.Value_mmHg" gives ZalrevelResponseCVPValue_mmHg. Every case
        /// returns at once, so the order of the cases does not change the result. The language
        /// rejects two cases with the same text, so one name can never map to two members.
        /// </summary>
        public static Enumerations.AllResponsesEnum AllResponsesEnumFromString(string enumValue)
        {
            // Matching runs on the collapsed text, not on the raw argument. Leading and trailing
            // whitespace are dropped, and inner runs of spaces, tabs and line breaks shrink to one
            // space. So a name that is indented or wrapped in the file, such as "
            // Zalrevel.Response.pH\n", still hits its case. A space inside a name, as in
            // "Zalrevel.Response. pH", survives as a single space and misses every case. After
            // collapsing, the comparison is exact and case-sensitive, so "zalrevel.response.ph" is
            // rejected.
            switch (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
            {
                // Each TrendMin and TrendMax pair, here and in later groups, is two independent
                // keys with two members. This method only maps names, so nothing here relates a
                // TrendMin entry to its TrendMax.
                case "Zalrevel.Response.AGT.inAGT_Percent"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGT_Percent;
                // The "in" and "et" prefixes keep their lower case in the member name, after the
                // group segment. So "Zalrevel.Response.AGT.etAGT_Percent" becomes
                // ZalrevelResponseAGTetAGT_Percent, and writing "ETAGT" or "EtAGT" in a file
                // misses this case and throws.
                case "Zalrevel.Response.AGT.etAGT_Percent"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseAGTetAGT_Percent;
                // The trend pair for AGT is keyed on the joined segment "inAGTetAGT", not on inAGT
                // or etAGT alone. "Zalrevel.Response.AGT.inAGTTrendMin_Percent" is therefore not a
                // key and throws. The N2O and O2 groups further down follow the same layout.
                case "Zalrevel.Response.AGT.inAGTetAGTTrendMin_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMin_Percent;
                case "Zalrevel.Response.AGT.inAGTetAGTTrendMax_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseAGTinAGTetAGTTrendMax_Percent;
                // The Airway group mixes flag-like names with no unit, such as AirFlowBlocked, and
                // measured names that end in "_Percent". When there is no unit suffix the member
                // name has no underscore at all: ZalrevelResponseAirwayAirFlowBlocked.
                case "Zalrevel.Response.Airway.AirFlowBlocked"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayAirFlowBlocked;
                // The side comes after the quantity and before the unit, as in
                // "LungResistanceRight_Percent". Moving the side after the unit, or writing
                // "RightLungResistance_Percent", gives a name that matches no case.
                case "Zalrevel.Response.Airway.LungResistanceRight_Percent"       : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungResistanceRight_Percent;
                case "Zalrevel.Response.Airway.LungResistanceLeft_Percent"        : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungResistanceLeft_Percent;
                // Compliance has three keys here: one with no side and one for each side.
                // Resistance above has only the two sided keys, so
                // "Zalrevel.Response.Airway.LungResistance_Percent" is unknown and throws.
                case "Zalrevel.Response.Airway.LungCompliance_Percent"            : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungCompliance_Percent;
                case "Zalrevel.Response.Airway.LungComplianceRight_Percent"       : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungComplianceRight_Percent;
                case "Zalrevel.Response.Airway.LungComplianceLeft_Percent"        : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLungComplianceLeft_Percent;
                case "Zalrevel.Response.Airway.StomachDistension"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayStomachDistension;
                // This key is spelled "Distention", while the one above uses "Distension". They
                // are separate names with separate members, and a file must use the exact spelling
                // of the one it means. Changing either string would make files that carry the
                // current spelling fail on read.
                case "Zalrevel.Response.Airway.StomachDistentionVer2"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayStomachDistentionVer2;
                // TongueFallback carries no unit, while TongueEdema_Percent below does. Each must
                // be written with or without the suffix exactly as in its own case, because no
                // case strips or adds a unit.
                case "Zalrevel.Response.Airway.TongueFallback"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTongueFallback;
                case "Zalrevel.Response.Airway.TongueEdema_Percent"               : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTongueEdema_Percent;
                // For pneumothorax the side ends the name and there is no unit suffix, which gives
                // ZalrevelResponseAirwayPneumothoraxRight.
                case "Zalrevel.Response.Airway.PneumothoraxRight"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRight;
                case "Zalrevel.Response.Airway.PneumothoraxLeft"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeft;
                // The Ver2 keys sit beside the plain ones as separate names. A file that names
                // "PneumothoraxRight" gets the plain member, never the Ver2 one.
                case "Zalrevel.Response.Airway.PneumothoraxRightVer2"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxRightVer2;
                // The "Ver2" marker follows the side.
                // "Zalrevel.Response.Airway.PneumothoraxVer2Left" is therefore not a key and
                // throws.
                case "Zalrevel.Response.Airway.PneumothoraxLeftVer2"              : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPneumothoraxLeftVer2;
                case "Zalrevel.Response.Airway.Laryngospasm"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayLaryngospasm;
                case "Zalrevel.Response.Airway.PharyngealObstruction"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayPharyngealObstruction;
                case "Zalrevel.Response.Airway.DecreasedCervicalMotion"           : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayDecreasedCervicalMotion;
                case "Zalrevel.Response.Airway.Trismus"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayTrismus;
                // An all-capitals segment is copied into the member name unchanged, giving
                // ZalrevelResponseAirwayFBAO. Lower-case forms of it in a file are rejected
                // because the comparison is case-sensitive.
                case "Zalrevel.Response.Airway.FBAO"                              : return Enumerations.AllResponsesEnum.ZalrevelResponseAirwayFBAO;
                // Auscultation keys have two segments between "Response" and the final name, the
                // group and the site. Both dots vanish in the member:
                // "Zalrevel.Response.Auscultation.Heart.PresetName" gives
                // ZalrevelResponseAuscultationHeartPresetName. Each of the four sites starts with
                // the same three keys: PresetName, Whole and WholeVolume_Percent.
                case "Zalrevel.Response.Auscultation.Heart.PresetName"            : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPresetName;
                case "Zalrevel.Response.Auscultation.Heart.Whole"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartWhole;
                // A position name and its "Volume_Percent" form are two keys. The word "Volume"
                // joins the position without a dot, so "Heart.Whole.Volume_Percent" is not a key.
                case "Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent"   : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartWholeVolume_Percent;
                // Heart has four named positions after Whole, and each has a plain key and a
                // Volume_Percent key. That gives eleven Heart cases in all, PresetName included.
                case "Zalrevel.Response.Auscultation.Heart.Aortic"                : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartAortic;
                case "Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent"  : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartAorticVolume_Percent;
                case "Zalrevel.Response.Auscultation.Heart.Pulmonary"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonary;
                case "Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartPulmonaryVolume_Percent;
                case "Zalrevel.Response.Auscultation.Heart.Tricuspid"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspid;
                case "Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartTricuspidVolume_Percent;
                case "Zalrevel.Response.Auscultation.Heart.Mitral"                : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartMitral;
                case "Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent"  : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationHeartMitralVolume_Percent;
                // The lung's side is carried in the site segment ("LungLeft"), not as a trailing
                // suffix as in the Airway group. "Zalrevel.Response.Auscultation.LeftLung.Whole"
                // and "Auscultation.Lung.WholeLeft" both miss and throw.
                case "Zalrevel.Response.Auscultation.LungLeft.PresetName"         : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPresetName;
                case "Zalrevel.Response.Auscultation.LungLeft.Whole"              : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWhole;
                case "Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftWholeVolume_Percent;
                // Each lung position pairs Anterior or Posterior with Upper, Lower or Whole in
                // that order. "UpperAnterior" is not accepted. The left lung has fifteen cases in
                // all, counting PresetName and the two Whole keys.
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper"      : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpper;
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorUpperVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorLower"      : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLower;
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorLowerVolume_Percent;
                // AnteriorWhole is a key of its own. Nothing here derives it from the
                // AnteriorUpper and AnteriorLower keys, or the other way round.
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorWhole"      : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorWhole;
                case "Zalrevel.Response.Auscultation.LungLeft.AnteriorWholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftAnteriorWholeVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpper;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorUpperVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorLower"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLower;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorLowerVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorWhole"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorWhole;
                case "Zalrevel.Response.Auscultation.LungLeft.PosteriorWholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungLeftPosteriorWholeVolume_Percent;
                // The right lung repeats the left lung's keys under "LungRight" and adds the
                // AnteriorMiddle pair below, so it has seventeen cases against the left lung's
                // fifteen.
                case "Zalrevel.Response.Auscultation.LungRight.PresetName"        : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPresetName;
                case "Zalrevel.Response.Auscultation.LungRight.Whole"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightWhole;
                case "Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightWholeVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorUpper"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpper;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorUpperVolume_Percent;
                // Only the right lung has AnteriorMiddle keys. The same names under LungLeft match
                // nothing and throw.
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle"    : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddle;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorMiddleVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorLower"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLower;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorLowerVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorWhole"     : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorWhole;
                case "Zalrevel.Response.Auscultation.LungRight.AnteriorWholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightAnteriorWholeVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorUpper"    : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpper;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorUpperVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorLower"    : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLower;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorLowerVolume_Percent;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorWhole"    : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorWhole;
                case "Zalrevel.Response.Auscultation.LungRight.PosteriorWholeVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationLungRightPosteriorWholeVolume_Percent;
                // Bowel uses four quadrant names built as side then height, such as "LeftUpper".
                // "UpperLeft" or "Left.Upper" matches nothing.
                case "Zalrevel.Response.Auscultation.Bowel.PresetName"            : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelPresetName;
                case "Zalrevel.Response.Auscultation.Bowel.Whole"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelWhole;
                case "Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent"   : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelWholeVolume_Percent;
                // In the Bowel group, each quadrant's Volume_Percent key comes before its plain
                // key, the reverse of the heart and lung groups. Every case returns on its own
                // exact text, so this ordering has no effect on the result.
                case "Zalrevel.Response.Auscultation.Bowel.LeftUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelLeftUpperVolume_Percent;
                case "Zalrevel.Response.Auscultation.Bowel.LeftUpper"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelLeftUpper;
                case "Zalrevel.Response.Auscultation.Bowel.LeftLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelLeftLowerVolume_Percent;
                case "Zalrevel.Response.Auscultation.Bowel.LeftLower"             : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelLeftLower;
                case "Zalrevel.Response.Auscultation.Bowel.RightUpperVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelRightUpperVolume_Percent;
                case "Zalrevel.Response.Auscultation.Bowel.RightUpper"            : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelRightUpper;
                case "Zalrevel.Response.Auscultation.Bowel.RightLowerVolume_Percent" : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelRightLowerVolume_Percent;
                case "Zalrevel.Response.Auscultation.Bowel.RightLower"            : return Enumerations.AllResponsesEnum.ZalrevelResponseAuscultationBowelRightLower;
                // Both Bleeding ports take the same four keys: Enabled, Rate_Percent, IsVenous and
                // BleedingType. The final name keeps its own "Bleeding", so the member repeats the
                // word: ZalrevelResponseBleedingUpperPortBleedingType.
                case "Zalrevel.Response.Bleeding.UpperPortEnabled"                : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortEnabled;
                case "Zalrevel.Response.Bleeding.UpperPortRate_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortRate_Percent;
                case "Zalrevel.Response.Bleeding.UpperPortIsVenous"               : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortIsVenous;
                case "Zalrevel.Response.Bleeding.UpperPortBleedingType"           : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingUpperPortBleedingType;
                case "Zalrevel.Response.Bleeding.LowerPortEnabled"                : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortEnabled;
                case "Zalrevel.Response.Bleeding.LowerPortRate_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortRate_Percent;
                case "Zalrevel.Response.Bleeding.LowerPortIsVenous"               : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortIsVenous;
                case "Zalrevel.Response.Bleeding.LowerPortBleedingType"           : return Enumerations.AllResponsesEnum.ZalrevelResponseBleedingLowerPortBleedingType;
                // The unit is part of the key text. "Zalrevel.Response.BloodPressure.Systolic"
                // without "_mmHg" matches nothing and throws.
                case "Zalrevel.Response.BloodPressure.Systolic_mmHg"              : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolic_mmHg;
                // "TrendMin" and "TrendMax" go between the quantity and the unit:
                // "SystolicTrendMin_mmHg", not "Systolic_mmHgTrendMin". Every trend key with a
                // unit in this switch follows that order, so a file that puts the unit first fails
                // on read.
                case "Zalrevel.Response.BloodPressure.SystolicTrendMin_mmHg"      : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMin_mmHg;
                case "Zalrevel.Response.BloodPressure.SystolicTrendMax_mmHg"      : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureSystolicTrendMax_mmHg;
                case "Zalrevel.Response.BloodPressure.Diastolic_mmHg"             : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolic_mmHg;
                case "Zalrevel.Response.BloodPressure.DiastolicTrendMin_mmHg"     : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMin_mmHg;
                case "Zalrevel.Response.BloodPressure.DiastolicTrendMax_mmHg"     : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureDiastolicTrendMax_mmHg;
                // The last three BloodPressure keys carry no unit suffix, so their members end
                // directly after the name, as in ZalrevelResponseBloodPressureKorotkoffVolume.
                case "Zalrevel.Response.BloodPressure.KorotkoffVolume"            : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureKorotkoffVolume;
                case "Zalrevel.Response.BloodPressure.AuscultationGap"            : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureAuscultationGap;
                // FlatLine appears under four groups: BloodPressure, CVP, etCO2 and PAP. Each is a
                // separate key with its own member. A bare "Zalrevel.Response.FlatLine" has no
                // case and throws.
                case "Zalrevel.Response.BloodPressure.FlatLine"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseBloodPressureFlatLine;
                // A unit can be a whole word after the underscore, here "LiterPerMinute". It is
                // kept verbatim in the member and must be spelled the same way, with the same
                // capitals, in the file.
                case "Zalrevel.Response.CardiacOutput.Value_LiterPerMinute"       : return Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValue_LiterPerMinute;
                case "Zalrevel.Response.CardiacOutput.ValueTrendMin_LiterPerMinute" : return Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMin_LiterPerMinute;
                case "Zalrevel.Response.CardiacOutput.ValueTrendMax_LiterPerMinute" : return Enumerations.AllResponsesEnum.ZalrevelResponseCardiacOutputValueTrendMax_LiterPerMinute;
                // Convulsions and MuscleTone each have exactly one key, "Type". The two differ
                // only in the group segment and map to two different members.
                case "Zalrevel.Response.Convulsions.Type"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseConvulsionsType;
                case "Zalrevel.Response.MuscleTone.Type"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseMuscleToneType;
                // These keys sit directly under "Zalrevel.Response" with no group segment, as do
                // ICP_mmHg, PerfusionStop, pH, PTC and VocalSoundPossible. The member name
                // therefore adds the last segment straight after ZalrevelResponse.
                case "Zalrevel.Response.SeizureIntensity_Percent"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseSeizureIntensity_Percent;
                case "Zalrevel.Response.TorsoMotion_Percent"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseTorsoMotion_Percent;
                // The CVP reading is named "Value", so its trend keys read "ValueTrendMin_mmHg"
                // and "ValueTrendMax_mmHg". CardiacOutput above and etCO2 and SpO2 below use the
                // same Value naming.
                case "Zalrevel.Response.CVP.Value_mmHg"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCVPValue_mmHg;
                case "Zalrevel.Response.CVP.ValueTrendMin_mmHg"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCVPValueTrendMin_mmHg;
                case "Zalrevel.Response.CVP.ValueTrendMax_mmHg"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCVPValueTrendMax_mmHg;
                case "Zalrevel.Response.CVP.FlatLine"                             : return Enumerations.AllResponsesEnum.ZalrevelResponseCVPFlatLine;
                // The group segment is "Ecg" in mixed case. Because the match is case-sensitive,
                // "Zalrevel.Response.ECG.BasicRhythm" is rejected even though it differs only in
                // capitals.
                case "Zalrevel.Response.Ecg.BasicRhythm"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgBasicRhythm;
                case "Zalrevel.Response.Ecg.Extrasystole"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgExtrasystole;
                // Extrasystole and ExtrasystoleFrequency are two complete keys. The longer one is
                // not read as a parameter of the shorter.
                case "Zalrevel.Response.Ecg.ExtrasystoleFrequency"                : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgExtrasystoleFrequency;
                // The heart-rate unit is written "_bpm" in lower case, and the trend markers again
                // sit before it: HeartRateTrendMin_bpm.
                case "Zalrevel.Response.Ecg.HeartRate_bpm"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRate_bpm;
                case "Zalrevel.Response.Ecg.HeartRateTrendMin_bpm"                : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMin_bpm;
                case "Zalrevel.Response.Ecg.HeartRateTrendMax_bpm"                : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgHeartRateTrendMax_bpm;
                case "Zalrevel.Response.Ecg.Severity"                             : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgSeverity;
                // PEA, like FBAO, is an all-capitals segment copied into the member name as is.
                case "Zalrevel.Response.Ecg.PEA"                                  : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgPEA;
                case "Zalrevel.Response.Ecg.MuscularArtefacts"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgMuscularArtefacts;
                case "Zalrevel.Response.Ecg.ElectricalArtefacts"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgElectricalArtefacts;
                // The pacing rate key lives under Ecg, while the pacing switch and threshold live
                // under Pacing. "Zalrevel.Response.Pacing.PacingRate_bpm" is not a key.
                case "Zalrevel.Response.Ecg.PacingRate_bpm"                       : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgPacingRate_bpm;
                // Pulse_bpm is an Ecg key and is unrelated to the Pulses group further down.
                // "Zalrevel.Response.Pulses.Pulse_bpm" is not a key.
                case "Zalrevel.Response.Ecg.Pulse_bpm"                            : return Enumerations.AllResponsesEnum.ZalrevelResponseEcgPulse_bpm;
                // The group segment starts in lower case, so the key must read "etCO2" exactly.
                // The member name runs "Response" straight into "etCO2", giving
                // ZalrevelResponseetCO2Value_mmHg. The same holds for inCO2 below and for pH
                // further down.
                case "Zalrevel.Response.etCO2.Value_mmHg"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2Value_mmHg;
                case "Zalrevel.Response.etCO2.ValueTrendMin_mmHg"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMin_mmHg;
                case "Zalrevel.Response.etCO2.ValueTrendMax_mmHg"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ValueTrendMax_mmHg;
                case "Zalrevel.Response.etCO2.FlatLine"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2FlatLine;
                // The two slope keys differ only in "Expiration" or "Inspiration". Both carry
                // "_Percent" and have no trend pair.
                case "Zalrevel.Response.etCO2.ExpirationSlope_Percent"            : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2ExpirationSlope_Percent;
                case "Zalrevel.Response.etCO2.InspirationSlope_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseetCO2InspirationSlope_Percent;
                // The inCO2 group has this single key only. Trend, FlatLine or slope names under
                // "inCO2" match nothing, even though etCO2 above has them.
                case "Zalrevel.Response.inCO2.Value_mmHg"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseinCO2Value_mmHg;
                // These keys live under "Eyes" as a group. "Zalrevel.Response.Secretions.Eyes"
                // further down is a different key with its own member, and the two never match
                // each other.
                case "Zalrevel.Response.Eyes.PupilSizeRight"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseEyesPupilSizeRight;
                case "Zalrevel.Response.Eyes.PupilSizeLeft"                       : return Enumerations.AllResponsesEnum.ZalrevelResponseEyesPupilSizeLeft;
                case "Zalrevel.Response.Eyes.EyelidStatus"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseEyesEyelidStatus;
                case "Zalrevel.Response.Eyes.BlinkRate"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseEyesBlinkRate;
                case "Zalrevel.Response.Eyes.LightSensitivity"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseEyesLightSensitivity;
                // Fontanelle has only the IsFull key, with no unit and no trend pair.
                case "Zalrevel.Response.Fontanelle.IsFull"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseFontanelleIsFull;
                case "Zalrevel.Response.ICP_mmHg"                                 : return Enumerations.AllResponsesEnum.ZalrevelResponseICP_mmHg;
                // Here the trend marker is appended straight after "ICP", with no group segment,
                // and still comes before the unit. The result is
                // "Zalrevel.Response.ICPTrendMin_mmHg" and the member
                // ZalrevelResponseICPTrendMin_mmHg.
                case "Zalrevel.Response.ICPTrendMin_mmHg"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseICPTrendMin_mmHg;
                case "Zalrevel.Response.ICPTrendMax_mmHg"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseICPTrendMax_mmHg;
                // N2O follows the same four-key layout as AGT: in, et, and one trend pair keyed on
                // the joined "inN2OetN2O" segment.
                case "Zalrevel.Response.N2O.inN2O_Percent"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2O_Percent;
                case "Zalrevel.Response.N2O.etN2O_Percent"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseN2OetN2O_Percent;
                case "Zalrevel.Response.N2O.inN2OetN2OTrendMin_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMin_Percent;
                case "Zalrevel.Response.N2O.inN2OetN2OTrendMax_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseN2OinN2OetN2OTrendMax_Percent;
                // Matching is on whole strings, so the "O2" group is not confused with the "O2"
                // inside "etCO2" or "SpO2". Only the exact full text of each key selects its
                // member.
                case "Zalrevel.Response.O2.inO2_Percent"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2_Percent;
                case "Zalrevel.Response.O2.etO2_Percent"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseO2etO2_Percent;
                case "Zalrevel.Response.O2.inO2etO2TrendMin_Percent"              : return Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMin_Percent;
                case "Zalrevel.Response.O2.inO2etO2TrendMax_Percent"              : return Enumerations.AllResponsesEnum.ZalrevelResponseO2inO2etO2TrendMax_Percent;
                // Pacing has two keys here, Enabled and Threshold_mA. The milliamp unit keeps its
                // mixed case "mA" in both the key and the member.
                case "Zalrevel.Response.Pacing.Enabled"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePacingEnabled;
                case "Zalrevel.Response.Pacing.Threshold_mA"                      : return Enumerations.AllResponsesEnum.ZalrevelResponsePacingThreshold_mA;
                // PAP has three pressure readings, Systolic, Diastolic and Wedge, each with its
                // own trend pair. With FlatLine that makes ten PAP cases.
                case "Zalrevel.Response.PAP.Systolic_mmHg"                        : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolic_mmHg;
                case "Zalrevel.Response.PAP.SystolicTrendMin_mmHg"                : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMin_mmHg;
                case "Zalrevel.Response.PAP.SystolicTrendMax_mmHg"                : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPSystolicTrendMax_mmHg;
                case "Zalrevel.Response.PAP.Diastolic_mmHg"                       : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolic_mmHg;
                case "Zalrevel.Response.PAP.DiastolicTrendMin_mmHg"               : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMin_mmHg;
                case "Zalrevel.Response.PAP.DiastolicTrendMax_mmHg"               : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPDiastolicTrendMax_mmHg;
                case "Zalrevel.Response.PAP.Wedge_mmHg"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedge_mmHg;
                case "Zalrevel.Response.PAP.WedgeTrendMin_mmHg"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMin_mmHg;
                case "Zalrevel.Response.PAP.WedgeTrendMax_mmHg"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPWedgeTrendMax_mmHg;
                case "Zalrevel.Response.PAP.FlatLine"                             : return Enumerations.AllResponsesEnum.ZalrevelResponsePAPFlatLine;
                // PerfusionStop has no group segment and no unit, so its member is
                // ZalrevelResponsePerfusionStop.
                case "Zalrevel.Response.PerfusionStop"                            : return Enumerations.AllResponsesEnum.ZalrevelResponsePerfusionStop;
                case "Zalrevel.Response.pH"                                       : return Enumerations.AllResponsesEnum.ZalrevelResponsepH;
                // pH has no unit, so the trend marker goes straight after the name, "pHTrendMin".
                // The member keeps the lower-case "p": ZalrevelResponsepHTrendMin.
                case "Zalrevel.Response.pHTrendMin"                               : return Enumerations.AllResponsesEnum.ZalrevelResponsepHTrendMin;
                case "Zalrevel.Response.pHTrendMax"                               : return Enumerations.AllResponsesEnum.ZalrevelResponsepHTrendMax;
                // PTC follows the pH pattern: a bare name with no group and no unit, and trend
                // markers appended directly.
                case "Zalrevel.Response.PTC"                                      : return Enumerations.AllResponsesEnum.ZalrevelResponsePTC;
                case "Zalrevel.Response.PTCTrendMin"                              : return Enumerations.AllResponsesEnum.ZalrevelResponsePTCTrendMin;
                case "Zalrevel.Response.PTCTrendMax"                              : return Enumerations.AllResponsesEnum.ZalrevelResponsePTCTrendMax;
                // Silence and EnablePulseRules share the Pulses segment but have no Limited form.
                // Adding ".Limited" to either gives an unknown name.
                case "Zalrevel.Response.Pulses.Silence"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesSilence;
                case "Zalrevel.Response.Pulses.EnablePulseRules"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesEnablePulseRules;
                // Twelve pulse sites follow, each as a plain key and a ".Limited" key, which is
                // twenty-four cases. With Silence and EnablePulseRules the Pulses group has
                // twenty-six cases.
                case "Zalrevel.Response.Pulses.Central"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesCentral;
                // The ".Limited" names are whole keys of their own, not a suffix added to the site
                // above. Because matching is exact, "Zalrevel.Response.Pulses.Central" never
                // returns the Limited member, and the reverse holds too. The extra dot disappears
                // in the member name like the others, giving ZalrevelResponsePulsesCentralLimited.
                case "Zalrevel.Response.Pulses.Central.Limited"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesCentralLimited;
                // Sided sites put the side first, "RightLeg", not "LegRight". The side and the
                // limb form one segment with no dot between them.
                case "Zalrevel.Response.Pulses.RightLeg"                          : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightLeg;
                case "Zalrevel.Response.Pulses.RightLeg.Limited"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightLegLimited;
                case "Zalrevel.Response.Pulses.LeftLeg"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftLeg;
                case "Zalrevel.Response.Pulses.LeftLeg.Limited"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftLegLimited;
                case "Zalrevel.Response.Pulses.RightFoot"                         : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightFoot;
                case "Zalrevel.Response.Pulses.RightFoot.Limited"                 : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightFootLimited;
                case "Zalrevel.Response.Pulses.LeftFoot"                          : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftFoot;
                case "Zalrevel.Response.Pulses.LeftFoot.Limited"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftFootLimited;
                case "Zalrevel.Response.Pulses.RightArm"                          : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightArm;
                case "Zalrevel.Response.Pulses.RightArm.Limited"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightArmLimited;
                case "Zalrevel.Response.Pulses.LeftArm"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftArm;
                case "Zalrevel.Response.Pulses.LeftArm.Limited"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftArmLimited;
                case "Zalrevel.Response.Pulses.RightHand"                         : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightHand;
                case "Zalrevel.Response.Pulses.RightHand.Limited"                 : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesRightHandLimited;
                case "Zalrevel.Response.Pulses.LeftHand"                          : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftHand;
                case "Zalrevel.Response.Pulses.LeftHand.Limited"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesLeftHandLimited;
                // Femoral, Neck, Umbilical and Central carry no side. "RightFemoral" or
                // "Femoral.Right" is not a key.
                case "Zalrevel.Response.Pulses.Femoral"                           : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesFemoral;
                case "Zalrevel.Response.Pulses.Femoral.Limited"                   : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesFemoralLimited;
                case "Zalrevel.Response.Pulses.Neck"                              : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesNeck;
                case "Zalrevel.Response.Pulses.Neck.Limited"                      : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesNeckLimited;
                case "Zalrevel.Response.Pulses.Umbilical"                         : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesUmbilical;
                case "Zalrevel.Response.Pulses.Umbilical.Limited"                 : return Enumerations.AllResponsesEnum.ZalrevelResponsePulsesUmbilicalLimited;
                // awRR and RR are two distinct keys, and text naming one never matches the other.
                case "Zalrevel.Response.Respiration.awRR_BreathsPerMinute"        : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationawRR_BreathsPerMinute;
                case "Zalrevel.Response.Respiration.RR_BreathsPerMinute"          : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRR_BreathsPerMinute;
                case "Zalrevel.Response.Respiration.RRTrendMin_BreathsPerMinute"  : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRRTrendMin_BreathsPerMinute;
                case "Zalrevel.Response.Respiration.RRTrendMax_BreathsPerMinute"  : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationRRTrendMax_BreathsPerMinute;
                // The last three Respiration keys have no unit. "CO2Exhalation" begins with digits
                // and capitals inside the name, and they must match exactly.
                case "Zalrevel.Response.Respiration.CO2Exhalation"                : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationCO2Exhalation;
                case "Zalrevel.Response.Respiration.ChestRise"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationChestRise;
                case "Zalrevel.Response.Respiration.BreathingPattern"             : return Enumerations.AllResponsesEnum.ZalrevelResponseRespirationBreathingPattern;
                // Scenario.Pause and Scenario.Stop go through the same lookup as the patient
                // readings and map to members of the same enum.
                case "Zalrevel.Response.Scenario.Pause"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseScenarioPause;
                case "Zalrevel.Response.Scenario.Stop"                            : return Enumerations.AllResponsesEnum.ZalrevelResponseScenarioStop;
                // Secretions has seven sites, each a bare key with no unit and no trend pair.
                case "Zalrevel.Response.Secretions.Sweat"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsSweat;
                case "Zalrevel.Response.Secretions.Ears"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEars;
                case "Zalrevel.Response.Secretions.Eyes"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEyes;
                case "Zalrevel.Response.Secretions.Nose"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsNose;
                case "Zalrevel.Response.Secretions.Mouth"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsMouth;
                case "Zalrevel.Response.Secretions.Urine"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsUrine;
                case "Zalrevel.Response.Secretions.Froth"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsFroth;
                // Shock has the single key Threshold_Joule. "Joule" is written in full as the
                // unit.
                case "Zalrevel.Response.Shock.Threshold_Joule"                    : return Enumerations.AllResponsesEnum.ZalrevelResponseShockThreshold_Joule;
                // The group segment is "SpO2" with this exact capitalisation. The trend keys use
                // the Value naming seen in CVP.
                case "Zalrevel.Response.SpO2.Value_Percent"                       : return Enumerations.AllResponsesEnum.ZalrevelResponseSpO2Value_Percent;
                case "Zalrevel.Response.SpO2.ValueTrendMin_Percent"               : return Enumerations.AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMin_Percent;
                case "Zalrevel.Response.SpO2.ValueTrendMax_Percent"               : return Enumerations.AllResponsesEnum.ZalrevelResponseSpO2ValueTrendMax_Percent;
                // CyanosisThreshold_Percent has no trend pair, unlike the SpO2 value above it.
                // Names such as "CyanosisThresholdTrendMin_Percent" are rejected.
                case "Zalrevel.Response.SpO2.CyanosisThreshold_Percent"           : return Enumerations.AllResponsesEnum.ZalrevelResponseSpO2CyanosisThreshold_Percent;
                // The unit suffix is spelled "Celcius" in all six temperature keys. Text written
                // with any other spelling falls through to the exception, so these strings must
                // stay as they are for existing files to load.
                case "Zalrevel.Response.Temp.TBlood_Celcius"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTBlood_Celcius;
                case "Zalrevel.Response.Temp.TBloodTrendMin_Celcius"              : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTBloodTrendMin_Celcius;
                case "Zalrevel.Response.Temp.TBloodTrendMax_Celcius"              : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTBloodTrendMax_Celcius;
                // TPeri follows the same three-key pattern as TBlood: the reading, then TrendMin
                // and TrendMax, each ending in the same unit text.
                case "Zalrevel.Response.Temp.TPeri_Celcius"                       : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeri_Celcius;
                case "Zalrevel.Response.Temp.TPeriTrendMin_Celcius"               : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeriTrendMin_Celcius;
                case "Zalrevel.Response.Temp.TPeriTrendMax_Celcius"               : return Enumerations.AllResponsesEnum.ZalrevelResponseTempTPeriTrendMax_Celcius;
                // TOF has Count and Percent as two separate keys, each with its own trend pair.
                // "Percent" here is a segment of its own, not the "_Percent" unit suffix, so the
                // member is ZalrevelResponseTOFPercent with no underscore.
                case "Zalrevel.Response.TOF.Count"                                : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFCount;
                case "Zalrevel.Response.TOF.CountTrendMin"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFCountTrendMin;
                case "Zalrevel.Response.TOF.CountTrendMax"                        : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFCountTrendMax;
                case "Zalrevel.Response.TOF.Percent"                              : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercent;
                case "Zalrevel.Response.TOF.PercentTrendMin"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercentTrendMin;
                case "Zalrevel.Response.TOF.PercentTrendMax"                      : return Enumerations.AllResponsesEnum.ZalrevelResponseTOFPercentTrendMax;
                case "Zalrevel.Response.VocalSoundPossible"                       : return Enumerations.AllResponsesEnum.ZalrevelResponseVocalSoundPossible;
                // The Pregnant group has nine keys. Only UterusPressure_Percent carries a unit,
                // and none has a trend pair.
                case "Zalrevel.Response.Pregnant.ContractionPhase"                : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantContractionPhase;
                case "Zalrevel.Response.Pregnant.IsDelivering"                    : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantIsDelivering;
                case "Zalrevel.Response.Pregnant.PauseDelivering"                 : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantPauseDelivering;
                case "Zalrevel.Response.Pregnant.ShoulderDystociaResolved"        : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantShoulderDystociaResolved;
                // This key is matched letter for letter, capital "X" included, like every other
                // case. Writing a number in its place makes a different, unknown name.
                case "Zalrevel.Response.Pregnant.DeliverInXContractions"          : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantDeliverInXContractions;
                case "Zalrevel.Response.Pregnant.ContinuousPushing"               : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantContinuousPushing;
                case "Zalrevel.Response.Pregnant.ForceFinalPush"                  : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantForceFinalPush;
                case "Zalrevel.Response.Pregnant.BoggyUterus"                     : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantBoggyUterus;
                case "Zalrevel.Response.Pregnant.UterusPressure_Percent"          : return Enumerations.AllResponsesEnum.ZalrevelResponsePregnantUterusPressure_Percent;
                // The four Pattern keys differ only in their middle segment. Each maps to its own
                // member, so a wrong middle segment selects a different member rather than
                // failing.
                case "Zalrevel.Response.CTG.FHR.Pattern"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRPattern;
                case "Zalrevel.Response.CTG.UA.Pattern"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAPattern;
                case "Zalrevel.Response.CTG.BV.Pattern"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVPattern;
                case "Zalrevel.Response.CTG.Combined.Pattern"                     : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGCombinedPattern;
                // Baseline and Offset exist under both FHR and UA. Only the middle segment decides
                // which member comes back.
                case "Zalrevel.Response.CTG.FHR.Baseline"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaseline;
                case "Zalrevel.Response.CTG.FHR.BaselineTrendMin"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMin;
                case "Zalrevel.Response.CTG.FHR.BaselineTrendMax"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRBaselineTrendMax;
                // FHR.Offset has no trend pair, while FHR.Baseline above has one.
                // "Zalrevel.Response.CTG.FHR.OffsetTrendMin" throws.
                case "Zalrevel.Response.CTG.FHR.Offset"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHROffset;
                // Acceleration and the four deceleration kinds are five separate keys. None is a
                // prefix or option of another.
                case "Zalrevel.Response.CTG.FHR.Acceleration"                     : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRAcceleration;
                case "Zalrevel.Response.CTG.FHR.EarlyDeceleration"                : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHREarlyDeceleration;
                case "Zalrevel.Response.CTG.FHR.LateDeceleration"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRLateDeceleration;
                case "Zalrevel.Response.CTG.FHR.VariableDeceleration"             : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRVariableDeceleration;
                case "Zalrevel.Response.CTG.FHR.SynchedDeceleration"              : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRSynchedDeceleration;
                case "Zalrevel.Response.CTG.FHR.Sinusoid"                         : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRSinusoid;
                case "Zalrevel.Response.CTG.FHR.Rate"                             : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGFHRRate;
                // BV has three measures with trend pairs: LTVGain, LTVFreq and STVGain. No STVFreq
                // key exists, so "Zalrevel.Response.CTG.BV.STVFreq" is rejected.
                case "Zalrevel.Response.CTG.BV.LTVGain"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGain;
                case "Zalrevel.Response.CTG.BV.LTVGainTrendMin"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMin;
                case "Zalrevel.Response.CTG.BV.LTVGainTrendMax"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVGainTrendMax;
                case "Zalrevel.Response.CTG.BV.LTVFreq"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreq;
                case "Zalrevel.Response.CTG.BV.LTVFreqTrendMin"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMin;
                case "Zalrevel.Response.CTG.BV.LTVFreqTrendMax"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVLTVFreqTrendMax;
                case "Zalrevel.Response.CTG.BV.STVGain"                           : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGain;
                case "Zalrevel.Response.CTG.BV.STVGainTrendMin"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMin;
                case "Zalrevel.Response.CTG.BV.STVGainTrendMax"                   : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGBVSTVGainTrendMax;
                // UA has Pressure, Baseline, Offset, Interval, Duration and ContractionHeight.
                // Only Interval and Duration have trend pairs here, so
                // "Zalrevel.Response.CTG.UA.BaselineTrendMin" is unknown, unlike its FHR
                // counterpart.
                case "Zalrevel.Response.CTG.UA.Pressure"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAPressure;
                case "Zalrevel.Response.CTG.UA.Baseline"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUABaseline;
                case "Zalrevel.Response.CTG.UA.Offset"                            : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAOffset;
                case "Zalrevel.Response.CTG.UA.Interval"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAInterval;
                case "Zalrevel.Response.CTG.UA.IntervalTrendMin"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMin;
                case "Zalrevel.Response.CTG.UA.IntervalTrendMax"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAIntervalTrendMax;
                case "Zalrevel.Response.CTG.UA.Duration"                          : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADuration;
                case "Zalrevel.Response.CTG.UA.DurationTrendMin"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMin;
                case "Zalrevel.Response.CTG.UA.DurationTrendMax"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUADurationTrendMax;
                case "Zalrevel.Response.CTG.UA.ContractionHeight"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseCTGUAContractionHeight;
                // These Config keys share the "UpperPortBleeding" and "LowerPortBleeding" wording
                // with the Bleeding group, but they only match under the Config segment.
                // "Zalrevel.Response.Bleeding.UpperPortBleeding" is not a key, and the Bleeding
                // group's port keys map to different members.
                case "Zalrevel.Response.Config.BirthingPosition"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseConfigBirthingPosition;
                case "Zalrevel.Response.Config.UpperPortBleeding"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding;
                case "Zalrevel.Response.Config.LowerPortBleeding"                 : return Enumerations.AllResponsesEnum.ZalrevelResponseConfigLowerPortBleeding;
                // QCPR keys carry their unit as a suffix: _Percent, _mm, _cpm, _vpm, _ml, _ms or
                // _Seconds. Some keys, such as CompressionLatestHandPosOK, CompressionCyclesCount
                // and VentilationDuringCompression, have no suffix at all. A name must match with
                // or without the suffix exactly as listed here.
                case "Zalrevel.Response.QCPR.TotalScore_Percent"                  : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRTotalScore_Percent;
                case "Zalrevel.Response.QCPR.CompressionScore_Percent"            : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionScore_Percent;
                case "Zalrevel.Response.QCPR.CompressionTotalHandPosOK_Percent"   : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionTotalHandPosOK_Percent;
                // Latest and Total hand-position keys differ in their suffix as well as their
                // scope. The Total one ends in "_Percent" and the Latest one has no unit, so
                // swapping the suffix between them gives an unknown name.
                case "Zalrevel.Response.QCPR.CompressionLatestHandPosOK"          : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionLatestHandPosOK;
                case "Zalrevel.Response.QCPR.CompressionLatestDepth_mm"           : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionLatestDepth_mm;
                case "Zalrevel.Response.QCPR.CompressionLatestReleaseDepth_mm"    : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionLatestReleaseDepth_mm;
                case "Zalrevel.Response.QCPR.CompressionTotalAverageDepth_mm"     : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionTotalAverageDepth_mm;
                case "Zalrevel.Response.QCPR.CompressionTotalAverageReleaseDepth_mm" : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionTotalAverageReleaseDepth_mm;
                // "MovingAverage" and "TotalAverage" are distinct words in the key. The rate keys
                // exist in both forms, and each form maps to its own member.
                case "Zalrevel.Response.QCPR.CompressionMovingAverageRate_cpm"    : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionMovingAverageRate_cpm;
                case "Zalrevel.Response.QCPR.CompressionTotalAverageRate_cpm"     : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionTotalAverageRate_cpm;
                // CyclesCount and TotalCount are separate counters, with no unit suffix on either.
                // The same pair appears for ventilation below.
                case "Zalrevel.Response.QCPR.CompressionCyclesCount"              : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionCyclesCount;
                case "Zalrevel.Response.QCPR.CompressionTotalCount"               : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRCompressionTotalCount;
                case "Zalrevel.Response.QCPR.VentilationScore_Percent"            : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationScore_Percent;
                case "Zalrevel.Response.QCPR.VentilationDuringCompression"        : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationDuringCompression;
                case "Zalrevel.Response.QCPR.VentilationMovingAverageRate_vpm"    : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationMovingAverageRate_vpm;
                case "Zalrevel.Response.QCPR.VentilationTotalAverageRate_vpm"     : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationTotalAverageRate_vpm;
                // Volume keys use the "_ml" suffix in lower case, and inflation-time keys below
                // use "_ms". Capitalised units such as "_mL" are rejected.
                case "Zalrevel.Response.QCPR.VentilationLatestVolume_ml"          : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationLatestVolume_ml;
                case "Zalrevel.Response.QCPR.VentilationTotalAverageVolume_ml"    : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationTotalAverageVolume_ml;
                case "Zalrevel.Response.QCPR.VentilationLatestInflationTime_ms"   : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationLatestInflationTime_ms;
                case "Zalrevel.Response.QCPR.VentilationTotalAverageInflationTime_ms" : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationTotalAverageInflationTime_ms;
                case "Zalrevel.Response.QCPR.VentilationCyclesCount"              : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationCyclesCount;
                case "Zalrevel.Response.QCPR.VentilationTotalCount"               : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRVentilationTotalCount;
                // The NoFlow keys use two units, "_Seconds" in full for the time and "_Percent"
                // for the fraction.
                case "Zalrevel.Response.QCPR.NoFlowTotalAverageTime_Seconds"      : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRNoFlowTotalAverageTime_Seconds;
                case "Zalrevel.Response.QCPR.NoFlowTotalFraction_Percent"         : return Enumerations.AllResponsesEnum.ZalrevelResponseQCPRNoFlowTotalFraction_Percent;
                // Any text left unmatched ends here, and the method never returns a fallback
                // member. The message quotes enumValue as it was passed in, before collapsing, so
                // stray whitespace from the file appears inside the brackets. A member added to
                // AllResponsesEnum without a matching case above can never be produced by this
                // method, and its name throws on read.
                case "F_HEARTBEAT_SENSOR": return Enumerations.AllResponsesEnum.F_HEARTBEAT_SENSOR;
                case "F_QCPR_FEEDBACK": return Enumerations.AllResponsesEnum.F_QCPR_FEEDBACK;
                // FACE_INJURY and FACE_BLOODING follow the same bare, all-capitals form as the two
                // keys above. They are matched letter for letter, and lower case is rejected.
                case "FACE_INJURY": return Enumerations.AllResponsesEnum.FACE_INJURY;
                case "FACE_BLOODING": return Enumerations.AllResponsesEnum.FACE_BLOODING;
                // These Config keys follow the dotted rule even though they come after the bare
                // names. The member drops the dots as usual, for example
                // ZalrevelResponseConfigBirthingPresentation.
                case "Zalrevel.Response.Config.BirthingPresentation": return Enumerations.AllResponsesEnum.ZalrevelResponseConfigBirthingPresentation;
                case "Zalrevel.Response.Config.BirthingFetusAttitude": return Enumerations.AllResponsesEnum.ZalrevelResponseConfigBirthingFetusAttitude;
                case "Zalrevel.Response.Config.Currency": return Enumerations.AllResponsesEnum.ZalrevelResponseConfigCurrency;
                // CalibrateBPAction is bare like the capitalised keys above but in mixed case. Its
                // member carries the same text unchanged.
                case "CalibrateBPAction": return Enumerations.AllResponsesEnum.CalibrateBPAction;
                // An unknown name is never mapped to a default member. The LtInvalidValueException
                // leaves this method, so a caller that wants to skip unknown responses has to
                // catch it. The message names the full enum type, which makes the failing lookup
                // visible in logs.
                default                                                          : throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum [" + enumValue + "]");
            }
        }
    }
}
