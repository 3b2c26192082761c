/*
 * Represents one double-valued event from a scenario XML document as an object that the runtime's
 * XmlCommonBase can read and write. The metadata attributes on each property give its XML name,
 * conversion type, whitespace rule and default. Optional scalar attributes are kept in value
 * fields paired with IsValid flags; Init, the setters, the IsValid setters and Clone keep each
 * value and its flag in step. Child elements are held as references to other schema objects, and
 * their setters give each one the element name this type expects. Each value and element setter
 * raises NotifyPropertyChanged, but Clone copies fields directly and deep-copies the children.
 */
using System;
using Zalrevel.ScenarioFile;
using LiquidTechnologies.Runtime.Net40;
using ConversionType = LiquidTechnologies.Runtime.Net40.Conversions.ConversionType;
using XmlElementGroupType = LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType;
using XmlElementType = LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType;


namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// The class-level metadata gives the element name, its namespace and the sequence grouping of
    /// child elements. Its name string matches the default _elementName set in the parameterless
    /// constructor, and its namespace is the string returned by TargetNamespace and Namespace.
    /// </summary>
    [XmlObjectInfo(XmlElementGroupType.Sequence, XmlElementType.Element, "DoubleEventType", "http://www.zalrevel.com/Scenario", true, true, ConversionType.None, null, false)]
    public class DoubleEventType : XmlCommonBase, IValueEventType, XmlObjectInterface, ICloneable, IEventType, IViewItemType
    {


        #region Constructors and Destructors

        /// <summary>
        /// The default constructor.
        /// </summary>
        public DoubleEventType()
        {
            // _elementName is set before Init runs, and Init does not touch it, so the name chosen
            // by either constructor survives the reset to defaults.
            _elementName = "DoubleEventType";
            Init();
        }




        /// <summary>
        /// A constructor that allows an alternative element name to be provided.
        /// More often than not the element name will correspond with the type name, but not always...
        /// </summary>
        /// <param name="elementName">The XML element name to be used.</param>
        public DoubleEventType(string elementName)
        {
            // The name given here replaces the type name as this object's element name. Clone
            // passes its own _elementName through this constructor, so a copy keeps the name of
            // the object it came from.
            _elementName = elementName;
            Init();
        }



        /// <summary>
        /// A common function called from each of the constructors, it is used to set the defaults for this type.
        /// </summary>
        protected override void Init()
        {
            // Every field is reset to its schema default. Optional attributes without a declared
            // default start empty or zero with their flag false. AllowReportWithoutValue,
            // ShowAsSimple and StepSize start valid because their metadata declares defaults.
            // Child element references start null, and MinValue and MaxValue, which have no flag,
            // start at 0.0.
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
            // The default is parsed from the same "false" text as the metadata default, using the
            // Collapse rule, so the field and the metadata agree.
            m_AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidAllowReportWithoutValue = true;
            m_ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidShowAsSimple = true;
            m_Unit = "";
            m_IsValidUnit = false;
            m_UnsetEvent = null;
            m_PreselectedValue = 0.0;
            m_IsValidPreselectedValue = false;
            m_MaxValue = 0.0;
            m_MinValue = 0.0;
            // StepSize starts valid at 1.0, parsed from the metadata default text, so a new object
            // reports a step of 1 before any caller sets it.
            m_StepSize = Conversions.r8FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidStepSize = true;
            m_Explanation = null;
        }
        #endregion


        #region ICloneable Members

        /// <summary>
        /// The copy is built field by field without going through the setters, so no change
        /// notifications fire and no attribute restrictions are checked again on the copy. Value
        /// fields and strings are assigned directly, and each non-null child element is copied
        /// through its own Clone, so editing a child of the copy does not change the original.
        /// </summary>
        public override object Clone()
        {
            // This constructor runs Init first. Every field Init sets is then overwritten below,
            // so the copy's state comes from this object, not from the defaults.
            DoubleEventType t = new DoubleEventType(_elementName);

            t.m_Id = m_Id;
            t.m_Alias = m_Alias;
            t.m_IsValidAlias = m_IsValidAlias;
            t.m_Lang = m_Lang;
            t.m_IsValidLang = m_IsValidLang;
            t.m_Description = m_Description;
            t.m_IsValidDescription = m_IsValidDescription;
            t.m_Key = m_Key;
            t.m_IsValidKey = m_IsValidKey;
            // The field is set to null first and replaced only when the source has a child, so an
            // absent child stays absent in the copy.
            t.m_Keywords = null;
            if (m_Keywords != null) t.m_Keywords = (KeywordsType)m_Keywords.Clone();
            t.m_Roles = null;
            if (m_Roles != null) t.m_Roles = (RolesType)m_Roles.Clone();
            t.m_InstructorProperties = null;
            if (m_InstructorProperties != null) t.m_InstructorProperties = (InstructorPropertiesType)m_InstructorProperties.Clone();
            t.m_LogMessage = null;
            if (m_LogMessage != null) t.m_LogMessage = (TranslatableStringType)m_LogMessage.Clone();
            t.m_FilterTag = m_FilterTag;
            t.m_IsValidFilterTag = m_IsValidFilterTag;
            t.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
            t.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
            t.m_ShowAsSimple = m_ShowAsSimple;
            t.m_IsValidShowAsSimple = m_IsValidShowAsSimple;
            t.m_Unit = m_Unit;
            t.m_IsValidUnit = m_IsValidUnit;
            t.m_UnsetEvent = null;
            if (m_UnsetEvent != null) t.m_UnsetEvent = (UnsetEventType)m_UnsetEvent.Clone();
            t.m_PreselectedValue = m_PreselectedValue;
            t.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
            t.m_MaxValue = m_MaxValue;
            t.m_MinValue = m_MinValue;
            t.m_StepSize = m_StepSize;
            t.m_IsValidStepSize = m_IsValidStepSize;
            t.m_Explanation = null;
            if (m_Explanation != null) t.m_Explanation = (TranslatableStringType)m_Explanation.Clone();
            return t;
        }

        #endregion


        #region Properties

        /// <summary>
        /// This returns the namespace also named in the class metadata and in the Id attribute
        /// metadata; Namespace below returns the same string.
        /// </summary>
        protected override String TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }



        /// <summary>
        /// Unlike the other attributes, Id's metadata names the target namespace and no IsValid
        /// property. Id therefore has no validity flag, its getter never throws, and it starts as
        /// the empty string.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("Id", "http://www.zalrevel.com/Scenario", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Id
        {
            get { return m_Id; }
            set
            {
                // Here whitespace handling runs before CheckAttributeRestriction, so restriction 0
                // sees the processed value. The other string setters check the raw value first and
                // process it afterwards.
                value = WhitespaceUtils.Preserve(value);
                CheckAttributeRestriction(0, value);
                m_Id = value;
                NotifyPropertyChanged("Id");
            }
        }




        /// <summary>
        /// The third metadata argument names IsValidAlias, which ties whether the attribute is
        /// present to that flag.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("Alias", "", "IsValidAlias", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Alias
        {
            get
            {
                // A read before any value is set, or after IsValidAlias is cleared, throws rather
                // than returning the stored empty string, so callers test IsValidAlias first.
                if (!m_IsValidAlias) throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
                return m_Alias;
            }
            set
            {
                // The first argument is a per-attribute index. The setters use indices 0 to 12,
                // one per attribute, in declaration order.
                CheckAttributeRestriction(1, value);
                value = WhitespaceUtils.Preserve(value);
                // Any assignment, even of the empty string, marks the attribute present.
                m_IsValidAlias = true;
                m_Alias = value;
                NotifyPropertyChanged("Alias");
            }
        }




        public bool IsValidAlias
        {
            get { return m_IsValidAlias; }
            set
            {
                // The setter acts only when the flag actually changes. It first resets the value
                // through the Alias setter, which sets the flag true and raises a change for
                // Alias, and then stores the requested flag. For example, with Alias "x" valid,
                // setting IsValidAlias to false leaves m_Alias "" and the flag false; setting it
                // back to true then gives a valid empty Alias.
                if (value != m_IsValidAlias)
                {
                    Alias = "";
                    m_IsValidAlias = value;
                }
            }
        }



        [AttributeInfoPrimitiveAttribute("Lang", "", "IsValidLang", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Lang
        {
            get
            {
                if (!m_IsValidLang) throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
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
            get { return m_IsValidLang; }
            set
            {
                // This follows the same reset-then-flag sequence as IsValidAlias, resetting Lang
                // to the empty string.
                if (value != m_IsValidLang)
                {
                    Lang = "";
                    m_IsValidLang = value;
                }
            }
        }



        [AttributeInfoPrimitiveAttribute("Description", "", "IsValidDescription", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Description
        {
            get
            {
                if (!m_IsValidDescription) throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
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
            get { return m_IsValidDescription; }
            set
            {
                // This follows the same reset-then-flag sequence, so clearing drops the stored
                // description text.
                if (value != m_IsValidDescription)
                {
                    Description = "";
                    m_IsValidDescription = value;
                }
            }
        }



        /// <summary>
        /// Key is a uint attribute whose metadata uses the Collapse whitespace rule. The setter
        /// receives an already typed value, so no whitespace handling runs here.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("Key", "", "IsValidKey", ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint Key
        {
            get
            {
                if (!m_IsValidKey) throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
                return m_Key;
            }
            set
            {
                CheckAttributeRestriction(4, value);
                m_IsValidKey = true;
                m_Key = value;
                NotifyPropertyChanged("Key");
            }
        }




        public bool IsValidKey
        {
            get { return m_IsValidKey; }
            set
            {
                if (value != m_IsValidKey)
                {
                    // Key is reset to 0 before the flag is stored, so clearing and then
                    // re-enabling gives Key 0, not the old key.
                    Key = 0;
                    m_IsValidKey = value;
                }
            }
        }



        /// <summary>
        /// This is an optional child element. Null means the element is absent, and no separate
        /// validity flag exists.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("Keywords", "", XmlElementType.Element, typeof(KeywordsType))]
        public KeywordsType Keywords
        {
            get { return m_Keywords; }
            set
            {
                if (value == null)
                    m_Keywords = null;
                else
                {
                    // The assigned object is given the element name Keywords whatever name it was
                    // built with. The reference itself is stored, so later changes the caller
                    // makes to that object show through this property.
                    SetElementName(value, "Keywords");
                    m_Keywords = value;
                }
                NotifyPropertyChanged("Keywords");
            }
        }



        [ElementInfoSeqClsOptAttribute("Roles", "", XmlElementType.Element, typeof(RolesType))]
        public RolesType Roles
        {
            get { return m_Roles; }
            set
            {
                if (value == null)
                    m_Roles = null;
                else
                {
                    // This works like Keywords: the child is renamed to Roles, stored by
                    // reference, and cleared by null.
                    SetElementName(value, "Roles");
                    m_Roles = value;
                }
                NotifyPropertyChanged("Roles");
            }
        }



        [ElementInfoSeqClsOptAttribute("InstructorProperties", "", XmlElementType.Element, typeof(InstructorPropertiesType))]
        public InstructorPropertiesType InstructorProperties
        {
            get { return m_InstructorProperties; }
            set
            {
                if (value == null)
                    m_InstructorProperties = null;
                else
                {
                    // This works like Keywords; the child is renamed to InstructorProperties and
                    // stored by reference.
                    SetElementName(value, "InstructorProperties");
                    m_InstructorProperties = value;
                }
                NotifyPropertyChanged("InstructorProperties");
            }
        }



        [ElementInfoSeqClsOptAttribute("LogMessage", "", XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType LogMessage
        {
            get { return m_LogMessage; }
            set
            {
                if (value == null)
                    m_LogMessage = null;
                else
                {
                    // LogMessage and Explanation share the TranslatableStringType type, so only
                    // this rename tells the two children apart.
                    SetElementName(value, "LogMessage");
                    m_LogMessage = value;
                }
                NotifyPropertyChanged("LogMessage");
            }
        }



        [AttributeInfoPrimitiveAttribute("FilterTag", "", "IsValidFilterTag", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string FilterTag
        {
            get
            {
                if (!m_IsValidFilterTag) throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
                return m_FilterTag;
            }
            set
            {
                // Restriction index 5 is checked on the raw value before whitespace handling, as
                // in the other optional string setters.
                CheckAttributeRestriction(5, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidFilterTag = true;
                m_FilterTag = value;
                NotifyPropertyChanged("FilterTag");
            }
        }




        public bool IsValidFilterTag
        {
            get { return m_IsValidFilterTag; }
            set
            {
                if (value != m_IsValidFilterTag)
                {
                    // This follows the same reset-then-flag sequence, resetting FilterTag to the
                    // empty string.
                    FilterTag = "";
                    m_IsValidFilterTag = value;
                }
            }
        }



        /// <summary>
        /// The metadata default is "false", and Init marks this attribute valid, so the getter
        /// succeeds on a new object.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool AllowReportWithoutValue
        {
            get
            {
                if (!m_IsValidAllowReportWithoutValue) throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
                return m_AllowReportWithoutValue;
            }
            set
            {
                CheckAttributeRestriction(6, value);
                m_IsValidAllowReportWithoutValue = true;
                m_AllowReportWithoutValue = value;
                NotifyPropertyChanged("AllowReportWithoutValue");
            }
        }




        public bool IsValidAllowReportWithoutValue
        {
            get { return m_IsValidAllowReportWithoutValue; }
            set
            {
                if (value != m_IsValidAllowReportWithoutValue)
                {
                    // The reset writes false through the setter, which marks the value valid and
                    // raises a change, and then the requested flag is stored. Clearing therefore
                    // leaves the value false with the flag false.
                    AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidAllowReportWithoutValue = value;
                }
            }
        }



        /// <summary>
        /// Like AllowReportWithoutValue, this starts valid and false, matching its metadata
        /// default.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("ShowAsSimple", "", "IsValidShowAsSimple", ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool ShowAsSimple
        {
            get
            {
                if (!m_IsValidShowAsSimple) throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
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
            get { return m_IsValidShowAsSimple; }
            set
            {
                if (value != m_IsValidShowAsSimple)
                {
                    // The value is reset to false before the flag is stored, following the same
                    // sequence as IsValidAllowReportWithoutValue.
                    ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidShowAsSimple = value;
                }
            }
        }



        [AttributeInfoPrimitiveAttribute("Unit", "", "IsValidUnit", ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Unit
        {
            get
            {
                if (!m_IsValidUnit) throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
                return m_Unit;
            }
            set
            {
                // Restriction index 8 is checked on the raw text, and whitespace handling follows.
                CheckAttributeRestriction(8, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUnit = true;
                m_Unit = value;
                NotifyPropertyChanged("Unit");
            }
        }




        public bool IsValidUnit
        {
            get { return m_IsValidUnit; }
            set
            {
                if (value != m_IsValidUnit)
                {
                    // This follows the same reset-then-flag sequence, resetting Unit to the empty
                    // string.
                    Unit = "";
                    m_IsValidUnit = value;
                }
            }
        }



        [ElementInfoSeqClsOptAttribute("UnsetEvent", "", XmlElementType.Element, typeof(UnsetEventType))]
        public UnsetEventType UnsetEvent
        {
            get { return m_UnsetEvent; }
            set
            {
                if (value == null)
                    m_UnsetEvent = null;
                else
                {
                    // The child is renamed to UnsetEvent and stored by reference; assigning null
                    // removes the element.
                    SetElementName(value, "UnsetEvent");
                    m_UnsetEvent = value;
                }
                NotifyPropertyChanged("UnsetEvent");
            }
        }



        /// <summary>
        /// This attribute has no metadata default, so it starts invalid at 0.0 and the getter
        /// throws until a value is assigned.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("PreselectedValue", "", "IsValidPreselectedValue", ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public double PreselectedValue
        {
            get
            {
                if (!m_IsValidPreselectedValue) throw new LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
                return m_PreselectedValue;
            }
            set
            {
                CheckAttributeRestriction(9, value);
                m_IsValidPreselectedValue = true;
                m_PreselectedValue = value;
                NotifyPropertyChanged("PreselectedValue");
            }
        }




        public bool IsValidPreselectedValue
        {
            get { return m_IsValidPreselectedValue; }
            set
            {
                if (value != m_IsValidPreselectedValue)
                {
                    // The value is reset to 0.0 before the flag is stored, so re-enabling yields
                    // 0.0 rather than the earlier value.
                    PreselectedValue = 0.0;
                    m_IsValidPreselectedValue = value;
                }
            }
        }



        /// <summary>
        /// No validity property is named, so MaxValue and MinValue are always readable and start at
        /// 0.0. The setter stores whatever passes restriction 10 and does not compare it with
        /// MinValue.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("MaxValue", "", ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public double MaxValue
        {
            get { return m_MaxValue; }
            set
            {
                CheckAttributeRestriction(10, value);
                m_MaxValue = value;
                NotifyPropertyChanged("MaxValue");
            }
        }




        [AttributeInfoPrimitiveAttribute("MinValue", "", ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public double MinValue
        {
            get { return m_MinValue; }
            set
            {
                // MinValue has the same shape as MaxValue: no flag and restriction index 11, and
                // it is not compared with MaxValue or PreselectedValue.
                CheckAttributeRestriction(11, value);
                m_MinValue = value;
                NotifyPropertyChanged("MinValue");
            }
        }



        /// <summary>
        /// The metadata default is "1", matching the value Init parses, so a new object has a valid
        /// step of 1.0.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("StepSize", "", "IsValidStepSize", ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.Collapse, "1", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public double StepSize
        {
            get
            {
                if (!m_IsValidStepSize) throw new LtInvalidStateException("The Property StepSize is not valid. Set StepSizeValid = true");
                return m_StepSize;
            }
            set
            {
                CheckAttributeRestriction(12, value);
                m_IsValidStepSize = true;
                m_StepSize = value;
                NotifyPropertyChanged("StepSize");
            }
        }




        public bool IsValidStepSize
        {
            get { return m_IsValidStepSize; }
            set
            {
                if (value != m_IsValidStepSize)
                {
                    // The reset restores 1.0, not 0, so clearing and then re-enabling yields a
                    // step of 1.
                    StepSize = Conversions.r8FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidStepSize = value;
                }
            }
        }



        [ElementInfoSeqClsOptAttribute("Explanation", "", XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType Explanation
        {
            get { return m_Explanation; }
            set
            {
                if (value == null)
                    m_Explanation = null;
                else
                {
                    // The child is renamed to Explanation, which separates it from LogMessage even
                    // though both share one type.
                    SetElementName(value, "Explanation");
                    m_Explanation = value;
                }
                NotifyPropertyChanged("Explanation");
            }
        }

        public override string Namespace
        {
            // This returns the same namespace string as TargetNamespace and the class metadata.
            get { return "http://www.zalrevel.com/Scenario"; }
        }

        #endregion



        #region data members

        /// <summary>
        /// Each optional attribute's value field is paired with an m_IsValid flag; getters check
        /// the flag, setters set it, and Clone copies both. The fields are protected, so a subclass
        /// that writes them directly bypasses the setters' notifications and restriction checks.
        /// </summary>
        protected string m_Id;
        protected bool m_IsValidAlias;
        protected string m_Alias;
        protected bool m_IsValidLang;
        protected string m_Lang;
        protected bool m_IsValidDescription;
        protected string m_Description;
        protected bool m_IsValidKey;
        protected uint m_Key;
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
        /// <summary>
        /// Child element fields hold references. Null means the element is absent, and the property
        /// setters store the caller's object without copying it.
        /// </summary>
        protected UnsetEventType m_UnsetEvent;
        protected bool m_IsValidPreselectedValue;
        protected double m_PreselectedValue;
        protected double m_MaxValue;
        protected double m_MinValue;
        protected bool m_IsValidStepSize;
        protected double m_StepSize;
        protected TranslatableStringType m_Explanation;

        #endregion


        #region XmlObjectInterface

        /// <summary>
        /// This returns the object itself as its XmlObjectBase for the runtime's
        /// XmlObjectInterface.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }

        #endregion


    }
}
