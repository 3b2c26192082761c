/*
 * Defines an in-memory object for one XML element of the scenario schema: an event that carries a
 * value. It holds the element's attributes and its optional child elements. Each optional
 * attribute is stored as a value paired with an IsValid flag, and the XML metadata attributes on
 * each property tie it to its attribute or element name. Every property setter raises a change
 * notification through the base class. Clone builds an independent copy with its child objects
 * cloned too.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.Xml.Serialization;
    using LiquidTechnologies.Runtime.Net40;

    /// <summary>
    /// The class-level metadata names the element and its namespace for the XML runtime. Instances
    /// are built through either constructor, both of which end in Init, so every new object starts
    /// from the same defaults.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ValueEventType", @"http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
    public class ValueEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, XmlObjectInterface, ICloneable, IEventType, IViewItemType
    {
        /// <summary>
        /// Id has no IsValid flag, so it can always be read; it starts as an empty string.
        /// </summary>
        protected string m_Id;
        /// <summary>
        /// Each m_IsValidX flag records whether its optional attribute currently has a value. The
        /// matching getter throws LtInvalidStateException while the flag is false, and the matching
        /// setter turns the flag on.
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
        /// Child elements are optional and use null to mean absent, so they need no IsValid flags.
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

        /// <summary>
        /// Uses "ValueEventType" as the element name; the other constructor lets a parent give the
        /// same content a different element name.
        /// </summary>
        public ValueEventType()
        {
            _elementName = "ValueEventType";
            Init();
        }

        public ValueEventType(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Resets every field to its default and is shared by both constructors. It writes the
        /// fields directly rather than through the properties, so no restriction checks or change
        /// notifications run during construction.
        /// </summary>
        protected override void Init()
        {
            // Writes a static value on the shared Registration class, so every construction
            // touches state outside this instance.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;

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


            // These two booleans start as valid with the value false, which matches the "false"
            // default declared in their attribute metadata. They are the only optional attributes
            // that can be read before anything is assigned.
            m_AllowReportWithoutValue = Conversions.booleanFromString( "false", WhitespaceUtils.WhitespaceRule.Collapse ) ;
            m_IsValidAllowReportWithoutValue = true;


            m_ShowAsSimple = Conversions.booleanFromString( "false", WhitespaceUtils.WhitespaceRule.Collapse ) ;
            m_IsValidShowAsSimple = true;

            m_Unit = "";
            m_IsValidUnit = false;

            m_UnsetEvent = null;
        }

        /// <summary>
        /// Returns a copy that can be changed without touching the original. Strings and value
        /// types are copied across, and each non-null child element is cloned through
        /// XmlObjectBase.Clone, so the two objects share no child instances. Fields are set
        /// directly, so the copy keeps the exact IsValid flags, and no restriction checks or
        /// notifications run.
        /// </summary>
        public override object Clone()
        {
            // Passing the current element name keeps the copy under the same element name even
            // when this object was built with the named constructor. The constructor's Init runs
            // first, and the lines below then overwrite its defaults.
            ValueEventType b = new ValueEventType(_elementName);

            b.m_Id = this.m_Id;


            b.m_Alias = this.m_Alias;
            b.m_IsValidAlias = this.m_IsValidAlias;


            b.m_Lang = this.m_Lang;
            b.m_IsValidLang = this.m_IsValidLang;


            b.m_Description = this.m_Description;
            b.m_IsValidDescription = this.m_IsValidDescription;


            b.m_Key = this.m_Key;
            b.m_IsValidKey = this.m_IsValidKey;


            // The copy's child is set to null first and cloned only when the source has one, so an
            // absent child stays absent in the copy.
            b.m_Keywords = null;
            if (this.m_Keywords != null)
                b.m_Keywords = (KeywordsType)((XmlObjectBase)this.m_Keywords).Clone();


            b.m_Roles = null;
            if (this.m_Roles != null)
                b.m_Roles = (RolesType)((XmlObjectBase)this.m_Roles).Clone();


            b.m_InstructorProperties = null;
            if (this.m_InstructorProperties != null)
                b.m_InstructorProperties = (InstructorPropertiesType)((XmlObjectBase)this.m_InstructorProperties).Clone();


            b.m_LogMessage = null;
            if (this.m_LogMessage != null)
                b.m_LogMessage = (TranslatableStringType)((XmlObjectBase)this.m_LogMessage).Clone();


            b.m_FilterTag = this.m_FilterTag;
            b.m_IsValidFilterTag = this.m_IsValidFilterTag;


            b.m_AllowReportWithoutValue = this.m_AllowReportWithoutValue;
            b.m_IsValidAllowReportWithoutValue = this.m_IsValidAllowReportWithoutValue;


            b.m_ShowAsSimple = this.m_ShowAsSimple;
            b.m_IsValidShowAsSimple = this.m_IsValidShowAsSimple;


            b.m_Unit = this.m_Unit;
            b.m_IsValidUnit = this.m_IsValidUnit;


            b.m_UnsetEvent = null;
            if (this.m_UnsetEvent != null)
                b.m_UnsetEvent = (UnsetEventType)((XmlObjectBase)this.m_UnsetEvent).Clone();

            return b;
        }

        /// <summary>
        /// Returns the same namespace string as the Namespace property near the end of this class.
        /// </summary>
        protected override string TargetNamespace
        {
            get
            {
                return @"http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Id is the only string attribute whose whitespace handling runs before the restriction
        /// check, so the check sees the processed value. The other string attributes check the raw
        /// value first and then apply Preserve.
        /// </summary>
        [AttributeInfoPrimitive("Id", @"http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(0, value);
                m_Id = value;
                base.NotifyPropertyChanged("Id");
            }
        }

        /// <summary>
        /// The getter throws unless a value has been assigned or IsValidAlias has been set to true.
        /// Assigning any string, including an empty one, marks the attribute valid.
        /// </summary>
        [AttributeInfoPrimitive("Alias", "", "IsValidAlias", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Alias
        {
            get
            {
                if (m_IsValidAlias == false)
                    throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
                return m_Alias;
            }
            set
            {
                // The restriction index passed here differs for each attribute (0 for Id up to 8
                // for Unit), and each property passes its own index.
                base.CheckAttributeRestriction(1, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidAlias = true;
                m_Alias = value;
                base.NotifyPropertyChanged("Alias");
            }
        }

        /// <summary>
        /// Changing the flag first assigns "" through the Alias setter, which runs the restriction
        /// check, sets the flag to true and raises a notification. It then stores the requested
        /// flag. For example, with Alias "abc", setting IsValidAlias to false leaves m_Alias as ""
        /// and the flag false, so a later read throws. Setting false again does nothing, and
        /// setting true gives a readable "".
        /// </summary>
        public bool IsValidAlias
        {
            get
            {
                return m_IsValidAlias;
            }
            set
            {
                if (value != m_IsValidAlias)
                {
                    Alias = "";
                    m_IsValidAlias = value;
                }
            }
        }

        /// <summary>
        /// Follows the same value-and-flag pattern as Alias: the getter needs the flag, and the
        /// setter turns it on.
        /// </summary>
        [AttributeInfoPrimitive("Lang", "", "IsValidLang", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Lang
        {
            get
            {
                if (m_IsValidLang == false)
                    throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
                return m_Lang;
            }
            set
            {
                base.CheckAttributeRestriction(2, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidLang = true;
                m_Lang = value;
                base.NotifyPropertyChanged("Lang");
            }
        }

        /// <summary>
        /// Works like IsValidAlias: the value is reset to "" through the Lang setter before the
        /// requested flag is stored. Nothing happens when the flag already has the requested value.
        /// </summary>
        public bool IsValidLang
        {
            get
            {
                return m_IsValidLang;
            }
            set
            {
                if (value != m_IsValidLang)
                {
                    Lang = "";
                    m_IsValidLang = value;
                }
            }
        }

        /// <summary>
        /// Follows the same optional-string pattern as Alias and Lang.
        /// </summary>
        [AttributeInfoPrimitive("Description", "", "IsValidDescription", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Description
        {
            get
            {
                if (m_IsValidDescription == false)
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                return m_Description;
            }
            set
            {
                base.CheckAttributeRestriction(3, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidDescription = true;
                m_Description = value;
                base.NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Resets Description to "" before storing the new flag, using the same steps as
        /// IsValidAlias.
        /// </summary>
        public bool IsValidDescription
        {
            get
            {
                return m_IsValidDescription;
            }
            set
            {
                if (value != m_IsValidDescription)
                {
                    Description = "";
                    m_IsValidDescription = value;
                }
            }
        }

        /// <summary>
        /// Key is an unsigned number read with the Collapse whitespace rule, so its setter applies
        /// no string whitespace handling.
        /// </summary>
        [AttributeInfoPrimitive("Key", "", "IsValidKey", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint Key
        {
            get
            {
                if (m_IsValidKey == false)
                    throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
                return m_Key;
            }
            set
            {
                base.CheckAttributeRestriction(4, value);
                m_IsValidKey = true;
                m_Key = value;
                base.NotifyPropertyChanged("Key");
            }
        }

        public bool IsValidKey
        {
            get
            {
                return m_IsValidKey;
            }
            set
            {
                // Going from invalid to valid leaves Key at 0. For example, setting IsValidKey to
                // true on a new object makes Key readable and return 0.
                if (value != m_IsValidKey)
                {
                    Key = 0;
                    m_IsValidKey = value;
                }
            }
        }

        /// <summary>
        /// The child element is optional: assigning null removes it, and its getter simply returns
        /// null instead of throwing.
        /// </summary>
        [ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.Element, typeof(KeywordsType))]
        public KeywordsType Keywords
        {
            get
            {
                return m_Keywords;
            }
            set
            {
                if (value == null)
                    m_Keywords = null;
                else
                {
                    // The assigned object is first given this property's element name, and then
                    // the reference itself is stored, not a copy. Later changes made through the
                    // caller's reference therefore show up here.
                    base.SetElementName(value, "Keywords");
                    m_Keywords = value;
                }
                base.NotifyPropertyChanged("Keywords");
            }
        }

        /// <summary>
        /// Uses the same optional-child pattern as Keywords, with "Roles" as the element name.
        /// </summary>
        [ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.Element, typeof(RolesType))]
        public RolesType Roles
        {
            get
            {
                return m_Roles;
            }
            set
            {
                if (value == null)
                    m_Roles = null;
                else
                {
                    base.SetElementName(value, "Roles");
                    m_Roles = value;
                }
                base.NotifyPropertyChanged("Roles");
            }
        }

        /// <summary>
        /// Follows the optional-child pattern, giving the assigned object the element name
        /// "InstructorProperties" before storing it.
        /// </summary>
        [ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType))]
        public InstructorPropertiesType InstructorProperties
        {
            get
            {
                return m_InstructorProperties;
            }
            set
            {
                if (value == null)
                    m_InstructorProperties = null;
                else
                {
                    base.SetElementName(value, "InstructorProperties");
                    m_InstructorProperties = value;
                }
                base.NotifyPropertyChanged("InstructorProperties");
            }
        }

        /// <summary>
        /// LogMessage holds a TranslatableStringType child, which is stored by reference after
        /// being renamed to "LogMessage".
        /// </summary>
        [ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType LogMessage
        {
            get
            {
                return m_LogMessage;
            }
            set
            {
                if (value == null)
                    m_LogMessage = null;
                else
                {
                    base.SetElementName(value, "LogMessage");
                    m_LogMessage = value;
                }
                base.NotifyPropertyChanged("LogMessage");
            }
        }

        /// <summary>
        /// FilterTag is an optional string that uses restriction index 5. It checks the raw value
        /// before applying Preserve.
        /// </summary>
        [AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string FilterTag
        {
            get
            {
                if (m_IsValidFilterTag == false)
                    throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
                return m_FilterTag;
            }
            set
            {
                base.CheckAttributeRestriction(5, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidFilterTag = true;
                m_FilterTag = value;
                base.NotifyPropertyChanged("FilterTag");
            }
        }

        /// <summary>
        /// Resets FilterTag to "" through its setter and then stores the requested flag. Nothing
        /// changes when the flag already matches.
        /// </summary>
        public bool IsValidFilterTag
        {
            get
            {
                return m_IsValidFilterTag;
            }
            set
            {
                if (value != m_IsValidFilterTag)
                {
                    FilterTag = "";
                    m_IsValidFilterTag = value;
                }
            }
        }

        /// <summary>
        /// Starts valid and false, so the getter works on a new object. The getter throws only
        /// after IsValidAllowReportWithoutValue has been set to false.
        /// </summary>
        [AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool AllowReportWithoutValue
        {
            get
            {
                if (m_IsValidAllowReportWithoutValue == false)
                    throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
                return m_AllowReportWithoutValue;
            }
            set
            {
                base.CheckAttributeRestriction(6, value);
                m_IsValidAllowReportWithoutValue = true;
                m_AllowReportWithoutValue = value;
                base.NotifyPropertyChanged("AllowReportWithoutValue");
            }
        }

        public bool IsValidAllowReportWithoutValue
        {
            get
            {
                return m_IsValidAllowReportWithoutValue;
            }
            set
            {
                if (value != m_IsValidAllowReportWithoutValue)
                {
                    // The reset value is parsed from the same "false" string that Init uses, so
                    // clearing the flag and setting it again gives false. For example, setting the
                    // flag to false and then true leaves AllowReportWithoutValue readable as
                    // false.
                    AllowReportWithoutValue = Conversions.booleanFromString( "false", WhitespaceUtils.WhitespaceRule.Collapse ) ;
                    m_IsValidAllowReportWithoutValue = value;
                }
            }
        }

        /// <summary>
        /// Uses the same default-false boolean pattern as AllowReportWithoutValue, with restriction
        /// index 7.
        /// </summary>
        [AttributeInfoPrimitive("ShowAsSimple", "", "IsValidShowAsSimple", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool ShowAsSimple
        {
            get
            {
                if (m_IsValidShowAsSimple == false)
                    throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
                return m_ShowAsSimple;
            }
            set
            {
                base.CheckAttributeRestriction(7, value);
                m_IsValidShowAsSimple = true;
                m_ShowAsSimple = value;
                base.NotifyPropertyChanged("ShowAsSimple");
            }
        }

        /// <summary>
        /// Resets ShowAsSimple to false through its setter, which sets the flag to true and raises
        /// a notification, and then stores the requested flag.
        /// </summary>
        public bool IsValidShowAsSimple
        {
            get
            {
                return m_IsValidShowAsSimple;
            }
            set
            {
                if (value != m_IsValidShowAsSimple)
                {
                    ShowAsSimple = Conversions.booleanFromString( "false", WhitespaceUtils.WhitespaceRule.Collapse ) ;
                    m_IsValidShowAsSimple = value;
                }
            }
        }

        /// <summary>
        /// Unit is an optional string with restriction index 8. Its getter throws until a value is
        /// assigned or IsValidUnit is set to true.
        /// </summary>
        [AttributeInfoPrimitive("Unit", "", "IsValidUnit", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Unit
        {
            get
            {
                if (m_IsValidUnit == false)
                    throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
                return m_Unit;
            }
            set
            {
                base.CheckAttributeRestriction(8, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUnit = true;
                m_Unit = value;
                base.NotifyPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// Assigns "" through the Unit setter before storing the new flag, so turning the flag on
        /// gives an empty but readable Unit.
        /// </summary>
        public bool IsValidUnit
        {
            get
            {
                return m_IsValidUnit;
            }
            set
            {
                if (value != m_IsValidUnit)
                {
                    Unit = "";
                    m_IsValidUnit = value;
                }
            }
        }

        /// <summary>
        /// An optional child, set to null by Init and cloned on its own in Clone. The setter gives
        /// a non-null value the element name "UnsetEvent" and stores that same reference.
        /// </summary>
        [ElementInfoSeqClsOpt("UnsetEvent", "", XmlObjectBase.XmlElementType.Element, typeof(UnsetEventType))]
        public UnsetEventType UnsetEvent
        {
            get
            {
                return m_UnsetEvent;
            }
            set
            {
                if (value == null)
                    m_UnsetEvent = null;
                else
                {
                    base.SetElementName(value, "UnsetEvent");
                    m_UnsetEvent = value;
                }
                base.NotifyPropertyChanged("UnsetEvent");
            }
        }

        /// <summary>
        /// Returns the same string as TargetNamespace above.
        /// </summary>
        public override string Namespace
        {
            get
            {
                return @"http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns this object itself as its XmlObjectBase.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
    }
}
