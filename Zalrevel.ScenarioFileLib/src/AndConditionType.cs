/*
 * Represents an AND of two sub-conditions, LeftTerm and RightTerm, each held as an
 * AnyConditionType. It also carries an optional transition attribute, a next-element id, a
 * description and a response group. Each optional attribute pairs a value field with an IsValid
 * flag: the getter throws while the flag is false, the setter forces the flag true, and the
 * IsValid setter resets the value to its default whenever the flag changes. Child elements are
 * renamed to the property's tag when assigned, and each setter raises a change notification. Clone
 * produces a deep copy of the whole nested condition tree.
 */
using LiquidTechnologies.Runtime.Net40;
using System.ComponentModel;
using System.Windows;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Zalrevel.ScenarioFile;



namespace Zalrevel.ScenarioFileLib
{
    /// <summary>
    /// And condition with LeftTerm and RightTerm
    ///  
    /// </summary>
    [
    XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "AndConditionType", "http://www.zalrevel.com/Scenario", true, true )
    ]
    public class AndConditionType : XmlCommonBase, IConditionType
    {

        /// <summary>
        /// Transition and NextExecutionElementStorageId are optional attributes, each paired with a
        /// validity flag. Init sets both flags true, so a new condition reports NONE and 0 instead
        /// of throwing.
        /// </summary>
        protected Enumerations.TransitionEnum m_Transition;
        protected bool m_IsValidTransition;
        protected bool m_IsValidNextExecutionElementStorageId;
        protected uint m_NextExecutionElementStorageId;	// default=0
        protected TranslatableStringType m_Description;

        protected ResponseGroupType m_Response;

        protected AnyConditionType m_LeftTerm;
        protected AnyConditionType m_RightTerm;

        protected override void Init() {
            Registration.iRegistrationIndicator = 0;
            m_Transition = Enumerations.TransitionEnum.NONE;
            m_IsValidTransition = true;
            // Parsed from the same "0" text that the attribute declares as its default, with
            // whitespace collapsed, giving 0.
            m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidNextExecutionElementStorageId = true;
            m_Description = null;
            m_Response = null;
            // Both mandatory terms start as empty AnyConditionType objects already named LeftTerm
            // and RightTerm. AnyConditionType's Init creates no children, so constructing an AND
            // does not recurse.
            m_LeftTerm = new AnyConditionType("LeftTerm");
            m_RightTerm = new AnyConditionType("RightTerm");
        }

        public AndConditionType() {

            _elementName = "AndConditionType";
            Init();
        }

        public AndConditionType(string elementName) {
            _elementName = elementName;
            Init();
        }

        /// <summary>
        /// Builds a deep copy. The enum, uint and flag fields copy by value, while each non-null
        /// child is cloned and cast back to its type. As a result, the condition trees under
        /// LeftTerm and RightTerm are duplicated rather than shared.
        /// </summary>
        public override object Clone() {
            AndConditionType r = new AndConditionType(_elementName);
	        r.m_Transition =  m_Transition;
	        r.m_IsValidTransition = m_IsValidTransition;
	        r.m_NextExecutionElementStorageId =  m_NextExecutionElementStorageId;
            r.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
	        r.m_Description = null;
	        if (m_Description != null) {
		        r.m_Description = (TranslatableStringType)m_Description.Clone();
	        }
	        r.m_Response = null;
	        if (m_Response != null) {
		        r.m_Response = (ResponseGroupType)m_Response.Clone();
	        }
	        r.m_LeftTerm = null;
	        if (m_LeftTerm != null) {
		        r.m_LeftTerm = (AnyConditionType)m_LeftTerm.Clone();
	        }
	        r.m_RightTerm = null;
	        if (m_RightTerm != null) {
		        r.m_RightTerm = (AnyConditionType)m_RightTerm.Clone();
	        }

            return r;
        }

        protected override string TargetNamespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        /// <summary>
        /// Transition type [Optional]
        ///  
        /// </summary>
        [
        AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")
        ]
        public Enumerations.TransitionEnum Transition {
            get {
                if (!m_IsValidTransition)
                    throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
                return m_Transition;
            }
            set {
                m_Transition = value;
                m_IsValidTransition = true;
                NotifyPropertyChanged("Transition");
            }
        }
        public bool IsValidTransition {
            get {
                return m_IsValidTransition;
            }
            set {

                // Acts only on a real change. The Transition setter resets the value to NONE but
                // also forces the flag true, so the flag must be assigned afterwards. For example,
                // setting false stores NONE, then clears the flag, and the getter then throws.
                if (value != m_IsValidTransition) {
                    Transition = Enumerations.TransitionEnum.NONE;
                    m_IsValidTransition = value;
                }
            }
        }
        /// <summary>
        /// Use when Transition is specified. [Optional]
        /// </summary>
        [
        AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")
        ]
        public uint NextExecutionElementStorageId {
            get {
                if (!m_IsValidNextExecutionElementStorageId)
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");

                return m_NextExecutionElementStorageId;
            }
            set {
                // The restriction check runs before anything is stored, so if it throws, the old
                // value and flag remain unchanged.
                CheckAttributeRestriction(1, value);

                m_IsValidNextExecutionElementStorageId = true;
                m_NextExecutionElementStorageId = value;
                NotifyPropertyChanged("NextExecutionElementStorageId");
            }

        }

        public bool IsValidNextExecutionElementStorageId {
            get {
                return m_IsValidNextExecutionElementStorageId;
            }
            set {

                // Follows the same pattern as IsValidTransition. The value returns to 0 through
                // the property setter, which sets the flag true and notifies, and only then does
                // the flag take the requested value.
                if (value != m_IsValidNextExecutionElementStorageId) {
                    NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidNextExecutionElementStorageId = value;
                }
            }
        }


        /// <summary>
        /// Debugger help text [Optional]
        /// 
        /// </summary>
        [
        ElementInfoSeqClsOpt("Description", "", XmlElementType.Element, typeof(TranslatableStringType))
        ]
        public TranslatableStringType Description { 
            get { 
                return m_Description; 
            }
            // A null value clears the optional element. Any other value is renamed to Description,
            // so it serializes under this tag whatever name it carried before.
            set {
                if (value == null) {
                    m_Description = null;
                } else {
                    SetElementName(value, "Description");
                    m_Description = value;
                }
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// Defines user response actions [Optional]
        ///  
        /// </summary>
        [
        ElementInfoSeqClsOpt("Response", "", XmlElementType.Element, typeof(ResponseGroupType))
        ]
        public ResponseGroupType Response { 
            get { 
                return m_Response; 
            }
            set {
                if (value == null) {
                    m_Response = null;
                } else {
                    SetElementName(value, "Response");
                    m_Response = value;
                }
                NotifyPropertyChanged("Response");
            }
        }

        /// <summary>
        /// Left term [Mandatory]
        ///  
        /// </summary>
        [
        ElementInfoSeqClsMnd("LeftTerm", "", XmlElementType.Element, typeof(AnyConditionType), false)
        ]
        public AnyConditionType LeftTerm { 
            get { 
                return m_LeftTerm; 
            }
            set {
                // SetElementName runs only for a non-null value. The term is renamed to LeftTerm
                // so that an AnyConditionType built under another name serializes under the
                // mandatory tag.
                Throw_IfPropertyIsNull(value, "LeftTerm");
                if (value != null) SetElementName(value, "LeftTerm");
                m_LeftTerm = value;

                NotifyPropertyChanged("LeftTerm");
            }
        }

        /// <summary>
        /// Right term [Mandatory]
        ///  
        /// </summary>
        [
        ElementInfoSeqClsMnd("RightTerm", "", XmlElementType.Element, typeof(AnyConditionType), false)
        ]
        public AnyConditionType RightTerm { 
            get { 
                return m_RightTerm; 
            }
            set {
                // Mirrors LeftTerm: the new term is renamed RightTerm before it is stored and
                // before the change is announced.
                Throw_IfPropertyIsNull(value, "RightTerm");
                if (value != null) SetElementName(value, "RightTerm");
                m_RightTerm = value;

                NotifyPropertyChanged("RightTerm");
            }
        }

                /// <summary>
                /// Namespace, TargetNamespace and the XmlObjectInfo attribute all carry the same
                /// namespace string, so a namespace change has to touch all three.
                /// </summary>
                public override string Namespace {
            get {
                return "http://www.zalrevel.com/Scenario";
            }
        }

        /// <summary>
        /// Gives code that holds this object as IConditionType access to its XmlObjectBase, the
        /// same way AnyConditionType calls GetBase when renaming an interface-typed child.
        /// </summary>
        public override XmlObjectBase GetBase() {
            return this;
        }
    }
}
