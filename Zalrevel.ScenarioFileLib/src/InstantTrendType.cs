using System;

using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ScenarioFileLib
{
/// <summary>
/// Class to represent the XML Element 'InstantTrendType'
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InstantTrendType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.String, null, false)]
public class InstantTrendType : Zalrevel.ScenarioFile.XmlCommonBase
{
    #region Member Fields

    protected Enumerations.TrendCurveEnum m_CurveType;
    protected uint m_Duration_Seconds;
    
    #endregion
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public InstantTrendType()
    {
        _elementName = "InstantTrendType";
        Init();
    }

    /// <summary>
    /// Initializes a new instance of the class, with the specified element name for marshalling.
    /// </summary>
    /// <param name="elementName">The marshalling element name override</param>
    public InstantTrendType(string elementName)
    {
        _elementName = elementName;
        Init();
    }

    #endregion

    #region Intialisation and Cloning functions
    
    /// <summary>
    /// Initialisation function - called by the constructor
    /// </summary>
    protected override void Init()
    {
Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // A new trend defaults to a linear curve with zero duration.
            m_CurveType = Enumerations.TrendCurveEnum.LINEAR;
            m_Duration_Seconds = 0;
    }

    /// <summary>
    /// Makes a deep clone of this object, including any base objects
    /// </summary>
    public override object Clone()
    {
        // The clone keeps this object's element name; both fields are value types, so copying them
        // gives a fully independent copy.
        InstantTrendType thisClone = new InstantTrendType(_elementName);

            thisClone.m_CurveType = this.m_CurveType;
            thisClone.m_Duration_Seconds = this.m_Duration_Seconds;
        return thisClone;
    }
    #endregion
    
    #region Xml Support Functions

    /// <summary>
    /// Gets the namespace for this element
    /// </summary>
    protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

    /// <summary>
    /// Gets or sets the value of the CurveType attribute.
    /// </summary>
    [AttributeInfoEnum("CurveType", "", typeof(Enumerations), "TrendCurveEnumFromString", "TrendCurveEnumToString", null)]
    
    public Enumerations.TrendCurveEnum CurveType
    {
        get
        {
            return m_CurveType;
        }
        set
        {
            // Set the value
            m_CurveType = value;
            NotifyPropertyChanged("CurveType");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the Duration_Seconds attribute.
    /// </summary>
    [AttributeInfoPrimitive("Duration_Seconds", "", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public uint Duration_Seconds
    {
        get
        {
            return m_Duration_Seconds;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(1, value);
            
            // Set the value
            m_Duration_Seconds = value;
            NotifyPropertyChanged("Duration_Seconds");
        }
    }
    
    /// <summary>
    /// Gets the xml namespace for this element
    /// </summary>
    public override string Namespace
    {
        get { return "http://www.zalrevel.com/Scenario"; }
    }

    /// <summary>
    /// Returns this marshalled object as it's base. So ObjBase objB = objA.GetBase(); returns the XmlObjectBase.
    /// </summary>
    /// <returns>This marshalled object as it's base</returns>
    public override XmlObjectBase GetBase()
    {
       return (XmlObjectBase)this;
    }
    
    
    #endregion
    
}//End of class

}//End of namespace
