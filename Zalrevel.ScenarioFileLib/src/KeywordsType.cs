using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	//========================================================
	/// <summary>
	/// Class KeywordsType.
	/// </summary>
	//========================================================
	[XmlObjectInfo((XmlObjectBase.XmlElementGroupType)(0), (XmlObjectBase.XmlElementType)(0), "KeywordsType", "http://www.zalrevel.com/Scenario", (bool)(true), (bool)(false), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(0), (string)(null), (bool)(false))]
	public class KeywordsType : XmlCommonBase
	{

		//===========================
		// Element List
		//===========================

		protected XmlSimpleTypeCollection<string> m_KeywordCol;


		//===========================
		// Constructors
		//===========================

		/// <summary>
		/// Constructor of KeywordsType
		/// </summary>
		public KeywordsType()
		{
			// The default element name is the type name; a parent passes the actual child element
			// name through the other constructor.
			_elementName = "KeywordsType";
			Init();
		}


		/// <summary>
		/// Constructor of KeywordsType
		/// </summary>
		/// <param name="elementName">Element Name</param>
		public KeywordsType(string elementName)
		{
			_elementName = elementName;
			Init();
		}


		//===========================
		// Init methods
		//===========================

        /// <summary>
        /// Inits the default values
        /// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;

			// The keyword collection takes at least 1 item (min 1) with no upper bound (max -1),
			// so an empty Keywords element does not meet its own bounds. The keywords are written
			// in no namespace.
			m_KeywordCol = new XmlSimpleTypeCollection<string>("Keyword", "", (Conversions.ConversionType)(23), (int)(1), (int)(-1), null, (WhitespaceUtils.WhitespaceRule)(1), new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
		}


		//===========================
		// Clone methods
		//===========================

        /// <summary>
        /// Creates a deep copy of this object
        /// </summary>
		public override object Clone()
		{
			KeywordsType newobj = new KeywordsType(_elementName);
			// Strings cannot be changed in place, so copying each reference gives an independent
			// list.
			foreach(string obj in m_KeywordCol)
				newobj.m_KeywordCol.Add((string)((string)obj));
			return newobj;
		}


		//===========================
		// TargetNamespace Property
		//===========================
		/// <summary>
		/// Get the target namespace of this object
		/// </summary>
		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}


		//===========================
		// Property: KeywordCol
		//===========================
		[ElementInfoSeqPrimCol("Keyword", "")]
		public XmlSimpleTypeCollection<string> KeywordCol
		{
			// The getter has no setter, so callers edit the list in place and never replace it;
			// Clone relies on this field never being null.
			get
			{
				return m_KeywordCol;
			}
		}


		//===========================
		// Namespace Property
		//===========================
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}


		//===========================
		// Get Base Property
		//===========================
		public override XmlObjectBase GetBase()
		{
			return this;
		}


	} // End of KeywordsType
}
