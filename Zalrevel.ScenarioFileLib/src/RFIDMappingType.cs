/*
 * Holds one RFID mapping read from or written to a scenario XML document in the Scenario
 * namespace. It carries a tag string, a flow-meter flag, three integer second counts, a mandatory
 * antenna list, a mandatory in-range event and an optional out-of-range event. Each primitive
 * value is paired with a validity flag. The getters throw while that flag is false, and the
 * setters check, store, set the flag and raise a change notification. Init fills the defaults that
 * both constructors depend on, and Clone rebuilds an instance through the element-name constructor
 * before copying values and deep-cloning child elements.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Schema;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- RFIDMappingType
	// Type Namespace:- "http://www.zalrevel.com/Scenario"
	// Element Namespace:- "http://www.zalrevel.com/Scenario"
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"RFIDMappingType","http://www.zalrevel.com/Scenario",true,false,Conversions.ConversionType.None,null, false)]
	public class RFIDMappingType : Zalrevel.ScenarioFile.XmlCommonBase
	{
		#region Constructors
		/// <summary>
		/// Both constructors set the element name and then call Init; without Init, ValidAntennas
		/// and InRangeEvent would stay null and every numeric validity flag would stay false.
		/// </summary>
		public RFIDMappingType()
		{
			this._elementName = "RFIDMappingType";
			this.Init();
		}
		/// <summary>
		/// Lets a parent give this object a different element name, and Clone uses it to keep the
		/// source's name on the copy.
		/// </summary>
		public RFIDMappingType(string elementName) : base()
		{
			this._elementName = elementName;
			this.Init();
		}
		#endregion//Constructors
		#region Fields
		/// <summary>
		/// Each m_IsValid flag records whether its paired value counts as present; after Init only
		/// the Tag flag is false, so reading Tag on a fresh instance throws.
		/// </summary>
		protected bool m_IsValidTag;
		protected String m_Tag;
		protected bool m_IsValidUseFlowMeter;
		protected Boolean m_UseFlowMeter;
		protected bool m_IsValidReregisterAutomaticallyWithinSec;
		protected Int32 m_ReregisterAutomaticallyWithinSec;
		protected bool m_IsValidInRangeDialogTimeoutSeconds;
		protected Int32 m_InRangeDialogTimeoutSeconds;
		protected bool m_IsValidOutOfRangeDialogTimeoutSeconds;
		protected Int32 m_OutOfRangeDialogTimeoutSeconds;
		/// <summary>
		/// The three child elements; Init creates the first two and leaves m_OutOfRangeEvent null,
		/// which matches its MinOccurs of 0.
		/// </summary>
		protected ValidAntennasType m_ValidAntennas;
		protected AnyViewItemType m_InRangeEvent;
		protected AnyViewItemType m_OutOfRangeEvent;
		#endregion//Fields
		#region Methods
		protected override void Init()
		{
			// Writes 0 to a static member of Registration, so every Init in these classes touches
			// the same shared value.
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
				// Tag starts empty and invalid, whereas the other four attributes start valid with
				// defaults parsed from the same strings their property attributes declare: false,
				// 0, 5 and 5.
				this.m_Tag="";
				this.m_IsValidTag=false;
				this.m_UseFlowMeter=Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidUseFlowMeter=true;
				this.m_ReregisterAutomaticallyWithinSec=Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidReregisterAutomaticallyWithinSec=true;
				this.m_InRangeDialogTimeoutSeconds=Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidInRangeDialogTimeoutSeconds=true;
				this.m_OutOfRangeDialogTimeoutSeconds=Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidOutOfRangeDialogTimeoutSeconds=true;
				// The new children get the names ValidAntennas and InRangeEvent here directly, the
				// same names their property setters would apply through SetElementName.
				this.m_ValidAntennas=new ValidAntennasType("ValidAntennas");
				this.m_InRangeEvent=new AnyViewItemType("InRangeEvent");
				this.m_OutOfRangeEvent=null;
		}
		
		/// <summary>
		/// Produces an independent copy: primitive values and flags are copied, and each non-null
		/// child is copied through its own Clone, so editing the copy's antennas or events leaves
		/// this object untouched.
		/// </summary>
		public override System.Object Clone()
		{
			// The constructor runs Init, which builds fresh default children; the lines below
			// overwrite them, so a child that is null in the source is also null in the copy.
			RFIDMappingType result=new RFIDMappingType(this._elementName);
			result.m_Tag=m_Tag;
			result.m_IsValidTag=m_IsValidTag;
			result.m_UseFlowMeter=m_UseFlowMeter;
			result.m_IsValidUseFlowMeter=m_IsValidUseFlowMeter;
			result.m_ReregisterAutomaticallyWithinSec=m_ReregisterAutomaticallyWithinSec;
			result.m_IsValidReregisterAutomaticallyWithinSec=m_IsValidReregisterAutomaticallyWithinSec;
			result.m_InRangeDialogTimeoutSeconds=m_InRangeDialogTimeoutSeconds;
			result.m_IsValidInRangeDialogTimeoutSeconds=m_IsValidInRangeDialogTimeoutSeconds;
			result.m_OutOfRangeDialogTimeoutSeconds=m_OutOfRangeDialogTimeoutSeconds;
			result.m_IsValidOutOfRangeDialogTimeoutSeconds=m_IsValidOutOfRangeDialogTimeoutSeconds;
			result.m_ValidAntennas=null;
			if(m_ValidAntennas!=null)result.m_ValidAntennas=(ValidAntennasType)m_ValidAntennas.Clone();
			result.m_InRangeEvent=null;
			if(m_InRangeEvent!=null)result.m_InRangeEvent=(AnyViewItemType)m_InRangeEvent.Clone();
			result.m_OutOfRangeEvent=null;
			if(m_OutOfRangeEvent!=null)result.m_OutOfRangeEvent=(AnyViewItemType)m_OutOfRangeEvent.Clone();
			return(System.Object)result;
		}
		#endregion//Methods
		#region Properties
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }
		// Attribute:- Tag
		[AttributeInfoPrimitiveAttribute("Tag","","IsValidTag",Conversions.ConversionType.String,null,WhitespaceUtils.WhitespaceRule.Replace,null,"","-1","-1","","","","","-1","-1","-1")]
		public String Tag
		{
		
			get
			{
				// Example: after IsValidTag is set to false, reading Tag throws
				// LtInvalidStateException instead of returning the stored empty string.
				if(!m_IsValidTag)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Tag is not valid. Set TagValid = true");
				return this.m_Tag;
			}
			set
			{
				// The restriction check sees the raw value before whitespace handling; the indexes
				// 0 to 4 passed by the five attribute setters follow their declaration order.
				base.CheckAttributeRestriction(0 , value);
				value=WhitespaceUtils.Preserve(value);
				this.m_IsValidTag=true;
				this.m_Tag= value;
				base.NotifyPropertyChanged("Tag");
			}
		}
		public bool IsValidTag
		{
			get{return this.m_IsValidTag;}
			set
			{
				// Acts only when the flag changes. The value is first reset to its default through
				// the property setter, which sets the flag true and raises a notification. Only
				// then is the requested flag stored. Setting the flag false and then true on a Tag
				// of "abc" leaves Tag as an empty string.
				if(value!=this.m_IsValidTag)
				{
					this.Tag="";
					this.m_IsValidTag=value;
				}
			}
		}
		// Attribute:- UseFlowMeter
		[AttributeInfoPrimitiveAttribute("UseFlowMeter","","IsValidUseFlowMeter",Conversions.ConversionType.Boolean,null,WhitespaceUtils.WhitespaceRule.Collapse,"false","","-1","-1","","","","","-1","-1","-1")]
		public Boolean UseFlowMeter
		{
		
			get
			{
				if(!m_IsValidUseFlowMeter)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property UseFlowMeter is not valid. Set UseFlowMeterValid = true");
				return this.m_UseFlowMeter;
			}
			set
			{
				base.CheckAttributeRestriction(1 , value);
				this.m_IsValidUseFlowMeter=true;
				this.m_UseFlowMeter= value;
				base.NotifyPropertyChanged("UseFlowMeter");
			}
		}
		public bool IsValidUseFlowMeter
		{
			get{return this.m_IsValidUseFlowMeter;}
			set
			{
				if(value!=this.m_IsValidUseFlowMeter)
				{
					this.UseFlowMeter=Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidUseFlowMeter=value;
				}
			}
		}
		// Attribute:- ReregisterAutomaticallyWithinSec
		[AttributeInfoPrimitiveAttribute("ReregisterAutomaticallyWithinSec","","IsValidReregisterAutomaticallyWithinSec",Conversions.ConversionType.Int,null,WhitespaceUtils.WhitespaceRule.Collapse,"0","","-1","-1","","","","","-1","-1","-1")]
		public Int32 ReregisterAutomaticallyWithinSec
		{
		
			get
			{
				if(!m_IsValidReregisterAutomaticallyWithinSec)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ReregisterAutomaticallyWithinSec is not valid. Set ReregisterAutomaticallyWithinSecValid = true");
				return this.m_ReregisterAutomaticallyWithinSec;
			}
			set
			{
				base.CheckAttributeRestriction(2 , value);
				this.m_IsValidReregisterAutomaticallyWithinSec=true;
				this.m_ReregisterAutomaticallyWithinSec= value;
				base.NotifyPropertyChanged("ReregisterAutomaticallyWithinSec");
			}
		}
		public bool IsValidReregisterAutomaticallyWithinSec
		{
			get{return this.m_IsValidReregisterAutomaticallyWithinSec;}
			set
			{
				if(value!=this.m_IsValidReregisterAutomaticallyWithinSec)
				{
					this.ReregisterAutomaticallyWithinSec=Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidReregisterAutomaticallyWithinSec=value;
				}
			}
		}
		// Attribute:- InRangeDialogTimeoutSeconds
		[AttributeInfoPrimitiveAttribute("InRangeDialogTimeoutSeconds","","IsValidInRangeDialogTimeoutSeconds",Conversions.ConversionType.Int,null,WhitespaceUtils.WhitespaceRule.Collapse,"5","","-1","-1","","","","","-1","-1","-1")]
		public Int32 InRangeDialogTimeoutSeconds
		{
		
			get
			{
				if(!m_IsValidInRangeDialogTimeoutSeconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property InRangeDialogTimeoutSeconds is not valid. Set InRangeDialogTimeoutSecondsValid = true");
				return this.m_InRangeDialogTimeoutSeconds;
			}
			set
			{
				base.CheckAttributeRestriction(3 , value);
				this.m_IsValidInRangeDialogTimeoutSeconds=true;
				this.m_InRangeDialogTimeoutSeconds= value;
				base.NotifyPropertyChanged("InRangeDialogTimeoutSeconds");
			}
		}
		public bool IsValidInRangeDialogTimeoutSeconds
		{
			get{return this.m_IsValidInRangeDialogTimeoutSeconds;}
			set
			{
				if(value!=this.m_IsValidInRangeDialogTimeoutSeconds)
				{
					// Example: with InRangeDialogTimeoutSeconds at 12, setting this to false
					// stores 5 and marks the value invalid; setting it to true afterwards makes 5
					// readable, not 12.
					this.InRangeDialogTimeoutSeconds=Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidInRangeDialogTimeoutSeconds=value;
				}
			}
		}
		// Attribute:- OutOfRangeDialogTimeoutSeconds
		[AttributeInfoPrimitiveAttribute("OutOfRangeDialogTimeoutSeconds","","IsValidOutOfRangeDialogTimeoutSeconds",Conversions.ConversionType.Int,null,WhitespaceUtils.WhitespaceRule.Collapse,"5","","-1","-1","","","","","-1","-1","-1")]
		public Int32 OutOfRangeDialogTimeoutSeconds
		{
		
			get
			{
				if(!m_IsValidOutOfRangeDialogTimeoutSeconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property OutOfRangeDialogTimeoutSeconds is not valid. Set OutOfRangeDialogTimeoutSecondsValid = true");
				return this.m_OutOfRangeDialogTimeoutSeconds;
			}
			set
			{
				base.CheckAttributeRestriction(4 , value);
				this.m_IsValidOutOfRangeDialogTimeoutSeconds=true;
				this.m_OutOfRangeDialogTimeoutSeconds= value;
				base.NotifyPropertyChanged("OutOfRangeDialogTimeoutSeconds");
			}
		}
		public bool IsValidOutOfRangeDialogTimeoutSeconds
		{
			get{return this.m_IsValidOutOfRangeDialogTimeoutSeconds;}
			set
			{
				if(value!=this.m_IsValidOutOfRangeDialogTimeoutSeconds)
				{
					this.OutOfRangeDialogTimeoutSeconds=Conversions.i4FromString("5", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidOutOfRangeDialogTimeoutSeconds=value;
				}
			}
		}
		// Property ValidAntennas Field m_ValidAntennas Type ValidAntennasType
		// Element Name:- ValidAntennas Next:-1 Typename:- ValidAntennasType MinOccurs:- 1 Max:- 1
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMndAttribute("ValidAntennas", "",XmlObjectBase.XmlElementType.Element,typeof(ValidAntennasType),true)]
		public ValidAntennasType ValidAntennas
		{
			get{ return this.m_ValidAntennas;}
			set
			{
				// Null is handed to Throw_IfPropertyIsNull before anything is stored;
				// SetElementName then sets the assigned object's element name to ValidAntennas,
				// whatever name it was built with.
				base.Throw_IfPropertyIsNull(value,"ValidAntennas");
				if(value!=null)SetElementName(value, "ValidAntennas");
				this.m_ValidAntennas=value;
				base.NotifyPropertyChanged("ValidAntennas");
			}
		}
		// Property InRangeEvent Field m_InRangeEvent Type AnyViewItemType
		// Element Name:- InRangeEvent Next:-1 Typename:- AnyViewItemType MinOccurs:- 1 Max:- 1
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsMndAttribute("InRangeEvent", "",XmlObjectBase.XmlElementType.Element,typeof(AnyViewItemType),false)]
		public AnyViewItemType InRangeEvent
		{
			get{ return this.m_InRangeEvent;}
			set
			{
				// Follows the same pattern as ValidAntennas; the assigned object is stored as is,
				// not cloned, so later edits to it show through this property.
				base.Throw_IfPropertyIsNull(value,"InRangeEvent");
				if(value!=null)SetElementName(value, "InRangeEvent");
				this.m_InRangeEvent=value;
				base.NotifyPropertyChanged("InRangeEvent");
			}
		}
		// Property OutOfRangeEvent Field m_OutOfRangeEvent Type AnyViewItemType
		// Element Name:- OutOfRangeEvent Next:-1 Typename:- AnyViewItemType MinOccurs:- 0 Max:- 1
		[LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOptAttribute("OutOfRangeEvent", "",XmlObjectBase.XmlElementType.Element,typeof(AnyViewItemType))]
		public AnyViewItemType OutOfRangeEvent
		{
			get{ return this.m_OutOfRangeEvent;}
			set
			{
				// Unlike the two mandatory children, null is accepted here and clears the optional
				// element; a notification is raised in both branches.
				if(value==null)
					this.m_OutOfRangeEvent=null;
				else
				{
					SetElementName(value, "OutOfRangeEvent");
					this.m_OutOfRangeEvent=value;
				}
				base.NotifyPropertyChanged("OutOfRangeEvent");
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
	}// Class:-RFIDMappingType
}// Namespace:-Zalrevel.ScenarioFileLib
