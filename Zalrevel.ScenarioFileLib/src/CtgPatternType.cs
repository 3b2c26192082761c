namespace Zalrevel.ScenarioFileLib
{
    // This class represents the following XML Schema component:
    //
    //  Name:    CtgPatternType
    //  Type:    Complex Type (class)
    //  URI:     http://www.zalrevel.com/Scenario
    //  Content: Nested
    //
    [LiquidTechnologies.Runtime.Net40.XmlObjectInfoAttribute(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence,
        LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element,
        "CtgPatternType",
        "http://www.zalrevel.com/Scenario",
        true,
        false,
        LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None,
        null,
        false)]
    public class CtgPatternType : Zalrevel.ScenarioFile.XmlCommonBase
    {
        protected string m_Id;
        protected Enumerations.CtgPatternEnum m_Type;
        /// <summary>
        /// False means Description holds no value, and the Description getter throws while it is
        /// false.
        /// </summary>
        protected bool m_IsValidDescription;
        protected string m_Description;
        /// <summary>
        /// Created in Init and not replaced anywhere else in this class, so PhaseCol always hands
        /// out this same instance.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgPhase> m_PhaseCol;
        protected Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam> m_ParamCol;

        // Class constructor.
        public CtgPatternType()
        {
            _elementName = "CtgPatternType";
            // Init runs after _elementName is set and fills every field, so no constructor leaves
            // the collections null.
            Init();
        }

        // Class constructor.
        public CtgPatternType(string elementName)
        {
            _elementName = elementName;
            Init();
        }

        // Initialises the data store for the object.
        protected override void Init()
        {
            // Writes a static shared field, so every new instance of this class resets it to 0.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;

            // Set the default values.
            m_Id = "";
            m_Type = Enumerations.CtgPatternEnum.FHR;
            m_Description = "";
            // A new object starts with no Description, so reading Description before setting it
            // throws.
            m_IsValidDescription = false;

            // Create the collections.
            m_PhaseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgPhase>("Phase", "", 1, -1, false);
            m_ParamCol = new Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam>("Param", "", 0, -1, false);
        }

        // Clone this object.
        public override object Clone()
        {
            Zalrevel.ScenarioFileLib.CtgPatternType b;
            // The element-name constructor runs Init, so b starts with empty collections before
            // the copies below are added.
            b = new Zalrevel.ScenarioFileLib.CtgPatternType(_elementName);
            // Fields are copied directly rather than through the setters, so no restriction check
            // or change notification runs on the clone.
            b.m_Id = m_Id;
            b.m_Type = m_Type;
            b.m_Description = m_Description;
            b.m_IsValidDescription = m_IsValidDescription;
            // Each child is cloned, not shared, so editing the clone's phases or params leaves
            // this object's children unchanged.
            foreach (Zalrevel.ScenarioFileLib.CtgPhase c in m_PhaseCol) { b.m_PhaseCol.Add ((CtgPhase) c.Clone()); }
            foreach (Zalrevel.ScenarioFileLib.CtgParam c in m_ParamCol) { b.m_ParamCol.Add ((CtgParam) c.Clone()); }
            return b;
        }

        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: 	CtgPatternType
        //  Path:	CtgPatternType
        //
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "Id",
            "",
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String,
            null,
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,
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
        public string Id
        {
            get
            {
                return (m_Id);
            }
            set
            {
                // Id is passed through the whitespace Preserve rule before its restriction check,
                // the reverse of the order the Description setter uses.
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
                // Id uses restriction index 0 and Description uses 2, while Type, the attribute
                // between them, runs no check.
                CheckAttributeRestriction(0, value);

                m_Id = value;
                NotifyPropertyChanged("Id");
            }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: 	CtgPatternType
        //  Path:	CtgPatternType
        //
        [LiquidTechnologies.Runtime.Net40.AttributeInfoEnumAttribute(
            "Type",
            "",
            typeof (Zalrevel.ScenarioFileLib.Enumerations),
            "CtgPatternEnumFromString",
            "CtgPatternEnumToString",
            null)]
        public Enumerations.CtgPatternEnum Type
        {
            get
            {
                return (m_Type);
            }
            set
            {
                // No restriction check here: any CtgPatternEnum value is stored as given.
                m_Type = value;
                NotifyPropertyChanged("Type");
            }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: 	CtgPatternType
        //  Path:	CtgPatternType
        //
        [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitiveAttribute(
            "Description",
            "",
            "IsValidDescription",
            LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String,
            null,
            LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve,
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
        public string Description
        {
            get
            {
                // Guards against reading a value that was never set, for example straight after
                // construction or after IsValidDescription was set to false.
                if (m_IsValidDescription == false)
                {
                    throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");
                }

                return m_Description;
            }
            set
            {
                CheckAttributeRestriction(2, value);
                value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);

                // Any assignment, even of an empty string, marks Description as present.
                m_IsValidDescription = true;
                m_Description = value;
                NotifyPropertyChanged("Description");
            }
        }

        //  The property indicates if the Description contains a valid value.
        public bool IsValidDescription
        {
            get { return m_IsValidDescription; }
            set
            {
                // Only a change of state does anything; setting the flag to its current value
                // keeps the existing text.
                if ((value == m_IsValidDescription) == false)
                {
                    // Going through the Description setter clears the text and raises its change
                    // notification, but it also forces the flag to true, which the next line then
                    // overwrites. Example: valid with "abc", set to false: the text becomes "",
                    // the flag becomes true, then it becomes false.
                    Description = "";
                    m_IsValidDescription = value;
                }
            }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: Phase
        //  Path: CtgPatternType
        //
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute(
            "Phase",
            "",
            LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgPhase> PhaseCol
        {
            // No setter: callers add and remove phases on this instance, and Clone copies it
            // element by element.
            get { return m_PhaseCol; }
        }

        // This property represents the following XML Schema locator:
        //
        //  Name: Param
        //  Path: CtgPatternType
        //
        [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsColAttribute(
            "Param",
            "",
            LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<Zalrevel.ScenarioFileLib.CtgParam> ParamCol
        {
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
