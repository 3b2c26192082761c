/*
 * Defines three XML-bound data classes for a scenario schema: an event holding a boolean value
 * with optional attributes and child elements, a container of text strings, and a container of
 * category objects. Each constructor first sets the element name and then calls Init, which puts
 * every field back to its default. Property setters run restriction checks and raise change
 * notifications, and the attributes on each property give its XML name, conversion and whitespace
 * rule. Clone builds a new instance with the same element name, copies the plain values and clones
 * the child objects.
 */
namespace Zalrevel.ScenarioFileLib {
    using System;
    using LiquidTechnologies.Runtime.Net40;
    using System.ComponentModel;


    /// <summary>
    /// Boolean-valued event with eleven attributes and six optional child elements. Most attributes
    /// are optional, and each one pairs a value field with an IsValid flag. A false flag means the
    /// attribute is absent, and reading that property then throws LtInvalidStateException.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "BoolEventType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
    public class BoolEventType : Zalrevel.ScenarioFile.XmlCommonBase, IValueEventType, XmlObjectInterface, System.ICloneable, IEventType, IViewItemType {
        /// <summary>
        /// Id has no validity flag and starts as an empty string, so its getter never throws,
        /// unlike the other attributes.
        /// </summary>
        protected string m_Id;
        /// <summary>
        /// Every m_IsValidX flag records whether its paired value counts as present. Init, the
        /// value setter and the IsValidX setter all change it.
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
        /// Child-element fields use null to mean absent and have no separate validity flag.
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
        protected bool m_IsValidPreselectedValue;
        protected bool m_PreselectedValue;
        protected bool m_IsValidAutoSetTo;
        protected bool m_AutoSetTo;
        protected TranslatableStringType m_Explanation;

        /// <summary>
        /// Uses the type's own name as the element name. Init has to run after _elementName is set
        /// so the object is complete before any property is used.
        /// </summary>
        public BoolEventType() {
            _elementName = "BoolEventType";
            Init();
        }

        /// <summary>
        /// Lets a parent give this object a different element name. Clone calls this overload so a
        /// copy keeps the source's name.
        /// </summary>
        public BoolEventType(string elementName) {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Resets every field. Because the constructors call it, a new object and a reset object
        /// hold the same state.
        /// </summary>
        protected override void Init() {
            // Writes zero to a static field shared across these classes, each time any of them is
            // constructed.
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
            // AllowReportWithoutValue and ShowAsSimple start valid and false, parsed from the same
            // "false" text as their schema default. Their getters work on a new object, while
            // PreselectedValue and AutoSetTo start invalid and throw until set.
            m_AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidAllowReportWithoutValue = true;
            m_ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidShowAsSimple = true;
            m_Unit = "";
            m_IsValidUnit = false;
            m_UnsetEvent = null;
            m_PreselectedValue = false;
            m_IsValidPreselectedValue = false;
            m_AutoSetTo = false;
            m_IsValidAutoSetTo = false;
            m_Explanation = null;
        }

        /// <summary>
        /// Starts from a freshly initialised instance and overwrites each field. Strings and value
        /// types are assigned directly, and each non-null child is cloned through
        /// XmlObjectBase.Clone, so source and copy never share a child.
        /// </summary>
        public override System.Object Clone() {
            BoolEventType b = new BoolEventType(_elementName);
            b.m_Id = m_Id;
            b.m_Alias = m_Alias;
            b.m_IsValidAlias = m_IsValidAlias;
            b.m_Lang = m_Lang;
            b.m_IsValidLang = m_IsValidLang;
            b.m_Description = m_Description;
            b.m_IsValidDescription = m_IsValidDescription;
            b.m_Key = m_Key;
            b.m_IsValidKey = m_IsValidKey;
            // The null assignment comes first, so an absent child in the source stays absent in
            // the copy and only a present child is cloned.
            b.m_Keywords = null;
                        if(m_Keywords != null)
b.m_Keywords = (KeywordsType)((XmlObjectBase)m_Keywords).Clone();
            b.m_Roles = null;
                        if(m_Roles != null)
b.m_Roles = (RolesType)((XmlObjectBase)m_Roles).Clone();
            b.m_InstructorProperties = null;
                        if(m_InstructorProperties != null)
b.m_InstructorProperties = (InstructorPropertiesType)((XmlObjectBase)m_InstructorProperties).Clone();
            b.m_LogMessage = null;
                        if(m_LogMessage != null)
b.m_LogMessage = (TranslatableStringType)((XmlObjectBase)m_LogMessage).Clone();
            b.m_FilterTag = m_FilterTag;
            b.m_IsValidFilterTag = m_IsValidFilterTag;
            b.m_AllowReportWithoutValue = m_AllowReportWithoutValue;
            b.m_IsValidAllowReportWithoutValue = m_IsValidAllowReportWithoutValue;
            b.m_ShowAsSimple = m_ShowAsSimple;
            b.m_IsValidShowAsSimple = m_IsValidShowAsSimple;
            b.m_Unit = m_Unit;
            b.m_IsValidUnit = m_IsValidUnit;
            b.m_UnsetEvent = null;
                        if(m_UnsetEvent != null)
b.m_UnsetEvent = (UnsetEventType)((XmlObjectBase)m_UnsetEvent).Clone();
            b.m_PreselectedValue = m_PreselectedValue;
            b.m_IsValidPreselectedValue = m_IsValidPreselectedValue;
            b.m_AutoSetTo = m_AutoSetTo;
            b.m_IsValidAutoSetTo = m_IsValidAutoSetTo;
            b.m_Explanation = null;
                        if(m_Explanation != null)
b.m_Explanation = (TranslatableStringType)((XmlObjectBase)m_Explanation).Clone();
            return b;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Required attribute with no validity flag. The setter applies the Preserve whitespace
        /// rule before the restriction check at index 0, and always notifies "Id".
        /// </summary>
        [AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Id {
            get {
                return m_Id;
            }
            set {
                value = WhitespaceUtils.Preserve(value);
                // The restriction index is the attribute's position in declaration order: Id 0,
                // Alias 1, Lang 2, Description 3, Key 4, FilterTag 5, AllowReportWithoutValue 6,
                // ShowAsSimple 7, Unit 8, PreselectedValue 9, AutoSetTo 10.
                this.CheckAttributeRestriction(0, value);
                m_Id = value;
                NotifyPropertyChanged("Id");
            }
        }
        /// <summary>
        /// Optional string attribute. Callers should test IsValidAlias before reading, because the
        /// getter throws when the attribute is absent.
        /// </summary>
        [AttributeInfoPrimitive("Alias", "", "IsValidAlias", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Alias {
            get {
                if (m_IsValidAlias == false) {
                    throw new LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");
                }
                return m_Alias;
            }
            set {
                // In this setter the restriction check sees the raw value before Preserve is
                // applied. Assigning any value, even an empty string, marks the attribute present.
                this.CheckAttributeRestriction(1, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidAlias = true;
                m_Alias = value;
                NotifyPropertyChanged("Alias");
            }
        }

        public bool IsValidAlias {
            get {
                return m_IsValidAlias;
            }
            // Acts only when the flag really changes. It first assigns "" through the Alias
            // setter, which runs the check, sets the flag true and notifies, then stores the
            // requested flag. For example, setting false on "abc" leaves m_Alias "" and the flag
            // false, and setting true on an absent alias yields "" and true.
            set {
                if (value != m_IsValidAlias) {
                    Alias = "";
                    m_IsValidAlias = value;
                }
            }
        }

        /// <summary>
        /// Optional string attribute that follows the same valid-flag pattern as Alias, with
        /// restriction index 2.
        /// </summary>
        [AttributeInfoPrimitive("Lang", "", "IsValidLang", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Lang {
            get {
                if (m_IsValidLang == false) {
                    throw new LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");
                }
                return m_Lang;
            }
            set {
                this.CheckAttributeRestriction(2, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidLang = true;
                m_Lang = value;
                NotifyPropertyChanged("Lang");
            }
        }

        /// <summary>
        /// On change, clears Lang to "" through its setter and then stores the requested flag.
        /// </summary>
        public bool IsValidLang {
            get {
                return m_IsValidLang;
            }
            set {
                if (value != m_IsValidLang) {
                    Lang = "";
                    m_IsValidLang = value;
                }
            }
        }

        /// <summary>
        /// Optional string attribute with restriction index 3. Reading it while absent throws.
        /// </summary>
        [AttributeInfoPrimitive("Description", "", "IsValidDescription", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Description {
            get {
                if (m_IsValidDescription == false) {
                    throw new LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }
                return m_Description;
            }
            set {
                this.CheckAttributeRestriction(3, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidDescription = true;
                m_Description = value;
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// On change, resets Description to "" and then stores the flag.
        /// </summary>
        public bool IsValidDescription {
            get {
                return m_IsValidDescription;
            }
            set {
                if (value != m_IsValidDescription) {
                    Description = "";
                    m_IsValidDescription = value;
                }
            }
        }

        /// <summary>
        /// Optional unsigned attribute. No whitespace step runs here because the value isn't a
        /// string; the Collapse rule in the metadata applies to the text form.
        /// </summary>
        [AttributeInfoPrimitive("Key", "", "IsValidKey", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint Key {
            get {
                if (m_IsValidKey == false) {
                    throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
                }
                return m_Key;
            }
            set {
                this.CheckAttributeRestriction(4, value);
                m_IsValidKey = true;
                m_Key = value;
                NotifyPropertyChanged("Key");
            }
        }

        /// <summary>
        /// On change, resets Key to 0 through its setter and then stores the flag, so clearing it
        /// leaves 0 behind.
        /// </summary>
        public bool IsValidKey {
            get {
                return m_IsValidKey;
            }
            set {
                if (value != m_IsValidKey) {
                    Key = 0;
                    m_IsValidKey = value;
                }
            }
        }

        /// <summary>
        /// Optional child element. Null removes it. A non-null value is first renamed to "Keywords"
        /// so it is written under that tag whatever name it had, and then stored as the same
        /// object, so the caller still holds a live reference to it.
        /// </summary>
        [ElementInfoSeqClsOpt("Keywords", "", XmlObjectBase.XmlElementType.Element, typeof(KeywordsType))]
        public KeywordsType Keywords {
            get {
                return m_Keywords;
            }
            set {
                if (value == null) {
                    m_Keywords = null;
                } else {
                    SetElementName(value, "Keywords");
                    m_Keywords = value;
                }
                NotifyPropertyChanged("Keywords");
            }
        }

        /// <summary>
        /// Optional Roles child. Assigning one renames it to "Roles" and keeps the caller's
        /// instance; null removes it.
        /// </summary>
        [ElementInfoSeqClsOpt("Roles", "", XmlObjectBase.XmlElementType.Element, typeof(RolesType))]
        public RolesType Roles {
            get {
                return m_Roles;
            }
            set {
                if (value == null) {
                    m_Roles = null;
                } else {
                    SetElementName(value, "Roles");
                    m_Roles = value;
                }
                NotifyPropertyChanged("Roles");
            }
        }

        /// <summary>
        /// Optional InstructorProperties child with the same rename-and-store behaviour as the
        /// other child elements.
        /// </summary>
        [ElementInfoSeqClsOpt("InstructorProperties", "", XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType))]
        public InstructorPropertiesType InstructorProperties {
            get {
                return m_InstructorProperties;
            }
            set {
                if (value == null) {
                    m_InstructorProperties = null;
                } else {
                    SetElementName(value, "InstructorProperties");
                    m_InstructorProperties = value;
                }
                NotifyPropertyChanged("InstructorProperties");
            }
        }

        /// <summary>
        /// LogMessage and Explanation share TranslatableStringType. Each setter renames the object
        /// to its own tag, so assigning one instance to both would leave it with the name of
        /// whichever was assigned last.
        /// </summary>
        [ElementInfoSeqClsOpt("LogMessage", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType LogMessage {
            get {
                return m_LogMessage;
            }
            set {
                if (value == null) {
                    m_LogMessage = null;
                } else {
                    SetElementName(value, "LogMessage");
                    m_LogMessage = value;
                }
                NotifyPropertyChanged("LogMessage");
            }
        }

        /// <summary>
        /// Optional string attribute with restriction index 5 and the valid-flag pattern.
        /// </summary>
        [AttributeInfoPrimitive("FilterTag", "", "IsValidFilterTag", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string FilterTag {
            get {
                if (m_IsValidFilterTag == false) {
                    throw new LtInvalidStateException("The Property FilterTag is not valid. Set FilterTagValid = true");
                }
                return m_FilterTag;
            }
            set {
                this.CheckAttributeRestriction(5, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidFilterTag = true;
                m_FilterTag = value;
                NotifyPropertyChanged("FilterTag");
            }
        }

        /// <summary>
        /// On change, resets FilterTag to "" and then stores the flag.
        /// </summary>
        public bool IsValidFilterTag {
            get {
                return m_IsValidFilterTag;
            }
            set {
                if (value != m_IsValidFilterTag) {
                    FilterTag = "";
                    m_IsValidFilterTag = value;
                }
            }
        }

        /// <summary>
        /// Boolean attribute whose metadata gives "false" as its default. It stays valid from
        /// construction unless IsValidAllowReportWithoutValue is set false.
        /// </summary>
        [AttributeInfoPrimitive("AllowReportWithoutValue", "", "IsValidAllowReportWithoutValue", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool AllowReportWithoutValue {
            get {
                if (m_IsValidAllowReportWithoutValue == false) {
                    throw new LtInvalidStateException("The Property AllowReportWithoutValue is not valid. Set AllowReportWithoutValueValid = true");
                }
                return m_AllowReportWithoutValue;
            }
            set {
                this.CheckAttributeRestriction(6, value);
                m_IsValidAllowReportWithoutValue = true;
                m_AllowReportWithoutValue = value;
                NotifyPropertyChanged("AllowReportWithoutValue");
            }
        }

        public bool IsValidAllowReportWithoutValue {
            get {
                return m_IsValidAllowReportWithoutValue;
            }
            // Restores the default by parsing "false" again, so the reset value matches what Init
            // sets. The requested flag is stored afterwards.
            set {
                if (value != m_IsValidAllowReportWithoutValue) {
                    AllowReportWithoutValue = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidAllowReportWithoutValue = value;
                }
            }
        }

        /// <summary>
        /// Boolean attribute with a "false" default that is valid from construction, like
        /// AllowReportWithoutValue.
        /// </summary>
        [AttributeInfoPrimitive("ShowAsSimple", "", "IsValidShowAsSimple", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool ShowAsSimple {
            get {
                if (m_IsValidShowAsSimple == false) {
                    throw new LtInvalidStateException("The Property ShowAsSimple is not valid. Set ShowAsSimpleValid = true");
                }
                return m_ShowAsSimple;
            }
            set {
                this.CheckAttributeRestriction(7, value);
                m_IsValidShowAsSimple = true;
                m_ShowAsSimple = value;
                NotifyPropertyChanged("ShowAsSimple");
            }
        }

        public bool IsValidShowAsSimple {
            get {
                return m_IsValidShowAsSimple;
            }
            // Setting the flag false leaves ShowAsSimple false and absent, and setting it true
            // makes the default false present.
            set {
                if (value != m_IsValidShowAsSimple) {
                    ShowAsSimple = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidShowAsSimple = value;
                }
            }
        }

        /// <summary>
        /// Optional string attribute with restriction index 8. It is absent until assigned.
        /// </summary>
        [AttributeInfoPrimitive("Unit", "", "IsValidUnit", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string Unit {
            get {
                if (m_IsValidUnit == false) {
                    throw new LtInvalidStateException("The Property Unit is not valid. Set UnitValid = true");
                }
                return m_Unit;
            }
            set {
                this.CheckAttributeRestriction(8, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidUnit = true;
                m_Unit = value;
                NotifyPropertyChanged("Unit");
            }
        }

        /// <summary>
        /// On change, clears Unit to "" and then stores the flag.
        /// </summary>
        public bool IsValidUnit {
            get {
                return m_IsValidUnit;
            }
            set {
                if (value != m_IsValidUnit) {
                    Unit = "";
                    m_IsValidUnit = value;
                }
            }
        }

        /// <summary>
        /// Optional UnsetEvent child. It is renamed to "UnsetEvent" on assignment and cloned
        /// separately in Clone.
        /// </summary>
        [ElementInfoSeqClsOpt("UnsetEvent", "", XmlObjectBase.XmlElementType.Element, typeof(UnsetEventType))]
        public UnsetEventType UnsetEvent {
            get {
                return m_UnsetEvent;
            }
            set {
                if (value == null) {
                    m_UnsetEvent = null;
                } else {
                    SetElementName(value, "UnsetEvent");
                    m_UnsetEvent = value;
                }
                NotifyPropertyChanged("UnsetEvent");
            }
        }

        /// <summary>
        /// Optional boolean with no schema default, so it starts absent. Its reset value below is a
        /// plain false rather than a parsed default.
        /// </summary>
        [AttributeInfoPrimitive("PreselectedValue", "", "IsValidPreselectedValue", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool PreselectedValue {
            get {
                if (m_IsValidPreselectedValue == false) {
                    throw new LtInvalidStateException("The Property PreselectedValue is not valid. Set PreselectedValueValid = true");
                }
                return m_PreselectedValue;
            }
            set {
                this.CheckAttributeRestriction(9, value);
                m_IsValidPreselectedValue = true;
                m_PreselectedValue = value;
                NotifyPropertyChanged("PreselectedValue");
            }
        }

        /// <summary>
        /// On change, writes false through the setter, which also runs restriction 9 and notifies,
        /// and then stores the requested flag.
        /// </summary>
        public bool IsValidPreselectedValue {
            get {
                return m_IsValidPreselectedValue;
            }
            set {
                if (value != m_IsValidPreselectedValue) {
                    PreselectedValue = false;
                    m_IsValidPreselectedValue = value;
                }
            }
        }

        /// <summary>
        /// Optional boolean with restriction index 10 and no default. Its getter throws until it is
        /// assigned.
        /// </summary>
        [AttributeInfoPrimitive("AutoSetTo", "", "IsValidAutoSetTo", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool AutoSetTo {
            get {
                if (m_IsValidAutoSetTo == false) {
                    throw new LtInvalidStateException("The Property AutoSetTo is not valid. Set AutoSetToValid = true");
                }
                return m_AutoSetTo;
            }
            set {
                this.CheckAttributeRestriction(10, value);
                m_IsValidAutoSetTo = true;
                m_AutoSetTo = value;
                NotifyPropertyChanged("AutoSetTo");
            }
        }

        /// <summary>
        /// On change, resets AutoSetTo to false and then stores the flag.
        /// </summary>
        public bool IsValidAutoSetTo {
            get {
                return m_IsValidAutoSetTo;
            }
            set {
                if (value != m_IsValidAutoSetTo) {
                    AutoSetTo = false;
                    m_IsValidAutoSetTo = value;
                }
            }
        }

        /// <summary>
        /// Optional Explanation child, renamed to "Explanation" on assignment. Null removes it.
        /// </summary>
        [ElementInfoSeqClsOpt("Explanation", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType Explanation {
            get {
                return m_Explanation;
            }
            set {
                if (value == null) {
                    m_Explanation = null;
                } else {
                    SetElementName(value, "Explanation");
                    m_Explanation = value;
                }
                NotifyPropertyChanged("Explanation");
            }
        }


        /// <summary>
        /// Returns the same namespace string as TargetNamespace.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns the object itself as its XmlObjectBase.
        /// </summary>
        public  override XmlObjectBase GetBase () {
            return this;
        }
    }

    /// <summary>
    /// Container for a sequence of string values, each written as a "Text" element with whitespace
    /// preserved.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ButtonsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class ButtonsType : Zalrevel.ScenarioFile.XmlCommonBase {
        protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> m_TextCol;

        public ButtonsType() {
            _elementName = "ButtonsType";
            Init();
        }

        public ButtonsType(string elementName) {
            _elementName = elementName;
            Init();
        }

        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Each instance, including each clone, gets its own new collection here. TextCol has
            // no setter, so callers change the list in place.
            m_TextCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string>("Text", "", Conversions.ConversionType.String, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
        }

        /// <summary>
        /// The constructor gives the copy an empty collection, and then every string is appended in
        /// order. Strings are immutable, so copying the references is enough.
        /// </summary>
        public override System.Object Clone() {
            ButtonsType b = new ButtonsType(_elementName);
            foreach (string i in m_TextCol)
                b.m_TextCol.Add(i);
            return b;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Read-only access to the live collection: adding or removing through it changes this
        /// object directly.
        /// </summary>
        [ElementInfoSeqPrimCol("Text", "")]
        public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<string> TextCol {
            get {
                return m_TextCol;
            }
        }


        /// <summary>
        /// Same namespace string as TargetNamespace.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        public  override XmlObjectBase GetBase () {
            return this;
        }
    }

    /// <summary>
    /// Container for a sequence of CategoryType objects written as "Category" elements.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CategoriesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class CategoriesType : Zalrevel.ScenarioFile.XmlCommonBase {
        protected Zalrevel.ScenarioFile.XmlObjectCollection<CategoryType> m_CategoryCol;

        public CategoriesType() {
            _elementName = "CategoriesType";
            Init();
        }

        public CategoriesType(string elementName) {
            _elementName = elementName;
            Init();
        }

        protected override void Init() {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // A new collection is built on every Init, so no two instances share one.
            m_CategoryCol = new Zalrevel.ScenarioFile.XmlObjectCollection<CategoryType>("Category", "", 1, -1, false);
        }

        /// <summary>
        /// Clone appends an independent copy of each category, keeping their order. Changes to the
        /// copy's categories never reach the source.
        /// </summary>
        public override System.Object Clone() {
            CategoriesType b = new CategoriesType(_elementName);
            foreach (CategoryType i in m_CategoryCol)
                b.m_CategoryCol.Add((CategoryType)((XmlObjectBase)i).Clone());
            return b;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Getter only: callers add, remove or edit categories through the returned collection
        /// itself.
        /// </summary>
        [ElementInfoSeqClsCol("Category", "", XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<CategoryType> CategoryCol {
            get {
                return m_CategoryCol;
            }
        }


        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns this object as its XmlObjectBase, as the other classes here do.
        /// </summary>
        public  override XmlObjectBase GetBase () {
            return this;
        }
    }
}
