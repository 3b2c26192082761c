/*
 * Wraps a list of RFIDMappingType entries, each written as an RFIDMapping element in the Scenario
 * namespace. Init creates the collection, and the read-only RFIDMappingCol property exposes that
 * same instance for adding and removing entries. Clone copies the list entry by entry.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Schema;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- RFIDMappings
	// Type Namespace:- "http://www.zalrevel.com/Scenario"
	// Element Namespace:- "http://www.zalrevel.com/Scenario"
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"RFIDMappings","http://www.zalrevel.com/Scenario",true,false,Conversions.ConversionType.None,null, false)]
	public class RFIDMappings : Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Constructors
		public RFIDMappings()
		{
			this._elementName = "RFIDMappings";
			this.Init();
		}
		public RFIDMappings(string elementName) : base()
		{
			this._elementName = elementName;
			this.Init();
		}
		#endregion//Constructors
		#region Fields
		/// <summary>
		/// Created by Init and never replaced afterwards, because RFIDMappingCol has no setter.
		/// </summary>
		protected Zalrevel.ScenarioFile.XmlObjectCollection<RFIDMappingType> m_RFIDMappingCol;
		#endregion//Fields
		#region Methods
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
				// The existing comment marks -1 as the maximum; RolesType passes 1 in the position
				// where this passes 0.
				this.m_RFIDMappingCol= new Zalrevel.ScenarioFile.XmlObjectCollection<RFIDMappingType> ("RFIDMapping","",0,-1,false);
		}
		
		public override System.Object Clone()
		{
			RFIDMappings result=new RFIDMappings(this._elementName);
			// Each entry is cloned, so the copy's list holds new objects and edits to one list's
			// entries do not reach the other; an empty list gives an empty copy.
			foreach (RFIDMappingType xmlItem in this.m_RFIDMappingCol)result.m_RFIDMappingCol.Add((RFIDMappingType)xmlItem.Clone());
			return(System.Object)result;
		}
		#endregion//Methods
		#region Properties
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
		// Element Name=RFIDMapping Next=0 Max=-1
		[ElementInfoSeqClsColAttribute("RFIDMapping", "",XmlObjectBase.XmlElementType.Element)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<RFIDMappingType> RFIDMappingCol { get{ return this.m_RFIDMappingCol;} }
		#endregion//Properties
		#region Events
		#endregion//Events
		#region Internal
		public override string Namespace{get{return "http://www.zalrevel.com/Scenario";}}

		#region GetBase
		public override XmlObjectBase GetBase() { return this; }
		#endregion // GetBase
		#endregion // Internal
	}// Class:-RFIDMappings
}// Namespace:-Zalrevel.ScenarioFileLib
