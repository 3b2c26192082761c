using System;

using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ScenarioFileLib
{
/// <summary>
/// Class to represent the XML Element 'InputDialogType'
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InputDialogType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.String, null, false)]
public class InputDialogType : Zalrevel.ScenarioFile.XmlCommonBase
{
    #region Member Fields

    protected string m_DialogName;
    protected bool m_UseTextInput;
    protected bool m_ShowOnInstructorClient;
    protected bool m_ShowOnPM;
    protected bool m_ContentIsHtml;
    protected bool m_AllowMultipleRegistrators;
    protected bool m_IsValidColorIndex;
    protected uint m_ColorIndex;
    protected TranslatableStringType m_Title;
    protected TranslatableStringType m_Content;
    protected ButtonsType m_Buttons;
    protected ReporterRoleIdsType m_ReporterRoleIds;
    
    #endregion
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public InputDialogType()
    {
        _elementName = "InputDialogType";
        Init();
    }

    /// <summary>
    /// Initializes a new instance of the class, with the specified element name for marshalling.
    /// </summary>
    /// <param name="elementName">The marshalling element name override</param>
    public InputDialogType(string elementName)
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
            m_DialogName = "";
            m_UseTextInput = false;
            m_ShowOnInstructorClient = false;
            m_ShowOnPM = false;
            m_ContentIsHtml = false;
            m_AllowMultipleRegistrators = false;
            m_ColorIndex = 0;
            m_IsValidColorIndex = false;
            // Title, Content and Buttons start as fresh empty children, so a new dialog never
            // holds null for these mandatory elements.
            m_Title = new TranslatableStringType("Title");
            m_Content = new TranslatableStringType("Content");
            m_Buttons = new ButtonsType("Buttons");
            // ReporterRoleIds is optional and starts absent; Clone and the setter keep null as the
            // "not present" state.
            m_ReporterRoleIds = null;
    }

    /// <summary>
    /// Makes a deep clone of this object, including any base objects
    /// </summary>
    public override object Clone()
    {
        // The clone keeps this object's element name, so a copy made under a renamed parent
        // marshals under the same name.
        InputDialogType thisClone = new InputDialogType(_elementName);

            thisClone.m_DialogName = this.m_DialogName;
            thisClone.m_UseTextInput = this.m_UseTextInput;
            thisClone.m_ShowOnInstructorClient = this.m_ShowOnInstructorClient;
            thisClone.m_ShowOnPM = this.m_ShowOnPM;
            thisClone.m_ContentIsHtml = this.m_ContentIsHtml;
            thisClone.m_AllowMultipleRegistrators = this.m_AllowMultipleRegistrators;
            thisClone.m_ColorIndex = this.m_ColorIndex;
            thisClone.m_IsValidColorIndex = this.m_IsValidColorIndex;
            // Child elements are cloned rather than shared, so editing the copy's Title, Content,
            // Buttons or ReporterRoleIds leaves the original untouched.
            thisClone.m_Title = (Title != null) ? (TranslatableStringType)Title.Clone() : null;
            thisClone.m_Content = (Content != null) ? (TranslatableStringType)Content.Clone() : null;
            thisClone.m_Buttons = (Buttons != null) ? (ButtonsType)Buttons.Clone() : null;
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
    /// Gets or sets the value of the DialogName attribute.
    /// </summary>
    [AttributeInfoPrimitive("DialogName", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public string DialogName
    {
        get
        {
            return m_DialogName;
        }
        set
        {
            // Whitespace handling
            value = WhitespaceUtils.Preserve(value);
            
            // Check Restrictions
            CheckAttributeRestriction(0, value);
            
            // Set the value
            m_DialogName = value;
            NotifyPropertyChanged("DialogName");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the UseTextInput attribute.
    /// </summary>
    [AttributeInfoPrimitive("UseTextInput", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public bool UseTextInput
    {
        get
        {
            return m_UseTextInput;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(1, value);
            
            // Set the value
            m_UseTextInput = value;
            NotifyPropertyChanged("UseTextInput");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the ShowOnInstructorClient attribute.
    /// </summary>
    [AttributeInfoPrimitive("ShowOnInstructorClient", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public bool ShowOnInstructorClient
    {
        get
        {
            return m_ShowOnInstructorClient;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(2, value);
            
            // Set the value
            m_ShowOnInstructorClient = value;
            NotifyPropertyChanged("ShowOnInstructorClient");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the ShowOnPM attribute.
    /// </summary>
    [AttributeInfoPrimitive("ShowOnPM", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public bool ShowOnPM
    {
        get
        {
            return m_ShowOnPM;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(3, value);
            
            // Set the value
            m_ShowOnPM = value;
            NotifyPropertyChanged("ShowOnPM");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the ContentIsHtml attribute.
    /// </summary>
    [AttributeInfoPrimitive("ContentIsHtml", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public bool ContentIsHtml
    {
        get
        {
            return m_ContentIsHtml;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(4, value);
            
            // Set the value
            m_ContentIsHtml = value;
            NotifyPropertyChanged("ContentIsHtml");
        }
    }
    
    /// <summary>
    /// Gets or sets the value of the AllowMultipleRegistrators attribute.
    /// </summary>
    [AttributeInfoPrimitive("AllowMultipleRegistrators", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
    
    public bool AllowMultipleRegistrators
    {
        get
        {
            return m_AllowMultipleRegistrators;
        }
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(5, value);
            
            // Set the value
            m_AllowMultipleRegistrators = value;
            NotifyPropertyChanged("AllowMultipleRegistrators");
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
            // Reading before any value is set throws rather than returning 0, because a fresh
            // dialog starts with the colour marked invalid.
            if (!m_IsValidColorIndex) throw new LtInvalidStateException("The Property ColorIndex is not valid. Set ColorIndexValid = true");
            return m_ColorIndex;
        }
        
        set
        {
            // Check Restrictions
            CheckAttributeRestriction(6, value);            
            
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
            // Only a real change does anything, so setting the current flag again raises no
            // notification and keeps the value.
            if (value != m_IsValidColorIndex)
            {
                // This goes through the ColorIndex setter, which sets the flag to true and
                // notifies; the next line must come after it so that false sticks. Example: on a
                // valid index of 5, setting false leaves value 0 and flag false.
                ColorIndex = 0;
                m_IsValidColorIndex = value;
            }
        }        
    } 
    
    /// <summary>
    /// Gets or Sets the Title child element
    /// </summary>
    [ElementInfoSeqClsMnd("Title", "", XmlElementType.Element, typeof(TranslatableStringType), false)]
    
    public TranslatableStringType Title
    {
        get
        {
            return m_Title;
        }
        set
        {
            // Title is mandatory, so null is rejected before the element is renamed or stored.
            Throw_IfPropertyIsNull(value, "Title");            
            
            // Make sure the element has the correct name under it's parent
            if (value != null)     
 	           SetElementName(value, "Title");
            
            // Save the value
            m_Title = value;
            NotifyPropertyChanged("Title");
        }
    }
    
    /// <summary>
    /// Gets or Sets the Content child element
    /// </summary>
    [ElementInfoSeqClsMnd("Content", "", XmlElementType.Element, typeof(TranslatableStringType), false)]
    
    public TranslatableStringType Content
    {
        get
        {
            return m_Content;
        }
        set
        {
            Throw_IfPropertyIsNull(value, "Content");            
            
            // Make sure the element has the correct name under it's parent
            if (value != null)     
 	           SetElementName(value, "Content");
            
            // Save the value
            m_Content = value;
            NotifyPropertyChanged("Content");
        }
    }
    
    /// <summary>
    /// Gets or Sets the Buttons child element
    /// </summary>
    [ElementInfoSeqClsMnd("Buttons", "", XmlElementType.Element, typeof(ButtonsType), true)]
    
    public ButtonsType Buttons
    {
        get
        {
            return m_Buttons;
        }
        set
        {
            Throw_IfPropertyIsNull(value, "Buttons");            
            
            // Make sure the element has the correct name under it's parent
            if (value != null)     
 	           SetElementName(value, "Buttons");
            
            // Save the value
            m_Buttons = value;
            NotifyPropertyChanged("Buttons");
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
                // The child is renamed before it is stored so it marshals as "ReporterRoleIds"
                // under this parent.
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
