/*
 * Represents one timeout condition of a scenario XML document, using the same pattern as
 * StringEventType. Optional attributes carry a validity flag that the getter checks, child
 * elements are nullable references, and Clone copies the scalars while cloning each child that is
 * present. Transition and NextExecutionElementStorageId start present with NONE and 0, TimerId and
 * TestOperator start absent, and TypeOfTimeout and Seconds have no flag and are always readable.
 * Enum attributes name their string conversions on Enumerations in their metadata.
 */
using Zalrevel.ScenarioFile;
using Zalrevel.ScenarioFileLib;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TimeoutConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
	public class TimeoutConditionType : XmlCommonBase, IConditionType
	{
		protected Enumerations.TransitionEnum m_Transition;
		protected bool m_IsValidTransition;
		protected bool m_IsValidNextExecutionElementStorageId;
		protected uint m_NextExecutionElementStorageId;
		protected TranslatableStringType m_Description;
		protected ResponseGroupType m_Response;
		protected Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTimerId;
		protected string m_TimerId;
		/// <summary>
		/// Seconds and TypeOfTimeout are required and have no flag. They start as 0 and NONE.
		/// </summary>
		protected uint m_Seconds;
		protected Enumerations.TimeoutOperatorEnum m_TestOperator;
		protected bool m_IsValidTestOperator;

		public TimeoutConditionType()
		{
			_elementName = "TimeoutConditionType";
			Init();
		}

		public TimeoutConditionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Transition = Enumerations.TransitionEnum.NONE;
			this.m_IsValidTransition = true;
			// Parsing "0" with the Collapse rule yields 0, the schema default named in the
			// attribute metadata.
			this.m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidNextExecutionElementStorageId = true;
			this.m_Description = null;
			this.m_Response = null;
			this.m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
			this.m_TimerId = "";
			this.m_IsValidTimerId = false;
			this.m_Seconds = 0;
			// TestOperator starts absent but already holds LESS_EQUAL, the same value the
			// IsValidTestOperator setter writes on a flag change.
			this.m_TestOperator = Enumerations.TimeoutOperatorEnum.LESS_EQUAL;
			this.m_IsValidTestOperator = false;
		}

		/// <summary>
		/// Fields are copied directly, so no notifications fire. Description and Response are
		/// cloned through their own Clone when present, so the copy does not share those child
		/// references with the original.
		/// </summary>
		public override object Clone()
		{
			TimeoutConditionType clone = new TimeoutConditionType(this._elementName);
			clone.m_Transition = this.m_Transition;
			clone.m_IsValidTransition = this.m_IsValidTransition;
			clone.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
			clone.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
			clone.m_Description = null;
			if (this.m_Description != null)
				clone.m_Description = (TranslatableStringType)(object)((XmlObjectBase)this.m_Description).Clone();
			clone.m_Response = null;
			if (this.m_Response != null)
				clone.m_Response = (ResponseGroupType)(object)((XmlObjectBase)this.m_Response).Clone();
			clone.m_TypeOfTimeout = this.m_TypeOfTimeout;
			clone.m_TimerId = this.m_TimerId;
			clone.m_IsValidTimerId = this.m_IsValidTimerId;
			clone.m_Seconds = this.m_Seconds;
			clone.m_TestOperator = this.m_TestOperator;
			clone.m_IsValidTestOperator = this.m_IsValidTestOperator;
			return clone;
		}

		protected override string TargetNamespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// Restriction indices 0 and 2, the positions of Transition and TypeOfTimeout, are never
		/// passed by any setter here, because the enum setters do no restriction check.
		/// </summary>
		[AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]

		public Enumerations.TransitionEnum Transition
		{
			get
			{
				if (this.m_IsValidTransition == false)
					throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				return this.m_Transition;
			}
			set
			{
				// The value is stored before the flag is raised, with no check first.
				this.m_Transition = value;
				this.m_IsValidTransition = true;
				this.NotifyPropertyChanged("Transition");
			}
		}

		public bool IsValidTransition
		{
			get
			{
				return this.m_IsValidTransition;
			}
			set
			{
				// A change of state writes NONE through the setter, which notifies, and then
				// applies the requested state. So false followed by true leaves a present NONE.
				if (value != this.m_IsValidTransition)
				{
					this.Transition = Enumerations.TransitionEnum.NONE;
					this.m_IsValidTransition = value;
				}
			}
		}

		[AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public uint NextExecutionElementStorageId
		{
			get
			{
				if (this.m_IsValidNextExecutionElementStorageId == false)
					throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				return this.m_NextExecutionElementStorageId;
			}
			set
			{
				// Index 1 is this attribute's position, after Transition at 0.
				base.CheckAttributeRestriction(1, value);
				this.m_IsValidNextExecutionElementStorageId = true;
				this.m_NextExecutionElementStorageId = value;
				this.NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}

		public bool IsValidNextExecutionElementStorageId
		{
			get
			{
				return this.m_IsValidNextExecutionElementStorageId;
			}
			set
			{
				if (value != this.m_IsValidNextExecutionElementStorageId)
				{
					// A flag change writes 0, the same value Init stores.
					this.NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidNextExecutionElementStorageId = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]

		public TranslatableStringType Description
		{
			get
			{
				return this.m_Description;
			}
			set
			{
				if (value == null)
					this.m_Description = null;
				else
				{
					base.SetElementName(value, "Description");
					this.m_Description = value;
				}
				this.NotifyPropertyChanged("Description");
			}
		}

		[ElementInfoSeqClsOpt("Response", "", XmlObjectBase.XmlElementType.Element, typeof(ResponseGroupType))]

		public ResponseGroupType Response
		{
			get
			{
				return this.m_Response;
			}
			set
			{
				if (value == null)
					this.m_Response = null;
				else
				{
					base.SetElementName(value, "Response");
					this.m_Response = value;
				}
				this.NotifyPropertyChanged("Response");
			}
		}

		/// <summary>
		/// Required attribute: no flag and no restriction check, so the getter never throws.
		/// </summary>
		[AttributeInfoEnum("TypeOfTimeout", "", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", null)]

		public Enumerations.TimeoutEnum TypeOfTimeout
		{
			get
			{
				return this.m_TypeOfTimeout;
			}
			set
			{
				this.m_TypeOfTimeout = value;
				this.NotifyPropertyChanged("TypeOfTimeout");
			}
		}

		[AttributeInfoPrimitive("TimerId", "", "IsValidTimerId", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public string TimerId
		{
			get
			{
				if (this.m_IsValidTimerId == false)
					throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
				return this.m_TimerId;
			}
			set
			{
				// Index 3 follows TypeOfTimeout at 2. Assigning any value, even an empty string,
				// makes TimerId present.
				base.CheckAttributeRestriction(3, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidTimerId = true;
				this.m_TimerId = value;
				this.NotifyPropertyChanged("TimerId");
			}
		}

		public bool IsValidTimerId
		{
			get
			{
				return this.m_IsValidTimerId;
			}
			set
			{
				if (value != this.m_IsValidTimerId)
				{
					this.TimerId = "";
					this.m_IsValidTimerId = value;
				}
			}
		}

		/// <summary>
		/// Being unsigned, Seconds cannot hold a negative count. The setter still checks
		/// restriction index 4 before storing.
		/// </summary>
		[AttributeInfoPrimitive("Seconds", "", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]

		public uint Seconds
		{
			get
			{
				return this.m_Seconds;
			}
			set
			{
				base.CheckAttributeRestriction(4, value);
				this.m_Seconds = value;
				this.NotifyPropertyChanged("Seconds");
			}
		}

		/// <summary>
		/// The metadata names no default, yet LESS_EQUAL is the value held while the attribute is
		/// absent.
		/// </summary>
		[AttributeInfoEnum("TestOperator", "", "IsValidTestOperator", typeof(Enumerations), "TimeoutOperatorEnumFromString", "TimeoutOperatorEnumToString", null)]

		public Enumerations.TimeoutOperatorEnum TestOperator
		{
			get
			{
				// The getter throws while the flag is false even though a value is stored, so test
				// IsValidTestOperator first.
				if (this.m_IsValidTestOperator == false)
					throw new LtInvalidStateException("The Property TestOperator is not valid. Set TestOperatorValid = true");
				return this.m_TestOperator;
			}
			set
			{
				this.m_TestOperator = value;
				this.m_IsValidTestOperator = true;
				this.NotifyPropertyChanged("TestOperator");
			}
		}

		public bool IsValidTestOperator
		{
			get
			{
				return this.m_IsValidTestOperator;
			}
			set
			{
				if (value != this.m_IsValidTestOperator)
				{
					this.TestOperator = Enumerations.TimeoutOperatorEnum.LESS_EQUAL;
					this.m_IsValidTestOperator = value;
				}
			}
		}



		/// <summary>
		/// Same scenario URI as TargetNamespace.
		/// </summary>
		public override string Namespace
		{
			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}

		/// <summary>
		/// Returns this instance, which is already an XmlObjectBase.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
	}
}
