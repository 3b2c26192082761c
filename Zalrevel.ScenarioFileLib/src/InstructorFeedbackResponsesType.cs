using System;

using LiquidTechnologies.Runtime.Net40;


namespace Zalrevel.ScenarioFileLib
{
/// <summary>
/// Class to represent the XML Element 'InstructorFeedbackResponsesType'
/// </summary>
[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InstructorFeedbackResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.String, null, false)]
public class InstructorFeedbackResponsesType : Zalrevel.ScenarioFile.XmlCommonBase
{
    #region Member Fields

    protected Zalrevel.ScenarioFile.XmlObjectCollection<InstructorFeedbackResponseType> m_InstructorFeedbackResponseCol;
    
    #endregion
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public InstructorFeedbackResponsesType()
    {
        _elementName = "InstructorFeedbackResponsesType";
        Init();
    }

    /// <summary>
    /// Initializes a new instance of the class, with the specified element name for marshalling.
    /// </summary>
    /// <param name="elementName">The marshalling element name override</param>
    public InstructorFeedbackResponsesType(string elementName)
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
            // Every construction, including the one Clone makes, starts with a new empty
            // collection of "InstructorFeedbackResponse" elements.
            m_InstructorFeedbackResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<InstructorFeedbackResponseType>("InstructorFeedbackResponse", "", 1 , -1, false);
    }

    /// <summary>
    /// Makes a deep clone of this object, including any base objects
    /// </summary>
    public override object Clone()
    {
        InstructorFeedbackResponsesType thisClone = new InstructorFeedbackResponsesType(_elementName);

         // Each response is cloned into the new collection, so the copy shares no response objects
         // with the original.
         foreach (InstructorFeedbackResponseType oInstructorFeedbackResponse in m_InstructorFeedbackResponseCol) thisClone.m_InstructorFeedbackResponseCol.Add((InstructorFeedbackResponseType)oInstructorFeedbackResponse.Clone());
        return thisClone;
    }
    #endregion
    
    #region Xml Support Functions

    /// <summary>
    /// Gets the namespace for this element
    /// </summary>
    protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

    
    /// <summary>
    /// Gets or Sets the InstructorFeedbackResponse child element
    /// </summary>
    [ElementInfoSeqClsCol("InstructorFeedbackResponse", "", XmlElementType.Element)]
    public Zalrevel.ScenarioFile.XmlObjectCollection<InstructorFeedbackResponseType> InstructorFeedbackResponseCol
    {
        // Read-only: callers change the contents of this collection but cannot replace it, so it
        // is never null.
        get { return m_InstructorFeedbackResponseCol; }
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
