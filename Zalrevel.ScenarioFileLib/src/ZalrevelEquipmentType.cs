/*
 * Holds an ordered list of plain strings that are written as repeated child elements in this
 * document's namespace. Init creates the collection, and the property has no setter, so callers
 * edit that one instance. Clone copies the strings in order into a new wrapper that keeps the
 * source's element name.
 */
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	//========================================================
	/// <summary>
	/// Class ZalrevelEquipmentType.
	/// </summary>
	//========================================================
	[XmlObjectInfo((XmlObjectBase.XmlElementGroupType)(0), (XmlObjectBase.XmlElementType)(0), "ZalrevelEquipmentType", "http://www.zalrevel.com/Scenario", (bool)(true), (bool)(false), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(0), (string)(null), (bool)(false))]
	public class ZalrevelEquipmentType : XmlCommonBase
	{

		//===========================
		// Element List
		//===========================

		protected XmlSimpleTypeCollection<string> m_ZalrevelEquipmentNeededCol;


		//===========================
		// Constructors
		//===========================

		/// <summary>
		/// Constructor of ZalrevelEquipmentType
		/// </summary>
		public ZalrevelEquipmentType()
		{
			_elementName = "ZalrevelEquipmentType";
			Init();
		}


		/// <summary>
		/// Constructor of ZalrevelEquipmentType
		/// </summary>
		/// <param name="elementName">Element Name</param>
		public ZalrevelEquipmentType(string elementName)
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

			// The collection is created once here and never replaced. Its first two arguments give
			// the element name and namespace each string is written under.
			m_ZalrevelEquipmentNeededCol = new XmlSimpleTypeCollection<string>("ZalrevelEquipmentNeeded", "http://www.zalrevel.com/Scenario", (Conversions.ConversionType)(23), (int)(0), (int)(-1), null, (WhitespaceUtils.WhitespaceRule)(1), new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));
		}


		//===========================
		// Clone methods
		//===========================

        /// <summary>
        /// Creates a deep copy of this object
        /// </summary>
		public override object Clone()
		{
			ZalrevelEquipmentType newobj = new ZalrevelEquipmentType(_elementName);
			// Strings are immutable in .NET, so copying them into the fresh collection gives an
			// independent list. Order is kept, the cast changes nothing, and an empty source
			// yields an empty copy.
			foreach(string obj in m_ZalrevelEquipmentNeededCol)
				newobj.m_ZalrevelEquipmentNeededCol.Add((string)((string)obj));
			return newobj;
		}


		//===========================
		// TargetNamespace Property
		//===========================
		protected override string TargetNamespace
		{
			get
			{
				// Returns the same literal as Namespace, so change both together.
				return "http://www.zalrevel.com/Scenario";
			}
		}


		//===========================
		// Property: ZalrevelEquipmentNeededCol
		//===========================
		[ElementInfoSeqPrimCol("ZalrevelEquipmentNeeded", "http://www.zalrevel.com/Scenario")]
		public XmlSimpleTypeCollection<string> ZalrevelEquipmentNeededCol
		{
			get
			{
				return m_ZalrevelEquipmentNeededCol;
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
			// Returns this instance itself.
			return this;
		}


	} // End of ZalrevelEquipmentType
}
