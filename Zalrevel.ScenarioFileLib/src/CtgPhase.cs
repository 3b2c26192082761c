/*
 * Holds one CtgPhase XML element of the Scenario namespace: a minimum and a maximum duration, both
 * integers, and a collection of CtgParam children. It follows the same pattern as CtgPatternType,
 * which keeps a collection of these phases and clones each one: both constructors set the element
 * name and then call Init. Setters run CheckAttributeRestriction before storing and then raise
 * NotifyPropertyChanged. Clone copies the durations and clones each parameter.
 */
namespace Zalrevel.ScenarioFileLib
{
    // This class represents the following XML Schema component:
    //
    //  Name:    CtgPhase
    //  Type:    Complex Type (class)
    //  URI:     http://www.zalrevel.com/Scenario
    //  Content: Nested
    //
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence,
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element,
        "CtgPhase",
        "http://www.zalrevel.com/Scenario",
        true,
        false,
        LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None,
        null,
        false)]
    public class CtgPhase : Zalrevel.ScenarioFile.XmlCommonBase
    {
        protected int m_MinDuration;
        /// <summary>
        /// Nothing in this class compares MinDuration with MaxDuration, so a maximum below the
        /// minimum is stored as given.
        /// </summary>
        protected int m_MaxDuration;
        protected Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam> m_ParamCol;

        // Class constructor.
        public CtgPhase()
        {
            _elementName = "CtgPhase";
            // Init runs after _elementName, so the element name is set before the fields are
            // initialised.
            Init();
        }

        // Class constructor.
        public CtgPhase(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        // Initialises the data store for the object.
        protected override void Init()
        {
            // Writes a static shared field, so every new CtgPhase resets it to 0.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;

            // Set the default values.
            m_MinDuration = 0;
            // Both durations default to 0, which is also what a clone holds before Clone copies
            // the real values.
            m_MaxDuration = 0;

            // Create the collections.
            m_ParamCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam>("Param", "", 1, -1, false);
        }

        // Clone this object.
        public override object Clone()
        {
            Zalrevel.ScenarioFileLib.CtgPhase b;
            // Starts from a freshly initialised object with an empty ParamCol, then fills it.
            b = new Zalrevel.ScenarioFileLib.CtgPhase(_elementName);
            b.m_MinDuration = m_MinDuration;
            b.m_MaxDuration = m_MaxDuration;
            // Each CtgParam is cloned, so the copy shares no children with this phase;
            // CtgPatternType.Clone depends on this for its phases to be copied in full.
            foreach (Zalrevel.ScenarioFileLib.CtgParam c in m_ParamCol) { b.m_ParamCol.Add ((CtgParam) c.Clone()); }
            return b;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: 	CtgPhase
        //  Path:	CtgPhase
        //
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "MinDuration",
            "",
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int,
            null,
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,
            null,
            "",
            "-1",
            "-1",
            "",
            "",
            "",
            "",
            "-1",
            "-1",
            "-1")]
        public int MinDuration
        {
            get
            {
                return (m_MinDuration);
            }
            set
            {
                // MinDuration uses restriction index 0 and MaxDuration uses 1, and the check runs
                // before the field is stored.
                CheckAttributeRestriction(0, value);

                m_MinDuration = value;
                // Raised only after the new value is stored, so listeners read the updated
                // duration.
                NotifyPropertyChanged("MinDuration");
            }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: 	CtgPhase
        //  Path:	CtgPhase
        //
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "MaxDuration",
            "",
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int,
            null,
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse,
            null,
            "",
            "-1",
            "-1",
            "",
            "",
            "",
            "",
            "-1",
            "-1",
            "-1")]
        public int MaxDuration
        {
            get
            {
                return (m_MaxDuration);
            }
            set
            {
                CheckAttributeRestriction(1, value);

                m_MaxDuration = value;
                NotifyPropertyChanged("MaxDuration");
            }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: Param
        //  Path: CtgPhase
        //
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute(
            "Param",
            "",
            LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam> ParamCol
        {
            // No setter: the collection created in Init is handed out and edited in place.
            get { return m_ParamCol; }
        }

        public override string Namespace
        {
            // Returns the same URI as TargetNamespace and the class attribute.
            get { return "http://www.zalrevel.com/Scenario"; }
        }

        // Gets the base XmlObject for the element.
        public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
        {
            return this;
        }
    }
}
