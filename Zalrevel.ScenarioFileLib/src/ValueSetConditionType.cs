/*
 * Holds one condition element of a scenario file as an object: its attributes and two optional
 * child elements live in protected fields, and each property reads or writes one field and then
 * raises a change notification. Optional attributes pair a value field with an m_IsValid flag.
 * Reading the value while its flag is false throws LtInvalidStateException, and the matching
 * IsValid property switches the flag and resets the value to its default. Both constructors run
 * Init to set every default, and Clone builds a fresh instance through the element-name
 * constructor before copying the fields across.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// IdToTest, TrueWhen and StringValue have no validity flag and can always be read; every other
	/// attribute is optional with its own flag, and the Description and Response children are
	/// absent when null.
	/// </summary>
	[
	XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ValueSetConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)
	]
	public class ValueSetConditionType : XmlCommonBase, ISimpleConditionType
	{

		protected Enumerations.TransitionEnum m_Transition;
		/// <summary>
		/// When false, the Transition getter throws; Init starts it true, so a new object reads
		/// Transition as NONE.
		/// </summary>
		protected bool m_IsValidTransition;
		protected uint m_NextExecutionElementStorageId;
		protected bool m_IsValidNextExecutionElementStorageId;
		protected TranslatableStringType m_Description;
		protected ResponseGroupType m_Response;
		protected string m_IdToTest;
		protected Enumerations.TrueWhenEnum m_TrueWhen;
		protected uint m_MustBeTrueFor_Seconds;
		protected bool m_IsValidMustBeTrueFor_Seconds;
		protected uint m_Timeout_Seconds;
		protected bool m_IsValidTimeout_Seconds;
		protected Enumerations.TimeoutEnum m_TypeOfTimeout;
		protected bool m_IsValidTypeOfTimeout;
		protected string m_TimerId;
		/// <summary>
		/// TimerId is the only optional attribute whose flag Init leaves false, so reading TimerId
		/// on a new object throws until a value is assigned or IsValidTimerId is set true.
		/// </summary>
		protected bool m_IsValidTimerId;
		protected string m_StringValue;
		protected bool m_TestIfContains;
		protected bool m_IsValidTestIfContains;
		protected Enumerations.ConditionOperatorEnum m_TestOperator;
		protected bool m_IsValidTestOperator;
		#region XmlCommonBase overrides
		/// <summary>
		/// Creates a new object wrapper that represents the ValueSetConditionType XML element.
		/// </summary>
		public ValueSetConditionType()
		{
			_elementName = "ValueSetConditionType";
			Init();
		}
		/// <summary>
		/// Lets a parent give this object a different element name; Init still runs, so the
		/// defaults match those of the parameterless constructor.
		/// </summary>
		public ValueSetConditionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Transition = Enumerations.TransitionEnum.NONE;
			this.m_IsValidTransition = true;
			// The unsigned defaults are parsed from the text "0" with collapsed whitespace, which
			// gives 0, the same default the attribute metadata names.
			this.m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidNextExecutionElementStorageId = true;
			this.m_Description = null;
			this.m_Response = null;
			this.m_IdToTest = "";
			this.m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
			this.m_MustBeTrueFor_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidMustBeTrueFor_Seconds = true;
			this.m_Timeout_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidTimeout_Seconds = true;
			this.m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
			this.m_IsValidTypeOfTimeout = true;
			this.m_TimerId = "";
			this.m_IsValidTimerId = false;
			this.m_StringValue = "";
			// Parsed from "true", so the field starts true, matching the "true" default in the
			// TestIfContains metadata.
			this.m_TestIfContains = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidTestIfContains = true;
			this.m_TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
			this.m_IsValidTestOperator = true;
		}
		public override object Clone()
		{
			// The constructor runs Init first, and every field is then overwritten below, so the
			// copy keeps none of Init's defaults.
			ValueSetConditionType newInstance = new ValueSetConditionType(_elementName);

			newInstance.m_Transition = this.m_Transition;
			newInstance.m_IsValidTransition = this.m_IsValidTransition;

			newInstance.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;

			newInstance.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
			// Child elements are cloned rather than shared, so editing the copy's Description or
			// Response leaves this object untouched; a null child stays null in the copy.
			newInstance.m_Description = null;
			if (this.m_Description != null)
				newInstance.m_Description = (TranslatableStringType)this.m_Description.Clone();
			newInstance.m_Response = null;
			if (this.m_Response != null)
				newInstance.m_Response = (ResponseGroupType)this.m_Response.Clone();
			// Strings are immutable in .NET, so sharing the same string instances between original
			// and copy is harmless.
			newInstance.m_IdToTest = this.m_IdToTest;
			newInstance.m_TrueWhen = this.m_TrueWhen;

			newInstance.m_MustBeTrueFor_Seconds = this.m_MustBeTrueFor_Seconds;

			newInstance.m_IsValidMustBeTrueFor_Seconds = this.m_IsValidMustBeTrueFor_Seconds;

			newInstance.m_Timeout_Seconds = this.m_Timeout_Seconds;

			newInstance.m_IsValidTimeout_Seconds = this.m_IsValidTimeout_Seconds;

			newInstance.m_TypeOfTimeout = this.m_TypeOfTimeout;
			newInstance.m_IsValidTypeOfTimeout = this.m_IsValidTypeOfTimeout;
			newInstance.m_TimerId = this.m_TimerId;
			newInstance.m_IsValidTimerId = this.m_IsValidTimerId;

			newInstance.m_StringValue = this.m_StringValue;

			newInstance.m_TestIfContains = this.m_TestIfContains;

			newInstance.m_IsValidTestIfContains = this.m_IsValidTestIfContains;

			newInstance.m_TestOperator = this.m_TestOperator;
			newInstance.m_IsValidTestOperator = this.m_IsValidTestOperator;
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
		AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")
		]
		public Enumerations.TransitionEnum Transition
		{
			get
			{
				// Reading an attribute marked absent fails loudly instead of returning a stale
				// value.
				if (!this.m_IsValidTransition) throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
				return this.m_Transition;
			}
			set
			{
				// Any assignment, even of NONE, marks the attribute as present.
				this.m_Transition = value;
				this.m_IsValidTransition = true;
				NotifyPropertyChanged("Transition");
			}
		}
		public bool IsValidTransition
		{
			get { return this.m_IsValidTransition; }
			set
			{
				// Only a change of state does anything. Going from true to false first assigns
				// NONE through the Transition setter, which sets the flag true and notifies, and
				// only then stores false; in the other order the setter would overwrite the flag.
				// Going from false to true also resets the value to NONE.
				if (!(value == this.m_IsValidTransition))
				{
					this.Transition = Enumerations.TransitionEnum.NONE;
					this.m_IsValidTransition = value;
				}
			}
		}

		[
		AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public uint NextExecutionElementStorageId
		{
			get
			{
				if (!this.m_IsValidNextExecutionElementStorageId) throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
				return this.m_NextExecutionElementStorageId;
			}
			set
			{
				// The restriction check comes before any field changes, so if it throws, the old
				// value and flag stay as they were.
				CheckAttributeRestriction(1, value);
				this.m_IsValidNextExecutionElementStorageId = true;

				this.m_NextExecutionElementStorageId = value;
				NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}
		public bool IsValidNextExecutionElementStorageId
		{
			get { return this.m_IsValidNextExecutionElementStorageId; }
			set
			{
				if (!(value == this.m_IsValidNextExecutionElementStorageId))
				{
					// Same pattern as IsValidTransition: the setter resets the value to 0 and runs
					// its restriction check, then the requested flag is stored.
					this.NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidNextExecutionElementStorageId = value;
				}
			}
		}

		[
		ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))
		]
		public TranslatableStringType Description
		{
			get { return m_Description; }
			set
			{
				// Null removes the optional child. A non-null object is stored as given, with no
				// copy, after SetElementName is called on it with "Description".
				if (value == null)
				{
					this.m_Description = null;
				}
				else
				{
					SetElementName(value, "Description");
					this.m_Description = value;
				}
				NotifyPropertyChanged("Description");
			}
		}
		[
		ElementInfoSeqClsOpt("Response", "", XmlObjectBase.XmlElementType.Element, typeof(ResponseGroupType))
		]
		public ResponseGroupType Response
		{
			get { return m_Response; }
			set
			{
				if (value == null)
				{
					this.m_Response = null;
				}
				else
				{
					// As with Description, the assigned object is stored as is, after
					// SetElementName is called on it with "Response".
					SetElementName(value, "Response");
					this.m_Response = value;
				}
				NotifyPropertyChanged("Response");
			}
		}

		[
		AttributeInfoPrimitive("IdToTest", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public string IdToTest
		{
			get { return m_IdToTest; }
			set
			{
				// Whitespace handling runs before the restriction check, so the check sees the
				// exact value that is stored.
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(2, value);
				this.m_IdToTest = value;
				NotifyPropertyChanged("IdToTest");
			}
		}
		[
		AttributeInfoEnum("TrueWhen", "", typeof(Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString", null)
		]
		public Enumerations.TrueWhenEnum TrueWhen
		{
			// A required attribute with no flag, so it is always readable; a new object holds
			// WHEN_TRUE.
			get { return this.m_TrueWhen; }
			set
			{
				this.m_TrueWhen = value;
				NotifyPropertyChanged("TrueWhen");
			}
		}

		[
		AttributeInfoPrimitive("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public uint MustBeTrueFor_Seconds
		{
			get
			{
				if (!this.m_IsValidMustBeTrueFor_Seconds) throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
				return this.m_MustBeTrueFor_Seconds;
			}
			set
			{
				// The check runs first, so a rejected value changes neither the stored seconds nor
				// the flag.
				CheckAttributeRestriction(4, value);
				this.m_IsValidMustBeTrueFor_Seconds = true;

				this.m_MustBeTrueFor_Seconds = value;
				NotifyPropertyChanged("MustBeTrueFor_Seconds");
			}
		}
		public bool IsValidMustBeTrueFor_Seconds
		{
			get { return this.m_IsValidMustBeTrueFor_Seconds; }
			set
			{
				if (!(value == this.m_IsValidMustBeTrueFor_Seconds))
				{
					// The value is reset to 0 through the setter before the requested flag is
					// stored, so a toggle in either direction leaves 0 behind.
					this.MustBeTrueFor_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidMustBeTrueFor_Seconds = value;
				}
			}
		}

		[
		AttributeInfoPrimitive("Timeout_Seconds", "", "IsValidTimeout_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public uint Timeout_Seconds
		{
			get
			{
				if (!this.m_IsValidTimeout_Seconds) throw new LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
				return this.m_Timeout_Seconds;
			}
			set
			{
				// The check runs before the flag and value are set, so a failure leaves the
				// previous timeout intact.
				CheckAttributeRestriction(5, value);
				this.m_IsValidTimeout_Seconds = true;

				this.m_Timeout_Seconds = value;
				NotifyPropertyChanged("Timeout_Seconds");
			}
		}
		public bool IsValidTimeout_Seconds
		{
			get { return this.m_IsValidTimeout_Seconds; }
			set
			{
				if (!(value == this.m_IsValidTimeout_Seconds))
				{
					// As in the other IsValid setters, the setter assigns 0 and marks the value
					// present, and then the requested flag overrides that.
					this.Timeout_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidTimeout_Seconds = value;
				}
			}
		}
		[
		AttributeInfoEnum("TypeOfTimeout", "", "IsValidTypeOfTimeout", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE")
		]
		public Enumerations.TimeoutEnum TypeOfTimeout
		{
			get
			{
				if (!this.m_IsValidTypeOfTimeout) throw new LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
				return this.m_TypeOfTimeout;
			}
			set
			{
				this.m_TypeOfTimeout = value;
				this.m_IsValidTypeOfTimeout = true;
				NotifyPropertyChanged("TypeOfTimeout");
			}
		}
		public bool IsValidTypeOfTimeout
		{
			get { return this.m_IsValidTypeOfTimeout; }
			set
			{
				if (!(value == this.m_IsValidTypeOfTimeout))
				{
					// Resets the value to NONE before storing the new flag, in the same order as
					// IsValidTransition.
					this.TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
					this.m_IsValidTypeOfTimeout = value;
				}
			}
		}

		[
		AttributeInfoPrimitive("TimerId", "", "IsValidTimerId", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public string TimerId
		{
			get
			{
				if (!this.m_IsValidTimerId) throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
				return this.m_TimerId;
			}
			set
			{
				// Here the restriction check sees the value before whitespace handling, the
				// reverse of the order in IdToTest and StringValue.
				CheckAttributeRestriction(7, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidTimerId = true;

				this.m_TimerId = value;
				NotifyPropertyChanged("TimerId");
			}
		}
		public bool IsValidTimerId
		{
			get { return this.m_IsValidTimerId; }
			set
			{
				if (!(value == this.m_IsValidTimerId))
				{
					// Resetting assigns "" through the TimerId setter, which runs the restriction
					// check on it, and then stores the requested flag.
					this.TimerId = "";
					this.m_IsValidTimerId = value;
				}
			}
		}

		[
		AttributeInfoPrimitive("StringValue", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public string StringValue
		{
			// A required attribute: always readable and "" on a new object.
			get { return m_StringValue; }
			set
			{
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(8, value);
				this.m_StringValue = value;
				NotifyPropertyChanged("StringValue");
			}
		}

		[
		AttributeInfoPrimitive("TestIfContains", "", "IsValidTestIfContains", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "true", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public bool TestIfContains
		{
			get
			{
				if (!this.m_IsValidTestIfContains) throw new LtInvalidStateException("The Property TestIfContains is not valid. Set TestIfContainsValid = true");
				return this.m_TestIfContains;
			}
			set
			{
				CheckAttributeRestriction(9, value);
				this.m_IsValidTestIfContains = true;

				this.m_TestIfContains = value;
				NotifyPropertyChanged("TestIfContains");
			}
		}
		public bool IsValidTestIfContains
		{
			get { return this.m_IsValidTestIfContains; }
			set
			{
				if (!(value == this.m_IsValidTestIfContains))
				{
					// Resets the value to true, the declared default, before storing the new flag.
					this.TestIfContains = Conversions.booleanFromString("true", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidTestIfContains = value;
				}
			}
		}
		[
		AttributeInfoEnum("TestOperator", "", "IsValidTestOperator", typeof(Enumerations), "ConditionOperatorEnumFromString", "ConditionOperatorEnumToString", "EQUAL")
		]
		public Enumerations.ConditionOperatorEnum TestOperator
		{
			get
			{
				if (!this.m_IsValidTestOperator) throw new LtInvalidStateException("The Property TestOperator is not valid. Set TestOperatorValid = true");
				return this.m_TestOperator;
			}
			set
			{
				this.m_TestOperator = value;
				this.m_IsValidTestOperator = true;
				NotifyPropertyChanged("TestOperator");
			}
		}
		public bool IsValidTestOperator
		{
			get { return this.m_IsValidTestOperator; }
			set
			{
				if (!(value == this.m_IsValidTestOperator))
				{
					// Resets the operator to EQUAL before storing the new flag, so a later read
					// after re-enabling gives EQUAL.
					this.TestOperator = Enumerations.ConditionOperatorEnum.EQUAL;
					this.m_IsValidTestOperator = value;
				}
			}
		}
		#region XmlObjectBase overrides
		/// <summary>
		/// Gives the same namespace string as TargetNamespace.
		/// </summary>
		public override string Namespace
		{

			get
			{
				return "http://www.zalrevel.com/Scenario";
			}
		}
		/// <summary>
		/// Returns this object itself as its XmlObjectBase view.
		/// </summary>
		public override XmlObjectBase GetBase()
		{
			return this;
		}
		#endregion // XmlObjectBase overrides
	}
}
