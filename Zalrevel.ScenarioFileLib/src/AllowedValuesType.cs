/*
 * Holds the list of allowed string values for a scenario variable as an XML element in the
 * scenario namespace. Both constructors set the element name and then call Init, which creates an
 * empty collection. Callers fill that collection through AllowedValueCol, and Clone copies its
 * strings into a new instance.
 */
using LiquidTechnologies.Runtime.Net40;
using System.Windows;
using System.Xml.Serialization;
using Zalrevel.ScenarioFile;



namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// Defines allowed variable values of scenario variable
    ///  
    /// </summary>
    [
    XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AllowedValuesType", "http://www.zalrevel.com/Scenario", true, false )
    ]
    public class AllowedValuesType : XmlCommonBase
    {

        /// <summary>
        /// Backing list of AllowedValue strings. It has no public setter, so callers change its
        /// contents rather than replace it. Init is the only place it is created.
        /// </summary>
        protected XmlSimpleTypeCollection<string> m_AllowedValueCol;

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            m_AllowedValueCol = new XmlSimpleTypeCollection<string>("AllowedValue", "", Conversions.ConversionType.String, 1, -1, null, WhitespaceUtils.WhitespaceRule.Preserve,
                                    new PrimitiveRestrictions("", "-1","-1", "", "", "", "", "-1", "-1", "-1"));
        }

        public AllowedValuesType() {

            _elementName = "AllowedValuesType";
            Init();
        }

        /// <summary>
        /// Lets a parent place this type under its own tag. Clone passes _elementName here so that
        /// a copy keeps the tag of the original.
        /// </summary>
        public AllowedValuesType(string elementName) {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Copies the element name and then each string, in order, into the copy's freshly created
        /// collection. Strings are immutable, so sharing the references still gives an independent
        /// list.
        /// </summary>
        public override object Clone() {
            AllowedValuesType r = new AllowedValuesType(_elementName);
            foreach (string v in m_AllowedValueCol) {
                r.m_AllowedValueCol.Add(v);
            }

            return r;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// One of allowed values [Mandatory]
        /// 
        /// </summary>
        [
        ElementInfoSeqPrimCol("AllowedValue", "")
        ]
        public XmlSimpleTypeCollection<string> AllowedValueCol { 
            get { 
                return m_AllowedValueCol; 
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
}
