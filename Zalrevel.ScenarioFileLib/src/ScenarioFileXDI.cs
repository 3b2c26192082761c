/*
 * Defines two serializable scenario types: one holds the settings of a composite event condition,
 * the other holds a list of sub-event view items, and both are read and written as Scenario XML
 * through the base XML object runtime. CompositeEventConditionType stores most optional attributes
 * as a value field paired with a validity flag. Its value setters store the value and mark it
 * valid, its getters throw while the flag is false, and its IsValid setters reset the value to a
 * default before storing the new flag. Both classes set their defaults in Init from every
 * constructor, deep-copy child objects in Clone, and report edits through NotifyPropertyChanged.
 */
namespace Zalrevel.ScenarioFileLib
{
    using System;
    using System.ComponentModel;
    using System.Xml.Schema;
    using LiquidTechnologies.Runtime.Net40;
    using Zalrevel.ScenarioFile;
    /// <summary>
    /// Condition settings read from and written to the Scenario XML: a transition target, a storage
    /// id, an optional description and response, the id being tested, timing limits, a timer id and
    /// the TrueWhenAll switch. Other code can treat it through ISimpleConditionType.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CompositeEventConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
    public class CompositeEventConditionType : XmlCommonBase, ISimpleConditionType
    {
        /// <summary>
        /// Each m_IsValidX flag below belongs to the value field next to it; while a flag is false,
        /// the public getter for that value throws LtInvalidStateException instead of returning
        /// whatever is stored.
        /// </summary>
        protected Enumerations.TransitionEnum m_Transition;
        protected Boolean m_IsValidTransition;
        protected Boolean m_IsValidNextExecutionElementStorageId;
        protected UInt32 m_NextExecutionElementStorageId;
        protected TranslatableStringType m_Description;
        protected ResponseGroupType m_Response;
        /// <summary>
        /// IdToTest and TrueWhen have no validity flag, so their getters always return the stored
        /// value, starting from the Init defaults.
        /// </summary>
        protected String m_IdToTest;
        protected Enumerations.TrueWhenEnum m_TrueWhen;
        protected Boolean m_IsValidMustBeTrueFor_Seconds;
        protected UInt32 m_MustBeTrueFor_Seconds;
        protected Boolean m_IsValidTimeout_Seconds;
        protected UInt32 m_Timeout_Seconds;
        protected Enumerations.TimeoutEnum m_TypeOfTimeout;
        protected Boolean m_IsValidTypeOfTimeout;
        /// <summary>
        /// TimerId is the only flagged value that starts out invalid after Init, so reading TimerId
        /// throws until it is assigned or IsValidTimerId is set to true.
        /// </summary>
        protected Boolean m_IsValidTimerId;
        protected String m_TimerId;
        protected Boolean m_IsValidTrueWhenAll;
        protected Boolean m_TrueWhenAll;
    
        /// <summary>
        /// Uses the type name as the element name; the constructor that takes a name is used when
        /// the object sits under a parent element with a different tag.
        /// </summary>
        public CompositeEventConditionType() : 
                base()
        {
            _elementName = "CompositeEventConditionType";
            this.Init();
        }
    
        public CompositeEventConditionType(String elementName) : 
                base()
        {
            _elementName = elementName;
            this.Init();
        }
    
        /// <summary>
        /// Sets every field to its default; Clone relies on this running in the constructor before
        /// it overwrites the fields with copies.
        /// </summary>
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            this.m_Transition = Enumerations.TransitionEnum.NONE;
            this.m_IsValidTransition = true;
            // The numeric and boolean defaults here are parsed from the same text defaults that
            // the property attributes carry, so a fresh object and a value reset through an
            // IsValid setter hold the same value.
            this.m_NextExecutionElementStorageId = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
            this.m_IsValidNextExecutionElementStorageId = true;
            this.m_Description = null;
            this.m_Response = null;
            this.m_IdToTest = "";
            this.m_TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
            this.m_MustBeTrueFor_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
            this.m_IsValidMustBeTrueFor_Seconds = true;
            this.m_Timeout_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
            this.m_IsValidTimeout_Seconds = true;
            this.m_TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
            this.m_IsValidTypeOfTimeout = true;
            this.m_TimerId = "";
            this.m_IsValidTimerId = false;
            this.m_TrueWhenAll = Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
            this.m_IsValidTrueWhenAll = true;
        }
    
        /// <summary>
        /// Copies value fields and strings directly, which is enough because strings are immutable,
        /// but clones Description and Response so the copy never shares child objects with the
        /// original.
        /// </summary>
        public override Object Clone()
        {
            CompositeEventConditionType b;
            // Keeps the source's element name, so the copy is written under the same tag as the
            // original.
            b = new CompositeEventConditionType(_elementName);
            b.m_Transition = this.m_Transition;
            b.m_IsValidTransition = this.m_IsValidTransition;
            b.m_NextExecutionElementStorageId = this.m_NextExecutionElementStorageId;
            b.m_IsValidNextExecutionElementStorageId = this.m_IsValidNextExecutionElementStorageId;
            // Init in the new object already set these to null; the explicit null keeps a null
            // source giving a null copy.
            b.m_Description = null;
            if ((this.m_Description != null))
            {
                b.m_Description = ((TranslatableStringType)(this.m_Description.Clone()));
            }
            b.m_Response = null;
            if ((this.m_Response != null))
            {
                b.m_Response = ((ResponseGroupType)(this.m_Response.Clone()));
            }
            b.m_IdToTest = this.m_IdToTest;
            b.m_TrueWhen = this.m_TrueWhen;
            b.m_MustBeTrueFor_Seconds = this.m_MustBeTrueFor_Seconds;
            b.m_IsValidMustBeTrueFor_Seconds = this.m_IsValidMustBeTrueFor_Seconds;
            b.m_Timeout_Seconds = this.m_Timeout_Seconds;
            b.m_IsValidTimeout_Seconds = this.m_IsValidTimeout_Seconds;
            b.m_TypeOfTimeout = this.m_TypeOfTimeout;
            b.m_IsValidTypeOfTimeout = this.m_IsValidTypeOfTimeout;
            b.m_TimerId = this.m_TimerId;
            b.m_IsValidTimerId = this.m_IsValidTimerId;
            b.m_TrueWhenAll = this.m_TrueWhenAll;
            b.m_IsValidTrueWhenAll = this.m_IsValidTrueWhenAll;
            return b;
        }
    
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Optional enum attribute whose default is NONE; its validity flag lives in
        /// IsValidTransition.
        /// </summary>
        [AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
        public Enumerations.TransitionEnum Transition
        {
            get
            {
                if ((m_IsValidTransition == false))
                {
                    throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true");
                }
                return this.m_Transition;
            }
            set
            {
                this.m_Transition = value;
                m_IsValidTransition = true;
                this.NotifyPropertyChanged("Transition");
            }
        }
        /// <summary>
        /// Setting this flag to the value it already has does nothing, so the stored Transition is
        /// kept.
        /// </summary>
        public Boolean IsValidTransition
        {
            get
            {
                return this.m_IsValidTransition;
            }
            set
            {
                if ((value != this.m_IsValidTransition))
                {
                    // Assigning through the property turns the flag true and raises a change
                    // notice; the next line then stores the requested flag. For example, setting
                    // false from true resets Transition to NONE and leaves the getter throwing.
                    this.Transition = Enumerations.TransitionEnum.NONE;
                    m_IsValidTransition = value;
                }
            }
        }
        
        [AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public UInt32 NextExecutionElementStorageId
        {
            get
            {
                if ((m_IsValidNextExecutionElementStorageId == false))
                {
                    throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true");
                }
                return this.m_NextExecutionElementStorageId;
            }
            set
            {
                // The restriction check runs before any field changes, so the flag and the value
                // are updated only after the check has been passed.
                base.CheckAttributeRestriction(1, value);
                m_IsValidNextExecutionElementStorageId = true;
                this.m_NextExecutionElementStorageId = value;
                this.NotifyPropertyChanged("NextExecutionElementStorageId");
            }
        }
        public Boolean IsValidNextExecutionElementStorageId
        {
            get
            {
                return this.m_IsValidNextExecutionElementStorageId;
            }
            set
            {
                // Reset works the same way as for Transition: the value goes back to 0 through the
                // setter, then the requested flag is stored. Setting true from false therefore
                // yields a readable 0.
                if ((value != this.m_IsValidNextExecutionElementStorageId))
                {
                    this.NextExecutionElementStorageId = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
                    m_IsValidNextExecutionElementStorageId = value;
                }
            }
        }
        
        /// <summary>
        /// Optional child element; a null value means there is no Description object.
        /// </summary>
        [ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
        public TranslatableStringType Description
        {
            get
            {
                return this.m_Description;
            }
            set
            {
                if ((value == null))
                {
                    this.m_Description = null;
                }
                else
                {
                    // Tags the assigned object with the element name Description, whatever name it
                    // was constructed with, before storing it.
                    this.SetElementName(value, "Description");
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
                if ((value == null))
                {
                    this.m_Response = null;
                }
                else
                {
                    this.SetElementName(value, "Response");
                    this.m_Response = value;
                }
                this.NotifyPropertyChanged("Response");
            }
        }
        
        /// <summary>
        /// Required string attribute with no validity flag; the setter passes the value through
        /// WhitespaceUtils.Preserve and the restriction check before storing it.
        /// </summary>
        [AttributeInfoPrimitive("IdToTest", "", Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public String IdToTest
        {
            get
            {
                return this.m_IdToTest;
            }
            set
            {
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(2, value);
                this.m_IdToTest = value;
                this.NotifyPropertyChanged("IdToTest");
            }
        }
        
        /// <summary>
        /// Enum attribute with no validity flag and no restriction check, so any TrueWhenEnum value
        /// is stored as given.
        /// </summary>
        [AttributeInfoEnum("TrueWhen", "", typeof(Enumerations), "TrueWhenEnumFromString", "TrueWhenEnumToString", null)]
        public Enumerations.TrueWhenEnum TrueWhen
        {
            get
            {
                return this.m_TrueWhen;
            }
            set
            {
                this.m_TrueWhen = value;
                this.NotifyPropertyChanged("TrueWhen");
            }
        }
        
        /// <summary>
        /// Optional unsigned attribute defaulting to 0; its validity handling matches
        /// NextExecutionElementStorageId.
        /// </summary>
        [AttributeInfoPrimitive("MustBeTrueFor_Seconds", "", "IsValidMustBeTrueFor_Seconds", Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public UInt32 MustBeTrueFor_Seconds
        {
            get
            {
                if ((m_IsValidMustBeTrueFor_Seconds == false))
                {
                    throw new LtInvalidStateException("The Property MustBeTrueFor_Seconds is not valid. Set MustBeTrueFor_SecondsValid = true");
                }
                return this.m_MustBeTrueFor_Seconds;
            }
            set
            {
                base.CheckAttributeRestriction(4, value);
                m_IsValidMustBeTrueFor_Seconds = true;
                this.m_MustBeTrueFor_Seconds = value;
                this.NotifyPropertyChanged("MustBeTrueFor_Seconds");
            }
        }
        /// <summary>
        /// Same reset-then-flag order as the other IsValid setters: the value returns to 0 and the
        /// requested flag is stored last.
        /// </summary>
        public Boolean IsValidMustBeTrueFor_Seconds
        {
            get
            {
                return this.m_IsValidMustBeTrueFor_Seconds;
            }
            set
            {
                if ((value != this.m_IsValidMustBeTrueFor_Seconds))
                {
                    this.MustBeTrueFor_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
                    m_IsValidMustBeTrueFor_Seconds = value;
                }
            }
        }
        
        /// <summary>
        /// Optional unsigned attribute defaulting to 0; its getter throws while
        /// IsValidTimeout_Seconds is false.
        /// </summary>
        [AttributeInfoPrimitive("Timeout_Seconds", "", "IsValidTimeout_Seconds", Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public UInt32 Timeout_Seconds
        {
            get
            {
                if ((m_IsValidTimeout_Seconds == false))
                {
                    throw new LtInvalidStateException("The Property Timeout_Seconds is not valid. Set Timeout_SecondsValid = true");
                }
                return this.m_Timeout_Seconds;
            }
            set
            {
                base.CheckAttributeRestriction(5, value);
                m_IsValidTimeout_Seconds = true;
                this.m_Timeout_Seconds = value;
                this.NotifyPropertyChanged("Timeout_Seconds");
            }
        }
        /// <summary>
        /// Setting false from true stores 0 through the setter, then clears the flag, so
        /// Timeout_Seconds then throws on read.
        /// </summary>
        public Boolean IsValidTimeout_Seconds
        {
            get
            {
                return this.m_IsValidTimeout_Seconds;
            }
            set
            {
                if ((value != this.m_IsValidTimeout_Seconds))
                {
                    this.Timeout_Seconds = Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
                    m_IsValidTimeout_Seconds = value;
                }
            }
        }
        
        /// <summary>
        /// Optional enum attribute defaulting to NONE; like Transition, the setter performs no
        /// restriction check.
        /// </summary>
        [AttributeInfoEnum("TypeOfTimeout", "", "IsValidTypeOfTimeout", typeof(Enumerations), "TimeoutEnumFromString", "TimeoutEnumToString", "NONE")]
        public Enumerations.TimeoutEnum TypeOfTimeout
        {
            get
            {
                if ((m_IsValidTypeOfTimeout == false))
                {
                    throw new LtInvalidStateException("The Property TypeOfTimeout is not valid. Set TypeOfTimeoutValid = true");
                }
                return this.m_TypeOfTimeout;
            }
            set
            {
                this.m_TypeOfTimeout = value;
                m_IsValidTypeOfTimeout = true;
                this.NotifyPropertyChanged("TypeOfTimeout");
            }
        }
        /// <summary>
        /// Resets TypeOfTimeout to NONE through its setter, then stores the requested flag.
        /// </summary>
        public Boolean IsValidTypeOfTimeout
        {
            get
            {
                return this.m_IsValidTypeOfTimeout;
            }
            set
            {
                if ((value != this.m_IsValidTypeOfTimeout))
                {
                    this.TypeOfTimeout = Enumerations.TimeoutEnum.NONE;
                    m_IsValidTypeOfTimeout = value;
                }
            }
        }
        
        /// <summary>
        /// Optional string attribute; it stays unreadable until set, because Init leaves its flag
        /// false.
        /// </summary>
        [AttributeInfoPrimitive("TimerId", "", "IsValidTimerId", Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public String TimerId
        {
            get
            {
                if ((m_IsValidTimerId == false))
                {
                    throw new LtInvalidStateException("The Property TimerId is not valid. Set TimerIdValid = true");
                }
                return this.m_TimerId;
            }
            set
            {
                // Here the restriction check runs on the raw value, before
                // WhitespaceUtils.Preserve is applied.
                base.CheckAttributeRestriction(7, value);
                value = WhitespaceUtils.Preserve(value);
                m_IsValidTimerId = true;
                this.m_TimerId = value;
                this.NotifyPropertyChanged("TimerId");
            }
        }
        public Boolean IsValidTimerId
        {
            get
            {
                return this.m_IsValidTimerId;
            }
            set
            {
                if ((value != this.m_IsValidTimerId))
                {
                    // Setting true from the initial false stores an empty TimerId and makes it
                    // readable; setting false resets it to empty and makes the getter throw again.
                    this.TimerId = "";
                    m_IsValidTimerId = value;
                }
            }
        }
        
        /// <summary>
        /// Optional boolean attribute defaulting to false; its validity handling matches the other
        /// flagged attributes.
        /// </summary>
        [AttributeInfoPrimitive("TrueWhenAll", "", "IsValidTrueWhenAll", Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public Boolean TrueWhenAll
        {
            get
            {
                if ((m_IsValidTrueWhenAll == false))
                {
                    throw new LtInvalidStateException("The Property TrueWhenAll is not valid. Set TrueWhenAllValid = true");
                }
                return this.m_TrueWhenAll;
            }
            set
            {
                base.CheckAttributeRestriction(8, value);
                m_IsValidTrueWhenAll = true;
                this.m_TrueWhenAll = value;
                this.NotifyPropertyChanged("TrueWhenAll");
            }
        }
        /// <summary>
        /// Resets TrueWhenAll to false through its setter, then stores the requested flag.
        /// </summary>
        public Boolean IsValidTrueWhenAll
        {
            get
            {
                return this.m_IsValidTrueWhenAll;
            }
            set
            {
                if ((value != this.m_IsValidTrueWhenAll))
                {
                    this.TrueWhenAll = Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve);
                    m_IsValidTrueWhenAll = value;
                }
            }
        }
        
        /// <summary>
        /// Returns the same namespace as TargetNamespace.
        /// </summary>
        public override String Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Returns the object itself as the runtime base object.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
    }
    
    /// <summary>
    /// Container whose only content is a sequence of ViewItem elements, each one an
    /// AnyViewItemType.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CompositeSubEventsType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class CompositeSubEventsType : XmlCommonBase
    {
        /// <summary>
        /// Created in Init and exposed only through a getter, so callers change its contents but
        /// never replace the collection itself.
        /// </summary>
        protected XmlObjectCollection<AnyViewItemType> m_ViewItemCol;
    
        public CompositeSubEventsType() : 
                base()
        {
            _elementName = "CompositeSubEventsType";
            this.Init();
        }
    
        public CompositeSubEventsType(String elementName) : 
                base()
        {
            _elementName = elementName;
            this.Init();
        }
    
        protected override void Init()
        {
            Registration.iRegistrationIndicator = 0;
            // The collection is tied to the ViewItem element name, which is the tag under which
            // each item is read and written.
            this.m_ViewItemCol = new XmlObjectCollection<AnyViewItemType>("ViewItem", "", 0, -1, false);
        }
    
        /// <summary>
        /// Builds a new collection holding a clone of each item, in the same order, so changes to
        /// the copy's items never reach the original.
        /// </summary>
        public override Object Clone()
        {
            CompositeSubEventsType b;
            b = new CompositeSubEventsType(_elementName);
            foreach (AnyViewItemType v in m_ViewItemCol)
            {
                b.m_ViewItemCol.Add(((AnyViewItemType)(v.Clone())));
            }
            return b;
        }
    
        protected override string TargetNamespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Read-only access to the live collection; adding or removing items here changes what this
        /// object holds.
        /// </summary>
        [ElementInfoSeqClsCol("ViewItem", "", XmlObjectBase.XmlElementType.Element)]
        public XmlObjectCollection<AnyViewItemType> ViewItemCol
        {
            get
            {
                return this.m_ViewItemCol;
            }
        }
        
        public override String Namespace
        {
            get
            {
                return "http://www.zalrevel.com/Scenario";
            }
        }
        
        /// <summary>
        /// Returns the object itself as the runtime base object.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
    }
}
