using System;

using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ScenarioFileLib
{
/// <summary>
/// Class to represent the XML Element 'InstructorFeedbackResponseType'
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InstructorFeedbackResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.String, null, false)]
public class InstructorFeedbackResponseType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType
{
    #region Member Fields

    protected uint m_Delay_Seconds;
    protected bool m_IsValidDelay_Seconds;
    
    protected Enumerations.FeedbackEnum m_FeedbackType;
    
        protected bool m_IsValidFeedbackType;
    protected uint m_ColorIndex;
        protected bool m_IsValidColorIndex;
    protected TranslatableStringType m_Feedback;
    protected ReporterRoleIdsType m_ReporterRoleIds;
    
    #endregion
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public InstructorFeedbackResponseType()
    {
        _elementName = "InstructorFeedbackResponseType";
        Init();
    }

    /// <summary>
    /// Initializes a new instance of the class, with the specified element name for marshalling.
    /// </summary>
    /// <param name="elementName">The marshalling element name override</param>
    public InstructorFeedbackResponseType(string elementName)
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
// Runs on every construction, including the one Clone makes for its copy, so cloning also writes
// this value.
Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // Delay starts as a valid 0 parsed from the same "0" default given in the attribute
            // metadata, so reading it on a new object does not throw.
            m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidDelay_Seconds = true;
            m_FeedbackType = Enumerations.FeedbackEnum.LOG_ONLY;
            // Feedback type and colour start invalid; reading either before it is set throws.
            m_IsValidFeedbackType = false;
            m_ColorIndex = 0;
            m_IsValidColorIndex = false;
            // Feedback is mandatory, so it starts as an empty child rather than null.
            m_Feedback = new TranslatableStringType("Feedback");
            m_ReporterRoleIds = null;
    }

    /// <summary>
    /// Makes a deep clone of this object, including any base objects
    /// </summary>
    public override object Clone()
    {
        // The clone keeps this object's element name and copies every value and validity flag, so
        // an unset property stays unset in the copy.
        InstructorFeedbackResponseType thisClone = new InstructorFeedbackResponseType(_elementName);

            thisClone.m_Delay_Seconds = this.m_Delay_Seconds;
            thisClone.m_IsValidDelay_Seconds = this.m_IsValidDelay_Seconds;
            thisClone.m_FeedbackType = this.m_FeedbackType;
            thisClone.m_IsValidFeedbackType = this.m_IsValidFeedbackType;
            thisClone.m_ColorIndex = this.m_ColorIndex;
            thisClone.m_IsValidColorIndex = this.m_IsValidColorIndex;
            // Child elements are cloned rather than shared, so editing the copy leaves the
            // original untouched.
            thisClone.m_Feedback = (Feedback != null) ? (TranslatableStringType)Feedback.Clone() : null;
            thisClone.m_ReporterRoleIds = (ReporterRoleIds != null) ? (ReporterRoleIdsType)ReporterRoleIds.Clone() : null;
        return thisClone;
    }
    #endregion
    
    #region Xml Support Functions

    /// <summary>
    /// Gets the namespace for this element
    /// </summary>
    protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

    /// <summary>
    /// Gets or sets the value of the Delay_Seconds attribute.
    /// </summary>
    [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public uint Delay_Seconds
    {
        get
        {
            // Only reachable after the flag has been set to false, since the delay starts valid.
            if (!m_IsValidDelay_Seconds) throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
            return m_Delay_Seconds;
        }
        
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(0, value);            
            
            // Set the value
            m_IsValidDelay_Seconds = true;
            m_Delay_Seconds = value;
            NotifyPropertyChanged("Delay_Seconds");
        }        
    }
    
    /// <summary>
    /// Gets or sets if the Delay_Seconds property is valid, If you set this property to false the value of Delay_Seconds will be reset to default (or null depending on the Language Mapping) 
    /// </summary>
    public bool IsValidDelay_Seconds
    {
        get
        {
            return m_IsValidDelay_Seconds;
        }

        set
        {
            // Only a real change does anything, so repeating the current flag keeps the value and
            // raises no notification.
            if (value != m_IsValidDelay_Seconds)
            {
                // This goes through the Delay_Seconds setter, which sets the flag to true and
                // notifies; the next line must follow it so that false sticks. Example: a delay of
                // 30 set invalid ends as value 0 with flag false.
                Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
                m_IsValidDelay_Seconds = value;
            }
        }        
    } 
    
    /// <summary>
    /// Gets or Sets the FeedbackType property of FeedbackEnumType
    /// </summary>
    [AttributeInfoEnum("FeedbackType", "", "IsValidFeedbackType", typeof(Enumerations), "FeedbackEnumFromString", "FeedbackEnumToString", null)]
    
    public Enumerations.FeedbackEnum FeedbackType
    {
        get
        {
            if (!m_IsValidFeedbackType) throw new LtInvalidStateException("The Property FeedbackType is not valid. Set FeedbackTypeValid = true");
            return m_FeedbackType;
        }
        set
        {
            // Set the value
            m_FeedbackType = value;
            
            // Now we have set a valid value
            m_IsValidFeedbackType = true;
            NotifyPropertyChanged("FeedbackType");
        }        
    }
    
    /// <summary>
    /// Gets or sets if the FeedbackType property is valid, If you set this property to false the value of FeedbackType will be reset to default (or null depending on the Language Mapping) 
    /// </summary>
    public bool IsValidFeedbackType
    {
        get
        {
            return m_IsValidFeedbackType;
        }

        set
        {
            if (value != m_IsValidFeedbackType)
            {
                // This goes through the FeedbackType setter, which forces the flag true and
                // notifies; the next line must follow it so that false sticks, leaving the value
                // at LOG_ONLY.
                FeedbackType = Enumerations.FeedbackEnum.LOG_ONLY;
                m_IsValidFeedbackType = value;
            }
        }        
    } 
    
    
    /// <summary>
    /// Gets or sets the value of the ColorIndex attribute.
    /// </summary>
    [AttributeInfoPrimitive("ColorIndex", "", "IsValidColorIndex", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public uint ColorIndex
    {
        get
        {
            if (!m_IsValidColorIndex) throw new LtInvalidStateException("The Property ColorIndex is not valid. Set ColorIndexValid = true");
            return m_ColorIndex;
        }
        
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(2, value);            
            
            // Set the value
            m_IsValidColorIndex = true;
            m_ColorIndex = value;
            NotifyPropertyChanged("ColorIndex");
        }        
    }
    
    /// <summary>
    /// Gets or sets if the ColorIndex property is valid, If you set this property to false the value of ColorIndex will be reset to default (or null depending on the Language Mapping) 
    /// </summary>
    public bool IsValidColorIndex
    {
        get
        {
            return m_IsValidColorIndex;
        }

        set
        {
            if (value != m_IsValidColorIndex)
            {
                // This goes through the ColorIndex setter, which sets the flag to true; the next
                // line must follow it so that false sticks.
                ColorIndex = 0;
                m_IsValidColorIndex = value;
            }
        }        
    } 
    
    /// <summary>
    /// Gets or Sets the Feedback child element
    /// </summary>
    [ElementInfoSeqClsMnd("Feedback", "", XmlElementType.Element, typeof(TranslatableStringType), false)]
    
    public TranslatableStringType Feedback
    {
        get
        {
            return m_Feedback;
        }
        set
        {
            // Feedback is mandatory, so null is rejected before the element is renamed or stored.
            Throw_IfPropertyIsNull(value, "Feedback");            
            
            // Make sure the element has the correct name under it's parent
            if (value != null)     
 	           SetElementName(value, "Feedback");
            
            // Save the value
            m_Feedback = value;
            NotifyPropertyChanged("Feedback");
        }
    }
    
    /// <summary>
    /// Gets or Sets the ReporterRoleIds child element
    /// </summary>
    [ElementInfoSeqClsOpt("ReporterRoleIds", "", XmlElementType.Element, typeof(ReporterRoleIdsType))]
    public ReporterRoleIdsType ReporterRoleIds
    {
        get
        {
            return m_ReporterRoleIds;
        }
        set
        {
            // Make sure the element has the correct name under it's parent
            if (value == null) m_ReporterRoleIds = null;
            else
            {
                SetElementName(value, "ReporterRoleIds"); 
                // Save the value
                m_ReporterRoleIds = value;
            }
            NotifyPropertyChanged("ReporterRoleIds");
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
