/*
 * Holds one variable definition: a mandatory Name child and Type element, an optional InitialValue
 * text element, an optional AllowedValues child and an optional SignificantChangeForLogging
 * number. Init creates the Name child up front and leaves AllowedValues null. The two optional
 * primitives pair a value with an m_IsValid flag, and their getters throw until a value is set.
 * Clone copies every field and clones both child objects.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

namespace Zalrevel.ScenarioFileLib
{
	[
	XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "VariableDefinitionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)
	]
	public class VariableDefinitionType : XmlCommonBase
	{

		protected TranslatableStringType m_Name;
		protected Enumerations.VariableTypeEnum m_Type;
		protected string m_InitialValue;
		protected bool m_IsValidInitialValue;
		protected AllowedValuesType m_AllowedValues;
		protected double m_SignificantChangeForLogging;
		protected bool m_IsValidSignificantChangeForLogging;
		#region XmlCommonBase overrides
		/// <summary>
		/// Creates a new object wrapper that represents the VariableDefinitionType XML element.
		/// </summary>
		public VariableDefinitionType()
		{
			_elementName = "VariableDefinitionType";
			Init();
		}
		public VariableDefinitionType(string elementName)
		{
			_elementName = elementName;
			Init();
		}
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Name is mandatory, so Init creates its child object through the element-name
			// constructor instead of leaving it null.
			this.m_Name = new TranslatableStringType("Name");
			this.m_Type = Enumerations.VariableTypeEnum.DYNAMIC;
			this.m_InitialValue = "";
			// Both optional primitives start absent, so reading InitialValue or
			// SignificantChangeForLogging on a new object throws until a value is assigned.
			this.m_IsValidInitialValue = false;
			this.m_AllowedValues = null;
			this.m_SignificantChangeForLogging = Conversions.r8FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidSignificantChangeForLogging = false;
		}
		public override object Clone()
		{
			VariableDefinitionType newInstance = new VariableDefinitionType(_elementName);

			// Child objects are cloned so the copy and the original never share a Name or
			// AllowedValues instance; primitives and strings are copied directly.
			newInstance.m_Name = null;
			if (this.m_Name != null)
				newInstance.m_Name = (TranslatableStringType)this.m_Name.Clone();
			newInstance.m_Type = this.m_Type;
			newInstance.m_InitialValue = this.m_InitialValue;
			newInstance.m_IsValidInitialValue = this.m_IsValidInitialValue;
			newInstance.m_AllowedValues = null;
			if (this.m_AllowedValues != null)
				newInstance.m_AllowedValues = (AllowedValuesType)this.m_AllowedValues.Clone();


			newInstance.m_SignificantChangeForLogging = this.m_SignificantChangeForLogging;
			newInstance.m_IsValidSignificantChangeForLogging = this.m_IsValidSignificantChangeForLogging;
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
		ElementInfoSeqClsMnd("Name", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)
		]
		public TranslatableStringType Name
		{
			get { return m_Name; }
			set
			{
				// Null is first handed to Throw_IfPropertyIsNull; the null test below guards only
				// the SetElementName call, and the value is stored either way once that call
				// returns.
				Throw_IfPropertyIsNull(value, "Name");
				if (value != null)
					SetElementName(value, "Name");
				this.m_Name = value;
				NotifyPropertyChanged("Name");
			}
		}

		[
		ElementInfoSeqEnumMnd("Type", "", null, typeof(Enumerations), "VariableTypeEnumFromString", "VariableTypeEnumToString")
		]
		public Enumerations.VariableTypeEnum Type
		{
			// Mandatory and without a flag, so it is always readable; a new object holds DYNAMIC.
			get { return m_Type; }
			set
			{
				this.m_Type = value;
				NotifyPropertyChanged("Type");
			}
		}
		[
		ElementInfoSeqPrimOpt("InitialValue", "", "IsValidInitialValue", null, Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public string InitialValue
		{
			get
			{
				if (!this.m_IsValidInitialValue) throw new LtInvalidStateException("The Property InitialValue is not valid. Set InitialValueValid = true");
				return m_InitialValue;
			}
			set
			{
				// The restriction check runs on the value before whitespace handling and before
				// any field changes, so a failure leaves the old value and flag in place.
				CheckElementRestriction(2, value);
				value = WhitespaceUtils.Preserve(value);
				this.m_IsValidInitialValue = true;

				this.m_InitialValue = value;
				NotifyPropertyChanged("InitialValue");
			}
		}
		public bool IsValidInitialValue
		{
			get { return this.m_IsValidInitialValue; }
			set
			{
				// Only a change of state acts: "" is assigned through the setter, which marks the
				// value present, and then the requested flag replaces that, so turning it off
				// leaves "" behind.
				if (!(value == this.m_IsValidInitialValue))
				{
					this.InitialValue = "";
					this.m_IsValidInitialValue = value;
				}
			}
		}
		[
		ElementInfoSeqClsOpt("AllowedValues", "", XmlObjectBase.XmlElementType.Element, typeof(AllowedValuesType))
		]
		public AllowedValuesType AllowedValues
		{
			get { return m_AllowedValues; }
			set
			{
				// Null removes the optional child; otherwise the given object is stored after
				// SetElementName is called on it with "AllowedValues".
				if (value == null)
				{
					this.m_AllowedValues = null;
				}
				else
				{
					SetElementName(value, "AllowedValues");
					this.m_AllowedValues = value;
				}
				NotifyPropertyChanged("AllowedValues");
			}
		}

		[
		ElementInfoSeqPrimOpt("SignificantChangeForLogging", "", "IsValidSignificantChangeForLogging", null, Conversions.ConversionType.Double, null, WhitespaceUtils.WhitespaceRule.Collapse, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
		]
		public double SignificantChangeForLogging
		{
			get
			{
				if (!this.m_IsValidSignificantChangeForLogging) throw new LtInvalidStateException("The Property SignificantChangeForLogging is not valid. Set SignificantChangeForLoggingValid = true");
				return m_SignificantChangeForLogging;
			}
			set
			{
				// If the check throws, nothing has changed yet; on success the flag is set before
				// the value.
				CheckElementRestriction(4, value);
				this.m_IsValidSignificantChangeForLogging = true;

				this.m_SignificantChangeForLogging = value;
				NotifyPropertyChanged("SignificantChangeForLogging");
			}
		}
		public bool IsValidSignificantChangeForLogging
		{
			get { return this.m_IsValidSignificantChangeForLogging; }
			set
			{
				if (!(value == this.m_IsValidSignificantChangeForLogging))
				{
					// Resets the number to 0, parsed from "0", before storing the new flag.
					this.SignificantChangeForLogging = Conversions.r8FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidSignificantChangeForLogging = value;
				}
			}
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
