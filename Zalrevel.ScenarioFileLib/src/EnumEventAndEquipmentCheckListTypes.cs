/*
 * Holds in-memory objects for three XML types of a scenario file: an event whose value comes from
 * a list of enumerated values, one enumerated value, and an equipment checklist of translatable
 * strings. Both constructors of each class call Init, which sets the schema defaults. Each Clone
 * starts from a freshly initialised instance, copies every field and clones child objects.
 * Optional attributes pair a value with an IsValid flag: assigning the value raises the flag,
 * reading while the flag is down throws, and lowering the flag resets the value first. Repeated
 * children live in getter-only XmlObjectCollection properties that callers fill.
 */
using System.Xml.XPath;
using System.Security.Cryptography;
using LiquidTechnologies.Runtime.Net40;
using static LiquidTechnologies.Runtime.Net40.Conversions;
using static LiquidTechnologies.Runtime.Net40.WhitespaceUtils;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib {
	// ============================================================
	// XmlObjects derived from schemas
	//
	// Liquid XML Code Generator 3.2.0.6
	// See http://www.liquid-technologies.com
	// ============================================================
	/// <summary>
	/// Class representing the built in XML type "EnumEventType"
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "EnumEventType", "http://www.zalrevel.com/Scenario", true, true, ConversionType.None, null, false)]		
	public class EnumEventType :
			XmlCommonBase, IValueEventType, IViewItemType
	{
		#region Private fields

		/// <summary>
		/// Id is the only attribute here with no validity flag. Init sets it to an empty string,
		/// and its getter never throws.
		/// </summary>
		protected string m_Id;
		/// <summary>
		/// Each m_IsValidX flag records whether the matching optional attribute is present. While
		/// the flag is false, the public getter throws LtInvalidStateException instead of returning
		/// the field.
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
		/// Child element fields hold references to optional nested objects, and null means the
		/// element is absent. The property setters store the passed object itself, not a copy of
		/// it.
		/// </summary>
		protected KeywordsType m_Keywords;
		protected RolesType m_Roles;
		protected InstructorPropertiesType m_InstructorProperties;
		protected TranslatableStringType m_LogMessage;
		protected bool m_IsValidFilterTag;
		protected string m_FilterTag;
		protected bool m_IsValidAllowReportWithoutValue;
		protected bool m_AllowReportWithoutValue;
		protected bool m_IsValidShowAsSimple;
		protected bool m_ShowAsSimple;
		protected bool m_IsValidUnit;
		protected string m_Unit;
		protected UnsetEventType m_UnsetEvent;
		protected bool m_IsValidAllowMultiple;
		protected bool m_AllowMultiple;
		/// <summary>
		/// Holds the repeated EnumValue children. The field is created once in Init and never
		/// replaced, so callers add and remove items through the collection itself.
		/// </summary>
		protected XmlObjectCollection<EnumValueType> m_EnumValueCol;
		protected TranslatableStringType m_Explanation;

		#endregion
		/// <summary>
		/// XmlReadWrite ctor.
		/// </summary>
		public EnumEventType() : base() 
		{
			_elementName = "EnumEventType";
			Init();
		}

		/// <summary>
		/// XmlReadWrite ctor, nested class will construct with a new name.
		/// </summary>
		public EnumEventType(string elementName) 
		{
			_elementName = elementName;
			Init();
		}

		/// <summary>
		/// Resets every field to its default. String attributes start empty with their flag false,
		/// so reading Alias straight after construction throws. The three boolean attributes start
		/// at false with their flag true, so reading AllowMultiple returns false without throwing.
		/// Child objects start null and the EnumValue collection starts empty.
		/// </summary>
		protected override void Init() 
		{
			Registration.iRegistrationIndicator = 0;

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
			// booleanFromString parses the default text "false" with collapsed whitespace. The
			// IsValid setters make the same call to restore this default.
			m_AllowReportWithoutValue = booleanFromString("false", WhitespaceRule.Collapse);
						m_IsValidAllowReportWithoutValue = true;
			m_ShowAsSimple = booleanFromString("false", WhitespaceRule.Collapse);
						m_IsValidShowAsSimple = true;
			m_Unit = "";
			m_IsValidUnit = false;
			m_UnsetEvent = null;
			m_AllowMultiple = booleanFromString("false", WhitespaceRule.Collapse);
						m_IsValidAllowMultiple = true;
			// The collection is given the child element name "EnumValue", an empty namespace and
			// the numeric arguments 1 and -1. EquipmentNeeded below passes 0 in place of the 1.
			m_EnumValueCol = new XmlObjectCollection<EnumValueType>("EnumValue", "", 1, -1,false);
			m_Explanation = null;
		}

		/// <summary>
		/// Create a deep copy of this object
		/// </summary>
		public override object Clone() 
		{
			// Building the clone with the same element name runs Init on it, so every field starts
			// at its default before the copies below overwrite it. The clone's collection is
			// therefore empty and receives only the cloned items added in the loop.
			EnumEventType clone = new EnumEventType(this._elementName);

			// Strings and value types are assigned directly. Strings are immutable, so a later
			// assignment on either object cannot change the other.
			clone.m_Id = this.m_Id;
			clone.m_Alias = this.m_Alias;
			clone.m_IsValidAlias = this.m_IsValidAlias;
			clone.m_Lang = this.m_Lang;
			clone.m_IsValidLang = this.m_IsValidLang;
			clone.m_Description = this.m_Description;
			clone.m_IsValidDescription = this.m_IsValidDescription;
			clone.m_Key = this.m_Key;
			clone.m_IsValidKey = this.m_IsValidKey;
			// Each optional child is cloned through its own Clone, and a null child stays null.
			// Editing a nested object on the clone leaves the source untouched.
			clone.m_Keywords = (null == m_Keywords) ? null : (KeywordsType)m_Keywords.Clone();
			clone.m_Roles = (null == m_Roles) ? null : (RolesType)m_Roles.Clone();
			clone.m_InstructorProperties = (null == m_InstructorProperties) ? null : (InstructorPropertiesType)m_InstructorProperties.Clone();
			clone.m_LogMessage = (null == m_LogMessage) ? null : (TranslatableStringType)m_LogMessage.Clone();
			clone.m_FilterTag = this.m_FilterTag;
			clone.m_IsValidFilterTag = this.m_IsValidFilterTag;
			clone.m_AllowReportWithoutValue = this.m_AllowReportWithoutValue;
			clone.m_IsValidAllowReportWithoutValue = this.m_IsValidAllowReportWithoutValue;
			clone.m_ShowAsSimple = this.m_ShowAsSimple;
			clone.m_IsValidShowAsSimple = this.m_IsValidShowAsSimple;
			clone.m_Unit = this.m_Unit;
			clone.m_IsValidUnit = this.m_IsValidUnit;
			clone.m_UnsetEvent = (null == m_UnsetEvent) ? null : (UnsetEventType)m_UnsetEvent.Clone();
			clone.m_AllowMultiple = this.m_AllowMultiple;
			clone.m_IsValidAllowMultiple = this.m_IsValidAllowMultiple;
			// Items are cloned one by one. For example, a source with two EnumValue items yields a
			// clone whose collection holds two new EnumValueType objects with the same text and
			// flags.
			foreach (EnumValueType item in m_EnumValueCol)
				clone.m_EnumValueCol.Add((EnumValueType)item.Clone());
			clone.m_Explanation = (null == m_Explanation) ? null : (TranslatableStringType)m_Explanation.Clone();
			return clone;
		}
		#region Class data binding methods
		/// <summary>
		/// TargetNamespace and Namespace return the same namespace string, so the protected binding
		/// value and the public one agree.
		/// </summary>
		protected override string TargetNamespace {
			get { return"http://www.zalrevel.com/Scenario"; } 
		} 
		[AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string Id {
			get {  
				return m_Id;
			}
			// The setter applies WhitespaceUtils.Preserve before calling CheckAttributeRestriction
			// with index 0. The optional attributes below run the check on the raw value first. An
			// "Id" notification fires on every assignment, even when the value is unchanged.
			set {
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(0,value);  
				m_Id = value; 
				NotifyPropertyChanged("Id"); 
			}
		}

		[AttributeInfoPrimitive("Alias", "", "IsValidAlias", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string Alias {
			get {   
				if (!m_IsValidAlias)
					throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true"); 
				return m_Alias;
			}
			set {
				// Restriction indices follow declaration order: Id 0, Alias 1, Lang 2, Description
				// 3, Key 4, FilterTag 5, AllowReportWithoutValue 6, ShowAsSimple 7, Unit 8 and
				// AllowMultiple 9.
				CheckAttributeRestriction(1,value);  
				value = WhitespaceUtils.Preserve(value);
				// Assigning any value, including an empty string, marks the attribute present.
				// Alias = "" therefore differs from leaving the attribute absent.
				m_IsValidAlias = true; 
				m_Alias = value; 
				NotifyPropertyChanged("Alias"); 
			}
		}
		public bool IsValidAlias {
			get {  return m_IsValidAlias; } 
			set { 
				// Only a change of state does anything. Lowering the flag first assigns "" through
				// the Alias setter, which raises the flag and sends an "Alias" notification, and
				// then stores false. For example, Alias "x" becomes "" and reading it then throws.
				// Raising the flag likewise leaves Alias as "" but readable. No notification is
				// sent for IsValidAlias itself.
				if (value != m_IsValidAlias)
				{ 
					Alias = "";
					m_IsValidAlias = value;
				}
			}
		}
		[AttributeInfoPrimitive("Lang", "", "IsValidLang", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string Lang {
			get {   
				if (!m_IsValidLang)
					throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true"); 
				return m_Lang;
			}
			set {
				CheckAttributeRestriction(2,value);  
				value = WhitespaceUtils.Preserve(value);
				m_IsValidLang = true; 
				m_Lang = value; 
				NotifyPropertyChanged("Lang"); 
			}
		}
		public bool IsValidLang {
			get {  return m_IsValidLang; } 
			set { 
				// Follows the same pattern as IsValidAlias: Lang is reset to "" through its
				// setter, and then the flag takes the requested state.
				if (value != m_IsValidLang)
				{ 
					Lang = "";
					m_IsValidLang = value;
				}
			}
		}
		[AttributeInfoPrimitive("Description", "", "IsValidDescription", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string Description {
			get {   
				if (!m_IsValidDescription)
					throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true"); 
				return m_Description;
			}
			set {
				CheckAttributeRestriction(3,value);  
				value = WhitespaceUtils.Preserve(value);
				m_IsValidDescription = true; 
				m_Description = value; 
				NotifyPropertyChanged("Description"); 
			}
		}
		public bool IsValidDescription {
			get {  return m_IsValidDescription; } 
			set { 
				// Follows the same reset pattern, so toggling the flag in either direction always
				// leaves Description empty.
				if (value != m_IsValidDescription)
				{ 
					Description = "";
					m_IsValidDescription = value;
				}
			}
		}
		[AttributeInfoPrimitive("Key", "", "IsValidKey", ConversionType.UInt, null, WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																	
		public uint Key {
			get {   
				if (!m_IsValidKey)
					throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true"); 
				return m_Key;
			}
			set {
				// Key is a uint and has no whitespace step. Lowering IsValidKey stores 0 through
				// this setter before clearing the flag.
				CheckAttributeRestriction(4,value);  
				m_IsValidKey = true; 
				m_Key = value; 
				NotifyPropertyChanged("Key"); 
			}
		}
		public bool IsValidKey {
			get {  return m_IsValidKey; } 
			set { 
				if (value != m_IsValidKey)
				{ 
					Key = 0;
					m_IsValidKey = value;
				}
			}
		}
		[ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.Element,typeof(KeywordsType))]				
		public KeywordsType Keywords { 
			get { return m_Keywords; } 
			set {
				if (null == value)
					m_Keywords = null;
				else 
				{
					// The passed object is stored by reference after SetElementName is applied
					// with the name "Keywords". Assigning null drops the child, and in either case
					// a "Keywords" notification fires.
					SetElementName(value, "Keywords");
					m_Keywords = value; 
				}
				NotifyPropertyChanged("Keywords"); 
			} 
		} 
		[ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.Element,typeof(RolesType))]				
		public RolesType Roles { 
			get { return m_Roles; } 
			set {
				if (null == value)
					m_Roles = null;
				else 
				{
					SetElementName(value, "Roles");
					m_Roles = value; 
				}
				NotifyPropertyChanged("Roles"); 
			} 
		} 
		[ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.Element,typeof(InstructorPropertiesType))]				
		public InstructorPropertiesType InstructorProperties { 
			get { return m_InstructorProperties; } 
			set {
				if (null == value)
					m_InstructorProperties = null;
				else 
				{
					SetElementName(value, "InstructorProperties");
					m_InstructorProperties = value; 
				}
				NotifyPropertyChanged("InstructorProperties"); 
			} 
		} 
		[ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.Element,typeof(TranslatableStringType))]				
		public TranslatableStringType LogMessage { 
			get { return m_LogMessage; } 
			set {
				if (null == value)
					m_LogMessage = null;
				else 
				{
					SetElementName(value, "LogMessage");
					m_LogMessage = value; 
				}
				NotifyPropertyChanged("LogMessage"); 
			} 
		} 
		[AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string FilterTag {
			get {   
				if (!m_IsValidFilterTag)
					throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true"); 
				return m_FilterTag;
			}
			set {
				CheckAttributeRestriction(5,value);  
				value = WhitespaceUtils.Preserve(value);
				m_IsValidFilterTag = true; 
				m_FilterTag = value; 
				NotifyPropertyChanged("FilterTag"); 
			}
		}
		public bool IsValidFilterTag {
			get {  return m_IsValidFilterTag; } 
			set { 
				if (value != m_IsValidFilterTag)
				{ 
					FilterTag = "";
					m_IsValidFilterTag = value;
				}
			}
		}
		[AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", ConversionType.Boolean, null, WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																											
		public bool AllowReportWithoutValue {
			get {   
				// Init raises this flag, so the getter returns false on a fresh object. It throws
				// only after IsValidAllowReportWithoutValue has been set to false.
				if (!m_IsValidAllowReportWithoutValue)
					throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true"); 
				return m_AllowReportWithoutValue;
			}
			set {
				CheckAttributeRestriction(6,value);  
				m_IsValidAllowReportWithoutValue = true; 
				m_AllowReportWithoutValue = value; 
				NotifyPropertyChanged("AllowReportWithoutValue"); 
			}
		}
		public bool IsValidAllowReportWithoutValue {
			get {  return m_IsValidAllowReportWithoutValue; } 
			set { 
				if (value != m_IsValidAllowReportWithoutValue)
				{ 
					// The default is restored through the property setter, which raises the flag,
					// so the flag is then set to the requested value. For example, lowering it
					// leaves the stored value false and the getter throwing; raising it again
					// gives false and readable.
					AllowReportWithoutValue = booleanFromString("false", WhitespaceRule.Collapse);
					m_IsValidAllowReportWithoutValue = value;
				}
			}
		}
		[AttributeInfoPrimitive("ShowAsSimple", "", "IsValidShowAsSimple", ConversionType.Boolean, null, WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																											
		public bool ShowAsSimple {
			get {   
				if (!m_IsValidShowAsSimple)
					throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true"); 
				return m_ShowAsSimple;
			}
			set {
				CheckAttributeRestriction(7,value);  
				m_IsValidShowAsSimple = true; 
				m_ShowAsSimple = value; 
				NotifyPropertyChanged("ShowAsSimple"); 
			}
		}
		public bool IsValidShowAsSimple {
			get {  return m_IsValidShowAsSimple; } 
			set { 
				if (value != m_IsValidShowAsSimple)
				{ 
					// ShowAsSimple resets to false in the same way as AllowReportWithoutValue.
					ShowAsSimple = booleanFromString("false", WhitespaceRule.Collapse);
					m_IsValidShowAsSimple = value;
				}
			}
		}
		[AttributeInfoPrimitive("Unit", "", "IsValidUnit", ConversionType.String, null, WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]			
		public string Unit {
			get {   
				if (!m_IsValidUnit)
					throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true"); 
				return m_Unit;
			}
			set {
				CheckAttributeRestriction(8,value);  
				value = WhitespaceUtils.Preserve(value);
				m_IsValidUnit = true; 
				m_Unit = value; 
				NotifyPropertyChanged("Unit"); 
			}
		}
		public bool IsValidUnit {
			get {  return m_IsValidUnit; } 
			set { 
				if (value != m_IsValidUnit)
				{ 
					Unit = "";
					m_IsValidUnit = value;
				}
			}
		}
		[ElementInfoSeqClsOpt("UnsetEvent", "", XmlObjectBase.XmlElementType.Element,typeof(UnsetEventType))]				
		public UnsetEventType UnsetEvent { 
			get { return m_UnsetEvent; } 
			set {
				if (null == value)
					m_UnsetEvent = null;
				else 
				{
					// Like the other child elements, UnsetEvent keeps the caller's object and only
					// changes its element name.
					SetElementName(value, "UnsetEvent");
					m_UnsetEvent = value; 
				}
				NotifyPropertyChanged("UnsetEvent"); 
			} 
		} 
		[AttributeInfoPrimitive("AllowMultiple", "", "IsValidAllowMultiple", ConversionType.Boolean, null, WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																											
		public bool AllowMultiple {
			get {   
				if (!m_IsValidAllowMultiple)
					throw new LtInvalidStateException("The Property AllowMultiple is not valid. Set AllowMultipleValid = true"); 
				return m_AllowMultiple;
			}
			set {
				CheckAttributeRestriction(9,value);  
				m_IsValidAllowMultiple = true; 
				m_AllowMultiple = value; 
				NotifyPropertyChanged("AllowMultiple"); 
			}
		}
		public bool IsValidAllowMultiple {
			get {  return m_IsValidAllowMultiple; } 
			set { 
				if (value != m_IsValidAllowMultiple)
				{ 
					// AllowMultiple follows the same reset to false as the other boolean
					// attributes of this class.
					AllowMultiple = booleanFromString("false", WhitespaceRule.Collapse);
					m_IsValidAllowMultiple = value;
				}
			}
		}
		[ElementInfoSeqClsCol("EnumValue", "", XmlObjectBase.XmlElementType.Element)]		
		public XmlObjectCollection<EnumValueType> EnumValueCol { 
			// There is no setter, so the collection instance created in Init lasts for the
			// object's lifetime. Clone relies on this by adding into the clone's own instance.
			get { return m_EnumValueCol; } 
		} 
		[ElementInfoSeqClsOpt("Explanation", "", XmlObjectBase.XmlElementType.Element,typeof(TranslatableStringType))]				
		public TranslatableStringType Explanation { 
			get { return m_Explanation; } 
			set {
				if (null == value)
					m_Explanation = null;
				else 
				{
					SetElementName(value, "Explanation");
					m_Explanation = value; 
				}
				NotifyPropertyChanged("Explanation"); 
			} 
		} 
		#endregion

		/// <summary>
		/// Gets the target namespace for this xml object
		/// </summary>
		public override string Namespace { 
			get { return "http://www.zalrevel.com/Scenario"; } 
		} 
		/// <summary>
		/// Gets the base class which contains all the attribute and serialization specific methods
		/// </summary>
		/// <returns>The XmlObject</returns>
		public override XmlObjectBase GetBase()
		{
			// The object serves as its own base, so no separate wrapper object is created or kept.
			return this;
		}

	}

	/// <summary>
	/// Class representing the built in XML type "EnumValueType"
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "EnumValueType", "http://www.zalrevel.com/Scenario", true, false, ConversionType.String, null, false)]		
	public class EnumValueType :
			XmlCommonBase
	{
		#region Private fields

		/// <summary>
		/// Both view flags are optional attributes with defaults. Init raises their validity flags,
		/// so on a fresh object they read as true and false respectively.
		/// </summary>
		protected bool m_IsValidIncludeInView;
		protected bool m_IncludeInView;
		protected bool m_IsValidPreselectInView;
		protected bool m_PreselectInView;

		/// <summary>
		/// Holds the element's own string value. It has no validity flag, starts as an empty string
		/// and can always be read.
		/// </summary>
		protected string _primitiveValue;
		#endregion
		/// <summary>
		/// XmlReadWrite ctor.
		/// </summary>
		public EnumValueType() : base() 
		{
			_elementName = "EnumValueType";
			Init();
		}

		/// <summary>
		/// XmlReadWrite ctor, nested class will construct with a new name.
		/// </summary>
		public EnumValueType(string elementName) 
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init() 
		{
			Registration.iRegistrationIndicator = 0;

			// IncludeInView defaults to true, unlike every other boolean attribute in this file,
			// so resetting its flag restores true rather than false.
			m_IncludeInView = booleanFromString("true", WhitespaceRule.Collapse);
						m_IsValidIncludeInView = true;
			m_PreselectInView = booleanFromString("false", WhitespaceRule.Collapse);
						m_IsValidPreselectInView = true;

			_primitiveValue = "";
		}

		/// <summary>
		/// Create a deep copy of this object
		/// </summary>
		public override object Clone() 
		{
			// As in EnumEventType.Clone, Init runs on the new object first. Every field here is a
			// value type or a string, so direct assignment gives an independent copy.
			EnumValueType clone = new EnumValueType(this._elementName);

			clone.m_IncludeInView = this.m_IncludeInView;
			clone.m_IsValidIncludeInView = this.m_IsValidIncludeInView;
			clone.m_PreselectInView = this.m_PreselectInView;
			clone.m_IsValidPreselectInView = this.m_IsValidPreselectInView;
			clone._primitiveValue = this._primitiveValue;
			return clone;
		}
		#region Class data binding methods
		protected override string TargetNamespace {
			get { return"http://www.zalrevel.com/Scenario"; } 
		} 
		[AttributeInfoPrimitive("IncludeInView", "", "IsValidIncludeInView", ConversionType.Boolean, null, WhitespaceRule.Collapse, "true", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																											
		public bool IncludeInView {
			get {   
				if (!m_IsValidIncludeInView)
					throw new LtInvalidStateException("The Property IncludeInView is not valid. Set IncludeInViewValid = true"); 
				return m_IncludeInView;
			}
			set {
				// Restriction indices restart at 0 in this class: IncludeInView uses 0 and
				// PreselectInView uses 1.
				CheckAttributeRestriction(0,value);  
				m_IsValidIncludeInView = true; 
				m_IncludeInView = value; 
				NotifyPropertyChanged("IncludeInView"); 
			}
		}
		public bool IsValidIncludeInView {
			get {  return m_IsValidIncludeInView; } 
			set { 
				if (value != m_IsValidIncludeInView)
				{ 
					// Lowering IsValidIncludeInView stores true through the setter and then clears
					// the flag. Raising the flag again later therefore reads true.
					IncludeInView = booleanFromString("true", WhitespaceRule.Collapse);
					m_IsValidIncludeInView = value;
				}
			}
		}
		[AttributeInfoPrimitive("PreselectInView", "", "IsValidPreselectInView", ConversionType.Boolean, null, WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]																											
		public bool PreselectInView {
			get {   
				if (!m_IsValidPreselectInView)
					throw new LtInvalidStateException("The Property PreselectInView is not valid. Set PreselectInViewValid = true"); 
				return m_PreselectInView;
			}
			set {
				CheckAttributeRestriction(1,value);  
				m_IsValidPreselectInView = true; 
				m_PreselectInView = value; 
				NotifyPropertyChanged("PreselectInView"); 
			}
		}
		public bool IsValidPreselectInView {
			get {  return m_IsValidPreselectInView; } 
			set { 
				if (value != m_IsValidPreselectInView)
				{ 
					// PreselectInView resets to false, matching its Init default.
					PreselectInView = booleanFromString("false", WhitespaceRule.Collapse);
					m_IsValidPreselectInView = value;
				}
			}
		}
		public string PrimitiveValue {
			get { return _primitiveValue; }
			set { 
				// Only WhitespaceUtils.Preserve is applied. Unlike the attributes there is no
				// CheckAttributeRestriction call, and a notification fires on every assignment.
				_primitiveValue = WhitespaceUtils.Preserve(value);
				NotifyPropertyChanged("PrimitiveValue"); 
			}
		}

		#endregion

		/// <summary>
		/// Gets the target namespace for this xml object
		/// </summary>
		public override string Namespace { 
			get { return "http://www.zalrevel.com/Scenario"; } 
		} 
		/// <summary>
		/// Gets the base class which contains all the attribute and serialization specific methods
		/// </summary>
		/// <returns>The XmlObject</returns>
		public override XmlObjectBase GetBase()
		{
			return this;
		}

	}
	/// <summary>
	/// Class representing the built in XML type "EquipmentCheckListType"
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element, "EquipmentCheckListType", "http://www.zalrevel.com/Scenario", true, false, ConversionType.None, null, false)]		
	public class EquipmentCheckListType :
			XmlCommonBase
	{

		#region Private fields

		/// <summary>
		/// Holds the repeated EquipmentNeeded children, each a translatable string. The class has
		/// no other content.
		/// </summary>
		protected XmlObjectCollection<TranslatableStringType> m_EquipmentNeededCol;

		#endregion
		/// <summary>
		/// XmlReadWrite ctor.
		/// </summary>
		public EquipmentCheckListType() : base() 
		{
			_elementName = "EquipmentCheckListType";
			Init();
		}

		/// <summary>
		/// XmlReadWrite ctor, nested class will construct with a new name.
		/// </summary>
		public EquipmentCheckListType(string elementName) 
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init() 
		{
			Registration.iRegistrationIndicator = 0;

			// Unlike EnumValue, this collection is given the target namespace string rather than
			// an empty one, and 0 in place of 1 as its first numeric argument.
			m_EquipmentNeededCol = new XmlObjectCollection<TranslatableStringType>("EquipmentNeeded", "http://www.zalrevel.com/Scenario", 0, -1,false);
		}

		/// <summary>
		/// Create a deep copy of this object
		/// </summary>
		public override object Clone() 
		{
			// Copies only the collection: each item is cloned into the fresh, empty collection
			// that Init created on the clone. An empty list yields an empty clone.
			EquipmentCheckListType clone = new EquipmentCheckListType(this._elementName);

			foreach (TranslatableStringType item in m_EquipmentNeededCol)
				clone.m_EquipmentNeededCol.Add((TranslatableStringType)item.Clone());
			return clone;
		}
		#region Class data binding methods
		protected override string TargetNamespace {
			get { return"http://www.zalrevel.com/Scenario"; } 
		} 
		[ElementInfoSeqClsCol("EquipmentNeeded", "http://www.zalrevel.com/Scenario", XmlObjectBase.XmlElementType.Element)]		
		public XmlObjectCollection<TranslatableStringType> EquipmentNeededCol { 
			get { return m_EquipmentNeededCol; } 
		} 
		#endregion

		/// <summary>
		/// Gets the target namespace for this xml object
		/// </summary>
		public override string Namespace { 
			get { return "http://www.zalrevel.com/Scenario"; } 
		} 
		/// <summary>
		/// Gets the base class which contains all the attribute and serialization specific methods
		/// </summary>
		/// <returns>The XmlObject</returns>
		public override XmlObjectBase GetBase()
		{
			// Returns the object itself, as in the other two classes.
			return this;
		}

	}

	// ============================================================
	// End of XmlObjects derived from schemas
	// ============================================================
} // namespace Zalrevel.ScenarioFileLib
