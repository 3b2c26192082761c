/*
 * Holds one integer-valued event definition as an XML-bound object. It carries string, number and
 * flag attributes, optional child elements, and the bounds, step and preselected value of an
 * integer input. Most optional attributes pair a value field with an IsValid flag: the getter
 * throws while the flag is false, the value setter turns the flag on, and the IsValid setter
 * resets the value to its default before storing the new flag. Init fills every field at
 * construction, and Clone builds a new instance from the fields, cloning each present child
 * element. Attribute setters run the base-class restriction check before storing and raise a
 * property-change notification afterwards.
 */
using System.Xml.Schema;
using System.Collections.Generic;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	//========================================================
	/// <summary>
	/// Class IntEventType.
	/// </summary>
	//========================================================
	[XmlObjectInfo((XmlObjectBase.XmlElementGroupType)(0), (XmlObjectBase.XmlElementType)(0), "IntEventType", "http://www.zalrevel.com/Scenario", (bool)(true), (bool)(true), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(0), (string)(null), (bool)(false))]
	public class IntEventType : XmlCommonBase, IValueEventType
	{

		//===========================
		// Property List
		//===========================

		protected string m_Id;
		/// <summary>
		/// Presence flag for m_Alias: while it is false the Alias getter throws. The m_IsValid
		/// fields for Lang, Description, Key, FilterTag, Unit and PreselectedValue work the same
		/// way and also start false in Init.
		/// </summary>
		protected bool m_IsValidAlias;
		protected string m_Alias;
		protected bool m_IsValidLang;
		protected string m_Lang;
		protected bool m_IsValidDescription;
		protected string m_Description;
		protected bool m_IsValidKey;
		protected uint m_Key;
		/// <summary>
		/// Optional child elements use null for absence instead of a flag, and Clone copies each
		/// one only when it is non-null.
		/// </summary>
		protected KeywordsType m_Keywords;
		protected RolesType m_Roles;
		protected InstructorPropertiesType m_InstructorProperties;
		protected TranslatableStringType m_LogMessage;
		protected bool m_IsValidFilterTag;
		protected string m_FilterTag;
		/// <summary>
		/// These flags, along with the one for ShowAsSimple and StepSize, start true in Init, so a
		/// new object reads false, false and 1 instead of throwing.
		/// </summary>
		protected bool m_IsValidAllowReportWithoutValue;
		protected bool m_AllowReportWithoutValue;
		protected bool m_IsValidShowAsSimple;
		protected bool m_ShowAsSimple;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected UnsetEventType m_UnsetEvent;
		protected bool m_IsValidPreselectedValue;
		protected int m_PreselectedValue;
		/// <summary>
		/// MaxValue and MinValue have no presence flag, so they always read without throwing. Both
		/// start at 0, which means a new object has MinValue == MaxValue == 0 until they are set.
		/// </summary>
		protected int m_MaxValue;
		protected int m_MinValue;
		protected bool m_IsValidStepSize;
		protected int m_StepSize;
		protected TranslatableStringType m_Explanation;


		//===========================
		// Constructors
		//===========================

		/// <summary>
		/// Constructor of IntEventType
		/// </summary>
		public IntEventType()
		{
			// The parameterless constructor uses the type name as the element name.
			_elementName = "IntEventType";
			Init();
		}


		/// <summary>
		/// Constructor of IntEventType
		/// </summary>
		/// <param name="elementName">Element Name</param>
		public IntEventType(string elementName)
		{
			// Clone calls this overload so the copy keeps the source's element name.
			_elementName = elementName;
			Init();
		}


		//===========================
		// Init methods
		//===========================

        /// <summary>
        /// Inits the default values
        /// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// m_Id has no flag and starts empty, so Id can always be read.
			m_Id = "";
			m_Alias = "";
			m_IsValidAlias = false;
			m_Lang = "";
			m_IsValidLang = false;
			m_Description = "";
			m_IsValidDescription = false;
			m_Key = 0;
			m_IsValidKey = false;
			m_Keywords = null;
			m_Roles = null;
			m_InstructorProperties = null;
			m_LogMessage = null;
			m_FilterTag = "";
			m_IsValidFilterTag = false;
			// Each default is parsed from the same string the attribute metadata lists as its
			// default ("false"), and the flag is set true so the getter returns it.
			m_AllowReportWithoutValue = Conversions.booleanFromString("false", (WhitespaceUtils.WhitespaceRule)(3));
			m_IsValidAllowReportWithoutValue = true;
			m_ShowAsSimple = Conversions.booleanFromString("false", (WhitespaceUtils.WhitespaceRule)(3));
			m_IsValidShowAsSimple = true;
			m_Unit = "";
			m_IsValidUnit = false;
			m_UnsetEvent = null;
			m_PreselectedValue = 0;
			m_IsValidPreselectedValue = false;
			m_MaxValue = 0;
			m_MinValue = 0;
			// StepSize starts at 1, parsed from "1", and is marked valid, matching the "1" default
			// in its attribute metadata.
			m_StepSize = Conversions.i4FromString("1", (WhitespaceUtils.WhitespaceRule)(3));
			m_IsValidStepSize = true;
			m_Explanation = null;
		}


		//===========================
		// Clone methods
		//===========================

        /// <summary>
        /// Creates a deep copy of this object
        /// </summary>
		public override object Clone()
		{
			// The constructor's Init output is overwritten field by field. Because the fields are
			// written directly, the copy raises no property-change notifications.
			IntEventType newobj = new IntEventType(_elementName);
			// Strings are immutable in .NET, so sharing them between the source and the copy
			// cannot link the two objects.
			newobj.m_Id = m_Id;
			newobj.m_Alias = m_Alias;
			newobj.m_IsValidAlias = m_IsValidAlias;
			newobj.m_Lang = m_Lang;
			newobj.m_IsValidLang = m_IsValidLang;
			newobj.m_Description = m_Description;
			newobj.m_IsValidDescription = m_IsValidDescription;
			newobj.m_Key = m_Key;
			newobj.m_IsValidKey = m_IsValidKey;
			// Each child is set to null and then cloned only if present. A missing child stays
			// missing in the copy, and a present child is never shared with the source.
			newobj.m_Keywords = null;
			if(m_Keywords != null)
				newobj.m_Keywords = (KeywordsType)((XmlObjectBase)m_Keywords).Clone();
			newobj.m_Roles = null;
			if(m_Roles != null)
				newobj.m_Roles = (RolesType)((XmlObjectBase)m_Roles).Clone();
			newobj.m_InstructorProperties = null;
			if(m_InstructorProperties != null)
				newobj.m_InstructorProperties = (InstructorPropertiesType)((XmlObjectBase)m_InstructorProperties).Clone();
			newobj.m_LogMessage = null;
			if(m_LogMessage != null)
				newobj.m_LogMessage = (TranslatableStringType)((XmlObjectBase)m_LogMessage).Clone();
			newobj.m_FilterTag = m_FilterTag;
			newobj.m_IsValidFilterTag = m_IsValidFilterTag;
			newobj.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
			newobj.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
			newobj.m_ShowAsSimple = m_ShowAsSimple;
			newobj.m_IsValidShowAsSimple = m_IsValidShowAsSimple;
			newobj.m_Unit = m_Unit;
			newobj.m_IsValidUnit = m_IsValidUnit;
			newobj.m_UnsetEvent = null;
			if(m_UnsetEvent != null)
				newobj.m_UnsetEvent = (UnsetEventType)((XmlObjectBase)m_UnsetEvent).Clone();
			newobj.m_PreselectedValue = m_PreselectedValue;
			newobj.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
			newobj.m_MaxValue = m_MaxValue;
			newobj.m_MinValue = m_MinValue;
			newobj.m_StepSize = m_StepSize;
			newobj.m_IsValidStepSize = m_IsValidStepSize;
			newobj.m_Explanation = null;
			if(m_Explanation != null)
				newobj.m_Explanation = (TranslatableStringType)((XmlObjectBase)m_Explanation).Clone();
			return newobj;
		}


		//===========================
		// TargetNamespace Property
		//===========================
		protected override string TargetNamespace
		{
			get
			{
				// Returns the same literal as Namespace, so change both together.
				return "http://www.zalrevel.com/Scenario";
			}
		}


		//===========================
		// Property: Id
		//===========================
		[AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				// For Id, WhitespaceUtils.Preserve runs before CheckAttributeRestriction, so the
				// check sees the processed value. The indices passed to that check run from 0 to
				// 12 in the order the attribute properties appear in this class.
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(0, value);
				m_Id = value;
				// The notification fires after the field is written, so handlers that read Id see
				// the new value.
				NotifyPropertyChanged("Id");
			}
		}


		//===========================
		// Property: Alias
		//===========================
		[AttributeInfoPrimitive("Alias", "", "IsValidAlias", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Alias
		{
			get
			{
				// Callers should test IsValidAlias first, because reading an unset Alias throws
				// LtInvalidStateException.
				if(!m_IsValidAlias)
					throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
				return m_Alias;
			}
			set
			{
				// The restriction check sees the raw value, and Preserve runs after it. The flag
				// and the field are both set before the notification fires.
				CheckAttributeRestriction(1, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidAlias = true;
				m_Alias = value;
				NotifyPropertyChanged("Alias");
			}
		}
		public bool IsValidAlias
		{
			get {return m_IsValidAlias;}
			set
			{
				// Nothing happens unless the flag changes. In either direction the value is routed
				// through the Alias setter with "", which forces the flag true and raises an
				// "Alias" notification, and then the flag is overwritten with the requested value.
				// Example: with Alias "x", setting IsValidAlias = false leaves Alias "" and makes
				// the getter throw, while setting it back to true gives a valid empty Alias.
				if(value != m_IsValidAlias)
				{
					Alias = "";
					m_IsValidAlias = value;
				}
			}
		}


		//===========================
		// Property: Lang
		//===========================
		[AttributeInfoPrimitive("Lang", "", "IsValidLang", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Lang
		{
			get
			{
				if(!m_IsValidLang)
					throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
				return m_Lang;
			}
			set
			{
				CheckAttributeRestriction(2, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidLang = true;
				m_Lang = value;
				NotifyPropertyChanged("Lang");
			}
		}
		public bool IsValidLang
		{
			get {return m_IsValidLang;}
			set
			{
				// Uses the same reset-then-flag sequence as IsValidAlias, with "" as the reset
				// value.
				if(value != m_IsValidLang)
				{
					Lang = "";
					m_IsValidLang = value;
				}
			}
		}


		//===========================
		// Property: Description
		//===========================
		[AttributeInfoPrimitive("Description", "", "IsValidDescription", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Description
		{
			get
			{
				if(!m_IsValidDescription)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return m_Description;
			}
			set
			{
				CheckAttributeRestriction(3, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true;
				m_Description = value;
				NotifyPropertyChanged("Description");
			}
		}
		public bool IsValidDescription
		{
			get {return m_IsValidDescription;}
			set
			{
				// Uses the same reset-then-flag sequence as IsValidAlias, with "" as the reset
				// value.
				if(value != m_IsValidDescription)
				{
					Description = "";
					m_IsValidDescription = value;
				}
			}
		}


		//===========================
		// Property: Key
		//===========================
		[AttributeInfoPrimitive("Key", "", "IsValidKey", (Conversions.ConversionType)(9), null, (WhitespaceUtils.WhitespaceRule)(3), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint Key
		{
			get
			{
				if(!m_IsValidKey)
					throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
				return m_Key;
			}
			set
			{
				// Key is numeric, so no whitespace step is applied before the check.
				CheckAttributeRestriction(4, value);
				m_IsValidKey = true;
				m_Key = value;
				NotifyPropertyChanged("Key");
			}
		}
		public bool IsValidKey
		{
			get {return m_IsValidKey;}
			set
			{
				if(value != m_IsValidKey)
				{
					// Resets through the Key setter with 0, then stores the requested flag.
					// Turning the flag off therefore leaves m_Key at 0.
					Key = 0;
					m_IsValidKey = value;
				}
			}
		}


		//===========================
		// Property: Keywords
		//===========================
		[ElementInfoSeqClsOpt("Keywords", "", (XmlObjectBase.XmlElementType)(0), typeof(KeywordsType))]
		public KeywordsType Keywords
		{
			get
			{
				return m_Keywords;
			}
			set
			{
				// A null value removes the child. Otherwise SetElementName applies the element
				// name "Keywords" to the child before it is stored, and the object itself is kept
				// rather than a copy. The notification fires in both branches.
				if(value == null)
					m_Keywords = null;
				else
				{
					SetElementName(value, "Keywords");
					m_Keywords = value;
				}
				NotifyPropertyChanged("Keywords");
			}
		}


		//===========================
		// Property: Roles
		//===========================
		[ElementInfoSeqClsOpt("Roles", "", (XmlObjectBase.XmlElementType)(0), typeof(RolesType))]
		public RolesType Roles
		{
			get
			{
				return m_Roles;
			}
			set
			{
				if(value == null)
					m_Roles = null;
				else
				{
					// Follows the same null-or-rename pattern as Keywords, using the element name
					// "Roles".
					SetElementName(value, "Roles");
					m_Roles = value;
				}
				NotifyPropertyChanged("Roles");
			}
		}


		//===========================
		// Property: InstructorProperties
		//===========================
		[ElementInfoSeqClsOpt("InstructorProperties", "", (XmlObjectBase.XmlElementType)(0), typeof(InstructorPropertiesType))]
		public InstructorPropertiesType InstructorProperties
		{
			get
			{
				return m_InstructorProperties;
			}
			set
			{
				if(value == null)
					m_InstructorProperties = null;
				else
				{
					// Follows the same null-or-rename pattern as Keywords, using the element name
					// "InstructorProperties".
					SetElementName(value, "InstructorProperties");
					m_InstructorProperties = value;
				}
				NotifyPropertyChanged("InstructorProperties");
			}
		}


		//===========================
		// Property: LogMessage
		//===========================
		[ElementInfoSeqClsOpt("LogMessage", "", (XmlObjectBase.XmlElementType)(0), typeof(TranslatableStringType))]
		public TranslatableStringType LogMessage
		{
			get
			{
				return m_LogMessage;
			}
			set
			{
				if(value == null)
					m_LogMessage = null;
				else
				{
					// Follows the same null-or-rename pattern as Keywords, using the element name
					// "LogMessage".
					SetElementName(value, "LogMessage");
					m_LogMessage = value;
				}
				NotifyPropertyChanged("LogMessage");
			}
		}


		//===========================
		// Property: FilterTag
		//===========================
		[AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string FilterTag
		{
			get
			{
				if(!m_IsValidFilterTag)
					throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
				return m_FilterTag;
			}
			set
			{
				// As with Alias, the check sees the raw value and Preserve runs after it.
				CheckAttributeRestriction(5, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidFilterTag = true;
				m_FilterTag = value;
				NotifyPropertyChanged("FilterTag");
			}
		}
		public bool IsValidFilterTag
		{
			get {return m_IsValidFilterTag;}
			set
			{
				// Uses the same reset-then-flag sequence as IsValidAlias, with "" as the reset
				// value.
				if(value != m_IsValidFilterTag)
				{
					FilterTag = "";
					m_IsValidFilterTag = value;
				}
			}
		}


		//===========================
		// Property: AllowReportWithoutValue
		//===========================
		[AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", (Conversions.ConversionType)(24), null, (WhitespaceUtils.WhitespaceRule)(3), "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public bool AllowReportWithoutValue
		{
			get
			{
				if(!m_IsValidAllowReportWithoutValue)
					throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
				return m_AllowReportWithoutValue;
			}
			set
			{
				// Boolean attributes skip the whitespace step. Assigning a value also turns on the
				// presence flag.
				CheckAttributeRestriction(6, value);
				m_IsValidAllowReportWithoutValue = true;
				m_AllowReportWithoutValue = value;
				NotifyPropertyChanged("AllowReportWithoutValue");
			}
		}
		public bool IsValidAllowReportWithoutValue
		{
			get {return m_IsValidAllowReportWithoutValue;}
			set
			{
				if(value != m_IsValidAllowReportWithoutValue)
				{
					// The reset goes to false parsed from "false". If
					// IsValidAllowReportWithoutValue is then set false, m_AllowReportWithoutValue
					// holds false, but the getter throws instead of returning it.
					AllowReportWithoutValue = Conversions.booleanFromString("false", (WhitespaceUtils.WhitespaceRule)(3));
					m_IsValidAllowReportWithoutValue = value;
				}
			}
		}


		//===========================
		// Property: ShowAsSimple
		//===========================
		[AttributeInfoPrimitive("ShowAsSimple", "", "IsValidShowAsSimple", (Conversions.ConversionType)(24), null, (WhitespaceUtils.WhitespaceRule)(3), "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public bool ShowAsSimple
		{
			get
			{
				if(!m_IsValidShowAsSimple)
					throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
				return m_ShowAsSimple;
			}
			set
			{
				CheckAttributeRestriction(7, value);
				m_IsValidShowAsSimple = true;
				m_ShowAsSimple = value;
				NotifyPropertyChanged("ShowAsSimple");
			}
		}
		public bool IsValidShowAsSimple
		{
			get {return m_IsValidShowAsSimple;}
			set
			{
				if(value != m_IsValidShowAsSimple)
				{
					// Follows the same reset-to-false sequence as IsValidAllowReportWithoutValue.
					ShowAsSimple = Conversions.booleanFromString("false", (WhitespaceUtils.WhitespaceRule)(3));
					m_IsValidShowAsSimple = value;
				}
			}
		}


		//===========================
		// Property: Unit
		//===========================
		[AttributeInfoPrimitive("Unit", "", "IsValidUnit", (Conversions.ConversionType)(23), null, (WhitespaceUtils.WhitespaceRule)(1), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Unit
		{
			get
			{
				if(!m_IsValidUnit)
					throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
				return m_Unit;
			}
			set
			{
				// As with Alias, the check sees the raw value and Preserve runs after it.
				CheckAttributeRestriction(8, value);
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUnit = true;
				m_Unit = value;
				NotifyPropertyChanged("Unit");
			}
		}
		public bool IsValidUnit
		{
			get {return m_IsValidUnit;}
			set
			{
				// Uses the same reset-then-flag sequence as IsValidAlias, with "" as the reset
				// value.
				if(value != m_IsValidUnit)
				{
					Unit = "";
					m_IsValidUnit = value;
				}
			}
		}


		//===========================
		// Property: UnsetEvent
		//===========================
		[ElementInfoSeqClsOpt("UnsetEvent", "", (XmlObjectBase.XmlElementType)(0), typeof(UnsetEventType))]
		public UnsetEventType UnsetEvent
		{
			get
			{
				return m_UnsetEvent;
			}
			set
			{
				// Follows the same null-or-rename pattern as Keywords, using the element name
				// "UnsetEvent".
				if(value == null)
					m_UnsetEvent = null;
				else
				{
					SetElementName(value, "UnsetEvent");
					m_UnsetEvent = value;
				}
				NotifyPropertyChanged("UnsetEvent");
			}
		}


		//===========================
		// Property: PreselectedValue
		//===========================
		[AttributeInfoPrimitive("PreselectedValue", "", "IsValidPreselectedValue", (Conversions.ConversionType)(5), null, (WhitespaceUtils.WhitespaceRule)(3), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public int PreselectedValue
		{
			get
			{
				if(!m_IsValidPreselectedValue)
					throw new LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
				return m_PreselectedValue;
			}
			set
			{
				// The value is stored as given after the restriction check; this setter does not
				// compare it with MinValue, MaxValue or StepSize.
				CheckAttributeRestriction(9, value);
				m_IsValidPreselectedValue = true;
				m_PreselectedValue = value;
				NotifyPropertyChanged("PreselectedValue");
			}
		}
		public bool IsValidPreselectedValue
		{
			get {return m_IsValidPreselectedValue;}
			set
			{
				if(value != m_IsValidPreselectedValue)
				{
					// Resets to 0 through the setter before storing the requested flag.
					PreselectedValue = 0;
					m_IsValidPreselectedValue = value;
				}
			}
		}


		//===========================
		// Property: MaxValue
		//===========================
		[AttributeInfoPrimitive("MaxValue", "", (Conversions.ConversionType)(5), null, (WhitespaceUtils.WhitespaceRule)(3), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public int MaxValue
		{
			get
			{
				return m_MaxValue;
			}
			set
			{
				// Each bound is stored on its own; neither the MaxValue nor the MinValue setter
				// reads the other.
				CheckAttributeRestriction(10, value);
				m_MaxValue = value;
				NotifyPropertyChanged("MaxValue");
			}
		}


		//===========================
		// Property: MinValue
		//===========================
		[AttributeInfoPrimitive("MinValue", "", (Conversions.ConversionType)(5), null, (WhitespaceUtils.WhitespaceRule)(3), null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public int MinValue
		{
			get
			{
				return m_MinValue;
			}
			set
			{
				CheckAttributeRestriction(11, value);
				m_MinValue = value;
				NotifyPropertyChanged("MinValue");
			}
		}


		//===========================
		// Property: StepSize
		//===========================
		[AttributeInfoPrimitive("StepSize", "", "IsValidStepSize", (Conversions.ConversionType)(5), null, (WhitespaceUtils.WhitespaceRule)(3), "1", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public int StepSize
		{
			get
			{
				if(!m_IsValidStepSize)
					throw new LtInvalidStateException("The Property StepSize is not valid. Set StepSizeValid = true");
				return m_StepSize;
			}
			set
			{
				// Assigning a step turns its flag on. Init and the reset both use 1.
				CheckAttributeRestriction(12, value);
				m_IsValidStepSize = true;
				m_StepSize = value;
				NotifyPropertyChanged("StepSize");
			}
		}
		public bool IsValidStepSize
		{
			get {return m_IsValidStepSize;}
			set
			{
				if(value != m_IsValidStepSize)
				{
					// Resets to 1, parsed from "1". Setting the flag false leaves m_StepSize at 1,
					// but the getter then throws.
					StepSize = Conversions.i4FromString("1", (WhitespaceUtils.WhitespaceRule)(3));
					m_IsValidStepSize = value;
				}
			}
		}


		//===========================
		// Property: Explanation
		//===========================
		[ElementInfoSeqClsOpt("Explanation", "", (XmlObjectBase.XmlElementType)(0), typeof(TranslatableStringType))]
		public TranslatableStringType Explanation
		{
			get
			{
				return m_Explanation;
			}
			set
			{
				// Follows the same null-or-rename pattern as Keywords, using the element name
				// "Explanation".
				if(value == null)
					m_Explanation = null;
				else
				{
					SetElementName(value, "Explanation");
					m_Explanation = value;
				}
				NotifyPropertyChanged("Explanation");
			}
		}


		//===========================
		// Namespace Property
		//===========================
		public override string Namespace
		{
			get
			{
				// Returns the same string as TargetNamespace.
				return "http://www.zalrevel.com/Scenario";
			}
		}


		//===========================
		// Get Base Property
		//===========================
		public override XmlObjectBase GetBase()
		{
			// Returns this instance itself rather than a separate wrapper.
			return this;
		}


	} // End of IntEventType
}
