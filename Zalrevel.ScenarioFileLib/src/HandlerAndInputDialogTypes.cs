/*
 * Models part of a scenario XML document as objects on the Liquid Technologies runtime: lists of
 * handlers with their execution elements, handler responses, initial event values, and input
 * dialog responses and lists. Each class follows the same cycle: a constructor records the XML
 * element name, Init fills in defaults and creates the child collections, and Clone builds a fresh
 * instance under the same element name and clones child objects into it. Attributes that have a
 * default pair a stored value with an IsValid flag, and reading the value while that flag is false
 * throws LtInvalidStateException. Property setters check restrictions through
 * CheckAttributeRestriction where present and raise NotifyPropertyChanged with the property name.
 */
namespace Zalrevel.ScenarioFileLib {
  using LiquidTechnologies.Runtime.Net40;
  using Zalrevel.ScenarioFile;

#pragma warning disable 219
#pragma warning disable 414

  /// <summary>
  /// Groups one handler's execution elements with an Active attribute and a Name element. It is the
  /// item type of HandlersType.HandlerCol and implements IExecutionElementsType.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "HandlerExecutionElementsType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
  public class HandlerExecutionElementsType : XmlCommonBase, IExecutionElementsType {
    /// <summary>
    /// Holds the child ExecutionElement items, which Init creates empty. The ExecutionElementCol
    /// property has only a getter, so callers add and remove items on this instance rather than
    /// replacing it.
    /// </summary>
    protected XmlObjectCollection<ExecutionElementType> m_ExecutionElementCol;
    /// <summary>
    /// Tracks whether Active holds a usable value. The Active getter throws while this is false,
    /// and the Active setter sets it back to true.
    /// </summary>
    protected bool m_IsValidActive;
    protected bool m_Active;
    protected TranslatableStringType m_Name;

    public HandlerExecutionElementsType() {
      _elementName = "HandlerExecutionElementsType";
      Init();
    }

    /// <summary>
    /// Used when the object sits under another element name. Clone passes the current _elementName
    /// here, so a copy keeps the name it was given.
    /// </summary>
    public HandlerExecutionElementsType(string elementName) {
      _elementName = elementName;
      Init();
    }

    /// <summary>
    /// Runs from both constructors and sets every field to its schema default. A new instance
    /// starts with an empty collection, Active true and valid, and a fresh Name element.
    /// </summary>
    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      m_ExecutionElementCol = new XmlObjectCollection<ExecutionElementType>("ExecutionElement", "", 1, -1, false);
      // Converts the schema default text "true" under the collapse whitespace rule, which gives
      // true. IsValidActive uses the same conversion when it resets the value.
      m_Active = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidActive = true;
      m_Name = new TranslatableStringType("Name");
    }
    
    /// <summary>
    /// Builds a new instance through the element-name constructor, whose Init has already created
    /// an empty collection and a fresh Name. It then overwrites those with copies of this object's
    /// state.
    /// </summary>
    override public object Clone() {
      HandlerExecutionElementsType retObject = new HandlerExecutionElementsType(this._elementName);
      foreach (ExecutionElementType member in m_ExecutionElementCol) {
        // Each child is cloned, so edits to the copy's execution elements do not reach the
        // original.
        retObject.m_ExecutionElementCol.Add((ExecutionElementType)member.Clone());
      }
      retObject.m_Active = this.m_Active;
      retObject.m_IsValidActive = this.m_IsValidActive;
      // Discards the Name that Init created, so a null Name on the source stays null on the copy
      // instead of becoming an empty element.
      retObject.m_Name = null;
      if (this.m_Name != null) retObject.m_Name = (TranslatableStringType)this.m_Name.Clone();
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [ElementInfoSeqClsCol("ExecutionElement", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<ExecutionElementType> ExecutionElementCol {
      get { return m_ExecutionElementCol; }
    }
    
    /// <summary>
    /// Serialized as the Active attribute. The attribute metadata names IsValidActive as its
    /// validity flag and "true" as its default.
    /// </summary>
    [AttributeInfoPrimitive("Active", "", "IsValidActive", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "true", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public bool Active {
      get {
        // Within this class the flag becomes false only through IsValidActive, or when Clone
        // copies a false flag.
        if (!m_IsValidActive) throw new LtInvalidStateException("The Property Active is not valid. Set ActiveValid = true");
        return m_Active;
      }
      set {
        // Index 0 selects this attribute's restriction entry. If the check throws, it does so
        // before any field changes, so the old value and flag stay as they were.
        CheckAttributeRestriction(0, value);
        m_IsValidActive = true;
        m_Active = value;
        NotifyPropertyChanged("Active");
      }
    }
    
    /// <summary>
    /// A change first resets Active to its default through the Active setter, which also sets the
    /// flag to true and raises a notification, and only then stores the requested flag. Example:
    /// setting false on a valid object leaves m_Active true and the flag false, so a later read of
    /// Active throws. Setting true on an invalid object makes Active readable as true. If the flag
    /// were stored before the reset, the setter would overwrite false with true. Assigning the
    /// current value does nothing.
    /// </summary>
    public bool IsValidActive {
      get { return m_IsValidActive; }
      set {
        if (value != m_IsValidActive) {
          this.Active = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidActive = value;
        }
      }
    }
    
    /// <summary>
    /// Mandatory child element. Throw_IfPropertyIsNull rejects null, so outside Clone this field is
    /// replaced only by a non-null object.
    /// </summary>
    [ElementInfoSeqClsMnd("Name", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)]
    public TranslatableStringType Name {
      get {
        return m_Name;
      }
      set {
        Throw_IfPropertyIsNull(value, "Name");
        // Gives the assigned object the element name Name, so an instance created under another
        // element name is written out under this one.
        if (value != null) SetElementName(value, "Name");
        m_Name = value;
        NotifyPropertyChanged("Name");
      }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Holds a StopAllOther attribute and a collection of nested Handler entries.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "HandlerResponseType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
  public class HandlerResponseType : XmlCommonBase {
    protected bool m_IsValidStopAllOther;
    protected bool m_StopAllOther;
    protected XmlObjectCollection<HandlerType> m_HandlerCol;

    public HandlerResponseType() {
      _elementName = "HandlerResponseType";
      Init();
    }

    public HandlerResponseType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      // StopAllOther defaults to false, converted from the schema default text in the same way
      // that IsValidStopAllOther resets it.
      m_StopAllOther = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidStopAllOther = true;
      // This collection is created with 0 in the position where HandlersType's Handler,
      // ExecutionElement and InputDialog collections use 1.
      m_HandlerCol = new XmlObjectCollection<HandlerType>("Handler", "", 0, -1, false);
    }
    
    /// <summary>
    /// Copies the attribute value and its validity flag together, so an invalid StopAllOther stays
    /// invalid on the copy. Every Handler is cloned.
    /// </summary>
    override public object Clone() {
      HandlerResponseType retObject = new HandlerResponseType(this._elementName);
      retObject.m_StopAllOther = this.m_StopAllOther;
      retObject.m_IsValidStopAllOther = this.m_IsValidStopAllOther;
      foreach (HandlerType member in m_HandlerCol) {
        retObject.m_HandlerCol.Add((HandlerType)member.Clone());
      }
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [AttributeInfoPrimitive("StopAllOther", "", "IsValidStopAllOther", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public bool StopAllOther {
      get {
        if (!m_IsValidStopAllOther) throw new LtInvalidStateException("The Property StopAllOther is not valid. Set StopAllOtherValid = true");
        return m_StopAllOther;
      }
      set {
        CheckAttributeRestriction(0, value);
        m_IsValidStopAllOther = true;
        m_StopAllOther = value;
        NotifyPropertyChanged("StopAllOther");
      }
    }
    
    /// <summary>
    /// Uses the same reset-then-store order as IsValidActive. A change first sets StopAllOther to
    /// false through its setter and then stores the requested flag, so clearing the flag makes
    /// later reads of StopAllOther throw.
    /// </summary>
    public bool IsValidStopAllOther {
      get { return m_IsValidStopAllOther; }
      set {
        if (value != m_IsValidStopAllOther) {
          this.StopAllOther = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidStopAllOther = value;
        }
      }
    }
    
    [ElementInfoSeqClsCol("Handler", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<HandlerType> HandlerCol {
      get { return m_HandlerCol; }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Top-level list of handlers. Each Handler element here is a HandlerExecutionElementsType, not a
  /// HandlerType.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "HandlersType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
  public class HandlersType : XmlCommonBase {
    protected XmlObjectCollection<HandlerExecutionElementsType> m_HandlerCol;

    public HandlersType() {
      _elementName = "HandlersType";
      Init();
    }

    public HandlersType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      // Starts empty; Clone fills the copy's collection with cloned entries.
      m_HandlerCol = new XmlObjectCollection<HandlerExecutionElementsType>("Handler", "", 1, -1, false);
    }

    override public object Clone() {
      HandlersType retObject = new HandlersType(this._elementName);
      foreach (HandlerExecutionElementsType member in m_HandlerCol) {
        retObject.m_HandlerCol.Add((HandlerExecutionElementsType)member.Clone());
      }
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [ElementInfoSeqClsCol("Handler", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<HandlerExecutionElementsType> HandlerCol {
      get { return m_HandlerCol; }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Carries the Delay_Seconds, Name and NewState attributes of one Handler entry. It implements
  /// IResponseType, as InputDialogResponseType does.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "HandlerType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
  public class HandlerType : XmlCommonBase, IResponseType {
    protected bool m_IsValidDelay_Seconds;
    protected uint m_Delay_Seconds;
    protected string m_Name;
    protected Enumerations.OnOffEnum m_NewState;

    public HandlerType() {
      _elementName = "HandlerType";
      Init();
    }

    public HandlerType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      // Delay_Seconds is an unsigned 32-bit value parsed from "0", so a negative delay cannot be
      // stored. Name starts empty and NewState starts at ON.
      m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidDelay_Seconds = true;
      m_Name = "";
      m_NewState = Enumerations.OnOffEnum.ON;
    }
    
    override public object Clone() {
      HandlerType retObject = new HandlerType(this._elementName);
      retObject.m_Delay_Seconds = this.m_Delay_Seconds;
      retObject.m_IsValidDelay_Seconds = this.m_IsValidDelay_Seconds;
      // .NET strings are immutable, so sharing the reference gives an independent copy. The enum
      // is a value type and is copied by value.
      retObject.m_Name = this.m_Name;
      retObject.m_NewState = this.m_NewState;
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public uint Delay_Seconds {
      get {
        if (!m_IsValidDelay_Seconds) throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
        return m_Delay_Seconds;
      }
      set {
        CheckAttributeRestriction(0, value);
        m_IsValidDelay_Seconds = true;
        m_Delay_Seconds = value;
        NotifyPropertyChanged("Delay_Seconds");
      }
    }
    
    /// <summary>
    /// Example: with Delay_Seconds at 5, setting this to false runs the setter with 0, which marks
    /// the flag true, and then stores false. Setting it to true later gives a readable delay of 0,
    /// not 5.
    /// </summary>
    public bool IsValidDelay_Seconds {
      get { return m_IsValidDelay_Seconds; }
      set {
        if (value != m_IsValidDelay_Seconds) {
          this.Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidDelay_Seconds = value;
        }
      }
    }
    
    /// <summary>
    /// Name has no validity flag. Its getter never throws and returns an empty string until a value
    /// is set.
    /// </summary>
    [AttributeInfoPrimitive("Name", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public string Name {
      get {
        return m_Name;
      }
      set {
        // Whitespace is handled with the Preserve rule before the restriction check. This
        // attribute uses restriction index 1, while Delay_Seconds uses index 0.
        value = WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(1, value);
        m_Name = value;
        NotifyPropertyChanged("Name");
      }
    }
    
    /// <summary>
    /// Converted to and from attribute text by Enumerations.OnOffEnumFromString and
    /// OnOffEnumToString, as the metadata names them. The setter applies no restriction check.
    /// </summary>
    [AttributeInfoEnum("NewState", "", typeof(Enumerations), "OnOffEnumFromString", "OnOffEnumToString", null)]
    public Enumerations.OnOffEnum NewState {
      get {
        return m_NewState;
      }
      set {
        m_NewState = value;
        NotifyPropertyChanged("NewState");
      }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Wraps a collection of InitialEventValue entries, which Clone copies one by one.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InitialEventValuesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
  public class InitialEventValuesType : XmlCommonBase {
    protected XmlObjectCollection<InitialEventValueType> m_InitialEventValueCol;

    public InitialEventValuesType() {
      _elementName = "InitialEventValuesType";
      Init();
    }

    public InitialEventValuesType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      m_InitialEventValueCol = new XmlObjectCollection<InitialEventValueType>("InitialEventValue", "", 0, -1, false);
    }

    override public object Clone() {
      InitialEventValuesType retObject = new InitialEventValuesType(this._elementName);
      foreach (InitialEventValueType member in m_InitialEventValueCol) {
        retObject.m_InitialEventValueCol.Add((InitialEventValueType)member.Clone());
      }
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [ElementInfoSeqClsCol("InitialEventValue", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<InitialEventValueType> InitialEventValueCol {
      get { return m_InitialEventValueCol; }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Pairs an Id attribute with a list of InitialValue strings.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InitialEventValueType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
  public class InitialEventValueType : XmlCommonBase {
    protected string m_Id;
    protected XmlSimpleTypeCollection<string> m_InitialValueCol;

    public InitialEventValueType() {
      _elementName = "InitialEventValueType";
      Init();
    }

    public InitialEventValueType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      m_Id = "";
      // A primitive string collection that uses the Preserve whitespace rule. Its restriction
      // settings are passed as a PrimitiveRestrictions object rather than as an attribute index.
      m_InitialValueCol = new XmlSimpleTypeCollection<string>("InitialValue", "", Conversions.ConversionType.String, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
    }

    override public object Clone() {
      InitialEventValueType retObject = new InitialEventValueType(this._elementName);
      retObject.m_Id = this.m_Id;
      // The items are strings, so they are added directly without cloning.
      foreach (string member in m_InitialValueCol) {
        retObject.m_InitialValueCol.Add(member);
      }
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    /// <summary>
    /// Unlike most attributes in this file, Id's metadata passes the scenario namespace in place of
    /// an empty namespace string.
    /// </summary>
    [AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public string Id {
      get {
        return m_Id;
      }
      set {
        value = WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(0, value);
        m_Id = value;
        NotifyPropertyChanged("Id");
      }
    }
    
    [ElementInfoSeqPrimCol("InitialValue", "")]
    public XmlSimpleTypeCollection<string> InitialValueCol {
      get { return m_InitialValueCol; }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// Response entry with a Delay_Seconds attribute and a namespace-qualified Id. It implements
  /// IResponseType, like HandlerType.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InputDialogResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
  public class InputDialogResponseType : XmlCommonBase, IResponseType {
    protected bool m_IsValidDelay_Seconds;
    protected uint m_Delay_Seconds;
    protected string m_Id;

    public InputDialogResponseType() {
      _elementName = "InputDialogResponseType";
      Init();
    }

    public InputDialogResponseType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
      m_IsValidDelay_Seconds = true;
      m_Id = "";
    }
    
    /// <summary>
    /// Copies the delay and its flag together, so a copy of an object with an invalid delay also
    /// throws when Delay_Seconds is read.
    /// </summary>
    override public object Clone() {
      InputDialogResponseType retObject = new InputDialogResponseType(this._elementName);
      retObject.m_Delay_Seconds = this.m_Delay_Seconds;
      retObject.m_IsValidDelay_Seconds = this.m_IsValidDelay_Seconds;
      retObject.m_Id = this.m_Id;
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public uint Delay_Seconds {
      get {
        if (!m_IsValidDelay_Seconds) throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
        return m_Delay_Seconds;
      }
      set {
        CheckAttributeRestriction(0, value);
        m_IsValidDelay_Seconds = true;
        m_Delay_Seconds = value;
        NotifyPropertyChanged("Delay_Seconds");
      }
    }
    
    /// <summary>
    /// Clearing this flag first resets Delay_Seconds to 0 through the setter and then stores false.
    /// Later reads throw until the flag or the delay is set again.
    /// </summary>
    public bool IsValidDelay_Seconds {
      get { return m_IsValidDelay_Seconds; }
      set {
        if (value != m_IsValidDelay_Seconds) {
          this.Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidDelay_Seconds = value;
        }
      }
    }
    
    /// <summary>
    /// Id's metadata carries the scenario namespace, as InitialEventValueType.Id does.
    /// </summary>
    [AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    public string Id {
      get {
        return m_Id;
      }
      set {
        value = WhitespaceUtils.Preserve(value);
        // Restriction index 1 follows the index 0 that Delay_Seconds uses.
        CheckAttributeRestriction(1, value);
        m_Id = value;
        NotifyPropertyChanged("Id");
      }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
  /// <summary>
  /// List of InputDialogType entries; Clone copies each one through its own Clone.
  /// </summary>
  [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InputDialogsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
  public class InputDialogsType : XmlCommonBase {
    protected XmlObjectCollection<InputDialogType> m_InputDialogCol;

    public InputDialogsType() {
      _elementName = "InputDialogsType";
      Init();
    }

    public InputDialogsType(string elementName) {
      _elementName = elementName;
      Init();
    }

    override protected void Init() {
      Registration.iRegistrationIndicator = 0;
      m_InputDialogCol = new XmlObjectCollection<InputDialogType>("InputDialog", "", 1, -1, false);
    }

    override public object Clone() {
      InputDialogsType retObject = new InputDialogsType(this._elementName);
      foreach (InputDialogType member in m_InputDialogCol) {
        retObject.m_InputDialogCol.Add((InputDialogType)member.Clone());
      }
      return retObject;
    }
    override protected string TargetNamespace {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    
    [ElementInfoSeqClsCol("InputDialog", "", XmlObjectBase.XmlElementType.Element)]
    public XmlObjectCollection<InputDialogType> InputDialogCol {
      get { return m_InputDialogCol; }
    }
    public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }
    public override XmlObjectBase GetBase() { return this; }
  }
}
