/*
 * Holds one preset record of the scenario XML as an element whose data are carried entirely as
 * attributes. MyType, PresetName and TypeIndex are always present. They are followed by 19 pairs,
 * each a string and an int volume, for heart, lung and bowel positions. Each value in those pairs
 * has its own validity flag: the setter raises the flag, the getter throws while it is down, and
 * an IsValid property clears or enables it. Every setter sends its value through
 * CheckAttributeRestriction with a fixed index and then calls NotifyPropertyChanged. The
 * constructors name the element and run Init, and Clone copies every field into a freshly
 * initialised instance.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
namespace Zalrevel.ScenarioFileLib
{
  /// <summary>
  /// Registers the class with the XML runtime as an element named PresetType, with a sequence
  /// content group, in the scenario namespace. The same namespace string is returned again by
  /// TargetNamespace and Namespace further down, so keep all three in step when changing it.
  /// </summary>
  [XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "PresetType", "http://www.zalrevel.com/Scenario", true, false)]
  public class PresetType : XmlCommonBase
  {
    /// <summary>
    /// Default element name is PresetType. Init runs after the name is stored, so every value field
    /// and validity flag starts from the defaults Init writes.
    /// </summary>
    public PresetType() : base()
    {
      _elementName = "PresetType";

      Init();
    }


    /// <summary>
    /// Lets a parent element give this record another element name. Clone uses this overload so
    /// that a copy keeps the source's name. The name is stored before Init runs, and Init never
    /// touches _elementName.
    /// </summary>
    public PresetType(string elementName) : base()
    {
      _elementName = elementName;

      Init();
    }

    /// <summary>
    /// MyType, PresetName and TypeIndex have no validity flag. They start as "", "" and 0, and
    /// their getters return the stored value without any check.
    /// </summary>
    protected string m_MyType;
    protected string m_PresetName;
    protected int m_TypeIndex;
    /// <summary>
    /// From here on, each value is declared just after its bool flag. While the flag is false, the
    /// matching getter throws and the stored value is only the "" or 0 left by Init or by an
    /// IsValid reset.
    /// </summary>
    protected bool m_IsValidHeartWholeArea;
    protected string m_HeartWholeArea;
    protected bool m_IsValidHeartWholeVolume;
    protected int m_HeartWholeVolume;
    protected bool m_IsValidAorticArea;
    protected string m_AorticArea;
    protected bool m_IsValidAorticVolume;
    protected int m_AorticVolume;
    protected bool m_IsValidPulmonaryArea;
    protected string m_PulmonaryArea;
    protected bool m_IsValidPulmonaryVolume;
    protected int m_PulmonaryVolume;
    protected bool m_IsValidTricuspidArea;
    protected string m_TricuspidArea;
    protected bool m_IsValidTricuspidVolume;
    protected int m_TricuspidVolume;
    protected bool m_IsValidMitralArea;
    protected string m_MitralArea;
    protected bool m_IsValidMitralVolume;
    protected int m_MitralVolume;
    /// <summary>
    /// Nine lung pairs follow: the left side upper and lower lobes, anterior then posterior, then
    /// the right side including a middle lobe. Each string is paired with an int volume for the
    /// same position.
    /// </summary>
    protected bool m_IsValidLeftUpperLobeAnteriorPresetLungsAudio;
    protected string m_LeftUpperLobeAnteriorPresetLungsAudio;
    protected bool m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio;
    protected int m_LeftUpperLobeAnteriorPresetVolumeLungsAudio;
    protected bool m_IsValidLeftLowerLobeAnteriorPresetLungsAudio;
    protected string m_LeftLowerLobeAnteriorPresetLungsAudio;
    protected bool m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio;
    protected int m_LeftLowerLobeAnteriorPresetVolumeLungsAudio;
    protected bool m_IsValidLeftUpperLobePosteriorPresetLungsAudio;
    protected string m_LeftUpperLobePosteriorPresetLungsAudio;
    protected bool m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio;
    protected int m_LeftUpperLobePosteriorPresetVolumeLungsAudio;
    protected bool m_IsValidLeftLowerLobePosteriorPresetLungsAudio;
    protected string m_LeftLowerLobePosteriorPresetLungsAudio;
    protected bool m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio;
    protected int m_LeftLowerLobePosteriorPresetVolumeLungsAudio;
    protected bool m_IsValidRightUpperLobeAnteriorPresetLungsAudio;
    protected string m_RightUpperLobeAnteriorPresetLungsAudio;
    protected bool m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio;
    protected int m_RightUpperLobeAnteriorPresetVolumeLungsAudio;
    protected bool m_IsValidRightMiddleLobeAnteriorPresetLungsAudio;
    protected string m_RightMiddleLobeAnteriorPresetLungsAudio;
    protected bool m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio;
    protected int m_RightMiddleLobeAnteriorPresetVolumeLungsAudio;
    protected bool m_IsValidRightLowerLobeAnteriorPresetLungsAudio;
    protected string m_RightLowerLobeAnteriorPresetLungsAudio;
    protected bool m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio;
    protected int m_RightLowerLobeAnteriorPresetVolumeLungsAudio;
    protected bool m_IsValidRightUpperLobePosteriorPresetLungsAudio;
    protected string m_RightUpperLobePosteriorPresetLungsAudio;
    protected bool m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio;
    protected int m_RightUpperLobePosteriorPresetVolumeLungsAudio;
    protected bool m_IsValidRightLowerLobePosteriorPresetLungsAudio;
    protected string m_RightLowerLobePosteriorPresetLungsAudio;
    protected bool m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio;
    protected int m_RightLowerLobePosteriorPresetVolumeLungsAudio;
    /// <summary>
    /// Five bowel pairs close the list. Their order here is the same as in Init and Clone and as
    /// the restriction indices 31 to 40 used by their setters.
    /// </summary>
    protected bool m_IsValidBowel;
    protected string m_Bowel;
    protected bool m_IsValidBowelVolume;
    protected int m_BowelVolume;
    protected bool m_IsValidBowelLowerLeft;
    protected string m_BowelLowerLeft;
    protected bool m_IsValidBowelLowerLeftVolume;
    protected int m_BowelLowerLeftVolume;
    protected bool m_IsValidBowelLowerRight;
    protected string m_BowelLowerRight;
    protected bool m_IsValidBowelLowerRightVolume;
    protected int m_BowelLowerRightVolume;
    protected bool m_IsValidBowelUpperLeft;
    protected string m_BowelUpperLeft;
    protected bool m_IsValidBowelUpperLeftVolume;
    protected int m_BowelUpperLeftVolume;
    protected bool m_IsValidBowelUpperRight;
    protected string m_BowelUpperRight;
    protected bool m_IsValidBowelUpperRightVolume;
    protected int m_BowelUpperRightVolume;

    /// <summary>
    /// Returns every field to its empty state: strings to "", ints to 0 and every validity flag to
    /// false, so a new object reports no optional value. Fields are written directly rather than
    /// through the properties, so no restriction check runs and no change notification is raised.
    /// </summary>
    protected override void Init()
    {
      // Writes 0 to Registration.iRegistrationIndicator each time Init runs, including the run
      // inside the constructor that Clone calls.
      Registration.iRegistrationIndicator = 0;
      // The three always-present attributes reset to "" and 0. Because they have no flag, a
      // default instance reads back those values rather than throwing.
      m_MyType = "";
      m_PresetName = "";
      m_TypeIndex = 0;
      // Each optional value is reset together with its flag. After these four lines, both
      // HeartWholeArea and HeartWholeVolume report invalid until their setters run.
      m_HeartWholeArea = "";
      m_IsValidHeartWholeArea = false ;
      m_HeartWholeVolume = 0;
      m_IsValidHeartWholeVolume = false ;
      m_AorticArea = "";
      m_IsValidAorticArea = false ;
      m_AorticVolume = 0;
      m_IsValidAorticVolume = false ;
      m_PulmonaryArea = "";
      m_IsValidPulmonaryArea = false ;
      m_PulmonaryVolume = 0;
      m_IsValidPulmonaryVolume = false ;
      m_TricuspidArea = "";
      m_IsValidTricuspidArea = false ;
      m_TricuspidVolume = 0;
      m_IsValidTricuspidVolume = false ;
      m_MitralArea = "";
      m_IsValidMitralArea = false ;
      m_MitralVolume = 0;
      m_IsValidMitralVolume = false ;
      // Lung pairs reset in the same value-then-flag order as the heart pairs. Leaving out a flag
      // line here would let a new instance report a lung value as present.
      m_LeftUpperLobeAnteriorPresetLungsAudio = "";
      m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = false ;
      m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = 0;
      m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = false ;
      m_LeftLowerLobeAnteriorPresetLungsAudio = "";
      m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = false ;
      m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = 0;
      m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = false ;
      m_LeftUpperLobePosteriorPresetLungsAudio = "";
      m_IsValidLeftUpperLobePosteriorPresetLungsAudio = false ;
      m_LeftUpperLobePosteriorPresetVolumeLungsAudio = 0;
      m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = false ;
      m_LeftLowerLobePosteriorPresetLungsAudio = "";
      m_IsValidLeftLowerLobePosteriorPresetLungsAudio = false ;
      m_LeftLowerLobePosteriorPresetVolumeLungsAudio = 0;
      m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = false ;
      m_RightUpperLobeAnteriorPresetLungsAudio = "";
      m_IsValidRightUpperLobeAnteriorPresetLungsAudio = false ;
      m_RightUpperLobeAnteriorPresetVolumeLungsAudio = 0;
      m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = false ;
      m_RightMiddleLobeAnteriorPresetLungsAudio = "";
      m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = false ;
      m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = 0;
      m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = false ;
      m_RightLowerLobeAnteriorPresetLungsAudio = "";
      m_IsValidRightLowerLobeAnteriorPresetLungsAudio = false ;
      m_RightLowerLobeAnteriorPresetVolumeLungsAudio = 0;
      m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = false ;
      m_RightUpperLobePosteriorPresetLungsAudio = "";
      m_IsValidRightUpperLobePosteriorPresetLungsAudio = false ;
      m_RightUpperLobePosteriorPresetVolumeLungsAudio = 0;
      m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = false ;
      m_RightLowerLobePosteriorPresetLungsAudio = "";
      m_IsValidRightLowerLobePosteriorPresetLungsAudio = false ;
      m_RightLowerLobePosteriorPresetVolumeLungsAudio = 0;
      m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = false ;
      // Bowel pairs reset last. Any field added to the class needs a line here and in Clone;
      // otherwise Init leaves it with a stale value and Clone does not copy it.
      m_Bowel = "";
      m_IsValidBowel = false ;
      m_BowelVolume = 0;
      m_IsValidBowelVolume = false ;
      m_BowelLowerLeft = "";
      m_IsValidBowelLowerLeft = false ;
      m_BowelLowerLeftVolume = 0;
      m_IsValidBowelLowerLeftVolume = false ;
      m_BowelLowerRight = "";
      m_IsValidBowelLowerRight = false ;
      m_BowelLowerRightVolume = 0;
      m_IsValidBowelLowerRightVolume = false ;
      m_BowelUpperLeft = "";
      m_IsValidBowelUpperLeft = false ;
      m_BowelUpperLeftVolume = 0;
      m_IsValidBowelUpperLeftVolume = false ;
      m_BowelUpperRight = "";
      m_IsValidBowelUpperRight = false ;
      m_BowelUpperRightVolume = 0;
      m_IsValidBowelUpperRightVolume = false ;
    }

    /// <summary>
    /// Builds a copy by constructing a new instance with the same element name, which runs Init,
    /// and then overwriting every field from this object. Fields are assigned directly, so the copy
    /// gets the flags exactly as they are, with no restriction check and no notification. The
    /// strings are shared references, which is harmless because .NET strings are immutable. Apart
    /// from the element name, this method copies only the fields declared in this class.
    /// </summary>
    public override object Clone()
    {
      PresetType clonedObject = new PresetType(_elementName);
      // Required values come first, then each optional value followed by its flag. Copying a flag
      // without its value, or a value without its flag, would give the copy a valid flag over a
      // default value or the reverse.
      clonedObject.m_MyType = this.m_MyType;
      clonedObject.m_PresetName = this.m_PresetName;
      clonedObject.m_TypeIndex = this.m_TypeIndex;
      clonedObject.m_HeartWholeArea = this.m_HeartWholeArea;
      clonedObject.m_IsValidHeartWholeArea = this.m_IsValidHeartWholeArea;
      clonedObject.m_HeartWholeVolume = this.m_HeartWholeVolume;
      clonedObject.m_IsValidHeartWholeVolume = this.m_IsValidHeartWholeVolume;
      clonedObject.m_AorticArea = this.m_AorticArea;
      clonedObject.m_IsValidAorticArea = this.m_IsValidAorticArea;
      clonedObject.m_AorticVolume = this.m_AorticVolume;
      clonedObject.m_IsValidAorticVolume = this.m_IsValidAorticVolume;
      clonedObject.m_PulmonaryArea = this.m_PulmonaryArea;
      clonedObject.m_IsValidPulmonaryArea = this.m_IsValidPulmonaryArea;
      clonedObject.m_PulmonaryVolume = this.m_PulmonaryVolume;
      clonedObject.m_IsValidPulmonaryVolume = this.m_IsValidPulmonaryVolume;
      clonedObject.m_TricuspidArea = this.m_TricuspidArea;
      clonedObject.m_IsValidTricuspidArea = this.m_IsValidTricuspidArea;
      clonedObject.m_TricuspidVolume = this.m_TricuspidVolume;
      clonedObject.m_IsValidTricuspidVolume = this.m_IsValidTricuspidVolume;
      clonedObject.m_MitralArea = this.m_MitralArea;
      clonedObject.m_IsValidMitralArea = this.m_IsValidMitralArea;
      clonedObject.m_MitralVolume = this.m_MitralVolume;
      clonedObject.m_IsValidMitralVolume = this.m_IsValidMitralVolume;
      // Lung fields are copied in declaration order. For example, a source with only
      // LeftUpperLobeAnteriorPresetVolumeLungsAudio set to 7 yields a copy whose flag for that
      // field is true and holds 7, while every other lung flag is false.
      clonedObject.m_LeftUpperLobeAnteriorPresetLungsAudio = this.m_LeftUpperLobeAnteriorPresetLungsAudio;
      clonedObject.m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = this.m_IsValidLeftUpperLobeAnteriorPresetLungsAudio;
      clonedObject.m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = this.m_LeftUpperLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = this.m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_LeftLowerLobeAnteriorPresetLungsAudio = this.m_LeftLowerLobeAnteriorPresetLungsAudio;
      clonedObject.m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = this.m_IsValidLeftLowerLobeAnteriorPresetLungsAudio;
      clonedObject.m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = this.m_LeftLowerLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = this.m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_LeftUpperLobePosteriorPresetLungsAudio = this.m_LeftUpperLobePosteriorPresetLungsAudio;
      clonedObject.m_IsValidLeftUpperLobePosteriorPresetLungsAudio = this.m_IsValidLeftUpperLobePosteriorPresetLungsAudio;
      clonedObject.m_LeftUpperLobePosteriorPresetVolumeLungsAudio = this.m_LeftUpperLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = this.m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_LeftLowerLobePosteriorPresetLungsAudio = this.m_LeftLowerLobePosteriorPresetLungsAudio;
      clonedObject.m_IsValidLeftLowerLobePosteriorPresetLungsAudio = this.m_IsValidLeftLowerLobePosteriorPresetLungsAudio;
      clonedObject.m_LeftLowerLobePosteriorPresetVolumeLungsAudio = this.m_LeftLowerLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = this.m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_RightUpperLobeAnteriorPresetLungsAudio = this.m_RightUpperLobeAnteriorPresetLungsAudio;
      clonedObject.m_IsValidRightUpperLobeAnteriorPresetLungsAudio = this.m_IsValidRightUpperLobeAnteriorPresetLungsAudio;
      clonedObject.m_RightUpperLobeAnteriorPresetVolumeLungsAudio = this.m_RightUpperLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = this.m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_RightMiddleLobeAnteriorPresetLungsAudio = this.m_RightMiddleLobeAnteriorPresetLungsAudio;
      clonedObject.m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = this.m_IsValidRightMiddleLobeAnteriorPresetLungsAudio;
      clonedObject.m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = this.m_RightMiddleLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = this.m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_RightLowerLobeAnteriorPresetLungsAudio = this.m_RightLowerLobeAnteriorPresetLungsAudio;
      clonedObject.m_IsValidRightLowerLobeAnteriorPresetLungsAudio = this.m_IsValidRightLowerLobeAnteriorPresetLungsAudio;
      clonedObject.m_RightLowerLobeAnteriorPresetVolumeLungsAudio = this.m_RightLowerLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = this.m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio;
      clonedObject.m_RightUpperLobePosteriorPresetLungsAudio = this.m_RightUpperLobePosteriorPresetLungsAudio;
      clonedObject.m_IsValidRightUpperLobePosteriorPresetLungsAudio = this.m_IsValidRightUpperLobePosteriorPresetLungsAudio;
      clonedObject.m_RightUpperLobePosteriorPresetVolumeLungsAudio = this.m_RightUpperLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = this.m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_RightLowerLobePosteriorPresetLungsAudio = this.m_RightLowerLobePosteriorPresetLungsAudio;
      clonedObject.m_IsValidRightLowerLobePosteriorPresetLungsAudio = this.m_IsValidRightLowerLobePosteriorPresetLungsAudio;
      clonedObject.m_RightLowerLobePosteriorPresetVolumeLungsAudio = this.m_RightLowerLobePosteriorPresetVolumeLungsAudio;
      clonedObject.m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = this.m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio;
      // Bowel fields finish the list. The copy and the source share no mutable state afterwards,
      // so setting a value on one never changes the other.
      clonedObject.m_Bowel = this.m_Bowel;
      clonedObject.m_IsValidBowel = this.m_IsValidBowel;
      clonedObject.m_BowelVolume = this.m_BowelVolume;
      clonedObject.m_IsValidBowelVolume = this.m_IsValidBowelVolume;
      clonedObject.m_BowelLowerLeft = this.m_BowelLowerLeft;
      clonedObject.m_IsValidBowelLowerLeft = this.m_IsValidBowelLowerLeft;
      clonedObject.m_BowelLowerLeftVolume = this.m_BowelLowerLeftVolume;
      clonedObject.m_IsValidBowelLowerLeftVolume = this.m_IsValidBowelLowerLeftVolume;
      clonedObject.m_BowelLowerRight = this.m_BowelLowerRight;
      clonedObject.m_IsValidBowelLowerRight = this.m_IsValidBowelLowerRight;
      clonedObject.m_BowelLowerRightVolume = this.m_BowelLowerRightVolume;
      clonedObject.m_IsValidBowelLowerRightVolume = this.m_IsValidBowelLowerRightVolume;
      clonedObject.m_BowelUpperLeft = this.m_BowelUpperLeft;
      clonedObject.m_IsValidBowelUpperLeft = this.m_IsValidBowelUpperLeft;
      clonedObject.m_BowelUpperLeftVolume = this.m_BowelUpperLeftVolume;
      clonedObject.m_IsValidBowelUpperLeftVolume = this.m_IsValidBowelUpperLeftVolume;
      clonedObject.m_BowelUpperRight = this.m_BowelUpperRight;
      clonedObject.m_IsValidBowelUpperRight = this.m_IsValidBowelUpperRight;
      clonedObject.m_BowelUpperRightVolume = this.m_BowelUpperRightVolume;
      clonedObject.m_IsValidBowelUpperRightVolume = this.m_IsValidBowelUpperRightVolume;

      // Returned as object to match the override; callers cast it back to PresetType.
      return clonedObject;
    }


    /// <summary>
    /// Namespace used for this element's own name. It matches the string in the class attribute and
    /// the one returned by Namespace.
    /// </summary>
    protected override string TargetNamespace
    {
      get { return "http://www.zalrevel.com/Scenario"; }
    }



    /// <summary>
    /// Required string attribute myType. It is converted as a plain string with the Preserve
    /// whitespace rule and has no IsValid companion.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("myType","",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string MyType
    {
      // Never throws: the field is "" until something sets it.
      get { return m_MyType; }

      set
      {
        // Unlike the optional string setters, whitespace handling runs before the restriction
        // check here, so CheckAttributeRestriction sees the processed value. Index 0 ties this
        // setter to the first attribute, and the indices then run in declaration order up to 40.
        value = WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(0, value);
        m_MyType = value;
        // Called after the field changes, so a handler that reads MyType sees the new value.
        NotifyPropertyChanged("MyType");
      }
    }


    /// <summary>
    /// Required string attribute presetName. It uses restriction index 1 and is otherwise handled
    /// exactly like MyType.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("presetName","",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string PresetName
    {
      get { return m_PresetName; }

      set
      {
        // The restriction check can throw. Because it runs before the assignment, a rejected value
        // leaves m_PresetName unchanged and no notification is raised.
        value = WhitespaceUtils.Preserve(value);
        CheckAttributeRestriction(1, value);
        m_PresetName = value;
        NotifyPropertyChanged("PresetName");
      }
    }


    /// <summary>
    /// Required int attribute typeIndex, declared with Int conversion and the Collapse whitespace
    /// rule. The setter has no Preserve step because the value is already numeric.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("typeIndex","",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int TypeIndex
    {
      get { return m_TypeIndex; }

      set
      {
        // Index 2. Any int is passed on, so range limits, if there are any, come only from
        // CheckAttributeRestriction. Zero is both the default and an ordinary value, so 0 does not
        // mean unset here.
        CheckAttributeRestriction(2, value);
        m_TypeIndex = value;
        NotifyPropertyChanged("TypeIndex");
      }
    }


    /// <summary>
    /// First optional attribute, heartWholeArea. The third argument of the attribute names
    /// IsValidHeartWholeArea as the property that tells whether this value is present.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("heartWholeArea","","IsValidHeartWholeArea",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string HeartWholeArea
    {
      get 
      { 
        // Reading before a value is set throws LtInvalidStateException rather than returning "",
        // so callers must test IsValidHeartWholeArea first.
        if (m_IsValidHeartWholeArea == false)
          throw new LtInvalidStateException("The Property " + "heartWholeArea" + " is not valid. Set " + "heartWholeAreaValid" + " = true");
        return m_HeartWholeArea; 
      }

      set
      {
        // In the optional string setters, the check (index 3 here) sees the raw value, and
        // Preserve runs after it. Assigning any value, "" included, marks the attribute present.
        CheckAttributeRestriction(3, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidHeartWholeArea = true;
        m_HeartWholeArea = value;
        NotifyPropertyChanged("HeartWholeArea");
      }
    }

    /// <summary>
    /// Toggles presence. Setting the current flag value again does nothing and keeps the stored
    /// string. On a change, the setter first assigns "" through HeartWholeArea, which checks,
    /// raises the flag and notifies, and only then writes the requested flag. Trace: flag true with
    /// "abc", set to false, gives field "", flag briefly true, then false. Setting it back to true
    /// gives "" with flag true.
    /// </summary>
    public bool IsValidHeartWholeArea
    {
      get { return m_IsValidHeartWholeArea; }

      set
      {
        if (value != m_IsValidHeartWholeArea)
        {
          HeartWholeArea = "";
          m_IsValidHeartWholeArea = value;
        }
      }
    }


    /// <summary>
    /// Optional int volume for the whole-heart pair, at index 4. It follows the same flag rule as
    /// the area string, but its reset value is 0.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("heartWholeVolume","","IsValidHeartWholeVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int HeartWholeVolume
    {
      get 
      { 
        // Throws while unset, so the default 0 of a new instance is never seen through this
        // getter.
        if (m_IsValidHeartWholeVolume == false)
          throw new LtInvalidStateException("The Property " + "heartWholeVolume" + " is not valid. Set " + "heartWholeVolumeValid" + " = true");
        return m_HeartWholeVolume; 
      }

      set
      {
        // The check runs before the flag is raised. If it throws, the flag and the value keep
        // their earlier state.
        CheckAttributeRestriction(4, value);
        m_IsValidHeartWholeVolume = true;
        m_HeartWholeVolume = value;
        NotifyPropertyChanged("HeartWholeVolume");
      }
    }

    /// <summary>
    /// Setting true on an unset volume gives a present attribute holding 0. Setting false clears
    /// the value to 0 before lowering the flag, so enabling it again never brings back the old
    /// number.
    /// </summary>
    public bool IsValidHeartWholeVolume
    {
      get { return m_IsValidHeartWholeVolume; }

      set
      {
        if (value != m_IsValidHeartWholeVolume)
        {
          HeartWholeVolume = 0;
          m_IsValidHeartWholeVolume = value;
        }
      }
    }


    /// <summary>
    /// The aortic pair uses indices 5 and 6 and follows the whole-heart pattern: a flag-guarded
    /// getter and a setter that raises the flag.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("aorticArea","","IsValidAorticArea",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string AorticArea
    {
      get 
      { 
        // Only the flag is tested. An empty string stored while the flag is true is returned
        // normally.
        if (m_IsValidAorticArea == false)
          throw new LtInvalidStateException("The Property " + "aorticArea" + " is not valid. Set " + "aorticAreaValid" + " = true");
        return m_AorticArea; 
      }

      set
      {
        // Index 5 belongs to this attribute alone; the sequence continues with 6 for AorticVolume.
        CheckAttributeRestriction(5, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidAorticArea = true;
        m_AorticArea = value;
        NotifyPropertyChanged("AorticArea");
      }
    }

    /// <summary>
    /// The flag change is not announced under the IsValid name. Listeners receive only the
    /// AorticArea notification raised by the inner assignment of "".
    /// </summary>
    public bool IsValidAorticArea
    {
      get { return m_IsValidAorticArea; }

      set
      {
        if (value != m_IsValidAorticArea)
        {
          AorticArea = "";
          m_IsValidAorticArea = value;
        }
      }
    }


    /// <summary>
    /// aorticVolume is an int attribute at index 6, declared with the Collapse whitespace rule.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("aorticVolume","","IsValidAorticVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int AorticVolume
    {
      get 
      { 
        // Guarded by m_IsValidAorticVolume alone; the stored number is not inspected.
        if (m_IsValidAorticVolume == false)
          throw new LtInvalidStateException("The Property " + "aorticVolume" + " is not valid. Set " + "aorticVolumeValid" + " = true");
        return m_AorticVolume; 
      }

      set
      {
        // Negative numbers and the int extremes reach CheckAttributeRestriction unchanged, since
        // nothing in this setter clamps them.
        CheckAttributeRestriction(6, value);
        m_IsValidAorticVolume = true;
        m_AorticVolume = value;
        NotifyPropertyChanged("AorticVolume");
      }
    }

    /// <summary>
    /// If the restriction check rejects the reset value 0, the exception propagates and the flag
    /// stays as it was, because the flag is written only after the inner assignment returns.
    /// </summary>
    public bool IsValidAorticVolume
    {
      get { return m_IsValidAorticVolume; }

      set
      {
        if (value != m_IsValidAorticVolume)
        {
          AorticVolume = 0;
          m_IsValidAorticVolume = value;
        }
      }
    }


    /// <summary>
    /// The pulmonary pair uses indices 7 and 8 and mirrors the aortic pair.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("pulmonaryArea","","IsValidPulmonaryArea",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string PulmonaryArea
    {
      get 
      { 
        // The exception message names the XML attribute pulmonaryArea, not the C# property.
        if (m_IsValidPulmonaryArea == false)
          throw new LtInvalidStateException("The Property " + "pulmonaryArea" + " is not valid. Set " + "pulmonaryAreaValid" + " = true");
        return m_PulmonaryArea; 
      }

      set
      {
        // A null value is passed to the check and to Preserve as it is; this setter adds no null
        // test of its own.
        CheckAttributeRestriction(7, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidPulmonaryArea = true;
        m_PulmonaryArea = value;
        NotifyPropertyChanged("PulmonaryArea");
      }
    }

    /// <summary>
    /// The order inside the toggle matters: the flag must be written after the inner assignment,
    /// because that assignment always forces the flag to true.
    /// </summary>
    public bool IsValidPulmonaryArea
    {
      get { return m_IsValidPulmonaryArea; }

      set
      {
        if (value != m_IsValidPulmonaryArea)
        {
          PulmonaryArea = "";
          m_IsValidPulmonaryArea = value;
        }
      }
    }


    /// <summary>
    /// pulmonaryVolume is the optional int at index 8.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("pulmonaryVolume","","IsValidPulmonaryVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int PulmonaryVolume
    {
      get 
      { 
        // A caller that only wants a value when one exists should read IsValidPulmonaryVolume
        // first, instead of catching the exception.
        if (m_IsValidPulmonaryVolume == false)
          throw new LtInvalidStateException("The Property " + "pulmonaryVolume" + " is not valid. Set " + "pulmonaryVolumeValid" + " = true");
        return m_PulmonaryVolume; 
      }

      set
      {
        // Assigning the same number again still raises the flag and sends a notification; the
        // value setters have no equality shortcut.
        CheckAttributeRestriction(8, value);
        m_IsValidPulmonaryVolume = true;
        m_PulmonaryVolume = value;
        NotifyPropertyChanged("PulmonaryVolume");
      }
    }

    /// <summary>
    /// Example: setting IsValidPulmonaryVolume to false on an unset volume does nothing, because
    /// the flag is already false and the inner reset is skipped.
    /// </summary>
    public bool IsValidPulmonaryVolume
    {
      get { return m_IsValidPulmonaryVolume; }

      set
      {
        if (value != m_IsValidPulmonaryVolume)
        {
          PulmonaryVolume = 0;
          m_IsValidPulmonaryVolume = value;
        }
      }
    }


    /// <summary>
    /// The tricuspid pair uses indices 9 and 10, with the area string first.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("tricuspidArea","","IsValidTricuspidArea",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string TricuspidArea
    {
      get 
      { 
        // Same guard as the other optional getters: there is no fallback value, only the
        // exception.
        if (m_IsValidTricuspidArea == false)
          throw new LtInvalidStateException("The Property " + "tricuspidArea" + " is not valid. Set " + "tricuspidAreaValid" + " = true");
        return m_TricuspidArea; 
      }

      set
      {
        // The restriction index 9 sits between PulmonaryVolume (8) and TricuspidVolume (10). Keep
        // this pairing if attributes are reordered.
        CheckAttributeRestriction(9, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidTricuspidArea = true;
        m_TricuspidArea = value;
        NotifyPropertyChanged("TricuspidArea");
      }
    }

    /// <summary>
    /// Turning the flag on exposes an empty string rather than any earlier value, since the inner
    /// assignment always writes "".
    /// </summary>
    public bool IsValidTricuspidArea
    {
      get { return m_IsValidTricuspidArea; }

      set
      {
        if (value != m_IsValidTricuspidArea)
        {
          TricuspidArea = "";
          m_IsValidTricuspidArea = value;
        }
      }
    }


    /// <summary>
    /// tricuspidVolume is the optional int at index 10.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("tricuspidVolume","","IsValidTricuspidVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int TricuspidVolume
    {
      get 
      { 
        // Only throws on the flag. A present value of 0 is returned like any other number.
        if (m_IsValidTricuspidVolume == false)
          throw new LtInvalidStateException("The Property " + "tricuspidVolume" + " is not valid. Set " + "tricuspidVolumeValid" + " = true");
        return m_TricuspidVolume; 
      }

      set
      {
        // The field is written after the flag is raised but before the notification, so handlers
        // see both the flag and the value updated.
        CheckAttributeRestriction(10, value);
        m_IsValidTricuspidVolume = true;
        m_TricuspidVolume = value;
        NotifyPropertyChanged("TricuspidVolume");
      }
    }

    /// <summary>
    /// Resets to 0 through the property on every real change of the flag, so the tricuspid volume
    /// notification fires on both enable and disable.
    /// </summary>
    public bool IsValidTricuspidVolume
    {
      get { return m_IsValidTricuspidVolume; }

      set
      {
        if (value != m_IsValidTricuspidVolume)
        {
          TricuspidVolume = 0;
          m_IsValidTricuspidVolume = value;
        }
      }
    }


    /// <summary>
    /// The mitral pair uses indices 11 and 12 and is the last heart pair.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("mitralArea","","IsValidMitralArea",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string MitralArea
    {
      get 
      { 
        // Reading an unset mitral area throws LtInvalidStateException; the IsValidMitralArea
        // getter never throws.
        if (m_IsValidMitralArea == false)
          throw new LtInvalidStateException("The Property " + "mitralArea" + " is not valid. Set " + "mitralAreaValid" + " = true");
        return m_MitralArea; 
      }

      set
      {
        // The raw value is checked at index 11 before Preserve processes it, so the check and the
        // stored string may see different text if Preserve changes it.
        CheckAttributeRestriction(11, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidMitralArea = true;
        m_MitralArea = value;
        NotifyPropertyChanged("MitralArea");
      }
    }

    /// <summary>
    /// A repeated assignment of the same flag value does nothing, which keeps an existing mitral
    /// area intact when code sets true defensively.
    /// </summary>
    public bool IsValidMitralArea
    {
      get { return m_IsValidMitralArea; }

      set
      {
        if (value != m_IsValidMitralArea)
        {
          MitralArea = "";
          m_IsValidMitralArea = value;
        }
      }
    }


    /// <summary>
    /// mitralVolume, index 12, closes the heart section. The lung attributes start at 13.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("mitralVolume","","IsValidMitralVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int MitralVolume
    {
      get 
      { 
        // Same flag guard as the other volumes.
        if (m_IsValidMitralVolume == false)
          throw new LtInvalidStateException("The Property " + "mitralVolume" + " is not valid. Set " + "mitralVolumeValid" + " = true");
        return m_MitralVolume; 
      }

      set
      {
        // Nothing stops a volume from being set while its paired area string is unset; each flag
        // is independent.
        CheckAttributeRestriction(12, value);
        m_IsValidMitralVolume = true;
        m_MitralVolume = value;
        NotifyPropertyChanged("MitralVolume");
      }
    }

    /// <summary>
    /// Disabling stores 0 and lowers the flag. The stored 0 is hidden again by the getter's guard.
    /// </summary>
    public bool IsValidMitralVolume
    {
      get { return m_IsValidMitralVolume; }

      set
      {
        if (value != m_IsValidMitralVolume)
        {
          MitralVolume = 0;
          m_IsValidMitralVolume = value;
        }
      }
    }


    /// <summary>
    /// First of nine lung strings, leftUpperLobeAnteriorPresetLungsAudio, at index 13. Each lung
    /// string is followed by its int volume at the next index.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftUpperLobeAnteriorPresetLungsAudio","","IsValidLeftUpperLobeAnteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string LeftUpperLobeAnteriorPresetLungsAudio
    {
      get 
      { 
        // Until a value is assigned or IsValidLeftUpperLobeAnteriorPresetLungsAudio is set to
        // true, this getter throws.
        if (m_IsValidLeftUpperLobeAnteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftUpperLobeAnteriorPresetLungsAudio" + " is not valid. Set " + "leftUpperLobeAnteriorPresetLungsAudioValid" + " = true");
        return m_LeftUpperLobeAnteriorPresetLungsAudio; 
      }

      set
      {
        // Check at index 13, then Preserve, then the flag and the value are written. An empty
        // string is accepted and marks the attribute present.
        CheckAttributeRestriction(13, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = true;
        m_LeftUpperLobeAnteriorPresetLungsAudio = value;
        NotifyPropertyChanged("LeftUpperLobeAnteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Enabling yields "", while disabling clears the value and then lowers the flag. Both paths go
    /// through the property setter, so both notify under the string property's name.
    /// </summary>
    public bool IsValidLeftUpperLobeAnteriorPresetLungsAudio
    {
      get { return m_IsValidLeftUpperLobeAnteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidLeftUpperLobeAnteriorPresetLungsAudio)
        {
          LeftUpperLobeAnteriorPresetLungsAudio = "";
          m_IsValidLeftUpperLobeAnteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Volume for the same lung position, at index 14.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftUpperLobeAnteriorPresetVolumeLungsAudio","","IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int LeftUpperLobeAnteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // The getter reads only the flag; a default instance throws here even though the field
        // holds 0.
        if (m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftUpperLobeAnteriorPresetVolumeLungsAudio" + " is not valid. Set " + "leftUpperLobeAnteriorPresetVolumeLungsAudioValid" + " = true");
        return m_LeftUpperLobeAnteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // The check sees the int before it is stored, so a rejected volume leaves both the flag
        // and the old number in place.
        CheckAttributeRestriction(14, value);
        m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = true;
        m_LeftUpperLobeAnteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("LeftUpperLobeAnteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Toggling to true on a fresh instance gives a present volume of 0; toggling back to false
    /// leaves 0 stored and the flag false.
    /// </summary>
    public bool IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio)
        {
          LeftUpperLobeAnteriorPresetVolumeLungsAudio = 0;
          m_IsValidLeftUpperLobeAnteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left lower lobe anterior string, index 15.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftLowerLobeAnteriorPresetLungsAudio","","IsValidLeftLowerLobeAnteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string LeftLowerLobeAnteriorPresetLungsAudio
    {
      get 
      { 
        // Same flag guard; the message names the XML attribute.
        if (m_IsValidLeftLowerLobeAnteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftLowerLobeAnteriorPresetLungsAudio" + " is not valid. Set " + "leftLowerLobeAnteriorPresetLungsAudioValid" + " = true");
        return m_LeftLowerLobeAnteriorPresetLungsAudio; 
      }

      set
      {
        // Index 15 follows the volume at 14. The string and volume indices alternate through the
        // whole lung section.
        CheckAttributeRestriction(15, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = true;
        m_LeftLowerLobeAnteriorPresetLungsAudio = value;
        NotifyPropertyChanged("LeftLowerLobeAnteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Only a changed flag triggers the reset to "".
    /// </summary>
    public bool IsValidLeftLowerLobeAnteriorPresetLungsAudio
    {
      get { return m_IsValidLeftLowerLobeAnteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidLeftLowerLobeAnteriorPresetLungsAudio)
        {
          LeftLowerLobeAnteriorPresetLungsAudio = "";
          m_IsValidLeftLowerLobeAnteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left lower lobe anterior volume, index 16.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftLowerLobeAnteriorPresetVolumeLungsAudio","","IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int LeftLowerLobeAnteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws while m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio is false.
        if (m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftLowerLobeAnteriorPresetVolumeLungsAudio" + " is not valid. Set " + "leftLowerLobeAnteriorPresetVolumeLungsAudioValid" + " = true");
        return m_LeftLowerLobeAnteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // No range is enforced here beyond whatever CheckAttributeRestriction applies for index
        // 16.
        CheckAttributeRestriction(16, value);
        m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = true;
        m_LeftLowerLobeAnteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("LeftLowerLobeAnteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// The reset value 0 goes through the full setter, so it is checked against index 16 like any
    /// caller-supplied value.
    /// </summary>
    public bool IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio)
        {
          LeftLowerLobeAnteriorPresetVolumeLungsAudio = 0;
          m_IsValidLeftLowerLobeAnteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left upper lobe posterior string, index 17.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftUpperLobePosteriorPresetLungsAudio","","IsValidLeftUpperLobePosteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string LeftUpperLobePosteriorPresetLungsAudio
    {
      get 
      { 
        // Guarded the same way as the anterior strings.
        if (m_IsValidLeftUpperLobePosteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftUpperLobePosteriorPresetLungsAudio" + " is not valid. Set " + "leftUpperLobePosteriorPresetLungsAudioValid" + " = true");
        return m_LeftUpperLobePosteriorPresetLungsAudio; 
      }

      set
      {
        // The check comes before Preserve, as in every optional string setter.
        CheckAttributeRestriction(17, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidLeftUpperLobePosteriorPresetLungsAudio = true;
        m_LeftUpperLobePosteriorPresetLungsAudio = value;
        NotifyPropertyChanged("LeftUpperLobePosteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Disabling discards the stored string, so toggling off and on loses it.
    /// </summary>
    public bool IsValidLeftUpperLobePosteriorPresetLungsAudio
    {
      get { return m_IsValidLeftUpperLobePosteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidLeftUpperLobePosteriorPresetLungsAudio)
        {
          LeftUpperLobePosteriorPresetLungsAudio = "";
          m_IsValidLeftUpperLobePosteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left upper lobe posterior volume, index 18.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftUpperLobePosteriorPresetVolumeLungsAudio","","IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int LeftUpperLobePosteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // There is no default other than the exception; callers needing a fallback must supply it
        // themselves after testing the flag.
        if (m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftUpperLobePosteriorPresetVolumeLungsAudio" + " is not valid. Set " + "leftUpperLobePosteriorPresetVolumeLungsAudioValid" + " = true");
        return m_LeftUpperLobePosteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // The flag is raised before the field is written, and both are done before the
        // notification.
        CheckAttributeRestriction(18, value);
        m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = true;
        m_LeftUpperLobePosteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("LeftUpperLobePosteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// No separate notification is raised for the flag itself.
    /// </summary>
    public bool IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio)
        {
          LeftUpperLobePosteriorPresetVolumeLungsAudio = 0;
          m_IsValidLeftUpperLobePosteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left lower lobe posterior string, index 19, the last left-side entry.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftLowerLobePosteriorPresetLungsAudio","","IsValidLeftLowerLobePosteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string LeftLowerLobePosteriorPresetLungsAudio
    {
      get 
      { 
        // Same guard as the other lung strings.
        if (m_IsValidLeftLowerLobePosteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftLowerLobePosteriorPresetLungsAudio" + " is not valid. Set " + "leftLowerLobePosteriorPresetLungsAudioValid" + " = true");
        return m_LeftLowerLobePosteriorPresetLungsAudio; 
      }

      set
      {
        // Index 19; the right side of the lungs starts at 21.
        CheckAttributeRestriction(19, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidLeftLowerLobePosteriorPresetLungsAudio = true;
        m_LeftLowerLobePosteriorPresetLungsAudio = value;
        NotifyPropertyChanged("LeftLowerLobePosteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Toggling runs the setter with "", so a restriction that rejects empty strings would make
    /// this toggle throw before the flag changes.
    /// </summary>
    public bool IsValidLeftLowerLobePosteriorPresetLungsAudio
    {
      get { return m_IsValidLeftLowerLobePosteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidLeftLowerLobePosteriorPresetLungsAudio)
        {
          LeftLowerLobePosteriorPresetLungsAudio = "";
          m_IsValidLeftLowerLobePosteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Left lower lobe posterior volume, index 20.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("leftLowerLobePosteriorPresetVolumeLungsAudio","","IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int LeftLowerLobePosteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws until a volume is set or the flag is enabled.
        if (m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "leftLowerLobePosteriorPresetVolumeLungsAudio" + " is not valid. Set " + "leftLowerLobePosteriorPresetVolumeLungsAudioValid" + " = true");
        return m_LeftLowerLobePosteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // As with all volumes, an equal value is still stored and notified.
        CheckAttributeRestriction(20, value);
        m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = true;
        m_LeftLowerLobePosteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("LeftLowerLobePosteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Disabling leaves 0 in the field and false in the flag, the same state Init produces.
    /// </summary>
    public bool IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio)
        {
          LeftLowerLobePosteriorPresetVolumeLungsAudio = 0;
          m_IsValidLeftLowerLobePosteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right upper lobe anterior string, index 21, the first of five right-side lung pairs.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightUpperLobeAnteriorPresetLungsAudio","","IsValidRightUpperLobeAnteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string RightUpperLobeAnteriorPresetLungsAudio
    {
      get 
      { 
        // Same flag guard.
        if (m_IsValidRightUpperLobeAnteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightUpperLobeAnteriorPresetLungsAudio" + " is not valid. Set " + "rightUpperLobeAnteriorPresetLungsAudioValid" + " = true");
        return m_RightUpperLobeAnteriorPresetLungsAudio; 
      }

      set
      {
        // Index 21 is passed before Preserve runs.
        CheckAttributeRestriction(21, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidRightUpperLobeAnteriorPresetLungsAudio = true;
        m_RightUpperLobeAnteriorPresetLungsAudio = value;
        NotifyPropertyChanged("RightUpperLobeAnteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Enabling exposes "", never an older value.
    /// </summary>
    public bool IsValidRightUpperLobeAnteriorPresetLungsAudio
    {
      get { return m_IsValidRightUpperLobeAnteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidRightUpperLobeAnteriorPresetLungsAudio)
        {
          RightUpperLobeAnteriorPresetLungsAudio = "";
          m_IsValidRightUpperLobeAnteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right upper lobe anterior volume, index 22.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightUpperLobeAnteriorPresetVolumeLungsAudio","","IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int RightUpperLobeAnteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Guarded by its own flag, independent of the string at index 21.
        if (m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightUpperLobeAnteriorPresetVolumeLungsAudio" + " is not valid. Set " + "rightUpperLobeAnteriorPresetVolumeLungsAudioValid" + " = true");
        return m_RightUpperLobeAnteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // The check comes first, so an exception leaves
        // m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio unchanged.
        CheckAttributeRestriction(22, value);
        m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = true;
        m_RightUpperLobeAnteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("RightUpperLobeAnteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// The reset uses 0, matching the value Init writes.
    /// </summary>
    public bool IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio)
        {
          RightUpperLobeAnteriorPresetVolumeLungsAudio = 0;
          m_IsValidRightUpperLobeAnteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right middle lobe anterior string, index 23. This position exists only on the right side, so
    /// the right side has five pairs against four on the left.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightMiddleLobeAnteriorPresetLungsAudio","","IsValidRightMiddleLobeAnteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string RightMiddleLobeAnteriorPresetLungsAudio
    {
      get 
      { 
        // Same guard; reading it without checking the flag throws on a fresh instance.
        if (m_IsValidRightMiddleLobeAnteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightMiddleLobeAnteriorPresetLungsAudio" + " is not valid. Set " + "rightMiddleLobeAnteriorPresetLungsAudioValid" + " = true");
        return m_RightMiddleLobeAnteriorPresetLungsAudio; 
      }

      set
      {
        // Check at index 23, then Preserve, then the flag and the value.
        CheckAttributeRestriction(23, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = true;
        m_RightMiddleLobeAnteriorPresetLungsAudio = value;
        NotifyPropertyChanged("RightMiddleLobeAnteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// A no-op when the flag already has the requested value.
    /// </summary>
    public bool IsValidRightMiddleLobeAnteriorPresetLungsAudio
    {
      get { return m_IsValidRightMiddleLobeAnteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidRightMiddleLobeAnteriorPresetLungsAudio)
        {
          RightMiddleLobeAnteriorPresetLungsAudio = "";
          m_IsValidRightMiddleLobeAnteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right middle lobe anterior volume, index 24.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightMiddleLobeAnteriorPresetVolumeLungsAudio","","IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int RightMiddleLobeAnteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws while unset.
        if (m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightMiddleLobeAnteriorPresetVolumeLungsAudio" + " is not valid. Set " + "rightMiddleLobeAnteriorPresetVolumeLungsAudioValid" + " = true");
        return m_RightMiddleLobeAnteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // Any int, including negative values, reaches the check unchanged.
        CheckAttributeRestriction(24, value);
        m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = true;
        m_RightMiddleLobeAnteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("RightMiddleLobeAnteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Disabling goes through the volume setter, so a notification for the volume is raised even
    /// though the value ends up hidden.
    /// </summary>
    public bool IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio)
        {
          RightMiddleLobeAnteriorPresetVolumeLungsAudio = 0;
          m_IsValidRightMiddleLobeAnteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right lower lobe anterior string, index 25.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightLowerLobeAnteriorPresetLungsAudio","","IsValidRightLowerLobeAnteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string RightLowerLobeAnteriorPresetLungsAudio
    {
      get 
      { 
        // Same flag guard.
        if (m_IsValidRightLowerLobeAnteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightLowerLobeAnteriorPresetLungsAudio" + " is not valid. Set " + "rightLowerLobeAnteriorPresetLungsAudioValid" + " = true");
        return m_RightLowerLobeAnteriorPresetLungsAudio; 
      }

      set
      {
        // Index 25 is unique to this setter.
        CheckAttributeRestriction(25, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidRightLowerLobeAnteriorPresetLungsAudio = true;
        m_RightLowerLobeAnteriorPresetLungsAudio = value;
        NotifyPropertyChanged("RightLowerLobeAnteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// The toggle first forces the flag true through the inner assignment and then writes the
    /// requested value.
    /// </summary>
    public bool IsValidRightLowerLobeAnteriorPresetLungsAudio
    {
      get { return m_IsValidRightLowerLobeAnteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidRightLowerLobeAnteriorPresetLungsAudio)
        {
          RightLowerLobeAnteriorPresetLungsAudio = "";
          m_IsValidRightLowerLobeAnteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right lower lobe anterior volume, index 26.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightLowerLobeAnteriorPresetVolumeLungsAudio","","IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int RightLowerLobeAnteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws while m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio is false.
        if (m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightLowerLobeAnteriorPresetVolumeLungsAudio" + " is not valid. Set " + "rightLowerLobeAnteriorPresetVolumeLungsAudioValid" + " = true");
        return m_RightLowerLobeAnteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // Stored after the check succeeds, with no clamping.
        CheckAttributeRestriction(26, value);
        m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = true;
        m_RightLowerLobeAnteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("RightLowerLobeAnteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Enabling yields a present 0.
    /// </summary>
    public bool IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio)
        {
          RightLowerLobeAnteriorPresetVolumeLungsAudio = 0;
          m_IsValidRightLowerLobeAnteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right upper lobe posterior string, index 27.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightUpperLobePosteriorPresetLungsAudio","","IsValidRightUpperLobePosteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string RightUpperLobePosteriorPresetLungsAudio
    {
      get 
      { 
        // Same guard as the other lung strings.
        if (m_IsValidRightUpperLobePosteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightUpperLobePosteriorPresetLungsAudio" + " is not valid. Set " + "rightUpperLobePosteriorPresetLungsAudioValid" + " = true");
        return m_RightUpperLobePosteriorPresetLungsAudio; 
      }

      set
      {
        // Index 27; the string and volume indices continue to alternate.
        CheckAttributeRestriction(27, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidRightUpperLobePosteriorPresetLungsAudio = true;
        m_RightUpperLobePosteriorPresetLungsAudio = value;
        NotifyPropertyChanged("RightUpperLobePosteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Disabling clears the string to "" before lowering the flag.
    /// </summary>
    public bool IsValidRightUpperLobePosteriorPresetLungsAudio
    {
      get { return m_IsValidRightUpperLobePosteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidRightUpperLobePosteriorPresetLungsAudio)
        {
          RightUpperLobePosteriorPresetLungsAudio = "";
          m_IsValidRightUpperLobePosteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right upper lobe posterior volume, index 28.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightUpperLobePosteriorPresetVolumeLungsAudio","","IsValidRightUpperLobePosteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int RightUpperLobePosteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws until the flag is set.
        if (m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightUpperLobePosteriorPresetVolumeLungsAudio" + " is not valid. Set " + "rightUpperLobePosteriorPresetVolumeLungsAudioValid" + " = true");
        return m_RightUpperLobePosteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // The check, then the flag, then the value, then the notification, in that order.
        CheckAttributeRestriction(28, value);
        m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = true;
        m_RightUpperLobePosteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("RightUpperLobePosteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Only a real change of the flag resets the volume to 0.
    /// </summary>
    public bool IsValidRightUpperLobePosteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio)
        {
          RightUpperLobePosteriorPresetVolumeLungsAudio = 0;
          m_IsValidRightUpperLobePosteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right lower lobe posterior string, index 29, the last lung string.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightLowerLobePosteriorPresetLungsAudio","","IsValidRightLowerLobePosteriorPresetLungsAudio",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string RightLowerLobePosteriorPresetLungsAudio
    {
      get 
      { 
        // Same flag guard.
        if (m_IsValidRightLowerLobePosteriorPresetLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightLowerLobePosteriorPresetLungsAudio" + " is not valid. Set " + "rightLowerLobePosteriorPresetLungsAudioValid" + " = true");
        return m_RightLowerLobePosteriorPresetLungsAudio; 
      }

      set
      {
        // Index 29 precedes the last lung volume at 30.
        CheckAttributeRestriction(29, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidRightLowerLobePosteriorPresetLungsAudio = true;
        m_RightLowerLobePosteriorPresetLungsAudio = value;
        NotifyPropertyChanged("RightLowerLobePosteriorPresetLungsAudio");
      }
    }

    /// <summary>
    /// Setting true on an unset string gives a present empty string.
    /// </summary>
    public bool IsValidRightLowerLobePosteriorPresetLungsAudio
    {
      get { return m_IsValidRightLowerLobePosteriorPresetLungsAudio; }

      set
      {
        if (value != m_IsValidRightLowerLobePosteriorPresetLungsAudio)
        {
          RightLowerLobePosteriorPresetLungsAudio = "";
          m_IsValidRightLowerLobePosteriorPresetLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Right lower lobe posterior volume, index 30, which ends the lung section.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("rightLowerLobePosteriorPresetVolumeLungsAudio","","IsValidRightLowerLobePosteriorPresetVolumeLungsAudio",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int RightLowerLobePosteriorPresetVolumeLungsAudio
    {
      get 
      { 
        // Throws while unset.
        if (m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio == false)
          throw new LtInvalidStateException("The Property " + "rightLowerLobePosteriorPresetVolumeLungsAudio" + " is not valid. Set " + "rightLowerLobePosteriorPresetVolumeLungsAudioValid" + " = true");
        return m_RightLowerLobePosteriorPresetVolumeLungsAudio; 
      }

      set
      {
        // Index 30; the bowel attributes continue at 31.
        CheckAttributeRestriction(30, value);
        m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = true;
        m_RightLowerLobePosteriorPresetVolumeLungsAudio = value;
        NotifyPropertyChanged("RightLowerLobePosteriorPresetVolumeLungsAudio");
      }
    }

    /// <summary>
    /// Reset to 0 through the setter on any real change of the flag.
    /// </summary>
    public bool IsValidRightLowerLobePosteriorPresetVolumeLungsAudio
    {
      get { return m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio; }

      set
      {
        if (value != m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio)
        {
          RightLowerLobePosteriorPresetVolumeLungsAudio = 0;
          m_IsValidRightLowerLobePosteriorPresetVolumeLungsAudio = value;
        }
      }
    }


    /// <summary>
    /// Bowel string, index 31, the first of five bowel pairs. It is written as its own attribute,
    /// separate from the four quadrant pairs that follow.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowel","","IsValidBowel",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string Bowel
    {
      get 
      { 
        // Same flag guard as the heart and lung strings.
        if (m_IsValidBowel == false)
          throw new LtInvalidStateException("The Property " + "bowel" + " is not valid. Set " + "bowelValid" + " = true");
        return m_Bowel; 
      }

      set
      {
        // Checked at index 31 before Preserve.
        CheckAttributeRestriction(31, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidBowel = true;
        m_Bowel = value;
        NotifyPropertyChanged("Bowel");
      }
    }

    /// <summary>
    /// Setting the flag to its current value leaves the stored string alone.
    /// </summary>
    public bool IsValidBowel
    {
      get { return m_IsValidBowel; }

      set
      {
        if (value != m_IsValidBowel)
        {
          Bowel = "";
          m_IsValidBowel = value;
        }
      }
    }


    /// <summary>
    /// Bowel volume, index 32.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelVolume","","IsValidBowelVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int BowelVolume
    {
      get 
      { 
        // Throws while m_IsValidBowelVolume is false.
        if (m_IsValidBowelVolume == false)
          throw new LtInvalidStateException("The Property " + "bowelVolume" + " is not valid. Set " + "bowelVolumeValid" + " = true");
        return m_BowelVolume; 
      }

      set
      {
        // No clamping; range rules, if any, come from the check at index 32.
        CheckAttributeRestriction(32, value);
        m_IsValidBowelVolume = true;
        m_BowelVolume = value;
        NotifyPropertyChanged("BowelVolume");
      }
    }

    /// <summary>
    /// Disabling stores 0 and then lowers the flag.
    /// </summary>
    public bool IsValidBowelVolume
    {
      get { return m_IsValidBowelVolume; }

      set
      {
        if (value != m_IsValidBowelVolume)
        {
          BowelVolume = 0;
          m_IsValidBowelVolume = value;
        }
      }
    }


    /// <summary>
    /// Lower-left bowel string, index 33.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelLowerLeft","","IsValidBowelLowerLeft",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string BowelLowerLeft
    {
      get 
      { 
        // Same guard.
        if (m_IsValidBowelLowerLeft == false)
          throw new LtInvalidStateException("The Property " + "bowelLowerLeft" + " is not valid. Set " + "bowelLowerLeftValid" + " = true");
        return m_BowelLowerLeft; 
      }

      set
      {
        // Index 33, then Preserve, then the flag and the value.
        CheckAttributeRestriction(33, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidBowelLowerLeft = true;
        m_BowelLowerLeft = value;
        NotifyPropertyChanged("BowelLowerLeft");
      }
    }

    /// <summary>
    /// Enabling exposes "" rather than any earlier value.
    /// </summary>
    public bool IsValidBowelLowerLeft
    {
      get { return m_IsValidBowelLowerLeft; }

      set
      {
        if (value != m_IsValidBowelLowerLeft)
        {
          BowelLowerLeft = "";
          m_IsValidBowelLowerLeft = value;
        }
      }
    }


    /// <summary>
    /// Lower-left bowel volume, index 34.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelLowerLeftVolume","","IsValidBowelLowerLeftVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int BowelLowerLeftVolume
    {
      get 
      { 
        // Throws until the value is set or the flag is enabled.
        if (m_IsValidBowelLowerLeftVolume == false)
          throw new LtInvalidStateException("The Property " + "bowelLowerLeftVolume" + " is not valid. Set " + "bowelLowerLeftVolumeValid" + " = true");
        return m_BowelLowerLeftVolume; 
      }

      set
      {
        // Every assignment, even of the current number, raises the flag and notifies.
        CheckAttributeRestriction(34, value);
        m_IsValidBowelLowerLeftVolume = true;
        m_BowelLowerLeftVolume = value;
        NotifyPropertyChanged("BowelLowerLeftVolume");
      }
    }

    /// <summary>
    /// A no-op when the flag is unchanged.
    /// </summary>
    public bool IsValidBowelLowerLeftVolume
    {
      get { return m_IsValidBowelLowerLeftVolume; }

      set
      {
        if (value != m_IsValidBowelLowerLeftVolume)
        {
          BowelLowerLeftVolume = 0;
          m_IsValidBowelLowerLeftVolume = value;
        }
      }
    }


    /// <summary>
    /// Lower-right bowel string, index 35.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelLowerRight","","IsValidBowelLowerRight",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string BowelLowerRight
    {
      get 
      { 
        // Same flag guard.
        if (m_IsValidBowelLowerRight == false)
          throw new LtInvalidStateException("The Property " + "bowelLowerRight" + " is not valid. Set " + "bowelLowerRightValid" + " = true");
        return m_BowelLowerRight; 
      }

      set
      {
        // Checked at index 35 before Preserve.
        CheckAttributeRestriction(35, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidBowelLowerRight = true;
        m_BowelLowerRight = value;
        NotifyPropertyChanged("BowelLowerRight");
      }
    }

    /// <summary>
    /// The toggle writes "" through the setter, so the check at index 35 also sees the empty
    /// string.
    /// </summary>
    public bool IsValidBowelLowerRight
    {
      get { return m_IsValidBowelLowerRight; }

      set
      {
        if (value != m_IsValidBowelLowerRight)
        {
          BowelLowerRight = "";
          m_IsValidBowelLowerRight = value;
        }
      }
    }


    /// <summary>
    /// Lower-right bowel volume, index 36.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelLowerRightVolume","","IsValidBowelLowerRightVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int BowelLowerRightVolume
    {
      get 
      { 
        // Throws while unset.
        if (m_IsValidBowelLowerRightVolume == false)
          throw new LtInvalidStateException("The Property " + "bowelLowerRightVolume" + " is not valid. Set " + "bowelLowerRightVolumeValid" + " = true");
        return m_BowelLowerRightVolume; 
      }

      set
      {
        // Index 36; the check runs before anything is stored.
        CheckAttributeRestriction(36, value);
        m_IsValidBowelLowerRightVolume = true;
        m_BowelLowerRightVolume = value;
        NotifyPropertyChanged("BowelLowerRightVolume");
      }
    }

    /// <summary>
    /// Enabling gives a present 0; disabling hides a stored 0.
    /// </summary>
    public bool IsValidBowelLowerRightVolume
    {
      get { return m_IsValidBowelLowerRightVolume; }

      set
      {
        if (value != m_IsValidBowelLowerRightVolume)
        {
          BowelLowerRightVolume = 0;
          m_IsValidBowelLowerRightVolume = value;
        }
      }
    }


    /// <summary>
    /// Upper-left bowel string, index 37.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelUpperLeft","","IsValidBowelUpperLeft",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string BowelUpperLeft
    {
      get 
      { 
        // Same guard.
        if (m_IsValidBowelUpperLeft == false)
          throw new LtInvalidStateException("The Property " + "bowelUpperLeft" + " is not valid. Set " + "bowelUpperLeftValid" + " = true");
        return m_BowelUpperLeft; 
      }

      set
      {
        // Index 37, then Preserve.
        CheckAttributeRestriction(37, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidBowelUpperLeft = true;
        m_BowelUpperLeft = value;
        NotifyPropertyChanged("BowelUpperLeft");
      }
    }

    /// <summary>
    /// Only a changed flag resets the string.
    /// </summary>
    public bool IsValidBowelUpperLeft
    {
      get { return m_IsValidBowelUpperLeft; }

      set
      {
        if (value != m_IsValidBowelUpperLeft)
        {
          BowelUpperLeft = "";
          m_IsValidBowelUpperLeft = value;
        }
      }
    }


    /// <summary>
    /// Upper-left bowel volume, index 38.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelUpperLeftVolume","","IsValidBowelUpperLeftVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int BowelUpperLeftVolume
    {
      get 
      { 
        // Throws while m_IsValidBowelUpperLeftVolume is false.
        if (m_IsValidBowelUpperLeftVolume == false)
          throw new LtInvalidStateException("The Property " + "bowelUpperLeftVolume" + " is not valid. Set " + "bowelUpperLeftVolumeValid" + " = true");
        return m_BowelUpperLeftVolume; 
      }

      set
      {
        // Stored after the check at index 38 succeeds.
        CheckAttributeRestriction(38, value);
        m_IsValidBowelUpperLeftVolume = true;
        m_BowelUpperLeftVolume = value;
        NotifyPropertyChanged("BowelUpperLeftVolume");
      }
    }

    /// <summary>
    /// The reset to 0 runs through the setter and notifies under BowelUpperLeftVolume.
    /// </summary>
    public bool IsValidBowelUpperLeftVolume
    {
      get { return m_IsValidBowelUpperLeftVolume; }

      set
      {
        if (value != m_IsValidBowelUpperLeftVolume)
        {
          BowelUpperLeftVolume = 0;
          m_IsValidBowelUpperLeftVolume = value;
        }
      }
    }


    /// <summary>
    /// Upper-right bowel string, index 39, the last string attribute.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelUpperRight","","IsValidBowelUpperRight",Conversions.ConversionType.String,null, WhitespaceUtils.WhitespaceRule.Preserve,null,"","-1","-1","","","","","-1","-1","-1")]
    public string BowelUpperRight
    {
      get 
      { 
        // Same flag guard.
        if (m_IsValidBowelUpperRight == false)
          throw new LtInvalidStateException("The Property " + "bowelUpperRight" + " is not valid. Set " + "bowelUpperRightValid" + " = true");
        return m_BowelUpperRight; 
      }

      set
      {
        // Index 39; the last index, 40, belongs to the volume that follows.
        CheckAttributeRestriction(39, value);
        value = WhitespaceUtils.Preserve(value);
        m_IsValidBowelUpperRight = true;
        m_BowelUpperRight = value;
        NotifyPropertyChanged("BowelUpperRight");
      }
    }

    /// <summary>
    /// Disabling clears the string to "" and then lowers the flag.
    /// </summary>
    public bool IsValidBowelUpperRight
    {
      get { return m_IsValidBowelUpperRight; }

      set
      {
        if (value != m_IsValidBowelUpperRight)
        {
          BowelUpperRight = "";
          m_IsValidBowelUpperRight = value;
        }
      }
    }


    /// <summary>
    /// Upper-right bowel volume, index 40, the last attribute in the class. A new attribute would
    /// need the next free index and entries in Init and Clone.
    /// </summary>
    [AttributeInfoPrimitiveAttribute("bowelUpperRightVolume","","IsValidBowelUpperRightVolume",Conversions.ConversionType.Int,null, WhitespaceUtils.WhitespaceRule.Collapse,null,"","-1","-1","","","","","-1","-1","-1")]
    public int BowelUpperRightVolume
    {
      get 
      { 
        // Throws while unset.
        if (m_IsValidBowelUpperRightVolume == false)
          throw new LtInvalidStateException("The Property " + "bowelUpperRightVolume" + " is not valid. Set " + "bowelUpperRightVolumeValid" + " = true");
        return m_BowelUpperRightVolume; 
      }

      set
      {
        // The check at index 40 runs before the flag and the value are written.
        CheckAttributeRestriction(40, value);
        m_IsValidBowelUpperRightVolume = true;
        m_BowelUpperRightVolume = value;
        NotifyPropertyChanged("BowelUpperRightVolume");
      }
    }

    /// <summary>
    /// Enabling an unset volume yields 0, and disabling hides the stored number again.
    /// </summary>
    public bool IsValidBowelUpperRightVolume
    {
      get { return m_IsValidBowelUpperRightVolume; }

      set
      {
        if (value != m_IsValidBowelUpperRightVolume)
        {
          BowelUpperRightVolume = 0;
          m_IsValidBowelUpperRightVolume = value;
        }
      }
    }


    /// <summary>
    /// Returns the same namespace string as TargetNamespace and the class attribute.
    /// </summary>
    public override string Namespace
    {
      get { return "http://www.zalrevel.com/Scenario"; }
    }
    /// <summary>
    /// Returns this object typed as XmlObjectBase. The cast is implicit because the class derives
    /// from XmlObjectBase through XmlCommonBase.
    /// </summary>
    public override XmlObjectBase GetBase()
    {
      return this;
    }
  }
}
