/*
 * Holds a scenario's roles as TranslatableStringType items, each written as a Role element. Init
 * builds the collection, RoleCol hands out that same instance for editing, and Clone deep-copies
 * every item into the new object's collection.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Schema;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- RolesType
	// Type Namespace:- "http://www.zalrevel.com/Scenario"
	// Element Namespace:- "http://www.zalrevel.com/Scenario"
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"RolesType","http://www.zalrevel.com/Scenario",true,false,Conversions.ConversionType.None,null, false)]
	public class RolesType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Constructors
		public RolesType()
		{
			this._elementName = "RolesType";
			this.Init();
		}
		public RolesType(string elementName) : base()
		{
			this._elementName = elementName;
			this.Init();
		}
		#endregion//Constructors
		#region Fields
		/// <summary>
		/// Never reassigned after Init, because RoleCol has no setter.
		/// </summary>
		protected Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> m_RoleCol;
		#endregion//Fields
		#region Methods
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
				// Passes 1 in the position where RFIDMappings passes 0, next to the -1 that the
				// existing comment calls Max.
				this.m_RoleCol= new Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> ("Role","",1,-1,false);
		}
		
		public override System.Object Clone()
		{
			RolesType result=new RolesType(this._elementName);
			// Items are cloned one by one, so the copy never shares a TranslatableStringType
			// instance with this object.
			foreach (TranslatableStringType xmlItem in this.m_RoleCol)result.m_RoleCol.Add((TranslatableStringType)xmlItem.Clone());
			return(System.Object)result;
		}
		#endregion//Methods
		#region Properties
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
		// Element Name=Role Next=0 Max=-1
		[ElementInfoSeqClsColAttribute("Role", "",XmlObjectBase.XmlElementType.Element)]
		public Zalrevel.ScenarioFile.XmlObjectCollection<TranslatableStringType> RoleCol { get{ return this.m_RoleCol;} }
		#endregion//Properties
		#region Events
		#endregion//Events
		#region Internal
		public override string Namespace{get{return "http://www.zalrevel.com/Scenario";}}

		#region GetBase
		public override XmlObjectBase GetBase() { return this; }
		#endregion // GetBase
		#endregion // Internal
	}// Class:-RolesType
}// Namespace:-Zalrevel.ScenarioFileLib
