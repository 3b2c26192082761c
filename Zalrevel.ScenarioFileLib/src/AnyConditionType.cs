/*
 * Wraps an XML choice of thirteen condition kinds: timeout, AND, OR, event, count, value,
 * value-set, parameter, user-defined, composite, two drug kinds and expression. Every property
 * setter first calls ClearChoice, which nulls all thirteen slots and records the chosen element
 * name in _validElement, or an empty string when null is assigned. Only then does the setter
 * rename and store the value. Through the setters, therefore, at most one slot is non-null, and
 * ChoiceSelectedElement names it. AND and OR slots can hold further AnyConditionType terms, so
 * conditions nest into trees, and Clone copies such a tree recursively.
 */
using System;
using LiquidTechnologies.Runtime.Net40;
using System.Windows;
using System.Xml.Serialization;
using Zalrevel.ScenarioFile;



namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// Type used for compound condition types
    ///  
    /// </summary>
    [
    XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Choice, XmlObjectBase.XmlElementType.Element, "AnyConditionType", "http://www.zalrevel.com/Scenario", true, false )
    ]
    public class AnyConditionType : XmlCommonBase
    {

        /// <summary>
        /// The thirteen choice slots follow, one per condition kind. Through the setters, at most
        /// one of them is non-null at a time.
        /// </summary>
        protected TimeoutConditionType m_TimeoutCondition;

        protected AndConditionType m_AndCondition;

        protected OrConditionType m_OrCondition;

        /// <summary>
        /// Typed by an interface rather than a concrete class, so any ISimpleConditionType
        /// implementation fits here. The setter and Clone therefore handle this slot differently
        /// from the class-typed slots.
        /// </summary>
        protected ISimpleConditionType m_EventCondition;

        protected EventCountConditionType m_EventCountCondition;

        /// <summary>
        /// EventValueCondition, ParamValueCondition and UserDefinedValueCondition all hold a
        /// SingleValueConditionType. Only the field in use and the tag stored in _validElement tell
        /// them apart.
        /// </summary>
        protected SingleValueConditionType m_EventValueCondition;

        protected ValueSetConditionType m_EventValueSetCondition;

        protected SingleValueConditionType m_ParamValueCondition;

        protected SingleValueConditionType m_UserDefinedValueCondition;

        protected CompositeEventConditionType m_CompositeEventCondition;

        protected DrugAmountConditionType m_DrugAmountCondition;

        protected DrugInfusionConditionType m_DrugInfusionCondition;

        protected ExpressionConditionType m_ExpressionCondition;

        /// <summary>
        /// Tag of the chosen element, or an empty string when no choice is held. Init starts it
        /// empty, and ClearChoice overwrites it on every setter call.
        /// </summary>
        protected string _validElement;

        /// <summary>
        /// Init and ClearChoice null the same thirteen fields. A new choice must be added to both,
        /// and to Clone; otherwise it would survive a switch to another choice.
        /// </summary>
        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            m_TimeoutCondition = null;
            m_AndCondition = null;
            m_OrCondition = null;
            m_EventCondition = null;
            m_EventCountCondition = null;
            m_EventValueCondition = null;
            m_EventValueSetCondition = null;
            m_ParamValueCondition = null;
            m_UserDefinedValueCondition = null;
            m_CompositeEventCondition = null;
            m_DrugAmountCondition = null;
            m_DrugInfusionCondition = null;
            m_ExpressionCondition = null;
            _validElement = "";
        }
        /// <summary>
        /// Every setter calls this before storing its value, so assigning one choice drops
        /// whichever one was held. For example, setting AndCondition while TimeoutCondition is held
        /// nulls TimeoutCondition and records "AndCondition".
        /// </summary>
        protected void ClearChoice(string selectedElement) {
            m_TimeoutCondition = null;
            m_AndCondition = null;
            m_OrCondition = null;
            m_EventCondition = null;
            m_EventCountCondition = null;
            m_EventValueCondition = null;
            m_EventValueSetCondition = null;
            m_ParamValueCondition = null;
            m_UserDefinedValueCondition = null;
            m_CompositeEventCondition = null;
            m_DrugAmountCondition = null;
            m_DrugInfusionCondition = null;
            m_ExpressionCondition = null;
            _validElement = selectedElement;
        }

        public AnyConditionType() {

            _elementName = "AnyConditionType";
            Init();
        }

        /// <summary>
        /// AndConditionType's Init calls this with "LeftTerm" and "RightTerm", so each term
        /// serializes under the tag of the position it fills.
        /// </summary>
        public AnyConditionType(string elementName) {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Builds a deep copy slot by slot. Each non-null choice is cloned and cast to its field
        /// type, and null slots stay null. The selection name is copied last, so r reports the same
        /// choice as this object.
        /// </summary>
        public override object Clone() {
            AnyConditionType r = new AnyConditionType(_elementName);
            r.m_TimeoutCondition = null;
	        if (m_TimeoutCondition != null) {
		        r.m_TimeoutCondition = (TimeoutConditionType)m_TimeoutCondition.Clone();
	        }
	        r.m_AndCondition = null;
	        if (m_AndCondition != null) {
		        r.m_AndCondition = (AndConditionType)m_AndCondition.Clone();
	        }
	        r.m_OrCondition = null;
	        if (m_OrCondition != null) {
		        r.m_OrCondition = (OrConditionType)m_OrCondition.Clone();
	        }
	        r.m_EventCondition = null;
            if (m_EventCondition != null) {
                // The interface slot is cloned through ICloneable. The implementation must also
                // implement ICloneable, or this explicit cast throws InvalidCastException.
                r.m_EventCondition = (ISimpleConditionType)((ICloneable)m_EventCondition).Clone();
            }
	        r.m_EventCountCondition = null;
	        if (m_EventCountCondition != null) {
		        r.m_EventCountCondition = (EventCountConditionType)m_EventCountCondition.Clone();
	        }
	        r.m_EventValueCondition = null;
	        if (m_EventValueCondition != null) {
		        r.m_EventValueCondition = (SingleValueConditionType)m_EventValueCondition.Clone();
	        }
	        r.m_EventValueSetCondition = null;
	        if (m_EventValueSetCondition != null) {
		        r.m_EventValueSetCondition = (ValueSetConditionType)m_EventValueSetCondition.Clone();
	        }
	        r.m_ParamValueCondition = null;
	        if (m_ParamValueCondition != null) {
		        r.m_ParamValueCondition = (SingleValueConditionType)m_ParamValueCondition.Clone();
	        }
	        r.m_UserDefinedValueCondition = null;
	        if (m_UserDefinedValueCondition != null) {
		        r.m_UserDefinedValueCondition = (SingleValueConditionType)m_UserDefinedValueCondition.Clone();
	        }
	        r.m_CompositeEventCondition = null;
	        if (m_CompositeEventCondition != null) {
		        r.m_CompositeEventCondition = (CompositeEventConditionType)m_CompositeEventCondition.Clone();
	        }
	        r.m_DrugAmountCondition = null;
	        if (m_DrugAmountCondition != null) {
		        r.m_DrugAmountCondition = (DrugAmountConditionType)m_DrugAmountCondition.Clone();
	        }
	        r.m_DrugInfusionCondition = null;
	        if (m_DrugInfusionCondition != null) {
		        r.m_DrugInfusionCondition = (DrugInfusionConditionType)m_DrugInfusionCondition.Clone();
	        }
	        r.m_ExpressionCondition = null;
	        if (m_ExpressionCondition != null) {
		        r.m_ExpressionCondition = (ExpressionConditionType)m_ExpressionCondition.Clone();
	        }
	        r._validElement = _validElement;

            return r;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Timeout condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        /// 
        /// </summary>
        [
        ElementInfoChoiceClsOpt("TimeoutCondition", "", XmlElementType.Element, typeof(TimeoutConditionType))
        ]
        public TimeoutConditionType TimeoutCondition { 
            get { 
                return m_TimeoutCondition; 
            }
            set {
                // A null value gives an empty selection name, so assigning null to any choice
                // property clears the whole choice, not just this slot. A non-null value is
                // renamed TimeoutCondition, so an object taken from elsewhere serializes under
                // this tag.
                ClearChoice(((value == null)?"":"TimeoutCondition"));

                if (value == null) { 
                    m_TimeoutCondition = null;
                } else {
                    SetElementName(value, "TimeoutCondition");
                    m_TimeoutCondition = value;
                }

                NotifyPropertyChanged("TimeoutCondition");
            }
        }

        /// <summary>
        /// Combined 'AND' condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("AndCondition", "", XmlElementType.Element, typeof(AndConditionType))
        ]
        public AndConditionType AndCondition { 
            get { 
                return m_AndCondition; 
            }
            set {
                // The AND slot is where nesting starts. The assigned AndConditionType carries its
                // own LeftTerm and RightTerm AnyConditionType objects, each holding one choice in
                // turn.
                ClearChoice(((value == null)?"":"AndCondition"));

                if (value == null) { 
                    m_AndCondition = null;
                } else {
                    SetElementName(value, "AndCondition");
                    m_AndCondition = value;
                }

                NotifyPropertyChanged("AndCondition");
            }
        }

        /// <summary>
        /// Combined 'OR' condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("OrCondition", "", XmlElementType.Element, typeof(OrConditionType))
        ]
        public OrConditionType OrCondition { 
            get { 
                return m_OrCondition; 
            }
            set {
                // Uses the same clear-then-store order as the other setters. The notification
                // fires after both the slot and _validElement are updated, so a handler reading
                // ChoiceSelectedElement already sees "OrCondition".
                ClearChoice(((value == null)?"":"OrCondition"));

                if (value == null) { 
                    m_OrCondition = null;
                } else {
                    SetElementName(value, "OrCondition");
                    m_OrCondition = value;
                }

                NotifyPropertyChanged("OrCondition");
            }
        }

        /// <summary>
        /// Event condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
		[
		ElementInfoChoiceAbsClsOpt("EventCondition", "", XmlElementType.Element, typeof(ClassFactory), "ISimpleConditionTypeCreateObject")
        ]
        public ISimpleConditionType EventCondition { 
            get { 
                return m_EventCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"EventCondition"));

                if (value == null) { 
                    m_EventCondition = null;
                } else {
                    // Unlike the class-typed slots, the value is stored before it is renamed. The
                    // rename goes through GetBase() because SetElementName needs the XmlObjectBase
                    // behind the interface.
                    m_EventCondition = value;
                    SetElementName(value.GetBase(), "EventCondition");
                }
            
                NotifyPropertyChanged("EventCondition");
            }
        }

        /// <summary>
        /// Event count condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("EventCountCondition", "", XmlElementType.Element, typeof(EventCountConditionType))
        ]
        public EventCountConditionType EventCountCondition { 
            get { 
                return m_EventCountCondition; 
            }
            set {
                // With a null value, ClearChoice("") has already nulled this slot, so the null
                // branch only repeats that work and leaves the selection empty.
                ClearChoice(((value == null)?"":"EventCountCondition"));

                if (value == null) { 
                    m_EventCountCondition = null;
                } else {
                    SetElementName(value, "EventCountCondition");
                    m_EventCountCondition = value;
                }

                NotifyPropertyChanged("EventCountCondition");
            }
        }

        /// <summary>
        /// Curr. Event value-condition [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("EventValueCondition", "", XmlElementType.Element, typeof(SingleValueConditionType))
        ]
        public SingleValueConditionType EventValueCondition { 
            get { 
                return m_EventValueCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"EventValueCondition"));

                if (value == null) { 
                    m_EventValueCondition = null;
                } else {
                    // Moving one object between slots relies on this order. For example, assigning
                    // the current ParamValueCondition object here first clears
                    // ParamValueCondition, then tags the object EventValueCondition and records
                    // that name.
                    SetElementName(value, "EventValueCondition");
                    m_EventValueCondition = value;
                }

                NotifyPropertyChanged("EventValueCondition");
            }
        }

        /// <summary>
        /// Condition, true when event value in a set of values [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("EventValueSetCondition", "", XmlElementType.Element, typeof(ValueSetConditionType))
        ]
        public ValueSetConditionType EventValueSetCondition { 
            get { 
                return m_EventValueSetCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"EventValueSetCondition"));

                if (value == null) { 
                    m_EventValueSetCondition = null;
                } else {
                    // A ValueSetConditionType kept here is retagged EventValueSetCondition. Clone
                    // later copies it with ValueSetConditionType's own Clone.
                    SetElementName(value, "EventValueSetCondition");
                    m_EventValueSetCondition = value;
                }

                NotifyPropertyChanged("EventValueSetCondition");
            }
        }

        /// <summary>
        /// [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("ParamValueCondition", "", XmlElementType.Element, typeof(SingleValueConditionType))
        ]
        public SingleValueConditionType ParamValueCondition { 
            get { 
                return m_ParamValueCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"ParamValueCondition"));

                if (value == null) { 
                    m_ParamValueCondition = null;
                } else {
                    // Shares its type with two other slots. After this setter, _validElement is
                    // "ParamValueCondition", which is the only record of which of the three
                    // meanings the value has.
                    SetElementName(value, "ParamValueCondition");
                    m_ParamValueCondition = value;
                }

                NotifyPropertyChanged("ParamValueCondition");
            }
        }

        /// <summary>
        /// Value condition based on a user defined type [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("UserDefinedValueCondition", "", XmlElementType.Element, typeof(SingleValueConditionType))
        ]
        public SingleValueConditionType UserDefinedValueCondition { 
            get { 
                return m_UserDefinedValueCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"UserDefinedValueCondition"));

                if (value == null) { 
                    m_UserDefinedValueCondition = null;
                } else {
                    // Same pattern again. Any earlier event or parameter value condition is
                    // discarded by ClearChoice before this one is stored.
                    SetElementName(value, "UserDefinedValueCondition");
                    m_UserDefinedValueCondition = value;
                }

                NotifyPropertyChanged("UserDefinedValueCondition");
            }
        }

        /// <summary>
        /// Condition which is true when a number of events have been reached in a period of time [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("CompositeEventCondition", "", XmlElementType.Element, typeof(CompositeEventConditionType))
        ]
        public CompositeEventConditionType CompositeEventCondition { 
            get { 
                return m_CompositeEventCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"CompositeEventCondition"));

                if (value == null) { 
                    m_CompositeEventCondition = null;
                } else {
                    // A composite condition replaces any held choice, including an AND or OR
                    // subtree, which is dropped along with its children.
                    SetElementName(value, "CompositeEventCondition");
                    m_CompositeEventCondition = value;
                }

                NotifyPropertyChanged("CompositeEventCondition");
            }
        }

        /// <summary>
        /// How much amount of a drug has been administered [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("DrugAmountCondition", "", XmlElementType.Element, typeof(DrugAmountConditionType))
        ]
        public DrugAmountConditionType DrugAmountCondition { 
            get { 
                return m_DrugAmountCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"DrugAmountCondition"));

                if (value == null) { 
                    m_DrugAmountCondition = null;
                } else {
                    // The drug amount condition is renamed before it is stored. If it came from
                    // another parent, that parent still references it, because the object is not
                    // copied here.
                    SetElementName(value, "DrugAmountCondition");
                    m_DrugAmountCondition = value;
                }

                NotifyPropertyChanged("DrugAmountCondition");
            }
        }

        /// <summary>
        /// Condition, which is true when a drug is infused [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("DrugInfusionCondition", "", XmlElementType.Element, typeof(DrugInfusionConditionType))
        ]
        public DrugInfusionConditionType DrugInfusionCondition { 
            get { 
                return m_DrugInfusionCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"DrugInfusionCondition"));

                if (value == null) { 
                    m_DrugInfusionCondition = null;
                } else {
                    // Follows the same rule as the other slots: a non-null value selects
                    // "DrugInfusionCondition", and a null value leaves no choice at all.
                    SetElementName(value, "DrugInfusionCondition");
                    m_DrugInfusionCondition = value;
                }

                NotifyPropertyChanged("DrugInfusionCondition");
            }
        }

        /// <summary>
        /// Condition based on an expression producing a boolean value [One Of TimeoutCondition,AndCondition,OrCondition,EventCondition,EventCountCondition,EventValueCondition,EventValueSetCondition,ParamValueCondition,UserDefinedValueCondition,CompositeEventCondition,DrugAmountCondition,DrugInfusionCondition,ExpressionCondition]
        ///  
        /// </summary>
        [
        ElementInfoChoiceClsOpt("ExpressionCondition", "", XmlElementType.Element, typeof(ExpressionConditionType))
        ]
        public ExpressionConditionType ExpressionCondition { 
            get { 
                return m_ExpressionCondition; 
            }
            set {
                ClearChoice(((value == null)?"":"ExpressionCondition"));

                if (value == null) { 
                    m_ExpressionCondition = null;
                } else {
                    // The last of the thirteen slots. A new choice property should follow this
                    // shape and also appear in Init, ClearChoice and Clone.
                    SetElementName(value, "ExpressionCondition");
                    m_ExpressionCondition = value;
                }

                NotifyPropertyChanged("ExpressionCondition");
            }
        }

        /// <summary>
        /// Returns the tag of the held choice, for example "DrugAmountCondition" after that setter
        /// received a non-null value. It returns an empty string after Init or after any setter
        /// received null.
        /// </summary>
        public string ChoiceSelectedElement {
            get {
                return _validElement;
            }
        }

        /// <summary>
        /// Returns the same string as TargetNamespace and the XmlObjectInfo attribute, so the three
        /// must change together.
        /// </summary>
        public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Returns this object as its XmlObjectBase. The EventCondition setter relies on the same
        /// member, through the interface, to rename its value.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
}
