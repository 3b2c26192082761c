/*
 * Holds one scenario-information record as a data-binding object for XML: each setting lives in a
 * protected field and is exposed through a property whose LiquidTechnologies attribute gives its
 * attribute or element name, namespace and value rules. Property setters check restrictions
 * through the base class, apply whitespace handling and raise NotifyPropertyChanged. Optional
 * primitive values pair with an IsValid flag that the getter enforces. Init gives every field its
 * starting value, and both constructors run it. Clone builds a deep copy. Child objects are stored
 * only after SetElementName tags them with the name of the slot they fill.
 */
namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// Class-level binding metadata: the record maps to an element named ScenarioInfo in the
	/// scenario namespace, which is the same URI returned by TargetNamespace and Namespace below.
	/// </summary>
	[LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute((LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType)0, (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, "ScenarioInfo", "http://www.zalrevel.com/Scenario", true, false, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)0, null, false)]
	public class ScenarioInfo : Zalrevel.ScenarioFile.XmlCommonBase
	{
		/// <summary>
		/// Each m_IsValidX flag marks whether its optional value is present. While a flag is false,
		/// the matching getter throws LtInvalidStateException instead of returning the stored
		/// default.
		/// </summary>
		protected bool m_IsValidVersion;
		protected uint m_Version;
		protected bool m_IsValidEditorName;
		protected string m_EditorName;
		protected string m_EditorVersion;
		/// <summary>
		/// Unlike Version, this unsigned attribute has no validity flag, so its getter always
		/// returns the stored number, starting at 0.
		/// </summary>
		protected uint m_MinimumExecuterVersion;
		protected bool m_IsValidHasPatientDescription;
		protected bool m_HasPatientDescription;
		/// <summary>
		/// Enum attribute with a validity flag; Init sets it to YES and marks it valid, so a new
		/// object reports YES until changed.
		/// </summary>
		protected Enumerations.YesNoMaybeEnum m_ManualParameterSettingsAllowed;
		protected bool m_IsValidManualParameterSettingsAllowed;
		protected string m_ScenarioType;
		protected TranslatableStringType m_ShortDescription;
		protected ZalrevelEquipmentType m_ZalrevelEquipment;
		protected EquipmentCheckListType m_EquipmentCheckList;
		protected LearningObjectivesType m_LearningObjectives;
		protected TranslatableStringType m_ScenarioSetting;
		protected TranslatableStringType m_PreparationOfSimulator;
		protected string m_DefaultLanguage;
		/// <summary>
		/// Repeating AlternativeLanguage element values; the collection is created in Init and is
		/// never replaced afterwards, so callers edit it in place.
		/// </summary>
		protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> m_AlternativeLanguageCol;
		protected RolesType m_UsedRoles;
		protected string m_TargetedManikin;
		protected NameListType m_AllowedManikins;
		protected NameListType m_SupportedDevices;
		protected bool m_IsValidEstimatedMinutesToRun;
		/// <summary>
		/// Estimated durations use the runtime's BigInteger type rather than int, and both start at
		/// 0 with their flags false.
		/// </summary>
		protected LiquidTechnologies.Runtime.Net40.BigInteger m_EstimatedMinutesToRun;
		protected bool m_IsValidEstimatedMinutesToDebrief;
		protected LiquidTechnologies.Runtime.Net40.BigInteger m_EstimatedMinutesToDebrief;
		protected bool m_IsValidAuthor;
		protected string m_Author;
		protected TranslatableStringType m_AuthorContactDetails;
		protected SingleValueResponsesType m_VitalSigns;
		protected SingleValueResponsesType m_Configurations;
		protected ReporterRolesType m_ReporterRoles;
		/// <summary>
		/// The default element name is ScenarioInfo; Init must run after _elementName is set so the
		/// object is complete before first use.
		/// </summary>
		public ScenarioInfo()
		{
			_elementName = "ScenarioInfo";
			Init();
		}
		/// <summary>
		/// Lets the caller choose the element name; Clone uses this so a copy keeps the name of the
		/// original.
		/// </summary>
		public ScenarioInfo(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		/// <summary>
		/// Resets every field to its starting state and is called by both constructors. It writes
		/// fields directly, so no restriction checks or change notifications happen here.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			// Version starts at 3, parsed from the string "3", and is flagged valid, so a fresh
			// object already reports version 3.
			m_Version = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("3", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
			m_IsValidVersion = true;
			m_EditorName = "";
			m_IsValidEditorName = false;
			m_EditorVersion = "";
			m_MinimumExecuterVersion = 0u;
			// HasPatientDescription starts false, parsed from "false", and is flagged valid, so
			// reading it never throws on a new object.
			m_HasPatientDescription = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
			m_IsValidHasPatientDescription = true;
			m_ManualParameterSettingsAllowed = Enumerations.YesNoMaybeEnum.YES;
			m_IsValidManualParameterSettingsAllowed = true;
			m_ScenarioType = "";
			m_ShortDescription = null;
			m_ZalrevelEquipment = null;
			m_EquipmentCheckList = null;
			m_LearningObjectives = null;
			m_ScenarioSetting = null;
			m_PreparationOfSimulator = null;
			m_DefaultLanguage = "";
			// The alternative-language collection is bound to the AlternativeLanguage element name
			// in the scenario namespace, so added strings are written under that name.
			m_AlternativeLanguageCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string>("AlternativeLanguage", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, 0, -1, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, new LiquidTechnologies.Runtime.Net40.PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
			m_UsedRoles = null;
			m_TargetedManikin = "";
			m_AllowedManikins = null;
			m_SupportedDevices = null;
			// Both duration fields start at 0 but stay flagged invalid, so their getters throw
			// until a value is set.
			m_EstimatedMinutesToRun = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
			m_IsValidEstimatedMinutesToRun = false;
			m_EstimatedMinutesToDebrief = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
			m_IsValidEstimatedMinutesToDebrief = false;
			m_Author = "";
			m_IsValidAuthor = false;
			m_AuthorContactDetails = null;
			m_VitalSigns = null;
			m_Configurations = null;
			m_ReporterRoles = null;
		}
		/// <summary>
		/// Produces a deep copy: value fields, strings and validity flags are copied directly, and
		/// each non-null child object is copied through its own Clone. Fields are assigned directly
		/// rather than through properties, so the copy raises no notifications and skips
		/// restriction checks.
		/// </summary>
		public override object Clone()
		{
			// The new instance has already run Init, so every field holds its default before the
			// copying below overwrites it.
			ScenarioInfo scenarioInfo = new ScenarioInfo(_elementName);
			scenarioInfo.m_Version = m_Version;
			scenarioInfo.m_IsValidVersion = m_IsValidVersion;
			scenarioInfo.m_EditorName = m_EditorName;
			scenarioInfo.m_IsValidEditorName = m_IsValidEditorName;
			scenarioInfo.m_EditorVersion = m_EditorVersion;
			scenarioInfo.m_MinimumExecuterVersion = m_MinimumExecuterVersion;
			scenarioInfo.m_HasPatientDescription = m_HasPatientDescription;
			scenarioInfo.m_IsValidHasPatientDescription = m_IsValidHasPatientDescription;
			scenarioInfo.m_ManualParameterSettingsAllowed = m_ManualParameterSettingsAllowed;
			scenarioInfo.m_IsValidManualParameterSettingsAllowed = m_IsValidManualParameterSettingsAllowed;
			scenarioInfo.m_ScenarioType = m_ScenarioType;
			// Each child slot is first cleared and then filled with a clone only when the source
			// slot is set, so an absent element stays null in the copy.
			scenarioInfo.m_ShortDescription = null;
			if (null != m_ShortDescription)
			{
				scenarioInfo.m_ShortDescription = (TranslatableStringType)m_ShortDescription.Clone();
			}
			scenarioInfo.m_ZalrevelEquipment = null;
			if (null != m_ZalrevelEquipment)
			{
				scenarioInfo.m_ZalrevelEquipment = (ZalrevelEquipmentType)m_ZalrevelEquipment.Clone();
			}
			scenarioInfo.m_EquipmentCheckList = null;
			if (null != m_EquipmentCheckList)
			{
				scenarioInfo.m_EquipmentCheckList = (EquipmentCheckListType)m_EquipmentCheckList.Clone();
			}
			scenarioInfo.m_LearningObjectives = null;
			if (null != m_LearningObjectives)
			{
				scenarioInfo.m_LearningObjectives = (LearningObjectivesType)m_LearningObjectives.Clone();
			}
			scenarioInfo.m_ScenarioSetting = null;
			if (null != m_ScenarioSetting)
			{
				scenarioInfo.m_ScenarioSetting = (TranslatableStringType)m_ScenarioSetting.Clone();
			}
			scenarioInfo.m_PreparationOfSimulator = null;
			if (null != m_PreparationOfSimulator)
			{
				scenarioInfo.m_PreparationOfSimulator = (TranslatableStringType)m_PreparationOfSimulator.Clone();
			}
			scenarioInfo.m_DefaultLanguage = m_DefaultLanguage;
			// Strings are added one by one into the copy's own collection, so later edits to
			// either collection do not affect the other.
			foreach (string str in m_AlternativeLanguageCol)
			{
				scenarioInfo.m_AlternativeLanguageCol.Add(str);
			}
			scenarioInfo.m_UsedRoles = null;
			if (null != m_UsedRoles)
			{
				scenarioInfo.m_UsedRoles = (RolesType)m_UsedRoles.Clone();
			}
			scenarioInfo.m_TargetedManikin = m_TargetedManikin;
			scenarioInfo.m_AllowedManikins = null;
			if (null != m_AllowedManikins)
			{
				scenarioInfo.m_AllowedManikins = (NameListType)m_AllowedManikins.Clone();
			}
			scenarioInfo.m_SupportedDevices = null;
			if (null != m_SupportedDevices)
			{
				scenarioInfo.m_SupportedDevices = (NameListType)m_SupportedDevices.Clone();
			}
			// Each value is copied together with its validity flag, so a value marked absent in
			// the source stays absent in the copy.
			scenarioInfo.m_EstimatedMinutesToRun = m_EstimatedMinutesToRun;
			scenarioInfo.m_IsValidEstimatedMinutesToRun = m_IsValidEstimatedMinutesToRun;
			scenarioInfo.m_EstimatedMinutesToDebrief = m_EstimatedMinutesToDebrief;
			scenarioInfo.m_IsValidEstimatedMinutesToDebrief = m_IsValidEstimatedMinutesToDebrief;
			scenarioInfo.m_Author = m_Author;
			scenarioInfo.m_IsValidAuthor = m_IsValidAuthor;
			scenarioInfo.m_AuthorContactDetails = null;
			if (null != m_AuthorContactDetails)
			{
				scenarioInfo.m_AuthorContactDetails = (TranslatableStringType)m_AuthorContactDetails.Clone();
			}
			scenarioInfo.m_VitalSigns = null;
			if (null != m_VitalSigns)
			{
				scenarioInfo.m_VitalSigns = (SingleValueResponsesType)m_VitalSigns.Clone();
			}
			scenarioInfo.m_Configurations = null;
			if (null != m_Configurations)
			{
				scenarioInfo.m_Configurations = (SingleValueResponsesType)m_Configurations.Clone();
			}
			scenarioInfo.m_ReporterRoles = null;
			if (null != m_ReporterRoles)
			{
				scenarioInfo.m_ReporterRoles = (ReporterRolesType)m_ReporterRoles.Clone();
			}
			return scenarioInfo;
		}
		/// <summary>
		/// Namespace URI used for the elements and attributes of this record; it is identical to
		/// the value returned by the public Namespace property.
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		/// <summary>
		/// Optional unsigned attribute with default "3". Reading it while m_IsValidVersion is false
		/// throws LtInvalidStateException.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("Version", "http://www.zalrevel.com/Scenario", "IsValidVersion", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)9, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "3", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint Version
		{
			get
			{
				if (!m_IsValidVersion)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Version is not valid. Set VersionValid = true");
				}
				return m_Version;
			}
			set
			{
				// The restriction check runs before any field changes, so a value that fails it
				// leaves both the value and the flag as they were.
				CheckAttributeRestriction(0, value);
				m_IsValidVersion = true;
				m_Version = value;
				NotifyPropertyChanged("Version");
			}
		}
		/// <summary>
		/// Setting the flag to its current value does nothing. Otherwise the setter first assigns
		/// the default 3 through Version, which sets the flag true and raises a notification, and
		/// then stores the requested flag. For example, IsValidVersion = false leaves m_Version at
		/// 3 with the flag false, so Version then throws.
		/// </summary>
		public bool IsValidVersion
		{
			get
			{
				return m_IsValidVersion;
			}
			set
			{
				if (!(value == m_IsValidVersion))
				{
					Version = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("3", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
					m_IsValidVersion = value;
				}
			}
		}
		/// <summary>
		/// Optional string attribute. Unlike Version, it starts out not valid, so reading it on a
		/// new object throws.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("EditorName", "http://www.zalrevel.com/Scenario", "IsValidEditorName", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string EditorName
		{
			get
			{
				if (!m_IsValidEditorName)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EditorName is not valid. Set EditorNameValid = true");
				}
				return m_EditorName;
			}
			set
			{
				// The restriction check sees the raw value, and whitespace handling is applied
				// only afterward.
				CheckAttributeRestriction(1, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidEditorName = true;
				m_EditorName = value;
				NotifyPropertyChanged("EditorName");
			}
		}
		public bool IsValidEditorName
		{
			get
			{
				return m_IsValidEditorName;
			}
			set
			{
				// A flag change resets the name to an empty string through the setter, so turning
				// the flag back on yields an empty string rather than the earlier name.
				if (!(value == m_IsValidEditorName))
				{
					EditorName = "";
					m_IsValidEditorName = value;
				}
			}
		}
		/// <summary>
		/// No validity flag: the getter returns the stored string, which starts out empty.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("EditorVersion", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string EditorVersion
		{
			get
			{
				return m_EditorVersion;
			}
			set
			{
				// Here the whitespace handling runs before the restriction check, so the check
				// sees the processed string.
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				m_EditorVersion = value;
				NotifyPropertyChanged("EditorVersion");
			}
		}
		/// <summary>
		/// Plain unsigned attribute; only the restriction check for index 3 guards the setter.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("MinimumExecuterVersion", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)9, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint MinimumExecuterVersion
		{
			get
			{
				return m_MinimumExecuterVersion;
			}
			set
			{
				CheckAttributeRestriction(3, value);
				m_MinimumExecuterVersion = value;
				NotifyPropertyChanged("MinimumExecuterVersion");
			}
		}
		/// <summary>
		/// Optional boolean attribute with default "false"; the getter throws only if the flag has
		/// been cleared.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute("HasPatientDescription", "http://www.zalrevel.com/Scenario", "IsValidHasPatientDescription", (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)24, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public bool HasPatientDescription
		{
			get
			{
				if (!m_IsValidHasPatientDescription)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property HasPatientDescription is not valid. Set HasPatientDescriptionValid = true");
				}
				return m_HasPatientDescription;
			}
			set
			{
				CheckAttributeRestriction(4, value);
				m_IsValidHasPatientDescription = true;
				m_HasPatientDescription = value;
				NotifyPropertyChanged("HasPatientDescription");
			}
		}
		public bool IsValidHasPatientDescription
		{
			get
			{
				return m_IsValidHasPatientDescription;
			}
			set
			{
				if (!(value == m_IsValidHasPatientDescription))
				{
					// Resets the value to false through the property setter before storing the new
					// flag, the same two-step pattern as IsValidVersion.
					HasPatientDescription = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3);
					m_IsValidHasPatientDescription = value;
				}
			}
		}
		/// <summary>
		/// Enum attribute converted by the YesNoMaybeEnum string methods named in the attribute,
		/// with YES as its default.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute("ManualParameterSettingsAllowed", "http://www.zalrevel.com/Scenario", "IsValidManualParameterSettingsAllowed", typeof(Enumerations), "YesNoMaybeEnumFromString", "YesNoMaybeEnumToString", "YES")]
		public Enumerations.YesNoMaybeEnum ManualParameterSettingsAllowed
		{
			get
			{
				if (!m_IsValidManualParameterSettingsAllowed)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ManualParameterSettingsAllowed is not valid. Set ManualParameterSettingsAllowedValid = true");
				}
				return m_ManualParameterSettingsAllowed;
			}
			set
			{
				// This setter runs no restriction check, so any enum value is stored as given.
				m_ManualParameterSettingsAllowed = value;
				m_IsValidManualParameterSettingsAllowed = true;
				NotifyPropertyChanged("ManualParameterSettingsAllowed");
			}
		}
		public bool IsValidManualParameterSettingsAllowed
		{
			get
			{
				return m_IsValidManualParameterSettingsAllowed;
			}
			set
			{
				if (!(value == m_IsValidManualParameterSettingsAllowed))
				{
					ManualParameterSettingsAllowed = Enumerations.YesNoMaybeEnum.YES;
					m_IsValidManualParameterSettingsAllowed = value;
				}
			}
		}
		/// <summary>
		/// Mandatory string element with no validity flag; it starts empty and is always readable.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("ScenarioType", "http://www.zalrevel.com/Scenario", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string ScenarioType
		{
			get
			{
				return m_ScenarioType;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				// The index passed to CheckElementRestriction here and in the other element
				// setters (0, 7, 10, 13, 14, 15) matches each element's position, counting from 0,
				// among the element properties in declaration order.
				CheckElementRestriction(0, value);
				m_ScenarioType = value;
				NotifyPropertyChanged("ScenarioType");
			}
		}
		/// <summary>
		/// Optional child element. A null value means the element is absent, and it is the starting
		/// value.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ShortDescription", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(TranslatableStringType))]
		public TranslatableStringType ShortDescription
		{
			get
			{
				return m_ShortDescription;
			}
			set
			{
				// Assigning null simply clears the slot. A change notification is raised in both
				// branches.
				if (null == value)
				{
					m_ShortDescription = null;
				}
				else
				{
					// The child is tagged with this slot's element name before it is stored.
					// TranslatableStringType fills four slots (ShortDescription, ScenarioSetting,
					// PreparationOfSimulator, AuthorContactDetails), and this call is what gives
					// each one its own name.
					SetElementName(value, "ShortDescription");
					m_ShortDescription = value;
				}
				NotifyPropertyChanged("ShortDescription");
			}
		}
		/// <summary>
		/// Optional child element that follows the same null-clears, non-null-is-renamed pattern as
		/// ShortDescription.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ZalrevelEquipment", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(ZalrevelEquipmentType))]
		public ZalrevelEquipmentType ZalrevelEquipment
		{
			get
			{
				return m_ZalrevelEquipment;
			}
			set
			{
				if (null == value)
				{
					m_ZalrevelEquipment = null;
				}
				else
				{
					SetElementName(value, "ZalrevelEquipment");
					m_ZalrevelEquipment = value;
				}
				NotifyPropertyChanged("ZalrevelEquipment");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("EquipmentCheckList", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(EquipmentCheckListType))]
		public EquipmentCheckListType EquipmentCheckList
		{
			get
			{
				return m_EquipmentCheckList;
			}
			set
			{
				if (null == value)
				{
					m_EquipmentCheckList = null;
				}
				else
				{
					SetElementName(value, "EquipmentCheckList");
					m_EquipmentCheckList = value;
				}
				NotifyPropertyChanged("EquipmentCheckList");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("LearningObjectives", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(LearningObjectivesType))]
		public LearningObjectivesType LearningObjectives
		{
			get
			{
				return m_LearningObjectives;
			}
			set
			{
				if (null == value)
				{
					m_LearningObjectives = null;
				}
				else
				{
					SetElementName(value, "LearningObjectives");
					m_LearningObjectives = value;
				}
				NotifyPropertyChanged("LearningObjectives");
			}
		}
		/// <summary>
		/// Second slot of TranslatableStringType; it gets the name ScenarioSetting when assigned.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ScenarioSetting", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(TranslatableStringType))]
		public TranslatableStringType ScenarioSetting
		{
			get
			{
				return m_ScenarioSetting;
			}
			set
			{
				if (null == value)
				{
					m_ScenarioSetting = null;
				}
				else
				{
					SetElementName(value, "ScenarioSetting");
					m_ScenarioSetting = value;
				}
				NotifyPropertyChanged("ScenarioSetting");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("PreparationOfSimulator", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(TranslatableStringType))]
		public TranslatableStringType PreparationOfSimulator
		{
			get
			{
				return m_PreparationOfSimulator;
			}
			set
			{
				if (null == value)
				{
					m_PreparationOfSimulator = null;
				}
				else
				{
					SetElementName(value, "PreparationOfSimulator");
					m_PreparationOfSimulator = value;
				}
				NotifyPropertyChanged("PreparationOfSimulator");
			}
		}
		/// <summary>
		/// Mandatory string element, starting empty, with no validity flag.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("DefaultLanguage", "http://www.zalrevel.com/Scenario", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string DefaultLanguage
		{
			get
			{
				return m_DefaultLanguage;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				// Whitespace handling runs first, then the restriction check, and only after both
				// does the field change.
				CheckElementRestriction(7, value);
				m_DefaultLanguage = value;
				NotifyPropertyChanged("DefaultLanguage");
			}
		}
		/// <summary>
		/// Read-only access to the collection created in Init; add or remove language strings on
		/// the returned object.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimColAttribute("AlternativeLanguage", "http://www.zalrevel.com/Scenario")]
		public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> AlternativeLanguageCol
		{
			get
			{
				return m_AlternativeLanguageCol;
			}
		}
		/// <summary>
		/// Optional roles element; null leaves it absent.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("UsedRoles", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(RolesType))]
		public RolesType UsedRoles
		{
			get
			{
				return m_UsedRoles;
			}
			set
			{
				if (null == value)
				{
					m_UsedRoles = null;
				}
				else
				{
					SetElementName(value, "UsedRoles");
					m_UsedRoles = value;
				}
				NotifyPropertyChanged("UsedRoles");
			}
		}
		/// <summary>
		/// Mandatory string element; whitespace handling runs before the restriction check, as in
		/// ScenarioType.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimMndAttribute("TargetedManikin", "http://www.zalrevel.com/Scenario", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string TargetedManikin
		{
			get
			{
				return m_TargetedManikin;
			}
			set
			{
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				CheckElementRestriction(10, value);
				m_TargetedManikin = value;
				NotifyPropertyChanged("TargetedManikin");
			}
		}
		/// <summary>
		/// AllowedManikins and SupportedDevices both hold NameListType objects and differ only in
		/// the element name given by SetElementName.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("AllowedManikins", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(NameListType))]
		public NameListType AllowedManikins
		{
			get
			{
				return m_AllowedManikins;
			}
			set
			{
				if (null == value)
				{
					m_AllowedManikins = null;
				}
				else
				{
					SetElementName(value, "AllowedManikins");
					m_AllowedManikins = value;
				}
				NotifyPropertyChanged("AllowedManikins");
			}
		}
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("SupportedDevices", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(NameListType))]
		public NameListType SupportedDevices
		{
			get
			{
				return m_SupportedDevices;
			}
			set
			{
				if (null == value)
				{
					m_SupportedDevices = null;
				}
				else
				{
					SetElementName(value, "SupportedDevices");
					m_SupportedDevices = value;
				}
				NotifyPropertyChanged("SupportedDevices");
			}
		}
		/// <summary>
		/// Optional BigInteger element. It starts flagged invalid, so reading it throws until a
		/// value is set or IsValidEstimatedMinutesToRun is set to true.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("EstimatedMinutesToRun", "http://www.zalrevel.com/Scenario", "IsValidEstimatedMinutesToRun", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)26, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public LiquidTechnologies.Runtime.Net40.BigInteger EstimatedMinutesToRun
		{
			get
			{
				if (!m_IsValidEstimatedMinutesToRun)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EstimatedMinutesToRun is not valid. Set EstimatedMinutesToRunValid = true");
				}
				return m_EstimatedMinutesToRun;
			}
			set
			{
				// A value rejected by the restriction check leaves the previous value and flag
				// unchanged.
				CheckElementRestriction(13, value);
				m_IsValidEstimatedMinutesToRun = true;
				m_EstimatedMinutesToRun = value;
				NotifyPropertyChanged("EstimatedMinutesToRun");
			}
		}
		public bool IsValidEstimatedMinutesToRun
		{
			get
			{
				return m_IsValidEstimatedMinutesToRun;
			}
			set
			{
				// A flag change stores 0 through the setter and then applies the requested flag.
				// For example, setting it to true on a new object makes the getter return 0.
				if (!(value == m_IsValidEstimatedMinutesToRun))
				{
					EstimatedMinutesToRun = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
					m_IsValidEstimatedMinutesToRun = value;
				}
			}
		}
		/// <summary>
		/// Same optional BigInteger pattern as EstimatedMinutesToRun, with the restriction index
		/// 14.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("EstimatedMinutesToDebrief", "http://www.zalrevel.com/Scenario", "IsValidEstimatedMinutesToDebrief", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)26, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)3, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public LiquidTechnologies.Runtime.Net40.BigInteger EstimatedMinutesToDebrief
		{
			get
			{
				if (!m_IsValidEstimatedMinutesToDebrief)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property EstimatedMinutesToDebrief is not valid. Set EstimatedMinutesToDebriefValid = true");
				}
				return m_EstimatedMinutesToDebrief;
			}
			set
			{
				CheckElementRestriction(14, value);
				m_IsValidEstimatedMinutesToDebrief = true;
				m_EstimatedMinutesToDebrief = value;
				NotifyPropertyChanged("EstimatedMinutesToDebrief");
			}
		}
		public bool IsValidEstimatedMinutesToDebrief
		{
			get
			{
				return m_IsValidEstimatedMinutesToDebrief;
			}
			set
			{
				if (!(value == m_IsValidEstimatedMinutesToDebrief))
				{
					EstimatedMinutesToDebrief = (LiquidTechnologies.Runtime.Net40.BigInteger)0;
					m_IsValidEstimatedMinutesToDebrief = value;
				}
			}
		}
		/// <summary>
		/// Optional string element that starts flagged invalid, so its getter throws on a new
		/// object.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqPrimOptAttribute("Author", "http://www.zalrevel.com/Scenario", "IsValidAuthor", null, (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)23, null, (LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule)1, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Author
		{
			get
			{
				if (!m_IsValidAuthor)
				{
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Author is not valid. Set AuthorValid = true");
				}
				return m_Author;
			}
			set
			{
				// As in EditorName, the restriction check sees the raw value before whitespace
				// handling.
				CheckElementRestriction(15, value);
				value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
				m_IsValidAuthor = true;
				m_Author = value;
				NotifyPropertyChanged("Author");
			}
		}
		public bool IsValidAuthor
		{
			get
			{
				return m_IsValidAuthor;
			}
			set
			{
				// A flag change resets Author to an empty string, so the flag can never be turned
				// back on with the earlier text.
				if (!(value == m_IsValidAuthor))
				{
					Author = "";
					m_IsValidAuthor = value;
				}
			}
		}
		/// <summary>
		/// Fourth TranslatableStringType slot, renamed to AuthorContactDetails when assigned.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("AuthorContactDetails", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(TranslatableStringType))]
		public TranslatableStringType AuthorContactDetails
		{
			get
			{
				return m_AuthorContactDetails;
			}
			set
			{
				if (null == value)
				{
					m_AuthorContactDetails = null;
				}
				else
				{
					SetElementName(value, "AuthorContactDetails");
					m_AuthorContactDetails = value;
				}
				NotifyPropertyChanged("AuthorContactDetails");
			}
		}
		/// <summary>
		/// VitalSigns and Configurations share SingleValueResponsesType and differ only in the
		/// element name applied on assignment.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("VitalSigns", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(SingleValueResponsesType))]
		public SingleValueResponsesType VitalSigns
		{
			get
			{
				return m_VitalSigns;
			}
			set
			{
				if (null == value)
				{
					m_VitalSigns = null;
				}
				else
				{
					SetElementName(value, "VitalSigns");
					m_VitalSigns = value;
				}
				NotifyPropertyChanged("VitalSigns");
			}
		}
		/// <summary>
		/// Optional child element; assigning null removes it, and the change notification is raised
		/// either way.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("Configurations", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(SingleValueResponsesType))]
		public SingleValueResponsesType Configurations
		{
			get
			{
				return m_Configurations;
			}
			set
			{
				if (null == value)
				{
					m_Configurations = null;
				}
				else
				{
					SetElementName(value, "Configurations");
					m_Configurations = value;
				}
				NotifyPropertyChanged("Configurations");
			}
		}
		/// <summary>
		/// Last optional child element, following the same null-or-rename pattern as the other
		/// child slots.
		/// </summary>
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("ReporterRoles", "http://www.zalrevel.com/Scenario", (LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType)0, typeof(ReporterRolesType))]
		public ReporterRolesType ReporterRoles
		{
			get
			{
				return m_ReporterRoles;
			}
			set
			{
				if (null == value)
				{
					m_ReporterRoles = null;
				}
				else
				{
					SetElementName(value, "ReporterRoles");
					m_ReporterRoles = value;
				}
				NotifyPropertyChanged("ReporterRoles");
			}
		}
		/// <summary>
		/// Public copy of the namespace URI, matching TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		/// <summary>
		/// Returns this instance itself as the runtime base object rather than a wrapper or copy.
		/// </summary>
		public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
