/*
 * Holds XML-bound data objects for reporter roles and responses, built on the LiquidTechnologies
 * runtime base class XmlCommonBase. Each class stores its element name in a constructor and then
 * calls Init, which fills every field with its default, so the name is in place before any field
 * exists. ReporterRolesType keeps a collection of ReporterRoleType objects, each with translatable
 * Name and Description children, while ReporterRoleIdsType keeps plain unsigned ids.
 * ResponseGroupType pairs an optional trend with an optional ResponsesType, which holds eleven
 * optional response children and one boolean attribute. Clone on each class builds a deep copy by
 * copying values and cloning each non-null child.
 */
namespace Zalrevel.ScenarioFileLib {
    using LiquidTechnologies.Runtime.Net40;
    using Zalrevel.ScenarioFile;
    
    
    /// <summary>
    /// Binds the class to the ReporterRoleIdsType element, as a sequence, in the Scenario
    /// namespace; its content is a list of unsigned ids kept in the collection below.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ReporterRoleIdsType", "http://www.zalrevel.com/Scenario")]
    public class ReporterRoleIdsType : XmlCommonBase {
        
        /// <summary>
        /// Created once in Init and exposed only through a getter, so callers add or remove ids in
        /// place rather than swapping in a new list.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<uint> m_ReporterRoleIdCol;
        
        /// <summary>
        /// Uses the type name as the element name when no parent supplies one; the other
        /// constructor takes the name a parent gives it.
        /// </summary>
        public ReporterRoleIdsType() {
            _elementName = "ReporterRoleIdsType";
            Init();
        }
        
        /// <summary>
        /// The name is assigned before Init runs, and Clone uses this constructor so a copy keeps
        /// the same element name.
        /// </summary>
        public ReporterRoleIdsType(string elementName) {
            _elementName = elementName;
            Init();
        }
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Each item is written as a ReporterRoleId element, converted as an unsigned integer,
            // with the whitespace rule set to collapse as XML Schema does for numbers.
            this.m_ReporterRoleIdCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<uint>("ReporterRoleId", "", Conversions.ConversionType.UInt, 1, -1, null, WhitespaceUtils.WhitespaceRule.Collapse, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
        }
        
        /// <summary>
        /// Copies each id into the new instance's own collection from its Init; uint is a value
        /// type, so later edits to either list leave the other unchanged.
        /// </summary>
        public override object Clone() {
            ReporterRoleIdsType tempX = new ReporterRoleIdsType(_elementName);
            foreach(uint t0 in this.m_ReporterRoleIdCol) {
                tempX.m_ReporterRoleIdCol.Add(t0);
            }
            return tempX;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Only a getter exists, so the collection made in Init is the one the runtime reads and
        /// writes for this property.
        /// </summary>
        [ElementInfoSeqPrimColAttribute("ReporterRoleId", "")]
        public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<uint> ReporterRoleIdCol {
            get {
                return this.m_ReporterRoleIdCol;
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// The instance is its own XML base object, so it returns itself.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
    
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ReporterRolesType", "http://www.zalrevel.com/Scenario")]
    public class ReporterRolesType : XmlCommonBase {
        
        /// <summary>
        /// Role objects in document order, written as ReporterRole elements.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<ReporterRoleType> m_ReporterRoleCol;
        
        public ReporterRolesType() {
            _elementName = "ReporterRolesType";
            Init();
        }
        
        public ReporterRolesType(string elementName) {
            _elementName = elementName;
            Init();
        }
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // The collection exists from construction on, so ReporterRoleCol returns a list,
            // possibly empty, on a freshly built instance.
            this.m_ReporterRoleCol = new Zalrevel.ScenarioFile.XmlObjectCollection<ReporterRoleType>("ReporterRole", "", 1, -1, false);
        }
        
        /// <summary>
        /// Each role goes through its own Clone: a list of two roles yields a new list of two new
        /// ReporterRoleType objects with their own Name and Description copies, so editing a role
        /// in the copy leaves the original untouched.
        /// </summary>
        public override object Clone() {
            ReporterRolesType tempX = new ReporterRolesType(_elementName);
            foreach(ReporterRoleType t0 in this.m_ReporterRoleCol) {
                tempX.m_ReporterRoleCol.Add(((ReporterRoleType)(t0.Clone())));
            }
            return tempX;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        [ElementInfoSeqClsColAttribute("ReporterRole", "", XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<ReporterRoleType> ReporterRoleCol {
            get {
                return this.m_ReporterRoleCol;
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
    
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ReporterRoleType", "http://www.zalrevel.com/Scenario")]
    public class ReporterRoleType : XmlCommonBase {
        
        /// <summary>
        /// Written as the Id attribute; 0 after Init, and with no validity flag a stored 0 and an
        /// unset id look the same.
        /// </summary>
        protected uint m_Id;
        
        /// <summary>
        /// While false, the DefaultColorIndex getter throws instead of returning the stored number.
        /// </summary>
        protected bool m_IsValidDefaultColorIndex;
        
        /// <summary>
        /// Reset to -1 whenever the validity flag changes; see IsValidDefaultColorIndex.
        /// </summary>
        protected int m_DefaultColorIndex;
        
        protected bool m_IsInstructorRole;
        
        /// <summary>
        /// Mandatory child; Init supplies an empty one so a new role already has a Name object.
        /// </summary>
        protected TranslatableStringType m_Name;
        
        /// <summary>
        /// Optional child; null means no Description element.
        /// </summary>
        protected TranslatableStringType m_Description;
        
        public ReporterRoleType() {
            _elementName = "ReporterRoleType";
            Init();
        }
        
        public ReporterRoleType(string elementName) {
            _elementName = elementName;
            Init();
        }
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_Id = 0;
            // Parsed from the text -1 with the flag below set true, so a new role returns -1 from
            // DefaultColorIndex instead of throwing.
            this.m_DefaultColorIndex = Conversions.i4FromString("-1", WhitespaceUtils.WhitespaceRule.Collapse);
            this.m_IsValidDefaultColorIndex = true;
            this.m_IsInstructorRole = false;
            // Created with the element name Name, the same name the Name setter applies to
            // assigned values.
            this.m_Name = new TranslatableStringType("Name");
            this.m_Description = null;
        }
        
        /// <summary>
        /// Fields are copied directly, not through the setters, so no restriction check or change
        /// notification runs on the copy, and an index marked invalid stays invalid there.
        /// </summary>
        public override object Clone() {
            ReporterRoleType tempX = new ReporterRoleType(_elementName);
            tempX.m_Id = this.m_Id;
            tempX.m_DefaultColorIndex = this.m_DefaultColorIndex;
            tempX.m_IsValidDefaultColorIndex = this.m_IsValidDefaultColorIndex;
            tempX.m_IsInstructorRole = this.m_IsInstructorRole;
            // Drops the Name that the copy's Init created, so a source whose Name is null yields a
            // copy with a null Name; otherwise the copy gets its own clone.
            tempX.m_Name = null;
            if ((this.m_Name != null)) {
                tempX.m_Name = ((TranslatableStringType)(this.m_Name.Clone()));
            }
            // Same for the optional Description: null stays null, otherwise the child is cloned
            // rather than shared.
            tempX.m_Description = null;
            if ((this.m_Description != null)) {
                tempX.m_Description = ((TranslatableStringType)(this.m_Description.Clone()));
            }
            return tempX;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        [AttributeInfoPrimitiveAttribute("Id", "", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint Id {
            get {
                return this.m_Id;
            }
            set {
                // The index passed to CheckAttributeRestriction follows the order of attributes in
                // this class: 0 for Id, 1 for DefaultColorIndex, 2 for IsInstructorRole. If the
                // check throws, the field keeps its old value and no notification is raised.
                CheckAttributeRestriction(0, value);
                this.m_Id = value;
                NotifyPropertyChanged("Id");
            }
        }
        
        /// <summary>
        /// Unlike Id, this attribute names IsValidDefaultColorIndex as its validity property, tying
        /// the optional attribute to that flag.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("DefaultColorIndex", "", "IsValidDefaultColorIndex", Conversions.ConversionType.Int, null, WhitespaceUtils.WhitespaceRule.Collapse, "-1", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public int DefaultColorIndex {
            get {
                // Reading while the flag is false throws LtInvalidStateException, so check
                // IsValidDefaultColorIndex first when the attribute may be absent.
                if ((this.m_IsValidDefaultColorIndex == false)) {
                    throw new LtInvalidStateException("The Property DefaultColorIndex is not valid. Set DefaultColorIndexValid = true");
                }
                return this.m_DefaultColorIndex;
            }
            set {
                CheckAttributeRestriction(1, value);
                // Any assignment marks the value valid again: setting 3 after the flag was cleared
                // makes the getter return 3.
                this.m_IsValidDefaultColorIndex = true;
                this.m_DefaultColorIndex = value;
                NotifyPropertyChanged("DefaultColorIndex");
            }
        }
        
        public bool IsValidDefaultColorIndex {
            get {
                return this.m_IsValidDefaultColorIndex;
            }
            set {
                // Setting the flag to its current value does nothing; only a change touches either
                // field.
                if ((value != this.m_IsValidDefaultColorIndex)) {
                    // Order matters here. The DefaultColorIndex setter stores -1 and forces the
                    // flag true, and the next line then overwrites the flag with the requested
                    // value. Trace: flag true and index 5, set false gives index -1 then flag
                    // false, so the getter throws; set true again gives index -1 and flag true.
                    // With the lines swapped, the flag would always end up true.
                    this.DefaultColorIndex = Conversions.i4FromString("-1", WhitespaceUtils.WhitespaceRule.Collapse);
                    this.m_IsValidDefaultColorIndex = value;
                }
            }
        }
        
        /// <summary>
        /// Boolean attribute with no validity flag; false from Init until set.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("IsInstructorRole", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool IsInstructorRole {
            get {
                return this.m_IsInstructorRole;
            }
            set {
                CheckAttributeRestriction(2, value);
                this.m_IsInstructorRole = value;
                NotifyPropertyChanged("IsInstructorRole");
            }
        }
        
        [ElementInfoSeqClsMndAttribute("Name", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)]
        public TranslatableStringType Name {
            get {
                return this.m_Name;
            }
            set {
                // Passes the value to Throw_IfPropertyIsNull before anything is stored.
                Throw_IfPropertyIsNull(value, "Name");
                if ((value != null)) {
                    // The caller's object is stored by reference, not copied, and SetElementName
                    // is applied to that object, so later edits to it show up in this role.
                    SetElementName(value, "Name");
                }
                this.m_Name = value;
                NotifyPropertyChanged("Name");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType Description {
            get {
                return this.m_Description;
            }
            set {
                // Assigning null removes the optional Description; a non-null value gets the
                // Description element name and is stored by reference, and either way
                // NotifyPropertyChanged runs.
                if ((value == null)) {
                    this.m_Description = null;
                }
                else {
                    SetElementName(value, "Description");
                    this.m_Description = value;
                }
                NotifyPropertyChanged("Description");
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
    
    /// <summary>
    /// Binds the class to the ResponseGroupType element in the Scenario namespace; both children
    /// are optional.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ResponseGroupType", "http://www.zalrevel.com/Scenario")]
    public class ResponseGroupType : XmlCommonBase {
        
        protected InstantTrendType m_Trend;
        
        protected ResponsesType m_Responses;
        
        public ResponseGroupType() {
            _elementName = "ResponseGroupType";
            Init();
        }
        
        public ResponseGroupType(string elementName) {
            _elementName = elementName;
            Init();
        }
        
        /// <summary>
        /// Both children start null, so a new group writes no child elements until one is assigned.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            this.m_Trend = null;
            this.m_Responses = null;
        }
        
        /// <summary>
        /// Each child is cloned only when present, so the copy never shares a Trend or Responses
        /// object with this group.
        /// </summary>
        public override object Clone() {
            ResponseGroupType tempX = new ResponseGroupType(_elementName);
            tempX.m_Trend = null;
            if ((this.m_Trend != null)) {
                tempX.m_Trend = ((InstantTrendType)(this.m_Trend.Clone()));
            }
            tempX.m_Responses = null;
            if ((this.m_Responses != null)) {
                tempX.m_Responses = ((ResponsesType)(this.m_Responses.Clone()));
            }
            return tempX;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Trend", "", XmlObjectBase.XmlElementType.Element, typeof(InstantTrendType))]
        public InstantTrendType Trend {
            get {
                return this.m_Trend;
            }
            // Null clears the optional trend; otherwise the object gets the Trend element name and
            // is kept by reference. The notification fires in both cases.
            set {
                if ((value == null)) {
                    this.m_Trend = null;
                }
                else {
                    SetElementName(value, "Trend");
                    this.m_Trend = value;
                }
                NotifyPropertyChanged("Trend");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("Responses", "", XmlObjectBase.XmlElementType.Element, typeof(ResponsesType))]
        public ResponsesType Responses {
            get {
                return this.m_Responses;
            }
            // Same optional-child pattern as Trend, using the Responses element name.
            set {
                if ((value == null)) {
                    this.m_Responses = null;
                }
                else {
                    SetElementName(value, "Responses");
                    this.m_Responses = value;
                }
                NotifyPropertyChanged("Responses");
            }
        }
        
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
    
    /// <summary>
    /// Holds one boolean attribute with a validity flag and eleven optional response children, each
    /// null until assigned.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ResponsesType", "http://www.zalrevel.com/Scenario")]
    public class ResponsesType : XmlCommonBase {
        
        /// <summary>
        /// While false, reading SetAllOtherParamsToDefault throws instead of returning the stored
        /// value.
        /// </summary>
        protected bool m_IsValidSetAllOtherParamsToDefault;
        
        protected bool m_SetAllOtherParamsToDefault;
        
        protected SingleValueResponsesType m_SingleValueResponses;
        
        protected HandlerResponseType m_HandlerResponse;
        
        protected CommentResponsesType m_CommentResponses;
        
        protected InstructorFeedbackResponsesType m_InstructorFeedbackResponses;
        
        protected MediaResponsesType m_MediaResponses;
        
        protected TrendResponseType m_TrendResponse;
        
        protected VocalSoundResponsesType m_VocalSoundResponses;
        
        /// <summary>
        /// Same type as m_SingleValueResponses; the two are told apart only by their element names,
        /// SingleValueResponses and UserDefinedVariableResponses.
        /// </summary>
        protected SingleValueResponsesType m_UserDefinedVariableResponses;
        
        protected TimerVariableResponsesType m_TimerVariableResponses;
        
        protected ScenarioControlResponseType m_ScenarioControlResponse;

        protected InputDialogResponseType m_InputDialogResponse;

        public ResponsesType() {
            _elementName = "ResponsesType";
            Init();
        }
        
        public ResponsesType(string elementName) {
            _elementName = elementName;
            Init();
        }
        
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            // Parsed from the text false with the flag set true, so a new instance returns false
            // rather than throwing.
            this.m_SetAllOtherParamsToDefault = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            this.m_IsValidSetAllOtherParamsToDefault = true;
            this.m_SingleValueResponses = null;
            this.m_HandlerResponse = null;
            this.m_CommentResponses = null;
            this.m_InstructorFeedbackResponses = null;
            this.m_MediaResponses = null;
            this.m_TrendResponse = null;
            this.m_VocalSoundResponses = null;
            this.m_UserDefinedVariableResponses = null;
            this.m_TimerVariableResponses = null;
            this.m_ScenarioControlResponse = null;
            this.m_InputDialogResponse = null;            
        }
        
        /// <summary>
        /// Copies the flag pair by value and clones each non-null child in field order: an instance
        /// with only MediaResponses set yields a copy whose other ten children stay null and whose
        /// MediaResponses is a new object.
        /// </summary>
        public override object Clone() {
            ResponsesType tempX = new ResponsesType(_elementName);
            tempX.m_SetAllOtherParamsToDefault = this.m_SetAllOtherParamsToDefault;
            tempX.m_IsValidSetAllOtherParamsToDefault = this.m_IsValidSetAllOtherParamsToDefault;
            tempX.m_SingleValueResponses = null;
            if ((this.m_SingleValueResponses != null)) {
                tempX.m_SingleValueResponses = ((SingleValueResponsesType)(this.m_SingleValueResponses.Clone()));
            }
            tempX.m_HandlerResponse = null;
            if ((this.m_HandlerResponse != null)) {
                tempX.m_HandlerResponse = ((HandlerResponseType)(this.m_HandlerResponse.Clone()));
            }
            tempX.m_CommentResponses = null;
            if ((this.m_CommentResponses != null)) {
                tempX.m_CommentResponses = ((CommentResponsesType)(this.m_CommentResponses.Clone()));
            }
            tempX.m_InstructorFeedbackResponses = null;
            if ((this.m_InstructorFeedbackResponses != null)) {
                tempX.m_InstructorFeedbackResponses = ((InstructorFeedbackResponsesType)(this.m_InstructorFeedbackResponses.Clone()));
            }
            tempX.m_MediaResponses = null;
            if ((this.m_MediaResponses != null)) {
                tempX.m_MediaResponses = ((MediaResponsesType)(this.m_MediaResponses.Clone()));
            }
            tempX.m_TrendResponse = null;
            if ((this.m_TrendResponse != null)) {
                tempX.m_TrendResponse = ((TrendResponseType)(this.m_TrendResponse.Clone()));
            }
            tempX.m_VocalSoundResponses = null;
            if ((this.m_VocalSoundResponses != null)) {
                tempX.m_VocalSoundResponses = ((VocalSoundResponsesType)(this.m_VocalSoundResponses.Clone()));
            }
            tempX.m_UserDefinedVariableResponses = null;
            if ((this.m_UserDefinedVariableResponses != null)) {
                tempX.m_UserDefinedVariableResponses = ((SingleValueResponsesType)(this.m_UserDefinedVariableResponses.Clone()));
            }
            tempX.m_TimerVariableResponses = null;
            if ((this.m_TimerVariableResponses != null)) {
                tempX.m_TimerVariableResponses = ((TimerVariableResponsesType)(this.m_TimerVariableResponses.Clone()));
            }
            tempX.m_ScenarioControlResponse = null;
            if ((this.m_ScenarioControlResponse != null)) {
                tempX.m_ScenarioControlResponse = ((ScenarioControlResponseType)(this.m_ScenarioControlResponse.Clone()));
            }
            tempX.m_InputDialogResponse = null;
            if ((this.m_InputDialogResponse != null)) {
                tempX.m_InputDialogResponse = ((InputDialogResponseType)(this.m_InputDialogResponse.Clone()));
            }
            return tempX;
        }
        
        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Names IsValidSetAllOtherParamsToDefault as its validity property, the same pairing
        /// DefaultColorIndex uses in ReporterRoleType.
        /// </summary>
        [AttributeInfoPrimitiveAttribute("SetAllOtherParamsToDefault", "", "IsValidSetAllOtherParamsToDefault", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool SetAllOtherParamsToDefault {
            get {
                // Throws LtInvalidStateException while the flag is false; check
                // IsValidSetAllOtherParamsToDefault first when the attribute may be absent.
                if ((this.m_IsValidSetAllOtherParamsToDefault == false)) {
                    throw new LtInvalidStateException("The Property SetAllOtherParamsToDefault is not valid. Set SetAllOtherParamsToDefaultValid = true");
                }
                return this.m_SetAllOtherParamsToDefault;
            }
            set {
                // Index 0 is this class's only checked attribute; if the check throws, neither the
                // flag nor the value changes.
                CheckAttributeRestriction(0, value);
                this.m_IsValidSetAllOtherParamsToDefault = true;
                this.m_SetAllOtherParamsToDefault = value;
                NotifyPropertyChanged("SetAllOtherParamsToDefault");
            }
        }
        
        public bool IsValidSetAllOtherParamsToDefault {
            get {
                return this.m_IsValidSetAllOtherParamsToDefault;
            }
            set {
                // Only a change of the flag has an effect; reassigning its current value leaves
                // both fields alone.
                if ((value != this.m_IsValidSetAllOtherParamsToDefault)) {
                    // The setter call writes false and forces the flag true, then the next line
                    // overwrites the flag, so clearing it leaves false stored and switching it
                    // back on reads false until a new value is set.
                    this.SetAllOtherParamsToDefault = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    this.m_IsValidSetAllOtherParamsToDefault = value;
                }
            }
        }
        
        [ElementInfoSeqClsOptAttribute("SingleValueResponses", "", XmlObjectBase.XmlElementType.Element, typeof(SingleValueResponsesType))]
        public SingleValueResponsesType SingleValueResponses {
            get {
                return this.m_SingleValueResponses;
            }
            set {
                // Null clears this child; otherwise it gets the SingleValueResponses element name
                // and is kept by reference, not copied.
                if ((value == null)) {
                    this.m_SingleValueResponses = null;
                }
                else {
                    SetElementName(value, "SingleValueResponses");
                    this.m_SingleValueResponses = value;
                }
                NotifyPropertyChanged("SingleValueResponses");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("HandlerResponse", "", XmlObjectBase.XmlElementType.Element, typeof(HandlerResponseType))]
        public HandlerResponseType HandlerResponse {
            get {
                return this.m_HandlerResponse;
            }
            set {
                // Same optional-child pattern, using the HandlerResponse element name.
                if ((value == null)) {
                    this.m_HandlerResponse = null;
                }
                else {
                    SetElementName(value, "HandlerResponse");
                    this.m_HandlerResponse = value;
                }
                NotifyPropertyChanged("HandlerResponse");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("CommentResponses", "", XmlObjectBase.XmlElementType.Element, typeof(CommentResponsesType))]
        public CommentResponsesType CommentResponses {
            get {
                return this.m_CommentResponses;
            }
            set {
                // Same pattern, using the CommentResponses element name; null removes the element.
                if ((value == null)) {
                    this.m_CommentResponses = null;
                }
                else {
                    SetElementName(value, "CommentResponses");
                    this.m_CommentResponses = value;
                }
                NotifyPropertyChanged("CommentResponses");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("InstructorFeedbackResponses", "", XmlObjectBase.XmlElementType.Element, typeof(InstructorFeedbackResponsesType))]
        public InstructorFeedbackResponsesType InstructorFeedbackResponses {
            get {
                return this.m_InstructorFeedbackResponses;
            }
            set {
                // Same pattern, using the InstructorFeedbackResponses element name.
                if ((value == null)) {
                    this.m_InstructorFeedbackResponses = null;
                }
                else {
                    SetElementName(value, "InstructorFeedbackResponses");
                    this.m_InstructorFeedbackResponses = value;
                }
                NotifyPropertyChanged("InstructorFeedbackResponses");
            }
        }

        [ElementInfoSeqClsOptAttribute("MediaResponses", "", XmlObjectBase.XmlElementType.Element, typeof(MediaResponsesType))]
        public MediaResponsesType MediaResponses {
            get {
                return this.m_MediaResponses;
            }
            set {
                // Same pattern, using the MediaResponses element name.
                if ((value == null)) {
                    this.m_MediaResponses = null;
                }
                else {
                    SetElementName(value, "MediaResponses");
                    this.m_MediaResponses = value;
                }
                NotifyPropertyChanged("MediaResponses");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("TrendResponse", "", XmlObjectBase.XmlElementType.Element, typeof(TrendResponseType))]
        public TrendResponseType TrendResponse {
            get {
                return this.m_TrendResponse;
            }
            set {
                // Same pattern, using the TrendResponse element name; this is a separate child
                // from the Trend held by ResponseGroupType.
                if ((value == null)) {
                    this.m_TrendResponse = null;
                }
                else {
                    SetElementName(value, "TrendResponse");
                    this.m_TrendResponse = value;
                }
                NotifyPropertyChanged("TrendResponse");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("VocalSoundResponses", "", XmlObjectBase.XmlElementType.Element, typeof(VocalSoundResponsesType))]
        public VocalSoundResponsesType VocalSoundResponses {
            get {
                return this.m_VocalSoundResponses;
            }
            set {
                // Same pattern, using the VocalSoundResponses element name.
                if ((value == null)) {
                    this.m_VocalSoundResponses = null;
                }
                else {
                    SetElementName(value, "VocalSoundResponses");
                    this.m_VocalSoundResponses = value;
                }
                NotifyPropertyChanged("VocalSoundResponses");
            }
        }
        
        /// <summary>
        /// Written under its own element name even though its type matches SingleValueResponses.
        /// </summary>
        [ElementInfoSeqClsOptAttribute("UserDefinedVariableResponses", "", XmlObjectBase.XmlElementType.Element, typeof(SingleValueResponsesType))]
        public SingleValueResponsesType UserDefinedVariableResponses {
            get {
                return this.m_UserDefinedVariableResponses;
            }
            set {
                // Null clears it; a non-null value is renamed UserDefinedVariableResponses before
                // it is stored, so the same object should not also be assigned to
                // SingleValueResponses.
                if ((value == null)) {
                    this.m_UserDefinedVariableResponses = null;
                }
                else {
                    SetElementName(value, "UserDefinedVariableResponses");
                    this.m_UserDefinedVariableResponses = value;
                }
                NotifyPropertyChanged("UserDefinedVariableResponses");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("TimerVariableResponses", "", XmlObjectBase.XmlElementType.Element, typeof(TimerVariableResponsesType))]
        public TimerVariableResponsesType TimerVariableResponses {
            get {
                return this.m_TimerVariableResponses;
            }
            set {
                // Same optional-child pattern, using the TimerVariableResponses element name.
                if ((value == null)) {
                    this.m_TimerVariableResponses = null;
                }
                else {
                    SetElementName(value, "TimerVariableResponses");
                    this.m_TimerVariableResponses = value;
                }
                NotifyPropertyChanged("TimerVariableResponses");
            }
        }
        
        [ElementInfoSeqClsOptAttribute("ScenarioControlResponse", "", XmlObjectBase.XmlElementType.Element, typeof(ScenarioControlResponseType))]
        public ScenarioControlResponseType ScenarioControlResponse {
            get {
                return this.m_ScenarioControlResponse;
            }
            set {
                // Same pattern, using the ScenarioControlResponse element name.
                if ((value == null)) {
                    this.m_ScenarioControlResponse = null;
                }
                else {
                    SetElementName(value, "ScenarioControlResponse");
                    this.m_ScenarioControlResponse = value;
                }
                NotifyPropertyChanged("ScenarioControlResponse");
            }
        }

        [ElementInfoSeqClsOptAttribute("InputDialogResponse", "", XmlObjectBase.XmlElementType.Element, typeof(InputDialogResponseType))]
        public InputDialogResponseType InputDialogResponse {
            get {
                return this.m_InputDialogResponse;
            }
            set {
                // Same pattern, using the InputDialogResponse element name; the notification fires
                // whether the child is set or cleared.
                if ((value == null)) {
                    this.m_InputDialogResponse = null;
                }
                else {
                    SetElementName(value, "InputDialogResponse");
                    this.m_InputDialogResponse = value;
                }
                NotifyPropertyChanged("InputDialogResponse");
            }
        }
        /// <summary>
        /// Returns the same namespace string as TargetNamespace and the class's XmlObjectInfo
        /// attribute.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// The instance is its own XML base object, as in the other classes here.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
}
