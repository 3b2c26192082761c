/*
 * Holds one response element of the Scenario namespace: a delay, a target scenario-control state,
 * a duration and a debrief flag. Each primitive attribute pairs a value field with a validity
 * flag. The setters run CheckAttributeRestriction, mark the flag true, store the value and raise
 * NotifyPropertyChanged, and the getters throw LtInvalidStateException while the flag is false.
 * The IsValid setters first reset the value to its default through the public setter and only then
 * store the requested flag, so those two steps must stay in that order. Both constructors call
 * Init for the defaults, and Clone builds a fresh instance and copies every field across.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Xml.Schema;
namespace Zalrevel.ScenarioFileLib
{
	// Element Name:- ScenarioControlResponseType
	// Type Namespace:- "http://www.zalrevel.com/Scenario"
	// Element Namespace:- "http://www.zalrevel.com/Scenario"
	[XmlObjectInfoAttribute(XmlObjectBase.XmlElementGroupType.Sequence,XmlObjectBase.XmlElementType.Element,"ScenarioControlResponseType","http://www.zalrevel.com/Scenario",true,true,Conversions.ConversionType.None,null, false)]
	public class ScenarioControlResponseType : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType, XmlObjectInterface, ICloneable
	{
		#region Constructors
		public ScenarioControlResponseType()
		{
			this._elementName = "ScenarioControlResponseType";
			this.Init();
		}
		/// <summary>
		/// Init runs in both constructors, so every instance starts from the same defaults
		/// whichever element name it is given.
		/// </summary>
		public ScenarioControlResponseType(string elementName) : base()
		{
			this._elementName = elementName;
			this.Init();
		}
		#endregion//Constructors
		#region Fields
		protected bool m_IsValidDelay_Seconds;
		protected UInt32 m_Delay_Seconds;
		protected Enumerations.ScenarioControlEnum m_NewState;
		protected bool m_IsValidDuration_Seconds;
		protected UInt32 m_Duration_Seconds;
		protected bool m_IsValidDirectlyToDebriefAtEnd;
		protected Boolean m_DirectlyToDebriefAtEnd;
		#endregion//Fields
		#region Methods
		/// <summary>
		/// NewState starts as PAUSE and has no validity flag, so it is always readable and always
		/// serialized.
		/// </summary>
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
				// The defaults are Delay_Seconds 0, Duration_Seconds 0 and DirectlyToDebriefAtEnd
				// false, all valid. They match the defaults in the attribute metadata and the
				// values the IsValid setters reset to.
				this.m_Delay_Seconds=Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidDelay_Seconds=true;
				this.m_NewState=Enumerations.ScenarioControlEnum.PAUSE;
				this.m_Duration_Seconds=Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidDuration_Seconds=true;
				this.m_DirectlyToDebriefAtEnd=Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
				this.m_IsValidDirectlyToDebriefAtEnd=true;
		}
		
		/// <summary>
		/// All four attributes are value types, so copying the fields is enough; the validity flags
		/// are copied with them.
		/// </summary>
		public override System.Object Clone()
		{
			// Building through the element-name overload keeps the clone's element name; Init runs
			// first and then every field is overwritten, so no default survives into the copy.
			ScenarioControlResponseType result=new ScenarioControlResponseType(this._elementName);
			result.m_Delay_Seconds=m_Delay_Seconds;
			result.m_IsValidDelay_Seconds=m_IsValidDelay_Seconds;
			result.m_NewState=m_NewState;
			result.m_Duration_Seconds=m_Duration_Seconds;
			result.m_IsValidDuration_Seconds=m_IsValidDuration_Seconds;
			result.m_DirectlyToDebriefAtEnd=m_DirectlyToDebriefAtEnd;
			result.m_IsValidDirectlyToDebriefAtEnd=m_IsValidDirectlyToDebriefAtEnd;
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
				// After IsValidDelay_Seconds is set to false, this throws rather than returning
				// the 0 left in the field.
				if(!m_IsValidDelay_Seconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
				return this.m_Delay_Seconds;
			}
			set
			{
				// Restriction index 0 is checked before any state changes, so a rejected value
				// leaves both the field and the flag as they were.
				base.CheckAttributeRestriction(0 , value);
				// Assigning any value makes the attribute valid again, so this setter is a second
				// way out of the invalid state.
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
				// Only a real change of the flag does anything; setting true while already true
				// keeps the current delay.
				if(value!=this.m_IsValidDelay_Seconds)
				{
					// Example: with a delay of 30, setting the flag to false makes this setter
					// store 0 and mark the flag true, and the next line then stores false, so
					// reads throw and the 30 is lost.
					this.Delay_Seconds=Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidDelay_Seconds=value;
				}
			}
		}
		// Attribute:- NewState
		[AttributeInfoEnumAttribute("NewState","",typeof(Enumerations),"ScenarioControlEnumFromString","ScenarioControlEnumToString",null)]
		public Enumerations.ScenarioControlEnum NewState
		{
			// Unlike the other attributes, NewState never throws on read, since the enum field
			// always holds a value.
			get{ return this.m_NewState;}
			set
			{
				// No restriction check or flag applies here, so any enum value is stored as given;
				// conversion to and from text uses the Enumerations methods named in the
				// attribute.
				this.m_NewState=value;
				base.NotifyPropertyChanged("NewState");
			}
		}
		// Attribute:- Duration_Seconds
		[AttributeInfoPrimitiveAttribute("Duration_Seconds","","IsValidDuration_Seconds",Conversions.ConversionType.UInt,null,WhitespaceUtils.WhitespaceRule.Collapse,"0","","-1","-1","","","","","-1","-1","-1")]
		public UInt32 Duration_Seconds
		{
		
			get
			{
				// Same read guard as Delay_Seconds, driven by its own flag.
				if(!m_IsValidDuration_Seconds)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Duration_Seconds is not valid. Set Duration_SecondsValid = true");
				return this.m_Duration_Seconds;
			}
			set
			{
				// Restriction indices follow the attribute order: 0 Delay_Seconds, 1 NewState, 2
				// Duration_Seconds, 3 DirectlyToDebriefAtEnd.
				base.CheckAttributeRestriction(2 , value);
				this.m_IsValidDuration_Seconds=true;
				this.m_Duration_Seconds= value;
				// The notification is raised only after both the flag and the value are updated,
				// so a listener reading Duration_Seconds sees the new value.
				base.NotifyPropertyChanged("Duration_Seconds");
			}
		}
		public bool IsValidDuration_Seconds
		{
			get{return this.m_IsValidDuration_Seconds;}
			set
			{
				// Resets Duration_Seconds to 0 through the setter, then sets the requested flag;
				// turning validity off loses the old duration.
				if(value!=this.m_IsValidDuration_Seconds)
				{
					this.Duration_Seconds=Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidDuration_Seconds=value;
				}
			}
		}
		// Attribute:- DirectlyToDebriefAtEnd
		[AttributeInfoPrimitiveAttribute("DirectlyToDebriefAtEnd","","IsValidDirectlyToDebriefAtEnd",Conversions.ConversionType.Boolean,null,WhitespaceUtils.WhitespaceRule.Collapse,"false","","-1","-1","","","","","-1","-1","-1")]
		public Boolean DirectlyToDebriefAtEnd
		{
		
			get
			{
				// Throws once IsValidDirectlyToDebriefAtEnd has been turned off, even though the
				// field still holds false.
				if(!m_IsValidDirectlyToDebriefAtEnd)
					throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property DirectlyToDebriefAtEnd is not valid. Set DirectlyToDebriefAtEndValid = true");
				return this.m_DirectlyToDebriefAtEnd;
			}
			set
			{
				// Index 3 applies the DirectlyToDebriefAtEnd restriction; a wrong index would
				// check this value against another attribute's rule.
				base.CheckAttributeRestriction(3 , value);
				this.m_IsValidDirectlyToDebriefAtEnd=true;
				this.m_DirectlyToDebriefAtEnd= value;
				base.NotifyPropertyChanged("DirectlyToDebriefAtEnd");
			}
		}
		public bool IsValidDirectlyToDebriefAtEnd
		{
			get{return this.m_IsValidDirectlyToDebriefAtEnd;}
			set
			{
				if(value!=this.m_IsValidDirectlyToDebriefAtEnd)
				{
					// The reset to false passes through the setter, so the default is also checked
					// against restriction index 3 before the requested flag is stored.
					this.DirectlyToDebriefAtEnd=Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidDirectlyToDebriefAtEnd=value;
				}
			}
		}
		#endregion//Properties
		#region Events
		#endregion//Events
		#region Internal
		/// <summary>
		/// Namespace and TargetNamespace return the same Scenario URI for this type.
		/// </summary>
		public override string Namespace{get{return "http://www.zalrevel.com/Scenario";}}

		#region GetBase
		/// <summary>
		/// Returns this instance itself rather than a wrapper or a copy.
		/// </summary>
		public override XmlObjectBase GetBase() { return this; }
		#endregion // GetBase
		#endregion // Internal
	}// Class:-ScenarioControlResponseType
}// Namespace:-Zalrevel.ScenarioFileLib
