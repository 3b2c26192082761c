/*
 * Represents one string-valued event definition from a scenario XML document as an object whose
 * properties the serialization runtime reads through the metadata attributes on each property.
 * Each optional attribute pairs a value field with a validity flag. Getters throw
 * LtInvalidStateException while the flag is false, setters raise it, and the IsValid properties
 * write the attribute's default before storing the requested flag state. Child elements are
 * nullable references, tagged with their element name when assigned. Init gives both constructors
 * the same starting state, and Clone reproduces it field by field, cloning each child that is
 * present.
 */
using System;
using Zalrevel.ScenarioFile;
using Zalrevel.ScenarioFileLib;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{

	/// <summary>
	/// The XmlObjectInfo metadata binds the class to the StringEventType element in the scenario
	/// namespace, the same URI that TargetNamespace and Namespace return.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "StringEventType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
	public class StringEventType : XmlCommonBase, IValueEventType
	{
		/// <summary>
		/// Id has no validity flag, so it is always readable and starts as an empty string.
		/// </summary>
		protected string m_Id;
		/// <summary>
		/// Each m_IsValid flag records whether the matching optional attribute is present. The
		/// value field beside it keeps whatever was last written even while the flag is false, but
		/// the public getter refuses to return it.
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
		/// Optional child elements need no flag, because null means the element is absent.
		/// </summary>
		protected KeywordsType m_Keywords;
		protected RolesType m_Roles;
		protected InstructorPropertiesType m_InstructorProperties;
		protected TranslatableStringType m_LogMessage;
		protected bool m_IsValidFilterTag;
		protected string m_FilterTag;
		/// <summary>
		/// Unlike the string and number flags, the two boolean flags start true with a false value,
		/// matching the "false" default in their attribute metadata.
		/// </summary>
		protected bool m_IsValidAllowReportWithoutValue;
		protected bool m_AllowReportWithoutValue;
		protected bool m_IsValidShowAsSimple;
		protected bool m_ShowAsSimple;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected UnsetEventType m_UnsetEvent;
		protected bool m_IsValidPreselectedValue;
		protected string m_PreselectedValue;
		protected TranslatableStringType m_Explanation;

		/// <summary>
		/// Uses the type name as the element name. The other constructor lets a parent store this
		/// object under a different element name.
		/// </summary>
		public StringEventType()
		{
			_elementName = "StringEventType";
			Init();
		}

		public StringEventType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Writes fields directly instead of going through the setters, so no restriction check or
		/// change notification runs while an object is being built.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			this.m_Alias = "";
			this.m_IsValidAlias = false;
			this.m_Lang = "";
			this.m_IsValidLang = false;
			this.m_Description = "";
			this.m_IsValidDescription = false;
			this.m_Key = 0;
			this.m_IsValidKey = false;
			this.m_Keywords = null;
			this.m_Roles = null;
			this.m_InstructorProperties = null;
			this.m_LogMessage = null;
			this.m_FilterTag = "";
			this.m_IsValidFilterTag = false;
			// Parsing "false" with the Collapse rule yields false. The flag on the next line is
			// raised so the getter returns false on a fresh object without any assignment.
			this.m_AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidAllowReportWithoutValue = true;
			this.m_ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidShowAsSimple = true;
			this.m_Unit = "";
			this.m_IsValidUnit = false;
			this.m_UnsetEvent = null;
			this.m_PreselectedValue = "";
			this.m_IsValidPreselectedValue = false;
			this.m_Explanation = null;
		}

		/// <summary>
		/// Builds a copy under the same element name. Strings, numbers and flags are copied as they
		/// are, and each non-null child element is copied through its own Clone instead of sharing
		/// the reference. Fields are written directly, so the copy raises no change notifications.
		/// </summary>
		public override object Clone()
		{
			StringEventType clone = new StringEventType(this._elementName);
			clone.m_Id = this.m_Id;
			clone.m_Alias = this.m_Alias;
			clone.m_IsValidAlias = this.m_IsValidAlias;
			clone.m_Lang = this.m_Lang;
			clone.m_IsValidLang = this.m_IsValidLang;
			clone.m_Description = this.m_Description;
			clone.m_IsValidDescription = this.m_IsValidDescription;
			clone.m_Key = this.m_Key;
			clone.m_IsValidKey = this.m_IsValidKey;
			clone.m_Keywords = null;
			if (this.m_Keywords != null)
				clone.m_Keywords = (KeywordsType)(object)((XmlObjectBase)this.m_Keywords).Clone();
			clone.m_Roles = null;
			if (this.m_Roles != null)
				clone.m_Roles = (RolesType)(object)((XmlObjectBase)this.m_Roles).Clone();
			clone.m_InstructorProperties = null;
			if (this.m_InstructorProperties != null)
				clone.m_InstructorProperties = (InstructorPropertiesType)(object)((XmlObjectBase)this.m_InstructorProperties).Clone();
			clone.m_LogMessage = null;
			if (this.m_LogMessage != null)
				clone.m_LogMessage = (TranslatableStringType)(object)((XmlObjectBase)this.m_LogMessage).Clone();
			clone.m_FilterTag = this.m_FilterTag;
			clone.m_IsValidFilterTag = this.m_IsValidFilterTag;
			clone.m_AllowReportWithoutValue = this.m_AllowReportWithoutValue;
			clone.m_IsValidAllowReportWithoutValue = this.m_IsValidAllowReportWithoutValue;
			clone.m_ShowAsSimple = this.m_ShowAsSimple;
			clone.m_IsValidShowAsSimple = this.m_IsValidShowAsSimple;
			clone.m_Unit = this.m_Unit;
			clone.m_IsValidUnit = this.m_IsValidUnit;
			clone.m_UnsetEvent = null;
			if (this.m_UnsetEvent != null)
				clone.m_UnsetEvent = (UnsetEventType)(object)((XmlObjectBase)this.m_UnsetEvent).Clone();
			clone.m_PreselectedValue = this.m_PreselectedValue;
			clone.m_IsValidPreselectedValue = this.m_IsValidPreselectedValue;
			clone.m_Explanation = null;
			if (this.m_Explanation != null)
				clone.m_Explanation = (TranslatableStringType)(object)((XmlObjectBase)this.m_Explanation).Clone();
			return clone;
		}

		/// <summary>
		/// Returns the same URI as Namespace and the class-level XmlObjectInfo metadata.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// Id is required. Its setter normalises the value with Preserve, checks restriction index
		/// 0 and notifies, with no flag to raise.
		/// </summary>
		[AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string Id
		{
			get
			{
				return this.m_Id;
			}
			set
			{
				value = WhitespaceUtils.Preserve(value);
				// The index is the attribute's position among this class's attributes in
				// declaration order: Id 0, Alias 1, up to PreselectedValue 9.
				base.CheckAttributeRestriction(0, value);
				this.m_Id = value;
				this.NotifyPropertyChanged("Id");
			}
		}

		[AttributeInfoPrimitive("Alias", "", "IsValidAlias", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string Alias
		{
			get
			{
				// Reading an absent attribute throws instead of returning an empty string, so
				// callers test IsValidAlias before reading.
				if (this.m_IsValidAlias == false)
					throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
				return this.m_Alias;
			}
			set
			{
				// Assigning any value, even an empty string, marks Alias as present.
				base.CheckAttributeRestriction(1, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidAlias = true;
				this.m_Alias = value;
				this.NotifyPropertyChanged("Alias");
			}
		}

		/// <summary>
		/// A change of state goes through the Alias setter, which stores an empty string, raises
		/// the flag and notifies; the flag is then set to the requested state. Assigning the
		/// current state does nothing. Example: with Alias "a" present, IsValidAlias = false leaves
		/// m_Alias as "" and the getter throws from then on.
		/// </summary>
		public bool IsValidAlias
		{
			get
			{
				return this.m_IsValidAlias;
			}
			set
			{
				if (value != this.m_IsValidAlias)
				{
					this.Alias = "";
					this.m_IsValidAlias = value;
				}
			}
		}

		/// <summary>
		/// Lang, Description, FilterTag, Unit and PreselectedValue follow the same present/absent
		/// pattern as Alias, at restriction indices 2, 3, 5, 8 and 9.
		/// </summary>
		[AttributeInfoPrimitive("Lang", "", "IsValidLang", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string Lang
		{
			get
			{
				if (this.m_IsValidLang == false)
					throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
				return this.m_Lang;
			}
			set
			{
				base.CheckAttributeRestriction(2, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidLang = true;
				this.m_Lang = value;
				this.NotifyPropertyChanged("Lang");
			}
		}

		public bool IsValidLang
		{
			get
			{
				return this.m_IsValidLang;
			}
			set
			{
				if (value != this.m_IsValidLang)
				{
					this.Lang = "";
					this.m_IsValidLang = value;
				}
			}
		}

		[AttributeInfoPrimitive("Description", "", "IsValidDescription", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string Description
		{
			get
			{
				if (this.m_IsValidDescription == false)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
				return this.m_Description;
			}
			set
			{
				base.CheckAttributeRestriction(3, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidDescription = true;
				this.m_Description = value;
				this.NotifyPropertyChanged("Description");
			}
		}

		public bool IsValidDescription
		{
			get
			{
				return this.m_IsValidDescription;
			}
			set
			{
				if (value != this.m_IsValidDescription)
				{
					this.Description = "";
					this.m_IsValidDescription = value;
				}
			}
		}

		/// <summary>
		/// Key is an unsigned number read with the Collapse whitespace rule. It has no Preserve
		/// step because the value is already numeric.
		/// </summary>
		[AttributeInfoPrimitive("Key", "", "IsValidKey", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public uint Key
		{
			get
			{
				if (this.m_IsValidKey == false)
					throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
				return this.m_Key;
			}
			set
			{
				base.CheckAttributeRestriction(4, value);
				this.m_IsValidKey = true;
				this.m_Key = value;
				this.NotifyPropertyChanged("Key");
			}
		}

		public bool IsValidKey
		{
			get
			{
				return this.m_IsValidKey;
			}
			set
			{
				if (value != this.m_IsValidKey)
				{
					// Toggling the flag writes 0 first, so a Key made valid this way reads as 0
					// until a real value is assigned.
					this.Key = 0;
					this.m_IsValidKey = value;
				}
			}
		}

		/// <summary>
		/// Assigning null removes the element. A non-null child is passed to SetElementName with
		/// "Keywords" before it is stored, and both paths notify.
		/// </summary>
		[ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.Element, typeof(KeywordsType))]

		public KeywordsType Keywords
		{
			get
			{
				return this.m_Keywords;
			}
			set
			{
				if (value == null)
					this.m_Keywords = null;
				else
				{
					base.SetElementName(value, "Keywords");
					this.m_Keywords = value;
				}
				this.NotifyPropertyChanged("Keywords");
			}
		}

		[ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.Element, typeof(RolesType))]

		public RolesType Roles
		{
			get
			{
				return this.m_Roles;
			}
			set
			{
				if (value == null)
					this.m_Roles = null;
				else
				{
					base.SetElementName(value, "Roles");
					this.m_Roles = value;
				}
				this.NotifyPropertyChanged("Roles");
			}
		}

		[ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType))]

		public InstructorPropertiesType InstructorProperties
		{
			get
			{
				return this.m_InstructorProperties;
			}
			set
			{
				if (value == null)
					this.m_InstructorProperties = null;
				else
				{
					base.SetElementName(value, "InstructorProperties");
					this.m_InstructorProperties = value;
				}
				this.NotifyPropertyChanged("InstructorProperties");
			}
		}

		/// <summary>
		/// LogMessage and Explanation hold the same type; only the element name each setter passes
		/// to SetElementName differs.
		/// </summary>
		[ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]

		public TranslatableStringType LogMessage
		{
			get
			{
				return this.m_LogMessage;
			}
			set
			{
				if (value == null)
					this.m_LogMessage = null;
				else
				{
					base.SetElementName(value, "LogMessage");
					this.m_LogMessage = value;
				}
				this.NotifyPropertyChanged("LogMessage");
			}
		}

		[AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string FilterTag
		{
			get
			{
				if (this.m_IsValidFilterTag == false)
					throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
				return this.m_FilterTag;
			}
			set
			{
				base.CheckAttributeRestriction(5, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidFilterTag = true;
				this.m_FilterTag = value;
				this.NotifyPropertyChanged("FilterTag");
			}
		}

		public bool IsValidFilterTag
		{
			get
			{
				return this.m_IsValidFilterTag;
			}
			set
			{
				if (value != this.m_IsValidFilterTag)
				{
					this.FilterTag = "";
					this.m_IsValidFilterTag = value;
				}
			}
		}

		/// <summary>
		/// Starts present with the value false, so a new object reads false here without any
		/// assignment.
		/// </summary>
		[AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public bool AllowReportWithoutValue
		{
			get
			{
				if (this.m_IsValidAllowReportWithoutValue == false)
					throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
				return this.m_AllowReportWithoutValue;
			}
			set
			{
				base.CheckAttributeRestriction(6, value);
				this.m_IsValidAllowReportWithoutValue = true;
				this.m_AllowReportWithoutValue = value;
				this.NotifyPropertyChanged("AllowReportWithoutValue");
			}
		}

		public bool IsValidAllowReportWithoutValue
		{
			get
			{
				return this.m_IsValidAllowReportWithoutValue;
			}
			set
			{
				if (value != this.m_IsValidAllowReportWithoutValue)
				{
					// Writing false through the setter also raises the flag, which the next line
					// then replaces with the requested state. For example,
					// IsValidAllowReportWithoutValue = true on an absent attribute gives a present
					// false.
					this.AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidAllowReportWithoutValue = value;
				}
			}
		}

		[AttributeInfoPrimitive("ShowAsSimple", "", "IsValidShowAsSimple", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public bool ShowAsSimple
		{
			get
			{
				if (this.m_IsValidShowAsSimple == false)
					throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
				return this.m_ShowAsSimple;
			}
			set
			{
				base.CheckAttributeRestriction(7, value);
				this.m_IsValidShowAsSimple = true;
				this.m_ShowAsSimple = value;
				this.NotifyPropertyChanged("ShowAsSimple");
			}
		}

		public bool IsValidShowAsSimple
		{
			get
			{
				return this.m_IsValidShowAsSimple;
			}
			set
			{
				if (value != this.m_IsValidShowAsSimple)
				{
					// Same reset as AllowReportWithoutValue: a flag change writes false, then
					// applies the requested state.
					this.ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidShowAsSimple = value;
				}
			}
		}

		[AttributeInfoPrimitive("Unit", "", "IsValidUnit", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string Unit
		{
			get
			{
				if (this.m_IsValidUnit == false)
					throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
				return this.m_Unit;
			}
			set
			{
				base.CheckAttributeRestriction(8, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidUnit = true;
				this.m_Unit = value;
				this.NotifyPropertyChanged("Unit");
			}
		}

		public bool IsValidUnit
		{
			get
			{
				return this.m_IsValidUnit;
			}
			set
			{
				if (value != this.m_IsValidUnit)
				{
					this.Unit = "";
					this.m_IsValidUnit = value;
				}
			}
		}

		/// <summary>
		/// UnsetEvent has no flag; null means the child element is absent.
		/// </summary>
		[ElementInfoSeqClsOpt("UnsetEvent", "", XmlObjectBase.XmlElementType.Element, typeof(UnsetEventType))]

		public UnsetEventType UnsetEvent
		{
			get
			{
				return this.m_UnsetEvent;
			}
			set
			{
				if (value == null)
					this.m_UnsetEvent = null;
				else
				{
					base.SetElementName(value, "UnsetEvent");
					this.m_UnsetEvent = value;
				}
				this.NotifyPropertyChanged("UnsetEvent");
			}
		}

		[AttributeInfoPrimitive("PreselectedValue", "", "IsValidPreselectedValue", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string PreselectedValue
		{
			get
			{
				if (this.m_IsValidPreselectedValue == false)
					throw new LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
				return this.m_PreselectedValue;
			}
			set
			{
				base.CheckAttributeRestriction(9, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidPreselectedValue = true;
				this.m_PreselectedValue = value;
				this.NotifyPropertyChanged("PreselectedValue");
			}
		}

		public bool IsValidPreselectedValue
		{
			get
			{
				return this.m_IsValidPreselectedValue;
			}
			set
			{
				if (value != this.m_IsValidPreselectedValue)
				{
					this.PreselectedValue = "";
					this.m_IsValidPreselectedValue = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("Explanation", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]

		public TranslatableStringType Explanation
		{
			get
			{
				return this.m_Explanation;
			}
			set
			{
				if (value == null)
					this.m_Explanation = null;
				else
				{
					base.SetElementName(value, "Explanation");
					this.m_Explanation = value;
				}
				this.NotifyPropertyChanged("Explanation");
			}
		}



		/// <summary>
		/// Public counterpart of TargetNamespace, returning the same scenario URI.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// The object is itself an XmlObjectBase, so this instance is returned unchanged.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
