/*
 * Holds a list of variable definitions as a single collection of VariableDefinitionType items,
 * each under the element name "VariableDefinition". Init creates the collection and the property
 * only exposes it, so callers add and remove items on that same object.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	[
	XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "VariableDefinitionsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)
	]
	public class VariableDefinitionsType : XmlCommonBase
	{
		protected Zalrevel.ScenarioFile.XmlObjectCollection<VariableDefinitionType> m_VariableDefinitionCol;
		#region XmlCommonBase overrides
		/// <summary>
		/// Creates a new object wrapper that represents the VariableDefinitionsType XML element.
		/// </summary>
		public VariableDefinitionsType()
		{
			_elementName = "VariableDefinitionsType";
			Init();
		}
		public VariableDefinitionsType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The collection is built here, so both constructors start with an empty list.
			this.m_VariableDefinitionCol = new Zalrevel.ScenarioFile.XmlObjectCollection<VariableDefinitionType>("VariableDefinition", "", 0, -1, false);
		}
		public override object Clone()
		{
			VariableDefinitionsType newInstance = new VariableDefinitionsType(_elementName);

			// Each definition is cloned into the new instance's own collection, which Init left
			// empty, so the copy shares no items and keeps their order.
			foreach (VariableDefinitionType ix in m_VariableDefinitionCol)
			{
				newInstance.m_VariableDefinitionCol.Add((VariableDefinitionType)ix.Clone());
			}
			return newInstance;
		}
		protected override string TargetNamespace
		{

			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		#endregion // XmlCommonBase overrides

		[
		ElementInfoSeqClsCol("VariableDefinition", "", XmlObjectBase.XmlElementType.Element)
		]
		public Zalrevel.ScenarioFile.XmlObjectCollection<VariableDefinitionType> VariableDefinitionCol
		{
			// There is no setter, so the collection object stays the same for the life of this
			// instance.
			get { return m_VariableDefinitionCol; }
		}
		#region XmlObjectBase overrides
		public override string Namespace
		{

			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion // XmlObjectBase overrides
	}
}
