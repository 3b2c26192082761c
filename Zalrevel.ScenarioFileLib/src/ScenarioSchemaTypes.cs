/*
 * Maps elements of the scenario XML namespace onto objects for the LiquidTechnologies runtime:
 * each class derives from XmlCommonBase and carries an XmlObjectInfo attribute that names its
 * element and namespace. Every class follows one pattern. A constructor stores the element name,
 * either the type's own or one a parent passes in, and then calls Init, which sets the fields to
 * their defaults. Clone builds a new object through the naming constructor and copies the fields
 * into it, while property setters adjust the value, check it where it is an attribute, store it
 * and notify listeners. Only four classes hold content: a text value, a collection of single-value
 * responses, one such response with two attributes, and a view item with an optional drug event.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;

// Schema classes that the other classes of this library and its users name, written in the
// plainest form their callers need. The schema itself is not in the project: a class without
// properties takes no content, and readers that skip unknown content read past it.
namespace Zalrevel.ScenarioFileLib
{
	/// <summary>
	/// A text element: the text is the element's content.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TranslatableStringType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.String, null, false)]
	public class TranslatableStringType : XmlCommonBase
	{
		/// <summary>
		/// Holds the element's text content. Init sets it to an empty string, so a new object reads
		/// as "" until PrimitiveValue is set.
		/// </summary>
		protected string m_PrimitiveValue;

		/// <summary>
		/// The parameterless constructor names the element after its type. The other constructor
		/// takes the name the element has inside its parent. Both call Init last, so both start
		/// from the same field defaults.
		/// </summary>
		public TranslatableStringType()
		{
			this._elementName = "TranslatableStringType";
			this.Init();
		}

		public TranslatableStringType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		/// <summary>
		/// Init is the one place that sets field defaults. Clone depends on it: the naming
		/// constructor runs Init first, and the source's values are written over those defaults
		/// afterwards.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_PrimitiveValue = "";
		}

		/// <summary>
		/// The copy keeps the source's element name because it is built through the naming
		/// constructor. The field is written directly, which skips the setter's whitespace handling
		/// and its change notification. Strings are immutable, so setting PrimitiveValue on the
		/// copy later leaves the source unchanged.
		/// </summary>
		public override object Clone()
		{
			TranslatableStringType clone = new TranslatableStringType(this._elementName);
			clone.m_PrimitiveValue = this.m_PrimitiveValue;
			return clone;
		}

		/// <summary>
		/// TargetNamespace, Namespace and the XmlObjectInfo attribute on the class all give the
		/// same namespace. Every class here keeps these three the same, so a change to one needs
		/// the same change in the other two.
		/// </summary>
		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// Unlike the attribute setters of SingleValueResponseType, this setter runs no restriction
		/// check. The value passes through WhitespaceUtils.Preserve and is stored, and only then
		/// are listeners told, so they already read the new value.
		/// </summary>
		public string PrimitiveValue
		{
			get { return this.m_PrimitiveValue; }
			set
			{
				this.m_PrimitiveValue = WhitespaceUtils.Preserve(value);
				NotifyPropertyChanged("PrimitiveValue");
			}
		}

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A list of responses that each set one value.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "SingleValueResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class SingleValueResponsesType : XmlCommonBase
	{
		/// <summary>
		/// Holds the child SingleValueResponse elements. Init creates the collection, and the
		/// property exposes no setter, so callers add or remove items on this collection instead of
		/// replacing it.
		/// </summary>
		protected XmlObjectCollection<SingleValueResponseType> m_SingleValueResponseCol;

		public SingleValueResponsesType()
		{
			this._elementName = "SingleValueResponsesType";
			this.Init();
		}

		public SingleValueResponsesType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// The element name given here is the same as the one in the ElementInfoSeqClsCol
			// attribute on SingleValueResponseCol, so keep the two in step.
			this.m_SingleValueResponseCol = new XmlObjectCollection<SingleValueResponseType>("SingleValueResponse", "", 1, -1, false);
		}

		/// <summary>
		/// The copy gets its own collection from Init and is then filled with a clone of each
		/// source item, in the order the source enumerates them. For example, a source with two
		/// responses gives a copy holding two new SingleValueResponseType objects with the same Id
		/// and NewValue. Editing either of them in the copy leaves the source's items as they were.
		/// </summary>
		public override object Clone()
		{
			SingleValueResponsesType clone = new SingleValueResponsesType(this._elementName);
			foreach (SingleValueResponseType item in this.m_SingleValueResponseCol)
				clone.m_SingleValueResponseCol.Add((SingleValueResponseType)item.Clone());
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		[ElementInfoSeqClsCol("SingleValueResponse", "", XmlObjectBase.XmlElementType.Element)]
		public XmlObjectCollection<SingleValueResponseType> SingleValueResponseCol { get { return this.m_SingleValueResponseCol; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A response that sets the value with the given id (a response, parameter or variable key) to NewValue.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "SingleValueResponseType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class SingleValueResponseType : XmlCommonBase
	{
		/// <summary>
		/// These fields store the Id and NewValue attribute values. Init sets both to an empty
		/// string, so a response that has never been set reads as "" for each.
		/// </summary>
		protected string m_Id;
		protected string m_NewValue;

		public SingleValueResponseType()
		{
			this._elementName = "SingleValueResponseType";
			this.Init();
		}

		public SingleValueResponseType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_Id = "";
			this.m_NewValue = "";
		}

		/// <summary>
		/// Both fields are copied directly, so the copy skips the setters' whitespace handling and
		/// restriction checks, and no change is notified.
		/// </summary>
		public override object Clone()
		{
			SingleValueResponseType clone = new SingleValueResponseType(this._elementName);
			clone.m_Id = this.m_Id;
			clone.m_NewValue = this.m_NewValue;
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		[AttributeInfoPrimitive("Id", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string Id
		{
			get { return this.m_Id; }
			set
			{
				// The steps run in a fixed order: whitespace handling first, then the restriction
				// check on the handled value, then storing and notifying. If the check throws,
				// m_Id keeps its old value and no change is notified.
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(0, value);
				this.m_Id = value;
				NotifyPropertyChanged("Id");
			}
		}

		[AttributeInfoPrimitive("NewValue", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string NewValue
		{
			get { return this.m_NewValue; }
			set
			{
				// Same steps as Id, with restriction index 1 in place of 0. If the check rejects
				// the value by throwing, m_NewValue is left as it was.
				value = WhitespaceUtils.Preserve(value);
				CheckAttributeRestriction(1, value);
				this.m_NewValue = value;
				NotifyPropertyChanged("NewValue");
			}
		}

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// An item of the events view. A drug event is described like the other value events.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AnyViewItemType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class AnyViewItemType : XmlCommonBase
	{
		/// <summary>
		/// Null, as Init leaves it, stands for an item with no drug event. Both Clone and the
		/// setter test for it before using the object.
		/// </summary>
		protected ValueEventType m_DrugEvent;

		public AnyViewItemType()
		{
			this._elementName = "AnyViewItemType";
			this.Init();
		}

		public AnyViewItemType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_DrugEvent = null;
		}

		public override object Clone()
		{
			AnyViewItemType clone = new AnyViewItemType(this._elementName);
			// A null DrugEvent is not cloned, so the copy keeps the null that Init gave it.
			// Otherwise the copy holds whatever ValueEventType.Clone returns, cast back to
			// ValueEventType.
			if (this.m_DrugEvent != null)
				clone.m_DrugEvent = (ValueEventType)this.m_DrugEvent.Clone();
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		[ElementInfoSeqClsOpt("DrugEvent", "", XmlObjectBase.XmlElementType.Element, typeof(ValueEventType))]
		public ValueEventType DrugEvent
		{
			get { return this.m_DrugEvent; }
			set
			{
				// Null clears the field and names nothing. A non-null value is first given the
				// element name DrugEvent, matching the ElementInfoSeqClsOpt attribute above, and
				// is then stored. The change is notified on both paths, even when null replaces
				// null.
				if (value == null)
				{
					this.m_DrugEvent = null;
				}
				else
				{
					SetElementName(value, "DrugEvent");
					this.m_DrugEvent = value;
				}
				NotifyPropertyChanged("DrugEvent");
			}
		}

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// Instructor-side properties of an event.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "InstructorPropertiesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class InstructorPropertiesType : XmlCommonBase
	{
		public InstructorPropertiesType()
		{
			this._elementName = "InstructorPropertiesType";
			this.Init();
		}

		public InstructorPropertiesType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		/// <summary>
		/// Init sets no fields here because the class has none. Constructing the object therefore
		/// only stores the element name and runs the registration line.
		/// </summary>
		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// With no fields to copy, a clone differs from a freshly built
			// InstructorPropertiesType only when the source was built with another element name.
			// For example, a source built as new InstructorPropertiesType("Instructor") gives a
			// clone whose element name is also Instructor.
			InstructorPropertiesType clone = new InstructorPropertiesType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// The event that unsets a value event.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "UnsetEventType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class UnsetEventType : XmlCommonBase
	{
		public UnsetEventType()
		{
			this._elementName = "UnsetEventType";
			this.Init();
		}

		public UnsetEventType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// As with the other content-free classes, the clone carries over nothing but the
			// source's element name.
			UnsetEventType clone = new UnsetEventType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A parameter of a CTG pattern or phase.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CtgParam", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class CtgParam : XmlCommonBase
	{
		public CtgParam()
		{
			this._elementName = "CtgParam";
			this.Init();
		}

		public CtgParam(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// Cloning a CtgParam built by the parameterless constructor gives the same result as
			// constructing a new one, since both end with the element name CtgParam.
			CtgParam clone = new CtgParam(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// The RFID antennas a mapping is valid for.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ValidAntennasType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class ValidAntennasType : XmlCommonBase
	{
		public ValidAntennasType()
		{
			this._elementName = "ValidAntennasType";
			this.Init();
		}

		public ValidAntennasType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// The clone shares nothing with the source, so later changes to either object's
			// element name do not reach the other.
			ValidAntennasType clone = new ValidAntennasType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A response that runs a trend.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TrendResponseType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class TrendResponseType : XmlCommonBase
	{
		public TrendResponseType()
		{
			this._elementName = "TrendResponseType";
			this.Init();
		}

		public TrendResponseType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// The naming constructor is used here, and not the parameterless one, so that a
			// response stored under another element name keeps that name in its copy.
			TrendResponseType clone = new TrendResponseType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// Responses that set timer variables.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "TimerVariableResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class TimerVariableResponsesType : XmlCommonBase
	{
		public TimerVariableResponsesType()
		{
			this._elementName = "TimerVariableResponsesType";
			this.Init();
		}

		public TimerVariableResponsesType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// Here, too, the copy gets its element name only through the constructor, which also
			// runs Init before the new object is returned.
			TimerVariableResponsesType clone = new TimerVariableResponsesType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// An execution element of a handler.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ExecutionElementType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class ExecutionElementType : XmlCommonBase
	{
		public ExecutionElementType()
		{
			this._elementName = "ExecutionElementType";
			this.Init();
		}

		public ExecutionElementType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// The copy keeps the element name the parent gave the source, so it is written under
			// the same name as the source.
			ExecutionElementType clone = new ExecutionElementType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A condition on one event, parameter or user-defined value.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "SingleValueConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class SingleValueConditionType : XmlCommonBase, ISimpleConditionType
	{
		/// <summary>
		/// This class and EventCountConditionType, DrugAmountConditionType,
		/// DrugInfusionConditionType and ExpressionConditionType are the five classes here that
		/// implement ISimpleConditionType. Any of them can therefore be passed where an
		/// ISimpleConditionType is taken.
		/// </summary>
		public SingleValueConditionType()
		{
			this._elementName = "SingleValueConditionType";
			this.Init();
		}

		public SingleValueConditionType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// The copy has the same concrete type as the source, so it still implements
			// ISimpleConditionType and can take the source's place as a condition.
			SingleValueConditionType clone = new SingleValueConditionType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A condition on how often an event occurred.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "EventCountConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class EventCountConditionType : XmlCommonBase, ISimpleConditionType
	{
		public EventCountConditionType()
		{
			this._elementName = "EventCountConditionType";
			this.Init();
		}

		public EventCountConditionType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// Without fields, the copy keeps only the element name, so an event count condition
			// and its clone are written with the same element name.
			EventCountConditionType clone = new EventCountConditionType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A condition on the amount of a drug given.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "DrugAmountConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class DrugAmountConditionType : XmlCommonBase, ISimpleConditionType
	{
		public DrugAmountConditionType()
		{
			this._elementName = "DrugAmountConditionType";
			this.Init();
		}

		public DrugAmountConditionType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// The clone is built through the naming constructor like the others, which keeps the
			// element name a parent assigned.
			DrugAmountConditionType clone = new DrugAmountConditionType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A condition on a drug infusion.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "DrugInfusionConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class DrugInfusionConditionType : XmlCommonBase, ISimpleConditionType
	{
		public DrugInfusionConditionType()
		{
			this._elementName = "DrugInfusionConditionType";
			this.Init();
		}

		public DrugInfusionConditionType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// No state is copied beyond the element name, because the class holds none.
			DrugInfusionConditionType clone = new DrugInfusionConditionType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override XmlObjectBase GetBase() { return this; }
	}

	/// <summary>
	/// A condition given as an expression.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "ExpressionConditionType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class ExpressionConditionType : XmlCommonBase, ISimpleConditionType
	{
		public ExpressionConditionType()
		{
			this._elementName = "ExpressionConditionType";
			this.Init();
		}

		public ExpressionConditionType(string elementName)
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
		}

		public override object Clone()
		{
			// Like the other four condition classes, Clone returns a new object of the same
			// concrete type, so code that clones through ISimpleConditionType-typed references
			// gets an object of the original class back.
			ExpressionConditionType clone = new ExpressionConditionType(this._elementName);
			return clone;
		}

		protected override string TargetNamespace { get { return "http://www.zalrevel.com/Scenario"; } }

		public override string Namespace { get { return "http://www.zalrevel.com/Scenario"; } }

		/// <summary>
		/// GetBase returns the object itself, as it does in every class here, so the base-class
		/// view and the object are the same instance.
		/// </summary>
		public override XmlObjectBase GetBase() { return this; }
	}
}
