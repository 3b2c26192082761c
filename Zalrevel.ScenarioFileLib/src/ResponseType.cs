/*
 * Represents a response element in the Scenario namespace that carries one unsigned Delay_Seconds
 * attribute, and exposes it through IResponseType and ICloneable. Init fills the value and its
 * validity flag, the Delay_Seconds property reads and writes them, and Clone copies both.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Schema;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- ResponseType
	// Type Namespace:- "http://www.zalrevel.com/Scenario"
	// Element Namespace:- "http://www.zalrevel.com/Scenario"
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"ResponseType","http://www.zalrevel.com/Scenario",true,true,Conversions.ConversionType.None,null, false)]
	public class ResponseType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType, XmlObjectInterface, ICloneable
	{
		#region Constructors
		public ResponseType()
		{
			this._elementName = "ResponseType";
			this.Init();
		}
		public ResponseType(string elementName) : base()
		{
			this._elementName = elementName;
			this.Init();
		}
		#endregion//Constructors
		#region Fields
		protected bool m_IsValidDelay_Seconds;
		/// <summary>
		/// Typed UInt32, so a negative delay cannot be stored; Init sets it to 0 and marks it
		/// valid, so a fresh instance reads 0 without throwing.
		/// </summary>
		protected UInt32 m_Delay_Seconds;
		#endregion//Fields
		#region Methods
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
				m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
				m_IsValidDelay_Seconds = true;
		}
		
		/// <summary>
		/// Copies the flag together with the delay, so a delay that is invalid here stays invalid
		/// in the copy, and reading it there throws as well.
		/// </summary>
		public override System.Object Clone()
		{
			ResponseType result=new ResponseType(this._elementName);
			result.m_Delay_Seconds=m_Delay_Seconds;
			result.m_IsValidDelay_Seconds=m_IsValidDelay_Seconds;
			return(System.Object)result;
		}
		#endregion//Methods
		#region Properties
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
		// Attribute:- Delay_Seconds
		[AttributeInfoPrimitiveAttribute("Delay_Seconds","","IsValidDelay_Seconds",Conversions.ConversionType.UInt,null,WhitespaceUtils.WhitespaceRule.Collapse,"0","","-1","-1","","","","","-1","-1","-1")]
		public UInt32 Delay_Seconds
		{
		
			get
			{
				if(!m_IsValidDelay_Seconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
				return this.m_Delay_Seconds;
			}
			set
			{
				// The restriction check runs before the flag and value change, so if it throws,
				// the previous delay is kept.
				base.CheckAttributeRestriction(0 , value);
				this.m_IsValidDelay_Seconds=true;
				this.m_Delay_Seconds= value;
				base.NotifyPropertyChanged("Delay_Seconds");
			}
		}
		public bool IsValidDelay_Seconds
		{
			get{return this.m_IsValidDelay_Seconds;}
			set
			{
				// Toggling the flag resets the delay to 0 through the setter before storing the
				// new flag. Example: with a delay of 30, setting the flag false and then true
				// leaves the delay reading 0.
				if(value!=this.m_IsValidDelay_Seconds)
				{
					this.Delay_Seconds=Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidDelay_Seconds=value;
				}
			}
		}
		#endregion//Properties
		#region Events
		#endregion//Events
		#region Internal
		public override string Namespace{get{return "http://www.zalrevel.com/Scenario";}}

		#region GetBase
		public override XmlObjectBase GetBase() { return this; }
		#endregion // GetBase
		#endregion // Internal
	}// Class:-ResponseType
}// Namespace:-Zalrevel.ScenarioFileLib
