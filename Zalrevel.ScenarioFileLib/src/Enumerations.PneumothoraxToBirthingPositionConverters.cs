/*
 * Converts scenario-file enumerations to and from their upper-case text labels, one region per
 * enum type. The FromString methods pass the input through WhitespaceUtils.Collapse and match the
 * result against fixed labels. The ToString methods map each listed member to its label. The Names
 * methods build a list of labels by running every value from System.Enum.GetValues through the
 * matching ToString method. In each of these methods a value or string with no case throws
 * LtInvalidValueException rather than falling back to a default member.
 */
using System;
using System.Collections.Specialized;
using LiquidTechnologies.Runtime.Net40;
namespace Zalrevel.ScenarioFileLib
{
	public partial class Enumerations
	{
		#region PneumothoraxEnum
		/// <summary>
		/// Parses a pneumothorax label. The input is first passed through WhitespaceUtils.Collapse,
		/// and the result must equal one of the three labels exactly, so "TENSION" returns TENSION
		/// and "tension" reaches the default branch, because the string switch is case-sensitive.
		/// </summary>
		public static Enumerations.PneumothoraxEnum PneumothoraxEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue))
			{
				case "OFF": return Enumerations.PneumothoraxEnum.OFF;
				case "SIMPLE": return Enumerations.PneumothoraxEnum.SIMPLE;
				case "TENSION": return Enumerations.PneumothoraxEnum.TENSION;
				// The message embeds the raw argument, not the collapsed one, so it shows exactly
				// what the caller passed, for example "[tension]".
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Returns a new StringCollection on each call, so callers may add to or clear it without
		/// affecting later calls.
		/// </summary>
		public static StringCollection PneumothoraxEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.PneumothoraxEnum);
			// Enum.GetValues yields the values sorted by their underlying number, so the list
			// follows that order rather than the order the members are written in.
			foreach(Enumerations.PneumothoraxEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(PneumothoraxEnumToString(e1));
			return enumValueNames;
		}
		#endregion PneumothoraxEnum
		#region YesNoMaybeEnum
		/// <summary>
		/// Maps each of the three members to the label that YesNoMaybeEnumFromString accepts, so
		/// FromString(ToString(x)) returns x for YES, NO and MAYBE.
		/// </summary>
		public static string YesNoMaybeEnumToString(Enumerations.YesNoMaybeEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.YesNoMaybeEnum.YES : return "YES";
				case Enumerations.YesNoMaybeEnum.NO : return "NO";
				case Enumerations.YesNoMaybeEnum.MAYBE : return "MAYBE";
				// Reached only for a value with no case above, such as an integer cast to
				// YesNoMaybeEnum that matches none of the three members; the message then shows
				// that value's ToString text.
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.YesNoMaybeEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses after WhitespaceUtils.Collapse; only "YES", "NO" and "MAYBE" in that exact casing
		/// succeed, so "Yes" throws.
		/// </summary>
		public static Enumerations.YesNoMaybeEnum YesNoMaybeEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "YES": return Enumerations.YesNoMaybeEnum.YES;
				case "NO": return Enumerations.YesNoMaybeEnum.NO;
				case "MAYBE": return Enumerations.YesNoMaybeEnum.MAYBE;
				// Any other input, including an empty string, ends here and aborts the parse with
				// an exception instead of returning a fallback member.
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.YesNoMaybeEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Collects the labels for all YesNoMaybeEnum values in underlying-number order; the output
		/// is exactly what YesNoMaybeEnumFromString accepts back for each listed member.
		/// </summary>
		public static StringCollection YesNoMaybeEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.YesNoMaybeEnum);
			// Every value goes through YesNoMaybeEnumToString, so a member added to the enum
			// without a case there makes this method throw on its first call.
			foreach(Enumerations.YesNoMaybeEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(YesNoMaybeEnumToString(e1));
			return enumValueNames;
		}
		#endregion YesNoMaybeEnum
		#region CompositeTypeEnum
		/// <summary>
		/// Writes one of four labels; the strings match the CompositeTypeEnumFromString case labels
		/// one for one, keeping the pair reversible.
		/// </summary>
		public static string CompositeTypeEnumToString(Enumerations.CompositeTypeEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.CompositeTypeEnum.CHECKBOX : return "CHECKBOX";
				// The underscores are part of the label, so parsing needs "CHECKBOX_NONE_ALLOWED"
				// in full; "CHECKBOX" alone maps to the other member.
				case Enumerations.CompositeTypeEnum.CHECKBOX_NONE_ALLOWED : return "CHECKBOX_NONE_ALLOWED";
				case Enumerations.CompositeTypeEnum.RADIOBUTTON : return "RADIOBUTTON";
				case Enumerations.CompositeTypeEnum.PREDEFINED : return "PREDEFINED";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Matches the collapsed input against the four CompositeTypeEnum labels; an unknown or
		/// lower-case label throws rather than picking a default.
		/// </summary>
		public static Enumerations.CompositeTypeEnum CompositeTypeEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "CHECKBOX": return Enumerations.CompositeTypeEnum.CHECKBOX;
				case "CHECKBOX_NONE_ALLOWED": return Enumerations.CompositeTypeEnum.CHECKBOX_NONE_ALLOWED;
				case "RADIOBUTTON": return Enumerations.CompositeTypeEnum.RADIOBUTTON;
				case "PREDEFINED": return Enumerations.CompositeTypeEnum.PREDEFINED;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.CompositeTypeEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Builds the four CompositeTypeEnum labels in underlying-value order by routing each value
		/// through CompositeTypeEnumToString.
		/// </summary>
		public static StringCollection CompositeTypeEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.CompositeTypeEnum);
			foreach(Enumerations.CompositeTypeEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(CompositeTypeEnumToString(e1));
			return enumValueNames;
		}
		#endregion CompositeTypeEnum
		#region TrueWhenEnum
		/// <summary>
		/// Five TrueWhenEnum members each map to a label spelled the same as the member name, and
		/// the same five strings are the only ones TrueWhenEnumFromString accepts.
		/// </summary>
		public static string TrueWhenEnumToString(Enumerations.TrueWhenEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.TrueWhenEnum.WHEN_TRUE : return "WHEN_TRUE";
				case Enumerations.TrueWhenEnum.WHEN_TRUE_BEFORE_TIME : return "WHEN_TRUE_BEFORE_TIME";
				case Enumerations.TrueWhenEnum.WHEN_NOT_TRUE_BEFORE_TIME : return "WHEN_NOT_TRUE_BEFORE_TIME";
				case Enumerations.TrueWhenEnum.WHEN_TRUE_AFTER_TIME : return "WHEN_TRUE_AFTER_TIME";
				case Enumerations.TrueWhenEnum.WHEN_NEVER_TRUE : return "WHEN_NEVER_TRUE";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses one of five labels after WhitespaceUtils.Collapse; the labels differ only by
		/// infixes such as "_NOT_" or "_BEFORE_TIME", and each must match in full, so
		/// "WHEN_TRUE_BEFORE" throws instead of matching a shorter label.
		/// </summary>
		public static Enumerations.TrueWhenEnum TrueWhenEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "WHEN_TRUE": return Enumerations.TrueWhenEnum.WHEN_TRUE;
				case "WHEN_TRUE_BEFORE_TIME": return Enumerations.TrueWhenEnum.WHEN_TRUE_BEFORE_TIME;
				case "WHEN_NOT_TRUE_BEFORE_TIME": return Enumerations.TrueWhenEnum.WHEN_NOT_TRUE_BEFORE_TIME;
				case "WHEN_TRUE_AFTER_TIME": return Enumerations.TrueWhenEnum.WHEN_TRUE_AFTER_TIME;
				case "WHEN_NEVER_TRUE": return Enumerations.TrueWhenEnum.WHEN_NEVER_TRUE;
				// Reports the uncollapsed argument in brackets and stops the parse.
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TrueWhenEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Returns the labels for all TrueWhenEnum values in underlying-value order, one entry per
		/// value from Enum.GetValues.
		/// </summary>
		public static StringCollection TrueWhenEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.TrueWhenEnum);
			foreach(Enumerations.TrueWhenEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(TrueWhenEnumToString(e1));
			return enumValueNames;
		}
		#endregion TrueWhenEnum
		#region BowelSoundEnum
		/// <summary>
		/// Handles the twenty BowelSoundEnum members, including entries whose labels hold numbers;
		/// all labels are upper case except "HYPOACTIVE_50_Sec", whose lower-case tail is written
		/// the same way in both directions.
		/// </summary>
		public static string BowelSoundEnumToString(Enumerations.BowelSoundEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.BowelSoundEnum.NORMAL : return "NORMAL";
				case Enumerations.BowelSoundEnum.NORMAL_BOWEL_20_YEARS_OLD : return "NORMAL_BOWEL_20_YEARS_OLD";
				case Enumerations.BowelSoundEnum.NORMAL_BOWEL_60_YEARS_OLD : return "NORMAL_BOWEL_60_YEARS_OLD";
				case Enumerations.BowelSoundEnum.BORBORYGMUS : return "BORBORYGMUS";
				case Enumerations.BowelSoundEnum.CROHNS_DISEASE : return "CROHNS_DISEASE";
				case Enumerations.BowelSoundEnum.DIARRHEA : return "DIARRHEA";
				case Enumerations.BowelSoundEnum.HYPERACTIVE : return "HYPERACTIVE";
				case Enumerations.BowelSoundEnum.HYPERACTIVE_BOWEL_16_YEARS_OLD : return "HYPERACTIVE_BOWEL_16_YEARS_OLD";
				case Enumerations.BowelSoundEnum.HYPOACTIVE : return "HYPOACTIVE";
				case Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_CODEINE : return "HYPOACTIVE_BOWEL_CODEINE";
				case Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_POSTOP : return "HYPOACTIVE_BOWEL_POSTOP";
				case Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_PREOP : return "HYPOACTIVE_BOWEL_PREOP";
				case Enumerations.BowelSoundEnum.IRRITABLE_BOWEL_SYNDROME : return "IRRITABLE_BOWEL_SYNDROME";
				case Enumerations.BowelSoundEnum.ULCERATIVE_COLITIS : return "ULCERATIVE_COLITIS";
				case Enumerations.BowelSoundEnum.HYPOACTIVE_50_Sec : return "HYPOACTIVE_50_Sec";
				case Enumerations.BowelSoundEnum.FETAL_NORMAL_140_BPM : return "FETAL_NORMAL_140_BPM";
				case Enumerations.BowelSoundEnum.FETAL_TACHY_200_BPM : return "FETAL_TACHY_200_BPM";
				case Enumerations.BowelSoundEnum.FETAL_BRADY_100_BPM : return "FETAL_BRADY_100_BPM";
				case Enumerations.BowelSoundEnum.FETAL_HEART : return "FETAL_HEART";
				case Enumerations.BowelSoundEnum.NO_SOUND : return "NO_SOUND";
				// Any BowelSoundEnum value not among the twenty cases above ends here and throws.
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses a BowelSoundEnum label after WhitespaceUtils.Collapse; "NORMAL" and "NO_SOUND"
		/// also appear in other enums, so the caller's choice of converter alone decides which enum
		/// type the text becomes.
		/// </summary>
		public static Enumerations.BowelSoundEnum BowelSoundEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "NORMAL": return Enumerations.BowelSoundEnum.NORMAL;
				case "NORMAL_BOWEL_20_YEARS_OLD": return Enumerations.BowelSoundEnum.NORMAL_BOWEL_20_YEARS_OLD;
				case "NORMAL_BOWEL_60_YEARS_OLD": return Enumerations.BowelSoundEnum.NORMAL_BOWEL_60_YEARS_OLD;
				case "BORBORYGMUS": return Enumerations.BowelSoundEnum.BORBORYGMUS;
				case "CROHNS_DISEASE": return Enumerations.BowelSoundEnum.CROHNS_DISEASE;
				case "DIARRHEA": return Enumerations.BowelSoundEnum.DIARRHEA;
				case "HYPERACTIVE": return Enumerations.BowelSoundEnum.HYPERACTIVE;
				case "HYPERACTIVE_BOWEL_16_YEARS_OLD": return Enumerations.BowelSoundEnum.HYPERACTIVE_BOWEL_16_YEARS_OLD;
				case "HYPOACTIVE": return Enumerations.BowelSoundEnum.HYPOACTIVE;
				case "HYPOACTIVE_BOWEL_CODEINE": return Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_CODEINE;
				case "HYPOACTIVE_BOWEL_POSTOP": return Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_POSTOP;
				case "HYPOACTIVE_BOWEL_PREOP": return Enumerations.BowelSoundEnum.HYPOACTIVE_BOWEL_PREOP;
				case "IRRITABLE_BOWEL_SYNDROME": return Enumerations.BowelSoundEnum.IRRITABLE_BOWEL_SYNDROME;
				case "ULCERATIVE_COLITIS": return Enumerations.BowelSoundEnum.ULCERATIVE_COLITIS;
				// Matching is case-sensitive, so this label must be given as "HYPOACTIVE_50_Sec";
				// the all-capitals form "HYPOACTIVE_50_SEC" falls to the default branch and
				// throws.
				case "HYPOACTIVE_50_Sec": return Enumerations.BowelSoundEnum.HYPOACTIVE_50_Sec;
				case "FETAL_NORMAL_140_BPM": return Enumerations.BowelSoundEnum.FETAL_NORMAL_140_BPM;
				case "FETAL_TACHY_200_BPM": return Enumerations.BowelSoundEnum.FETAL_TACHY_200_BPM;
				case "FETAL_BRADY_100_BPM": return Enumerations.BowelSoundEnum.FETAL_BRADY_100_BPM;
				case "FETAL_HEART": return Enumerations.BowelSoundEnum.FETAL_HEART;
				case "NO_SOUND": return Enumerations.BowelSoundEnum.NO_SOUND;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BowelSoundEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Lists all BowelSoundEnum labels in underlying-value order; with the twenty cases shown,
		/// each value that appears in the switch contributes one entry.
		/// </summary>
		public static StringCollection BowelSoundEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.BowelSoundEnum);
			foreach(Enumerations.BowelSoundEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(BowelSoundEnumToString(e1));
			return enumValueNames;
		}
		#endregion BowelSoundEnum
		#region AgeUnitEnum
		/// <summary>
		/// Maps the six AgeUnitEnum members, YEAR down to MINUTE, to labels identical to their
		/// names.
		/// </summary>
		public static string AgeUnitEnumToString(Enumerations.AgeUnitEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.AgeUnitEnum.YEAR : return "YEAR";
				case Enumerations.AgeUnitEnum.MONTH : return "MONTH";
				case Enumerations.AgeUnitEnum.WEEK : return "WEEK";
				case Enumerations.AgeUnitEnum.DAY : return "DAY";
				case Enumerations.AgeUnitEnum.HOUR : return "HOUR";
				case Enumerations.AgeUnitEnum.MINUTE : return "MINUTE";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Accepts only the six singular labels after WhitespaceUtils.Collapse, so a plural such as
		/// "YEARS" throws.
		/// </summary>
		public static Enumerations.AgeUnitEnum AgeUnitEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "YEAR": return Enumerations.AgeUnitEnum.YEAR;
				case "MONTH": return Enumerations.AgeUnitEnum.MONTH;
				case "WEEK": return Enumerations.AgeUnitEnum.WEEK;
				case "DAY": return Enumerations.AgeUnitEnum.DAY;
				case "HOUR": return Enumerations.AgeUnitEnum.HOUR;
				case "MINUTE": return Enumerations.AgeUnitEnum.MINUTE;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.AgeUnitEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Collects the six AgeUnitEnum labels through AgeUnitEnumToString, ordered by underlying
		/// value.
		/// </summary>
		public static StringCollection AgeUnitEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.AgeUnitEnum);
			foreach(Enumerations.AgeUnitEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(AgeUnitEnumToString(e1));
			return enumValueNames;
		}
		#endregion AgeUnitEnum
		#region TransitionEnum
		/// <summary>
		/// Writes one of three TransitionEnum labels; NONE is an ordinary member with its own label
		/// here.
		/// </summary>
		public static string TransitionEnumToString(Enumerations.TransitionEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.TransitionEnum.NONE : return "NONE";
				case Enumerations.TransitionEnum.MAIN_PATH : return "MAIN_PATH";
				case Enumerations.TransitionEnum.SIDE_TRACK : return "SIDE_TRACK";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses "NONE", "MAIN_PATH" or "SIDE_TRACK"; an empty string does not mean NONE and
		/// throws like any other unknown text.
		/// </summary>
		public static Enumerations.TransitionEnum TransitionEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "NONE": return Enumerations.TransitionEnum.NONE;
				case "MAIN_PATH": return Enumerations.TransitionEnum.MAIN_PATH;
				case "SIDE_TRACK": return Enumerations.TransitionEnum.SIDE_TRACK;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.TransitionEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Returns the three TransitionEnum labels in underlying-value order via
		/// TransitionEnumToString.
		/// </summary>
		public static StringCollection TransitionEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.TransitionEnum);
			foreach(Enumerations.TransitionEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(TransitionEnumToString(e1));
			return enumValueNames;
		}
		#endregion TransitionEnum
		#region EyeLightSensitivityEnum
		/// <summary>
		/// Maps the five EyeLightSensitivityEnum members to labels; the two side-specific labels
		/// mirror each other, so swapping them reverses which eye reacts.
		/// </summary>
		public static string EyeLightSensitivityEnumToString(Enumerations.EyeLightSensitivityEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.EyeLightSensitivityEnum.NONE : return "NONE";
				case Enumerations.EyeLightSensitivityEnum.NORMAL : return "NORMAL";
				case Enumerations.EyeLightSensitivityEnum.SLOW : return "SLOW";
				case Enumerations.EyeLightSensitivityEnum.RIGHT_DIRECT_ONLY_LEFT_NONE : return "RIGHT_DIRECT_ONLY_LEFT_NONE";
				case Enumerations.EyeLightSensitivityEnum.RIGHT_NONE_LEFT_DIRECT_ONLY : return "RIGHT_NONE_LEFT_DIRECT_ONLY";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses after WhitespaceUtils.Collapse; "NONE" and "NORMAL" here yield
		/// EyeLightSensitivityEnum members even though the same text parses into other enums
		/// through their own converters.
		/// </summary>
		public static Enumerations.EyeLightSensitivityEnum EyeLightSensitivityEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "NONE": return Enumerations.EyeLightSensitivityEnum.NONE;
				case "NORMAL": return Enumerations.EyeLightSensitivityEnum.NORMAL;
				case "SLOW": return Enumerations.EyeLightSensitivityEnum.SLOW;
				case "RIGHT_DIRECT_ONLY_LEFT_NONE": return Enumerations.EyeLightSensitivityEnum.RIGHT_DIRECT_ONLY_LEFT_NONE;
				case "RIGHT_NONE_LEFT_DIRECT_ONLY": return Enumerations.EyeLightSensitivityEnum.RIGHT_NONE_LEFT_DIRECT_ONLY;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyeLightSensitivityEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Builds the five EyeLightSensitivityEnum labels in underlying-value order.
		/// </summary>
		public static StringCollection EyeLightSensitivityEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.EyeLightSensitivityEnum);
			foreach(Enumerations.EyeLightSensitivityEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(EyeLightSensitivityEnumToString(e1));
			return enumValueNames;
		}
		#endregion EyeLightSensitivityEnum
		#region MediaSizeEnum
		/// <summary>
		/// Writes one of five MediaSizeEnum labels, each spelled the same as its member name.
		/// </summary>
		public static string MediaSizeEnumToString(Enumerations.MediaSizeEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.MediaSizeEnum.HIDDEN : return "HIDDEN";
				case Enumerations.MediaSizeEnum.CONTROLS_ONLY : return "CONTROLS_ONLY";
				case Enumerations.MediaSizeEnum.NORMAL : return "NORMAL";
				case Enumerations.MediaSizeEnum.FIT_TO_SCREEN : return "FIT_TO_SCREEN";
				case Enumerations.MediaSizeEnum.FULL_SCREEN : return "FULL_SCREEN";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaSizeEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Accepts the five MediaSizeEnum labels exactly; "FULLSCREEN" without the underscore
		/// throws.
		/// </summary>
		public static Enumerations.MediaSizeEnum MediaSizeEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "HIDDEN": return Enumerations.MediaSizeEnum.HIDDEN;
				case "CONTROLS_ONLY": return Enumerations.MediaSizeEnum.CONTROLS_ONLY;
				case "NORMAL": return Enumerations.MediaSizeEnum.NORMAL;
				case "FIT_TO_SCREEN": return Enumerations.MediaSizeEnum.FIT_TO_SCREEN;
				case "FULL_SCREEN": return Enumerations.MediaSizeEnum.FULL_SCREEN;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.MediaSizeEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Lists the MediaSizeEnum labels via MediaSizeEnumToString, ordered by underlying value.
		/// </summary>
		public static StringCollection MediaSizeEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.MediaSizeEnum);
			foreach(Enumerations.MediaSizeEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(MediaSizeEnumToString(e1));
			return enumValueNames;
		}
		#endregion MediaSizeEnum
		#region LungSoundEnum
		/// <summary>
		/// Maps eleven LungSoundEnum members to labels; "NO_SOUND" and "NORMAL" are spelled the
		/// same as in BowelSoundEnum but belong to this type.
		/// </summary>
		public static string LungSoundEnumToString(Enumerations.LungSoundEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.LungSoundEnum.NORMAL : return "NORMAL";
				case Enumerations.LungSoundEnum.COARSE_CRACKLES : return "COARSE_CRACKLES";
				case Enumerations.LungSoundEnum.MEDIUM_CRACKLES : return "MEDIUM_CRACKLES";
				case Enumerations.LungSoundEnum.FINE_CRACKLES : return "FINE_CRACKLES";
				case Enumerations.LungSoundEnum.PLEURAL_RUB : return "PLEURAL_RUB";
				case Enumerations.LungSoundEnum.PNEUMONIA : return "PNEUMONIA";
				case Enumerations.LungSoundEnum.GURGLING_RHONCHI : return "GURGLING_RHONCHI";
				case Enumerations.LungSoundEnum.RHONCHI : return "RHONCHI";
				case Enumerations.LungSoundEnum.STRIDOR : return "STRIDOR";
				case Enumerations.LungSoundEnum.WHEEZES : return "WHEEZES";
				case Enumerations.LungSoundEnum.NO_SOUND : return "NO_SOUND";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses one of eleven labels after WhitespaceUtils.Collapse; "RHONCHI" and
		/// "GURGLING_RHONCHI" are separate full-string matches, so neither is read as the other.
		/// </summary>
		public static Enumerations.LungSoundEnum LungSoundEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "NORMAL": return Enumerations.LungSoundEnum.NORMAL;
				case "COARSE_CRACKLES": return Enumerations.LungSoundEnum.COARSE_CRACKLES;
				case "MEDIUM_CRACKLES": return Enumerations.LungSoundEnum.MEDIUM_CRACKLES;
				case "FINE_CRACKLES": return Enumerations.LungSoundEnum.FINE_CRACKLES;
				case "PLEURAL_RUB": return Enumerations.LungSoundEnum.PLEURAL_RUB;
				case "PNEUMONIA": return Enumerations.LungSoundEnum.PNEUMONIA;
				case "GURGLING_RHONCHI": return Enumerations.LungSoundEnum.GURGLING_RHONCHI;
				case "RHONCHI": return Enumerations.LungSoundEnum.RHONCHI;
				case "STRIDOR": return Enumerations.LungSoundEnum.STRIDOR;
				case "WHEEZES": return Enumerations.LungSoundEnum.WHEEZES;
				case "NO_SOUND": return Enumerations.LungSoundEnum.NO_SOUND;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.LungSoundEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Collects the eleven LungSoundEnum labels in underlying-value order.
		/// </summary>
		public static StringCollection LungSoundEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.LungSoundEnum);
			foreach(Enumerations.LungSoundEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(LungSoundEnumToString(e1));
			return enumValueNames;
		}
		#endregion LungSoundEnum
		#region HeightUnitEnum
		/// <summary>
		/// Only two units exist, so any value other than CM or INCH reaches the default branch and
		/// throws.
		/// </summary>
		public static string HeightUnitEnumToString(Enumerations.HeightUnitEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.HeightUnitEnum.CM : return "CM";
				case Enumerations.HeightUnitEnum.INCH : return "INCH";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Accepts "CM" or "INCH" exactly; "cm" or "IN" throw.
		/// </summary>
		public static Enumerations.HeightUnitEnum HeightUnitEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "CM": return Enumerations.HeightUnitEnum.CM;
				case "INCH": return Enumerations.HeightUnitEnum.INCH;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.HeightUnitEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Returns the two HeightUnitEnum labels ordered by underlying value.
		/// </summary>
		public static StringCollection HeightUnitEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.HeightUnitEnum);
			foreach(Enumerations.HeightUnitEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(HeightUnitEnumToString(e1));
			return enumValueNames;
		}
		#endregion HeightUnitEnum
		#region BreathingPatternEnum
		/// <summary>
		/// Maps the three BreathingPatternEnum members to their labels.
		/// </summary>
		public static string BreathingPatternEnumToString(Enumerations.BreathingPatternEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.BreathingPatternEnum.NORMAL : return "NORMAL";
				case Enumerations.BreathingPatternEnum.RETRACTION : return "RETRACTION";
				case Enumerations.BreathingPatternEnum.SEESAW : return "SEESAW";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses "NORMAL", "RETRACTION" or "SEESAW" after WhitespaceUtils.Collapse; anything else
		/// throws with the raw input in the message.
		/// </summary>
		public static Enumerations.BreathingPatternEnum BreathingPatternEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "NORMAL": return Enumerations.BreathingPatternEnum.NORMAL;
				case "RETRACTION": return Enumerations.BreathingPatternEnum.RETRACTION;
				case "SEESAW": return Enumerations.BreathingPatternEnum.SEESAW;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BreathingPatternEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Lists the three BreathingPatternEnum labels via BreathingPatternEnumToString.
		/// </summary>
		public static StringCollection BreathingPatternEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.BreathingPatternEnum);
			foreach(Enumerations.BreathingPatternEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(BreathingPatternEnumToString(e1));
			return enumValueNames;
		}
		#endregion BreathingPatternEnum
		#region EyePupilSizeEnum
		/// <summary>
		/// Maps SMALL, NORMAL and LARGE to labels spelled the same as the member names.
		/// </summary>
		public static string EyePupilSizeEnumToString(Enumerations.EyePupilSizeEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.EyePupilSizeEnum.SMALL : return "SMALL";
				case Enumerations.EyePupilSizeEnum.NORMAL : return "NORMAL";
				case Enumerations.EyePupilSizeEnum.LARGE : return "LARGE";
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum [" + enumValue.ToString() + "]");
			}
		}
		/// <summary>
		/// Parses one of the three pupil-size labels; matching is exact and case-sensitive.
		/// </summary>
		public static Enumerations.EyePupilSizeEnum EyePupilSizeEnumFromString(string enumValue)
		{
			switch(LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Collapse(enumValue)) 
			{
				case "SMALL": return Enumerations.EyePupilSizeEnum.SMALL;
				case "NORMAL": return Enumerations.EyePupilSizeEnum.NORMAL;
				case "LARGE": return Enumerations.EyePupilSizeEnum.LARGE;
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.EyePupilSizeEnum [" + enumValue + "]");
			}
		}
		/// <summary>
		/// Collects the EyePupilSizeEnum labels in underlying-value order.
		/// </summary>
		public static StringCollection EyePupilSizeEnumNames()
		{
			StringCollection enumValueNames = new StringCollection();
			Type enumType = typeof(Enumerations.EyePupilSizeEnum);
			foreach(Enumerations.EyePupilSizeEnum e1 in System.Enum.GetValues(enumType))
				enumValueNames.Add(EyePupilSizeEnumToString(e1));
			return enumValueNames;
		}
		#endregion EyePupilSizeEnum
		#region BirthingPositionEnum
		/// <summary>
		/// Maps eleven BirthingPositionEnum members to labels; UNSET and NO_POSITION are distinct
		/// members with distinct labels, so the text keeps them apart.
		/// </summary>
		public static string BirthingPositionEnumToString(Enumerations.BirthingPositionEnum enumValue)
		{
			switch (enumValue) 
			{
				case Enumerations.BirthingPositionEnum.UNSET : return "UNSET";
				case Enumerations.BirthingPositionEnum.NO_POSITION : return "NO_POSITION";
				case Enumerations.BirthingPositionEnum.OCCIPUT_ANTERIOR : return "OCCIPUT_ANTERIOR";
				case Enumerations.BirthingPositionEnum.OCCIPUT_POSTERIOR : return "OCCIPUT_POSTERIOR";
				case Enumerations.BirthingPositionEnum.BREECH : return "BREECH";
				case Enumerations.BirthingPositionEnum.SHOULDER_DYSTOCIA : return "SHOULDER_DYSTOCIA";
				case Enumerations.BirthingPositionEnum.LEFT_ANTERIOR : return "LEFT_ANTERIOR";
				case Enumerations.BirthingPositionEnum.RIGHT_ANTERIOR : return "RIGHT_ANTERIOR";
				case Enumerations.BirthingPositionEnum.RIGHT_POSTERIOR : return "RIGHT_POSTERIOR";
				case Enumerations.BirthingPositionEnum.TRANSVERSE : return "TRANSVERSE";
				case Enumerations.BirthingPositionEnum.FACE : return "FACE";
				// A BirthingPositionEnum value with none of the eleven cases above, such as an
				// out-of-range cast integer, throws here with the value's ToString text in the
				// message.
				default: throw new LiquidTechnologies.Runtime.Net40.LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum [" + enumValue.ToString() + "]");
			}
		}
		#endregion BirthingPositionEnum
	}
}
