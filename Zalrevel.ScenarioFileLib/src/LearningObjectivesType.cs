/*
 * Wraps an ordered list of translatable strings that are written as repeated LearningObjective
 * child elements. Init creates the collection, and the property has no setter, so callers add and
 * remove entries on that one instance. Clone builds a new wrapper and fills it with a clone of
 * each entry.
 */
using System.Xml.Schema;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	//========================================================
	/// <summary>
	/// Class LearningObjectivesType.
	/// </summary>
	//========================================================
	[XmlObjectInfo((XmlObjectBase.XmlElementGroupType)(0), (XmlObjectBase.XmlElementType)(0), "LearningObjectivesType", "http://www.zalrevel.com/Scenario", (bool)(true), (bool)(false), (LiquidTechnologies.Runtime.Net40.Conversions.ConversionType)(0), (string)(null), (bool)(false))]
	public class LearningObjectivesType : XmlCommonBase
	{

		//===========================
		// Element List
		//===========================

		protected XmlObjectCollection<TranslatableStringType> m_LearningObjectiveCol;


		//===========================
		// Constructors
		//===========================

		/// <summary>
		/// Constructor of LearningObjectivesType
		/// </summary>
		public LearningObjectivesType()
		{
			_elementName = "LearningObjectivesType";
			Init();
		}


		/// <summary>
		/// Constructor of LearningObjectivesType
		/// </summary>
		/// <param name="elementName">Element Name</param>
		public LearningObjectivesType(string elementName)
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

			// The collection is created once here and is never replaced afterwards, so every read
			// of LearningObjectiveCol returns this same instance.
			m_LearningObjectiveCol = new XmlObjectCollection<TranslatableStringType>("LearningObjective", "http://www.zalrevel.com/Scenario", (int)(0), (int)(-1), (bool)(false));
		}


		//===========================
		// Clone methods
		//===========================

        /// <summary>
        /// Creates a deep copy of this object
        /// </summary>
		public override object Clone()
		{
			// The copy keeps the source's element name, and its own Init has already created an
			// empty collection before the entries are added.
			LearningObjectivesType newobj = new LearningObjectivesType(_elementName);
			// Each entry is cloned and appended in the source's order, so the copy shares no
			// TranslatableStringType object with the source. An empty source yields an empty copy.
			foreach(TranslatableStringType obj in m_LearningObjectiveCol)
				newobj.m_LearningObjectiveCol.Add((TranslatableStringType)((XmlObjectBase)(TranslatableStringType)obj).Clone());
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
		// Property: LearningObjectiveCol
		//===========================
		[ElementInfoSeqClsCol("LearningObjective", "http://www.zalrevel.com/Scenario", (XmlObjectBase.XmlElementType)(0))]
		public XmlObjectCollection<TranslatableStringType> LearningObjectiveCol
		{
			get
			{
				return m_LearningObjectiveCol;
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


	} // End of LearningObjectivesType
}
