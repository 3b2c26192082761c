using System;
using System.Collections.Specialized;
using System.Xml;
using XmlWriter = System.Xml.XmlWriter;
using LiquidTechnologies.Runtime.Net40;




namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// The enumerations - enumerations for the elements and attributes of the schema
	/// </summary>
	public partial class Enumerations
	{
		//********************************************************************
		//
		//		The enumerations

		/// <summary>
		/// Converts a string to the BirthingPositionEnum enumeration type.
		/// </summary>
		/// <param name="enumValue">The string value that you wish to convert</param>
		/// <returns>An item of the BirthingPositionEnum enumeration type that corresponds to the specified value</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of a valid BirthingPositionEnum value</exception>
		public static BirthingPositionEnum BirthingPositionEnumFromString(string enumValue)
				{
				// Remove extra whitespace and convert from string to the underlying enumeration type
				switch (WhitespaceUtils.Collapse(enumValue))
					{
					// Input is collapsed first, so " UNSET " and "UNSET" both map here, while
					// internal runs of whitespace shrink to a single space and still fail to match
					// any name.
					case "UNSET":
						return BirthingPositionEnum.UNSET; 

					case "NO_POSITION":
						return BirthingPositionEnum.NO_POSITION; 

					case "OCCIPUT_ANTERIOR":
						return BirthingPositionEnum.OCCIPUT_ANTERIOR; 

					case "OCCIPUT_POSTERIOR":
						return BirthingPositionEnum.OCCIPUT_POSTERIOR; 

					case "BREECH":
						return BirthingPositionEnum.BREECH; 

					case "SHOULDER_DYSTOCIA":
						return BirthingPositionEnum.SHOULDER_DYSTOCIA; 

					case "LEFT_ANTERIOR":
						return BirthingPositionEnum.LEFT_ANTERIOR; 

					case "RIGHT_ANTERIOR":
						return BirthingPositionEnum.RIGHT_ANTERIOR; 

					case "RIGHT_POSTERIOR":
						return BirthingPositionEnum.RIGHT_POSTERIOR; 

					case "TRANSVERSE":
						return BirthingPositionEnum.TRANSVERSE; 

					case "FACE":
						return BirthingPositionEnum.FACE; 

					default:
						{
						// The message quotes the caller's original text, not the collapsed form,
						// so leading or trailing whitespace in the input stays visible in the
						// error.
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum [" + enumValue + "]");
						}
					}
				}


		

		/// <summary>
		/// The list of all possible values of the Zalrevel.ScenarioFileLib.Enumerations.BirthingPositionEnum type
		/// </summary>
		/// <returns>A string collection of all the legal values</returns>
		public static StringCollection BirthingPositionEnumNames()
			{
			// A fresh collection is built on every call, so callers may change the result without
			// affecting later calls.
			StringCollection allEnums = new StringCollection();
			Type enumType = typeof(BirthingPositionEnum);

			// Enum.GetValues returns the members sorted by their underlying numeric value, not in
			// declaration order, so the collection follows that order. Each value is routed
			// through the ToString converter, so a member added to the enum without a matching
			// case here makes this method throw instead of returning a partial list.
			foreach (BirthingPositionEnum enumVal in Enum.GetValues(enumType))
				allEnums.Add(BirthingPositionEnumToString(enumVal));

			return allEnums;
			}

		
		/// <summary>
		/// Converts a value from the Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum enumeration to its string representation
		/// </summary>
		/// <param name="enumValue">The enumeration's value that you wish to convert</param>
		/// <returns>The string contained in the schema that corresponds to the specified enumeration item</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of any Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum type</exception>
		public static string OnOffEnumToString(OnOffEnum enumValue)
				{
				// Convert from the enumeration to a string
				switch (enumValue)
					{
					// The returned text must stay identical to the case label in
					// OnOffEnumFromString so a written file reads back to the same value.
					case OnOffEnum.ON: 
						return "ON";
					case OnOffEnum.OFF: 
						return "OFF";

					default:
						// An integer cast to OnOffEnum that is not a declared member lands here;
						// the message then shows that number, because Enum.ToString prints the
						// numeric value for undefined members.
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum [" + enumValue.ToString() + "]");
					}
				}
		 
			

		/// <summary>
		/// Converts a string to the OnOffEnum enumeration type.
		/// </summary>
		/// <param name="enumValue">The string value that you wish to convert</param>
		/// <returns>An item of the OnOffEnum enumeration type that corresponds to the specified value</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of a valid OnOffEnum value</exception>
		public static OnOffEnum OnOffEnumFromString(string enumValue)
				{
				// Remove extra whitespace and convert from string to the underlying enumeration type
				switch (WhitespaceUtils.Collapse(enumValue))
					{
					case "ON":
						return OnOffEnum.ON; 

					case "OFF":
						return OnOffEnum.OFF; 

					default:
						{
						// A null input reaches this message only if Collapse returns null or a
						// non-matching string for it; the concatenation itself treats null as
						// empty and does not throw.
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum [" + enumValue + "]");
						}
					}
				}


		

		/// <summary>
		/// The list of all possible values of the Zalrevel.ScenarioFileLib.Enumerations.OnOffEnum type
		/// </summary>
		/// <returns>A string collection of all the legal values</returns>
		public static StringCollection OnOffEnumNames()
			{
			// The result holds the schema strings, "ON" and "OFF", rather than the enum member
			// names; they happen to be the same here.
			StringCollection allEnums = new StringCollection();
			Type enumType = typeof(OnOffEnum);

			foreach (OnOffEnum enumVal in Enum.GetValues(enumType))
				allEnums.Add(OnOffEnumToString(enumVal));

			return allEnums;
			}

		
		/// <summary>
		/// Converts a value from the Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum enumeration to its string representation
		/// </summary>
		/// <param name="enumValue">The enumeration's value that you wish to convert</param>
		/// <returns>The string contained in the schema that corresponds to the specified enumeration item</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of any Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum type</exception>
		public static string FeedbackEnumToString(FeedbackEnum enumValue)
				{
				// Convert from the enumeration to a string
				switch (enumValue)
					{
					// These strings must match the FeedbackEnumFromString labels exactly; a round
					// trip from LOG_AND_POPUP to "LOG_AND_POPUP" and back has to give
					// LOG_AND_POPUP.
					case FeedbackEnum.LOG_ONLY: 
						return "LOG_ONLY";
					case FeedbackEnum.POPUP_ONLY: 
						return "POPUP_ONLY";
					case FeedbackEnum.LOG_AND_POPUP: 
						return "LOG_AND_POPUP";

					default:
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum [" + enumValue.ToString() + "]");
					}
				}
		 
			

		/// <summary>
		/// Converts a string to the FeedbackEnum enumeration type.
		/// </summary>
		/// <param name="enumValue">The string value that you wish to convert</param>
		/// <returns>An item of the FeedbackEnum enumeration type that corresponds to the specified value</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of a valid FeedbackEnum value</exception>
		public static FeedbackEnum FeedbackEnumFromString(string enumValue)
				{
				// Remove extra whitespace and convert from string to the underlying enumeration type
				switch (WhitespaceUtils.Collapse(enumValue))
					{
					// Whitespace is collapsed before comparing, so "  LOG_ONLY\n" is accepted as
					// LOG_ONLY.
					case "LOG_ONLY":
						return FeedbackEnum.LOG_ONLY; 

					case "POPUP_ONLY":
						return FeedbackEnum.POPUP_ONLY; 

					case "LOG_AND_POPUP":
						return FeedbackEnum.LOG_AND_POPUP; 

					default:
						{
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum [" + enumValue + "]");
						}
					}
				}


		

		/// <summary>
		/// The list of all possible values of the Zalrevel.ScenarioFileLib.Enumerations.FeedbackEnum type
		/// </summary>
		/// <returns>A string collection of all the legal values</returns>
		public static StringCollection FeedbackEnumNames()
			{
			// The result has one entry for each FeedbackEnum member, each given in its schema text
			// form.
			StringCollection allEnums = new StringCollection();
			Type enumType = typeof(FeedbackEnum);

			foreach (FeedbackEnum enumVal in Enum.GetValues(enumType))
				allEnums.Add(FeedbackEnumToString(enumVal));

			return allEnums;
			}

		
		/// <summary>
		/// Converts a value from the Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum enumeration to its string representation
		/// </summary>
		/// <param name="enumValue">The enumeration's value that you wish to convert</param>
		/// <returns>The string contained in the schema that corresponds to the specified enumeration item</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of any Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum type</exception>
		public static string SetTypeEnumToString(SetTypeEnum enumValue)
				{
				// Convert from the enumeration to a string
				switch (enumValue)
					{
					// The text for each operation equals its member name, and
					// SetTypeEnumFromString relies on the same strings to parse a file back.
					case SetTypeEnum.SET_ABSOLUTE: 
						return "SET_ABSOLUTE";
					case SetTypeEnum.SET_ADD: 
						return "SET_ADD";
					case SetTypeEnum.SET_SUB: 
						return "SET_SUB";
					case SetTypeEnum.SET_MUL: 
						return "SET_MUL";
					case SetTypeEnum.SET_DIV: 
						return "SET_DIV";

					default:
						// Raised for any value outside the five declared operations, such as an
						// integer cast into the enum type.
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum [" + enumValue.ToString() + "]");
					}
				}
		 
			

		/// <summary>
		/// Converts a string to the SetTypeEnum enumeration type.
		/// </summary>
		/// <param name="enumValue">The string value that you wish to convert</param>
		/// <returns>An item of the SetTypeEnum enumeration type that corresponds to the specified value</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of a valid SetTypeEnum value</exception>
		public static SetTypeEnum SetTypeEnumFromString(string enumValue)
				{
				// Remove extra whitespace and convert from string to the underlying enumeration type
				switch (WhitespaceUtils.Collapse(enumValue))
					{
					// Only these five exact tokens are valid; an empty or all-whitespace string
					// collapses to nothing that matches and throws.
					case "SET_ABSOLUTE":
						return SetTypeEnum.SET_ABSOLUTE; 

					case "SET_ADD":
						return SetTypeEnum.SET_ADD; 

					case "SET_SUB":
						return SetTypeEnum.SET_SUB; 

					case "SET_MUL":
						return SetTypeEnum.SET_MUL; 

					case "SET_DIV":
						return SetTypeEnum.SET_DIV; 

					default:
						{
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum [" + enumValue + "]");
						}
					}
				}


		

		/// <summary>
		/// The list of all possible values of the Zalrevel.ScenarioFileLib.Enumerations.SetTypeEnum type
		/// </summary>
		/// <returns>A string collection of all the legal values</returns>
		public static StringCollection SetTypeEnumNames()
			{
			// Each entry is produced by SetTypeEnumToString, so the list holds only strings that
			// SetTypeEnumFromString accepts.
			StringCollection allEnums = new StringCollection();
			Type enumType = typeof(SetTypeEnum);

			foreach (SetTypeEnum enumVal in Enum.GetValues(enumType))
				allEnums.Add(SetTypeEnumToString(enumVal));

			return allEnums;
			}

		
		/// <summary>
		/// Converts a value from the Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum enumeration to its string representation
		/// </summary>
		/// <param name="enumValue">The enumeration's value that you wish to convert</param>
		/// <returns>The string contained in the schema that corresponds to the specified enumeration item</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of any Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum type</exception>
		public static string VariableTypeEnumToString(VariableTypeEnum enumValue)
				{
				// Convert from the enumeration to a string
				switch (enumValue)
					{
					// The C# member names carry a trailing underscore because int, double, bool,
					// enum and string are keywords; the schema text is the upper-case form, so
					// "INT" maps to int_ and back.
					case VariableTypeEnum.int_: 
						return "INT";
					case VariableTypeEnum.double_: 
						return "DOUBLE";
					case VariableTypeEnum.bool_: 
						return "BOOL";
					case VariableTypeEnum.enum_: 
						return "ENUM";
					case VariableTypeEnum.string_: 
						return "STRING";
					// Timer and dynamic members keep the same spelling in C# and in the schema,
					// because those names are not keywords.
					case VariableTypeEnum.TIMER_UP: 
						return "TIMER_UP";
					case VariableTypeEnum.TIMER_DOWN: 
						return "TIMER_DOWN";
					case VariableTypeEnum.DYNAMIC: 
						return "DYNAMIC";

					default:
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum [" + enumValue.ToString() + "]");
					}
				}
		 
			

		/// <summary>
		/// Converts a string to the VariableTypeEnum enumeration type.
		/// </summary>
		/// <param name="enumValue">The string value that you wish to convert</param>
		/// <returns>An item of the VariableTypeEnum enumeration type that corresponds to the specified value</returns>
		/// <exception cref="LtInvalidValueException">Thrown if the value of enumValue is not one of a valid VariableTypeEnum value</exception>
		public static VariableTypeEnum VariableTypeEnumFromString(string enumValue)
				{
				// Remove extra whitespace and convert from string to the underlying enumeration type
				switch (WhitespaceUtils.Collapse(enumValue))
					{
					// Matching is case-sensitive after whitespace collapse, so "int" or "Int"
					// falls through to the exception; only the exact upper-case schema strings are
					// accepted.
					case "INT":
						return VariableTypeEnum.int_; 

					case "DOUBLE":
						return VariableTypeEnum.double_; 

					case "BOOL":
						return VariableTypeEnum.bool_; 

					case "ENUM":
						return VariableTypeEnum.enum_; 

					case "STRING":
						return VariableTypeEnum.string_; 

					case "TIMER_UP":
						return VariableTypeEnum.TIMER_UP; 

					case "TIMER_DOWN":
						return VariableTypeEnum.TIMER_DOWN; 

					// This is the last valid token; anything else, including lower-case "dynamic",
					// throws below.
					case "DYNAMIC":
						return VariableTypeEnum.DYNAMIC; 

					default:
						{
						// The message gives the unconverted input so the rejected file value can
						// be traced directly.
						throw new LtInvalidValueException("Unknown enumeration value for Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum [" + enumValue + "]");
						}
					}
				}


		

		/// <summary>
		/// The list of all possible values of the Zalrevel.ScenarioFileLib.Enumerations.VariableTypeEnum type
		/// </summary>
		/// <returns>A string collection of all the legal values</returns>
		public static StringCollection VariableTypeEnumNames()
			{
			// This list reports the schema text ("INT", "DOUBLE" and so on), not the C# member
			// names such as int_, which differ for the first five members.
			StringCollection allEnums = new StringCollection();
			Type enumType = typeof(VariableTypeEnum);

			// Every member of VariableTypeEnum must have a case in VariableTypeEnumToString,
			// otherwise listing the names throws LtInvalidValueException for the first unmapped
			// member.
			foreach (VariableTypeEnum enumVal in Enum.GetValues(enumType))
				allEnums.Add(VariableTypeEnumToString(enumVal));

			return allEnums;
			}

		}
}
