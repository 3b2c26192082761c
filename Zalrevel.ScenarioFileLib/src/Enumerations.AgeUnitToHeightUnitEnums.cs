/*
 * Declares enumerations, together with static converters between enumeration values and fixed text
 * and methods that list every value of an enumeration as text. A ToString converter switches each
 * value to a literal. A FromString converter passes its input through WhitespaceUtils.Collapse and
 * matches the result against the same literals, so a pair stays inverse only while both switches
 * list identical strings. Each Names method walks Enum.GetValues in ascending value order and
 * feeds every value to the matching ToString converter. The Sex, Antenna and CtgPattern converters
 * throw LtInvalidValueException on anything unlisted, so a member without a case also breaks its
 * Names method.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Serialization;
using System.Collections.Specialized;

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// A class with helper methods for serialization of enumeration types
	/// </summary>
	public partial class Enumerations
	{
		/// <summary>
		/// Enumeration defining age unit.
		/// </summary>
		public enum AgeUnitEnum
		{ 
			/// <summary>
			/// Members carry no explicit numbers, so the compiler assigns values from 0 upward in
			/// declaration order: YEAR is 0, MONTH 1, and so on up to MINUTE at 5. Inserting or
			/// reordering members shifts every later value, which changes any stored integer form
			/// of this enumeration.
			/// </summary>
			YEAR,
			MONTH,
			WEEK,
			DAY,
			HOUR,
			MINUTE
		}

		/// <summary>
		/// Each member's underlying value is its position counted from 0, so
		/// ZalrevelResponseAGTinAGT_Percent is 0 and ZalrevelResponseAGTetAGT_Percent is 1. New
		/// members belong at the end so that the values of existing members stay the same.
		/// </summary>
		public enum AllResponsesEnum
		{ 
			ZalrevelResponseAGTinAGT_Percent,
			ZalrevelResponseAGTetAGT_Percent,
			ZalrevelResponseAGTinAGTetAGTTrendMin_Percent,
			ZalrevelResponseAGTinAGTetAGTTrendMax_Percent,
			ZalrevelResponseAirwayAirFlowBlocked,
			ZalrevelResponseAirwayLungResistanceRight_Percent,
			ZalrevelResponseAirwayLungResistanceLeft_Percent,
			ZalrevelResponseAirwayLungCompliance_Percent,
			ZalrevelResponseAirwayLungComplianceRight_Percent,
			ZalrevelResponseAirwayLungComplianceLeft_Percent,
			ZalrevelResponseAirwayStomachDistension,
			ZalrevelResponseAirwayStomachDistentionVer2,
			ZalrevelResponseAirwayTongueFallback,
			ZalrevelResponseAirwayTongueEdema_Percent,
			ZalrevelResponseAirwayPneumothoraxRight,
			ZalrevelResponseAirwayPneumothoraxLeft,
			ZalrevelResponseAirwayPneumothoraxRightVer2,
			ZalrevelResponseAirwayPneumothoraxLeftVer2,
			ZalrevelResponseAirwayLaryngospasm,
			ZalrevelResponseAirwayPharyngealObstruction,
			ZalrevelResponseAirwayDecreasedCervicalMotion,
			ZalrevelResponseAirwayTrismus,
			ZalrevelResponseAirwayFBAO,
			ZalrevelResponseAuscultationHeartPresetName,
			ZalrevelResponseAuscultationHeartWhole,
			ZalrevelResponseAuscultationHeartWholeVolume_Percent,
			ZalrevelResponseAuscultationHeartAortic,
			ZalrevelResponseAuscultationHeartAorticVolume_Percent,
			ZalrevelResponseAuscultationHeartPulmonary,
			ZalrevelResponseAuscultationHeartPulmonaryVolume_Percent,
			ZalrevelResponseAuscultationHeartTricuspid,
			ZalrevelResponseAuscultationHeartTricuspidVolume_Percent,
			ZalrevelResponseAuscultationHeartMitral,
			ZalrevelResponseAuscultationHeartMitralVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPresetName,
			ZalrevelResponseAuscultationLungLeftWhole,
			ZalrevelResponseAuscultationLungLeftWholeVolume_Percent,
			ZalrevelResponseAuscultationLungLeftAnteriorUpper,
			ZalrevelResponseAuscultationLungLeftAnteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungLeftAnteriorLower,
			ZalrevelResponseAuscultationLungLeftAnteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungLeftAnteriorWhole,
			ZalrevelResponseAuscultationLungLeftAnteriorWholeVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPosteriorUpper,
			ZalrevelResponseAuscultationLungLeftPosteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPosteriorLower,
			ZalrevelResponseAuscultationLungLeftPosteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungLeftPosteriorWhole,
			ZalrevelResponseAuscultationLungLeftPosteriorWholeVolume_Percent,
			ZalrevelResponseAuscultationLungRightPresetName,
			ZalrevelResponseAuscultationLungRightWhole,
			ZalrevelResponseAuscultationLungRightWholeVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorUpper,
			ZalrevelResponseAuscultationLungRightAnteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorMiddle,
			ZalrevelResponseAuscultationLungRightAnteriorMiddleVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorLower,
			ZalrevelResponseAuscultationLungRightAnteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungRightAnteriorWhole,
			ZalrevelResponseAuscultationLungRightAnteriorWholeVolume_Percent,
			ZalrevelResponseAuscultationLungRightPosteriorUpper,
			ZalrevelResponseAuscultationLungRightPosteriorUpperVolume_Percent,
			ZalrevelResponseAuscultationLungRightPosteriorLower,
			ZalrevelResponseAuscultationLungRightPosteriorLowerVolume_Percent,
			ZalrevelResponseAuscultationLungRightPosteriorWhole,
			ZalrevelResponseAuscultationLungRightPosteriorWholeVolume_Percent,
			ZalrevelResponseAuscultationBowelPresetName,
			ZalrevelResponseAuscultationBowelWhole,
			ZalrevelResponseAuscultationBowelWholeVolume_Percent,
			ZalrevelResponseAuscultationBowelLeftUpperVolume_Percent,
			ZalrevelResponseAuscultationBowelLeftUpper,
			ZalrevelResponseAuscultationBowelLeftLowerVolume_Percent,
			ZalrevelResponseAuscultationBowelLeftLower,
			ZalrevelResponseAuscultationBowelRightUpperVolume_Percent,
			ZalrevelResponseAuscultationBowelRightUpper,
			ZalrevelResponseAuscultationBowelRightLowerVolume_Percent,
			ZalrevelResponseAuscultationBowelRightLower,
			ZalrevelResponseBleedingUpperPortEnabled,
			ZalrevelResponseBleedingUpperPortRate_Percent,
			ZalrevelResponseBleedingUpperPortIsVenous,
			ZalrevelResponseBleedingUpperPortBleedingType,
			ZalrevelResponseBleedingLowerPortEnabled,
			ZalrevelResponseBleedingLowerPortRate_Percent,
			ZalrevelResponseBleedingLowerPortIsVenous,
			ZalrevelResponseBleedingLowerPortBleedingType,
			ZalrevelResponseBloodPressureSystolic_mmHg,
			ZalrevelResponseBloodPressureSystolicTrendMin_mmHg,
			ZalrevelResponseBloodPressureSystolicTrendMax_mmHg,
			ZalrevelResponseBloodPressureDiastolic_mmHg,
			ZalrevelResponseBloodPressureDiastolicTrendMin_mmHg,
			ZalrevelResponseBloodPressureDiastolicTrendMax_mmHg,
			ZalrevelResponseBloodPressureKorotkoffVolume,
			ZalrevelResponseBloodPressureAuscultationGap,
			ZalrevelResponseBloodPressureFlatLine,
			ZalrevelResponseCardiacOutputValue_LiterPerMinute,
			ZalrevelResponseCardiacOutputValueTrendMin_LiterPerMinute,
			ZalrevelResponseCardiacOutputValueTrendMax_LiterPerMinute,
			ZalrevelResponseConvulsionsType,
			ZalrevelResponseMuscleToneType,
			ZalrevelResponseSeizureIntensity_Percent,
			ZalrevelResponseTorsoMotion_Percent,
			ZalrevelResponseCVPValue_mmHg,
			ZalrevelResponseCVPValueTrendMin_mmHg,
			ZalrevelResponseCVPValueTrendMax_mmHg,
			ZalrevelResponseCVPFlatLine,
			ZalrevelResponseEcgBasicRhythm,
			ZalrevelResponseEcgExtrasystole,
			ZalrevelResponseEcgExtrasystoleFrequency,
			ZalrevelResponseEcgHeartRate_bpm,
			ZalrevelResponseEcgHeartRateTrendMin_bpm,
			ZalrevelResponseEcgHeartRateTrendMax_bpm,
			ZalrevelResponseEcgSeverity,
			ZalrevelResponseEcgPEA,
			ZalrevelResponseEcgMuscularArtefacts,
			ZalrevelResponseEcgElectricalArtefacts,
			ZalrevelResponseEcgPacingRate_bpm,
			ZalrevelResponseEcgPulse_bpm,
			ZalrevelResponseetCO2Value_mmHg,
			ZalrevelResponseetCO2ValueTrendMin_mmHg,
			ZalrevelResponseetCO2ValueTrendMax_mmHg,
			ZalrevelResponseetCO2FlatLine,
			ZalrevelResponseetCO2ExpirationSlope_Percent,
			ZalrevelResponseetCO2InspirationSlope_Percent,
			ZalrevelResponseinCO2Value_mmHg,
			ZalrevelResponseEyesPupilSizeRight,
			ZalrevelResponseEyesPupilSizeLeft,
			ZalrevelResponseEyesEyelidStatus,
			ZalrevelResponseEyesBlinkRate,
			ZalrevelResponseEyesLightSensitivity,
			ZalrevelResponseFontanelleIsFull,
			ZalrevelResponseICP_mmHg,
			ZalrevelResponseICPTrendMin_mmHg,
			ZalrevelResponseICPTrendMax_mmHg,
			ZalrevelResponseN2OinN2O_Percent,
			ZalrevelResponseN2OetN2O_Percent,
			ZalrevelResponseN2OinN2OetN2OTrendMin_Percent,
			ZalrevelResponseN2OinN2OetN2OTrendMax_Percent,
			ZalrevelResponseO2inO2_Percent,
			ZalrevelResponseO2etO2_Percent,
			ZalrevelResponseO2inO2etO2TrendMin_Percent,
			ZalrevelResponseO2inO2etO2TrendMax_Percent,
			ZalrevelResponsePacingEnabled,
			ZalrevelResponsePacingThreshold_mA,
			ZalrevelResponsePAPSystolic_mmHg,
			ZalrevelResponsePAPSystolicTrendMin_mmHg,
			ZalrevelResponsePAPSystolicTrendMax_mmHg,
			ZalrevelResponsePAPDiastolic_mmHg,
			ZalrevelResponsePAPDiastolicTrendMin_mmHg,
			ZalrevelResponsePAPDiastolicTrendMax_mmHg,
			ZalrevelResponsePAPWedge_mmHg,
			ZalrevelResponsePAPWedgeTrendMin_mmHg,
			ZalrevelResponsePAPWedgeTrendMax_mmHg,
			ZalrevelResponsePAPFlatLine,
			ZalrevelResponsePerfusionStop,
			ZalrevelResponsepH,
			ZalrevelResponsepHTrendMin,
			ZalrevelResponsepHTrendMax,
			ZalrevelResponsePTC,
			ZalrevelResponsePTCTrendMin,
			ZalrevelResponsePTCTrendMax,
			ZalrevelResponsePulsesSilence,
			ZalrevelResponsePulsesEnablePulseRules,
			ZalrevelResponsePulsesCentral,
			ZalrevelResponsePulsesCentralLimited,
			ZalrevelResponsePulsesRightLeg,
			ZalrevelResponsePulsesRightLegLimited,
			ZalrevelResponsePulsesLeftLeg,
			ZalrevelResponsePulsesLeftLegLimited,
			ZalrevelResponsePulsesRightFoot,
			ZalrevelResponsePulsesRightFootLimited,
			ZalrevelResponsePulsesLeftFoot,
			ZalrevelResponsePulsesLeftFootLimited,
			ZalrevelResponsePulsesRightArm,
			ZalrevelResponsePulsesRightArmLimited,
			ZalrevelResponsePulsesLeftArm,
			ZalrevelResponsePulsesLeftArmLimited,
			ZalrevelResponsePulsesRightHand,
			ZalrevelResponsePulsesRightHandLimited,
			ZalrevelResponsePulsesLeftHand,
			ZalrevelResponsePulsesLeftHandLimited,
			ZalrevelResponsePulsesFemoral,
			ZalrevelResponsePulsesFemoralLimited,
			ZalrevelResponsePulsesNeck,
			ZalrevelResponsePulsesNeckLimited,
			ZalrevelResponsePulsesUmbilical,
			ZalrevelResponsePulsesUmbilicalLimited,
			ZalrevelResponseRespirationawRR_BreathsPerMinute,
			ZalrevelResponseRespirationRR_BreathsPerMinute,
			ZalrevelResponseRespirationRRTrendMin_BreathsPerMinute,
			ZalrevelResponseRespirationRRTrendMax_BreathsPerMinute,
			ZalrevelResponseRespirationCO2Exhalation,
			ZalrevelResponseRespirationChestRise,
			ZalrevelResponseRespirationBreathingPattern,
			ZalrevelResponseScenarioPause,
			ZalrevelResponseScenarioStop,
			ZalrevelResponseSecretionsSweat,
			ZalrevelResponseSecretionsEars,
			ZalrevelResponseSecretionsEyes,
			ZalrevelResponseSecretionsNose,
			ZalrevelResponseSecretionsMouth,
			ZalrevelResponseSecretionsUrine,
			ZalrevelResponseSecretionsFroth,
			ZalrevelResponseShockThreshold_Joule,
			ZalrevelResponseSpO2Value_Percent,
			ZalrevelResponseSpO2ValueTrendMin_Percent,
			ZalrevelResponseSpO2ValueTrendMax_Percent,
			ZalrevelResponseSpO2CyanosisThreshold_Percent,
			ZalrevelResponseTempTBlood_Celcius,
			ZalrevelResponseTempTBloodTrendMin_Celcius,
			ZalrevelResponseTempTBloodTrendMax_Celcius,
			ZalrevelResponseTempTPeri_Celcius,
			ZalrevelResponseTempTPeriTrendMin_Celcius,
			ZalrevelResponseTempTPeriTrendMax_Celcius,
			ZalrevelResponseTOFCount,
			ZalrevelResponseTOFCountTrendMin,
			ZalrevelResponseTOFCountTrendMax,
			ZalrevelResponseTOFPercent,
			ZalrevelResponseTOFPercentTrendMin,
			ZalrevelResponseTOFPercentTrendMax,
			ZalrevelResponseVocalSoundPossible,
			ZalrevelResponsePregnantContractionPhase,
			ZalrevelResponsePregnantIsDelivering,
			ZalrevelResponsePregnantPauseDelivering,
			ZalrevelResponsePregnantShoulderDystociaResolved,
			ZalrevelResponsePregnantDeliverInXContractions,
			ZalrevelResponsePregnantContinuousPushing,
			ZalrevelResponsePregnantForceFinalPush,
			ZalrevelResponsePregnantBoggyUterus,
			ZalrevelResponsePregnantUterusPressure_Percent,
			ZalrevelResponseCTGFHRPattern,
			ZalrevelResponseCTGUAPattern,
			ZalrevelResponseCTGBVPattern,
			ZalrevelResponseCTGCombinedPattern,
			ZalrevelResponseCTGFHRBaseline,
			ZalrevelResponseCTGFHRBaselineTrendMin,
			ZalrevelResponseCTGFHRBaselineTrendMax,
			ZalrevelResponseCTGFHROffset,
			ZalrevelResponseCTGFHRAcceleration,
			ZalrevelResponseCTGFHREarlyDeceleration,
			ZalrevelResponseCTGFHRLateDeceleration,
			ZalrevelResponseCTGFHRVariableDeceleration,
			ZalrevelResponseCTGFHRSynchedDeceleration,
			ZalrevelResponseCTGFHRSinusoid,
			ZalrevelResponseCTGFHRRate,
			ZalrevelResponseCTGBVLTVGain,
			ZalrevelResponseCTGBVLTVGainTrendMin,
			ZalrevelResponseCTGBVLTVGainTrendMax,
			ZalrevelResponseCTGBVLTVFreq,
			ZalrevelResponseCTGBVLTVFreqTrendMin,
			ZalrevelResponseCTGBVLTVFreqTrendMax,
			ZalrevelResponseCTGBVSTVGain,
			ZalrevelResponseCTGBVSTVGainTrendMin,
			ZalrevelResponseCTGBVSTVGainTrendMax,
			ZalrevelResponseCTGUAPressure,
			ZalrevelResponseCTGUABaseline,
			ZalrevelResponseCTGUAOffset,
			ZalrevelResponseCTGUAInterval,
			ZalrevelResponseCTGUAIntervalTrendMin,
			ZalrevelResponseCTGUAIntervalTrendMax,
			ZalrevelResponseCTGUADuration,
			ZalrevelResponseCTGUADurationTrendMin,
			ZalrevelResponseCTGUADurationTrendMax,
			ZalrevelResponseCTGUAContractionHeight,
			ZalrevelResponseConfigBirthingPosition,
			ZalrevelResponseConfigUpperPortBleeding,
			ZalrevelResponseConfigLowerPortBleeding,
			ZalrevelResponseQCPRTotalScore_Percent,
			ZalrevelResponseQCPRCompressionScore_Percent,
			ZalrevelResponseQCPRCompressionTotalHandPosOK_Percent,
			ZalrevelResponseQCPRCompressionLatestHandPosOK,
			ZalrevelResponseQCPRCompressionLatestDepth_mm,
			ZalrevelResponseQCPRCompressionLatestReleaseDepth_mm,
			ZalrevelResponseQCPRCompressionTotalAverageDepth_mm,
			ZalrevelResponseQCPRCompressionTotalAverageReleaseDepth_mm,
			ZalrevelResponseQCPRCompressionMovingAverageRate_cpm,
			ZalrevelResponseQCPRCompressionTotalAverageRate_cpm,
			ZalrevelResponseQCPRCompressionCyclesCount,
			ZalrevelResponseQCPRCompressionTotalCount,
			ZalrevelResponseQCPRVentilationScore_Percent,
			ZalrevelResponseQCPRVentilationDuringCompression,
			ZalrevelResponseQCPRVentilationMovingAverageRate_vpm,
			ZalrevelResponseQCPRVentilationTotalAverageRate_vpm,
			ZalrevelResponseQCPRVentilationLatestVolume_ml,
			ZalrevelResponseQCPRVentilationTotalAverageVolume_ml,
			ZalrevelResponseQCPRVentilationLatestInflationTime_ms,
			ZalrevelResponseQCPRVentilationTotalAverageInflationTime_ms,
			ZalrevelResponseQCPRVentilationCyclesCount,
			ZalrevelResponseQCPRVentilationTotalCount,
			ZalrevelResponseQCPRNoFlowTotalAverageTime_Seconds,
			ZalrevelResponseQCPRNoFlowTotalFraction_Percent,
			/// <summary>
			/// These four members do not follow the ZalrevelResponse naming pattern, but they are
			/// numbered by position like their neighbours. They are used exactly as spelled.
			/// </summary>
			F_HEARTBEAT_SENSOR,
			F_QCPR_FEEDBACK,
			FACE_INJURY,
			FACE_BLOODING,
			ZalrevelResponseConfigBirthingPresentation,
			ZalrevelResponseConfigBirthingFetusAttitude,
			ZalrevelResponseConfigCurrency,
			/// <summary>
			/// CalibrateBPAction is declared last and so has the highest underlying value.
			/// Enum.GetValues therefore returns it last, and it is the final entry of
			/// AllResponsesEnumNames.
			/// </summary>
			CalibrateBPAction
		}

		/// <summary>
		/// Enumeration defining antenna position.
		/// </summary>
		public enum AntennaEnum
		{ 
			/// <summary>
			/// ARM is 0 and HEAD is 1. AntennaEnumToString, AntennaEnumFromString and
			/// AntennaEnumNames each have a case for exactly these two members, so a third member
			/// would need a case in both switches.
			/// </summary>
			ARM,
			HEAD
		}

		/// <summary>
		/// Enumeration defining ZalrevelResponseEcgBasicRhythm.
		/// </summary>
		public enum BasicRhythmEnum
		{ 
			/// <summary>
			/// SINUS is 0 and each following rhythm is one higher, ending with
			/// PACER_VVI_MALE_FUNCTION. Member spellings are kept as they stand, because
			/// Enum.ToString on a named value returns the member name itself.
			/// </summary>
			SINUS,
			SINUS_ISCHAEMIA,
			SINUS_POST_ISCHAEMIA,
			SINUS_AMI_INFERIOR,
			SINUS_AMI_ANTERIOR,
			SINUS_AMI_ANTERIOR_LATE,
			SINUS_LBBB,
			SINUS_RBBB,
			SINUS_HYPERTROPHIA,
			HYPER_KALEMIA,
			SINUS_WPW,
			SINUS_RIGHT_HYPERTROPHIA,
			SINUS_RIGHT_HYPERTROPHIA_STRESSED,
			SINUS_PROLONGED_QT,
			AV_BLOCK1,
			AV_BLOCK2I,
			AV_BLOCK2II,
			AV_BLOCK3,
			VENTRICULAR_STANDSTILL,
			SVT,
			WANDERING_PACEMAKER,
			A_FLUTTER,
			A_FIB,
			JUNCTIONAL_RHYTHM,
			ASYSTOLE_IDIOVENTRICULAR,
			VT,
			TORSADE_DE_POINT,
			VF,
			ASYSTOLE,
			PACER_VVI,
			PACER_DDD,
			PACER_VVI_MALE_FUNCTION
		}

		public enum BirthingPositionEnum
		{ 
			/// <summary>
			/// UNSET comes first and so is 0, which is also what a default-initialised
			/// BirthingPositionEnum field holds. NO_POSITION is therefore a separate, explicit
			/// choice, distinct from never having been set.
			/// </summary>
			UNSET,
			NO_POSITION,
			OCCIPUT_ANTERIOR,
			OCCIPUT_POSTERIOR,
			BREECH,
			SHOULDER_DYSTOCIA,
			LEFT_ANTERIOR,
			RIGHT_ANTERIOR,
			RIGHT_POSTERIOR,
			TRANSVERSE,
			FACE
		}

		public enum BleedingConfigurationEnum
		{ 
			/// <summary>
			/// As with the birthing position, UNSET at 0 lets a default value mean "not configured"
			/// rather than NO_BLEEDING.
			/// </summary>
			UNSET,
			NO_BLEEDING,
			BLEEDING
		}

		public enum BleedingTypeEnum
		{ 
			/// <summary>
			/// VENOUS is 0, so a BleedingTypeEnum that is never assigned reads as venous rather
			/// than as no value.
			/// </summary>
			VENOUS,
			ARTERIAL
		}

		public enum BoggyUterusEnum
		{ 
			ATONIC,
			HOLD,
			TONIC
		}

		public enum BowelSoundEnum
		{ 
			/// <summary>
			/// NORMAL is 0 and NO_SOUND is declared last, so a default BowelSoundEnum means a
			/// normal sound, not silence.
			/// </summary>
			NORMAL,
			NORMAL_BOWEL_20_YEARS_OLD,
			NORMAL_BOWEL_60_YEARS_OLD,
			BORBORYGMUS,
			CROHNS_DISEASE,
			DIARRHEA,
			HYPERACTIVE,
			HYPERACTIVE_BOWEL_16_YEARS_OLD,
			HYPOACTIVE,
			HYPOACTIVE_BOWEL_CODEINE,
			HYPOACTIVE_BOWEL_POSTOP,
			HYPOACTIVE_BOWEL_PREOP,
			IRRITABLE_BOWEL_SYNDROME,
			ULCERATIVE_COLITIS,
			HYPOACTIVE_50_Sec,
			FETAL_NORMAL_140_BPM,
			FETAL_TACHY_200_BPM,
			FETAL_BRADY_100_BPM,
			FETAL_HEART,
			NO_SOUND
		}

		public enum BreathingPatternEnum
		{ 
			/// <summary>
			/// NORMAL is 0, so the default breathing pattern is normal.
			/// </summary>
			NORMAL,
			RETRACTION,
			SEESAW
		}

		public enum ChestRiseEnum
		{ 
			/// <summary>
			/// OFF is 0, so a default ChestRiseEnum is OFF. NORMAL sits at 2, between SHALLOW and
			/// DEEP.
			/// </summary>
			OFF,
			SHALLOW,
			NORMAL,
			DEEP,
			IRREGULAR
		}

		public enum CompositeTypeEnum
		{ 
			/// <summary>
			/// CHECKBOX is 0 and is the default composite type.
			/// </summary>
			CHECKBOX,
			CHECKBOX_NONE_ALLOWED,
			RADIOBUTTON,
			PREDEFINED
		}

		public enum ConditionOperatorEnum
		{ 
			/// <summary>
			/// EQUAL is 0, so a ConditionOperatorEnum left at its default compares for equality.
			/// </summary>
			EQUAL,
			NOT_EQUAL,
			LESS,
			LESS_EQUAL,
			GREATER,
			GREATER_EQUAL
		}

		public enum ContractionPhaseEnum
		{ 
			/// <summary>
			/// The phases are numbered 0 to 3 in the order RELAXED, CONTRACTING, CONTRACTED,
			/// RELAXING.
			/// </summary>
			RELAXED,
			CONTRACTING,
			CONTRACTED,
			RELAXING
		}

		public enum ConvulsionTypeEnum
		{ 
			/// <summary>
			/// OFF is 0 and ON is 3. CLONIC and TONIC_CLONIC sit between them at 1 and 2.
			/// </summary>
			OFF,
			CLONIC,
			TONIC_CLONIC,
			ON
		}

		public enum CorrectnessEnum
		{ 
			/// <summary>
			/// NOT_APPLICABLE is 0, so a default CorrectnessEnum is neither correct nor wrong.
			/// </summary>
			NOT_APPLICABLE,
			CORRECT,
			WRONG
		}

		/// <summary>
		/// Enumeration defining ZalrevelResponseCTGUAPattern.
		/// </summary>
		public enum CtgPatternEnum
		{ 
			/// <summary>
			/// FHR is 0, BV 1, UA 2 and COMBINED 3. CtgPatternEnumToString and
			/// CtgPatternEnumFromString map these to and from text spelled exactly like the member
			/// names.
			/// </summary>
			FHR,
			BV,
			UA,
			COMBINED
		}

		public enum DoseAdjustEnum
		{ 
			/// <summary>
			/// ADJUST_DIVIDEND is 0 and ADJUST_DIVISOR is 1. The PER_PATIENT_WEIGHT variants follow
			/// at 2 and 3.
			/// </summary>
			ADJUST_DIVIDEND,
			ADJUST_DIVISOR,
			ADJUST_DIVIDEND_PER_PATIENT_WEIGHT,
			ADJUST_DIVISOR_PER_PATIENT_WEIGHT
		}

		public enum ExtraSystoleEnum
		{ 
			/// <summary>
			/// NONE is 0, so a default ExtraSystoleEnum means no extrasystole.
			/// </summary>
			NONE,
			UNIFOCAL_PVC,
			COUPLED_PVC,
			PVC_R_ON_T,
			PAC_PJC
		}

		public enum EyeBlinkRateEnum
		{ 
			/// <summary>
			/// OFF is 0, so the default blink rate is OFF.
			/// </summary>
			OFF,
			INFREQUENTLY,
			NORMAL,
			FREQUENTLY,
			ONE_LEFT,
			ONE_RIGHT,
			ONE_BOTH,
			/// <summary>
			/// From here the members change from capitals to mixed case. They still number by
			/// position, continuing after ONE_BOTH at 6 with OneScreenBlinkPerMinute at 7.
			/// </summary>
			OneScreenBlinkPerMinute,
			OneScreenBlinkPerFiveSeconds,
			OneScreenBlinkPerSecond,
			FiveScreenBlinksEveryFiveSeconds,
			FiveScreenBlinksEvery10Seconds,
			ThreeScreenBlinksEveryOneSeconds
		}

		public enum EyeLightSensitivityEnum
		{ 
			/// <summary>
			/// NONE is 0, so the default light sensitivity is none.
			/// </summary>
			NONE,
			NORMAL,
			SLOW,
			RIGHT_DIRECT_ONLY_LEFT_NONE,
			RIGHT_NONE_LEFT_DIRECT_ONLY
		}

		public enum EyePupilSizeEnum
		{ 
			/// <summary>
			/// These explicit values equal the ones position alone would give. They pin SMALL to 0,
			/// NORMAL to 1 and LARGE to 2 even if the lines are reordered.
			/// </summary>
			SMALL = 0,
			NORMAL = 1,
			LARGE = 2
		}

		public enum EyelidStatusEnum
		{ 
			/// <summary>
			/// CLOSED is 0. The mixed-case members start at LeftHalfOpened, which is 5, after
			/// RIGHT_CLOSED_LEFT_OPEN at 4.
			/// </summary>
			CLOSED,
			HALF_OPEN,
			WIDE_OPEN,
			RIGHT_OPEN_LEFT_CLOSED,
			RIGHT_CLOSED_LEFT_OPEN,
			LeftHalfOpened,
			RightHalfOpened,
			DistalClosed,
			ProximalClosed,
			OpenProximalBlink,
			OpenProximalNoBlink,
			OpenDistalBlink,
			OpenDistalNoBlink
		}

		public enum FeedbackEnum
		{ 
			/// <summary>
			/// LOG_ONLY is 0, so default feedback goes to the log without a popup.
			/// </summary>
			LOG_ONLY,
			POPUP_ONLY,
			LOG_AND_POPUP
		}

		public enum HeartSoundEnum
		{ 
			/// <summary>
			/// NORMAL is 0 and NO_SOUND is declared last, so a default HeartSoundEnum is a normal
			/// sound rather than silence.
			/// </summary>
			NORMAL,
			AORTIC_STENOSIS,
			AUSTIN_FLINT_MURMUR,
			FRICTION_RUB,
			MITRAL_VALVE_PROLAPSE,
			SYSTOLIC_MURMUR,
			DIASTOLIC_MURMUR,
			OS70,
			STILLS_MURMUR,
			VENTRICULAR_SEPTAL_DEFECT,
			ATRIAL_SEPTAL_DEFECT,
			PULMONARY_STENOSIS,
			HOLOSYSTOLIC_MURMUR,
			EARLY_SYSTOLIC_MURMUR,
			GALLOP,
			CONTINOUS_MURMUR,
			NO_SOUND
		}

		public enum HeightUnitEnum
		{ 
			/// <summary>
			/// CM is 0, so a default HeightUnitEnum is centimetres.
			/// </summary>
			CM,
			INCH
		}
		public static StringCollection AllResponsesEnumNames()
		{
			// Each member's text comes from AllResponsesEnumToString. An exception from that call
			// for any member ends the whole method, and no partial list is returned.
			System.Collections.Specialized.StringCollection tmpStrings = new System.Collections.Specialized.StringCollection();
			System.Type tmpType = typeof(AllResponsesEnum);

			// Enum.GetValues returns the enumeration's values sorted by underlying value, which
			// here is declaration order. The foreach casts each element back to AllResponsesEnum.
			foreach (AllResponsesEnum tmpEnumValue in Enum.GetValues(tmpType))
				tmpStrings.Add(AllResponsesEnumToString(tmpEnumValue));
			
			// A new StringCollection is built on every call, so a caller may change the returned
			// list without affecting later calls.
			return tmpStrings;
		}

		/// <summary>
		/// Provides a method to convert a SexEnum value to a string
		/// </summary>
		/// <param name="enumValue">The SexEnum value</param>
		/// <returns>The returned string</returns>
		public static string SexEnumToString(SexEnum enumValue)
		{
			// Each named member maps to its own name in capitals. A value with no named member,
			// such as (SexEnum)9 cast from an integer, falls to default and throws;
			// enumValue.ToString() then renders the bare number 9 in the message.
			switch (enumValue)
			{
				case SexEnum.MALE:
					return "MALE";
				case SexEnum.FEMALE:
					return "FEMALE";
				case SexEnum.OTHER:
					return "OTHER";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SexEnum [" + enumValue.ToString() + "]");
			}

		}

		/// <summary>
		/// Provides a method to convert a string to SexEnum value
		/// </summary>
		/// <param name="enumValue">The string value to convert</param>
		/// <returns>The related SexEnum value</returns>
		/// <remarks>Invalid values will cause a LtInvalidValueException to be thrown</remarks>
		public static SexEnum SexEnumFromString(string enumValue)
		{
			// The input is collapsed by WhitespaceUtils.Collapse before matching. C# string cases
			// compare ordinally, so letter case must match exactly: "FEMALE" returns FEMALE, while
			// "female" reaches default and throws.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
				case "MALE":
					return SexEnum.MALE;
				case "FEMALE":
					return SexEnum.FEMALE;
				case "OTHER":
					return SexEnum.OTHER;
				default:
					// The message quotes the original argument rather than the collapsed text, so
					// it shows the input exactly as the caller passed it.
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SexEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Provides a method to return all valid (non lexical) enumeration values as strings
		/// </summary>
		/// <returns>All the valid enumeration values as strings</returns>
		public static StringCollection SexEnumNames()
		{
			// Lists the text of every SexEnum member in ascending value order. Because each string
			// comes from SexEnumToString, the list holds exactly the strings SexEnumFromString
			// accepts, as long as the two switches name the same literals.
			System.Collections.Specialized.StringCollection tmpStrings = new System.Collections.Specialized.StringCollection();
			System.Type tmpType = typeof(SexEnum);

			foreach (SexEnum tmpEnumValue in Enum.GetValues(tmpType))
				tmpStrings.Add(SexEnumToString(tmpEnumValue));

			// A fresh collection is returned on each call, and StringCollection keeps insertion
			// order, so index 0 holds the lowest-valued member.
			return tmpStrings;
		}
		/// <summary>
		/// Provides a method to convert a AntennaEnum value to a string
		/// </summary>
		/// <param name="enumValue">The AntennaEnum value</param>
		/// <returns>The returned string</returns>
		public static string AntennaEnumToString(AntennaEnum enumValue)
		{
			// Only ARM and HEAD have cases. A cast such as (AntennaEnum)2 reaches default and
			// throws with "2" in the message instead of returning text.
			switch (enumValue)
			{
				case AntennaEnum.ARM:
					return "ARM";
				case AntennaEnum.HEAD:
					return "HEAD";
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AntennaEnum [" + enumValue.ToString() + "]");
			}

		}

		/// <summary>
		/// Provides a method to convert a string to AntennaEnum value
		/// </summary>
		/// <param name="enumValue">The string value to convert</param>
		/// <returns>The related AntennaEnum value</returns>
		/// <remarks>Invalid values will cause a LtInvalidValueException to be thrown</remarks>
		public static AntennaEnum AntennaEnumFromString(string enumValue)
		{
			// Accepts only "ARM" and "HEAD" after collapsing. "Arm" or any other text throws
			// LtInvalidValueException, and there is no fallback value.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
				case "ARM":
					return AntennaEnum.ARM;
				case "HEAD":
					return AntennaEnum.HEAD;
				default:
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AntennaEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Provides a method to return all valid (non lexical) enumeration values as strings
		/// </summary>
		/// <returns>All the valid enumeration values as strings</returns>
		public static StringCollection AntennaEnumNames()
		{
			// For AntennaEnum this yields "ARM" then "HEAD", following the underlying values 0 and
			// 1.
			System.Collections.Specialized.StringCollection tmpStrings = new System.Collections.Specialized.StringCollection();
			System.Type tmpType = typeof(AntennaEnum);

			foreach (AntennaEnum tmpEnumValue in Enum.GetValues(tmpType))
				tmpStrings.Add(AntennaEnumToString(tmpEnumValue));
			
			return tmpStrings;
		}
		/// <summary>
		/// Provides a method to convert a ZalrevelResponseCTGUAPattern value to a string
		/// </summary>
		/// <param name="enumValue">The ZalrevelResponseCTGUAPattern value</param>
		/// <returns>The returned string</returns>
		public static string CtgPatternEnumToString(CtgPatternEnum enumValue)
		{
			// The returned literals are independent of the identifier spelling. Renaming a member
			// requires updating only its case label; the text written for it stays the same until
			// the literal itself is edited.
			switch (enumValue)
			{
				case CtgPatternEnum.FHR:
					return "FHR";
				case CtgPatternEnum.BV:
					return "BV";
				case CtgPatternEnum.UA:
					return "UA";
				case CtgPatternEnum.COMBINED:
					return "COMBINED";
				default:
					// Reached only for values outside 0 to 3, since every named member has a case
					// above.
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum [" + enumValue.ToString() + "]");
			}

		}

		/// <summary>
		/// Provides a method to convert a string to ZalrevelResponseCTGUAPattern value
		/// </summary>
		/// <param name="enumValue">The string value to convert</param>
		/// <returns>The related ZalrevelResponseCTGUAPattern value</returns>
		/// <remarks>Invalid values will cause a LtInvalidValueException to be thrown</remarks>
		public static CtgPatternEnum CtgPatternEnumFromString(string enumValue)
		{
			// Matching is exact after collapsing: "COMBINED" gives the value 3, while "Combined"
			// throws.
			switch (WhitespaceUtils.Collapse(enumValue))
			{
				case "FHR":
					return CtgPatternEnum.FHR;
				case "BV":
					return CtgPatternEnum.BV;
				case "UA":
					return CtgPatternEnum.UA;
				case "COMBINED":
					return CtgPatternEnum.COMBINED;
				default:
					// As in the other FromString converters, the message quotes the uncollapsed
					// argument.
					throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CtgPatternEnum [" + enumValue + "]");
			}
		}

		/// <summary>
		/// Provides a method to return all valid (non lexical) enumeration values as strings
		/// </summary>
		/// <returns>All the valid enumeration values as strings</returns>
		public static StringCollection CtgPatternEnumNames()
		{
			// Yields "FHR", "BV", "UA" and "COMBINED" in that order, which is the order of the
			// underlying values 0 to 3.
			System.Collections.Specialized.StringCollection tmpStrings = new System.Collections.Specialized.StringCollection();
			System.Type tmpType = typeof(CtgPatternEnum);

			foreach (CtgPatternEnum tmpEnumValue in Enum.GetValues(tmpType))
				tmpStrings.Add(CtgPatternEnumToString(tmpEnumValue));
			
			return tmpStrings;
		}
	}
}
