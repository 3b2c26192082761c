/*
 * Maps scenario XML onto five classes: media responses, a list of them, a list of names, a medical
 * event library and an OR condition. Each class derives from XmlCommonBase, and its XmlObjectInfo,
 * AttributeInfo and ElementInfo attributes describe how properties map to XML attributes and child
 * elements. Every constructor first stores the element name and then calls Init, which writes the
 * defaults and sets the static Registration.iRegistrationIndicator to 0. Optional attributes pair
 * a value field with an IsValid flag that getters check. Child objects are renamed through
 * SetElementName when assigned, and Clone builds a deep copy that keeps the same element name.
 */
using System;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ScenarioFileLib
{
    #region Class: MediaResponseType <MediaResponse>
    /// <summary>
    /// One media response: a file to show with its type, size, delay and close timings, and a
    /// mandatory translatable DisplayName child. It also implements IResponseType, so it can be
    /// handled wherever that interface is expected.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "MediaResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
    public class MediaResponseType : Zalrevel.ScenarioFile.XmlCommonBase , IResponseType
    {
        #region Fields
        /// <summary>
        /// Each m_IsValid flag belongs to the value field next to it. While a flag is false, the
        /// matching public getter throws LtInvalidStateException instead of returning the stored
        /// value.
        /// </summary>
        protected bool 					m_IsValidDelay_Seconds;
        protected uint					m_Delay_Seconds;
        protected string 				m_FileName;
        protected Enumerations.MediaTypeEnum 			m_MediaType;
        protected bool 					m_ForceDisplay;
        protected bool 					m_IsValidWaitForOngoing;
        protected bool					m_WaitForOngoing;
        protected Enumerations.MediaSizeEnum 			m_MediaSize;
        protected bool 					m_IsValidMediaSize;
        protected bool 					m_IsValidAutoCloseAfter_Seconds;
        protected int					m_AutoCloseAfter_Seconds;
        protected bool 					m_IsValidManualCloseAfter_Seconds;
        protected int					m_ManualCloseAfter_Seconds;
        protected TranslatableStringType		m_DisplayName;
		#endregion		
        
        #region Constructors
        /// <summary>
        /// Uses the type name as the element name; the string overload below lets a parent give the
        /// object the name of the element it fills.
        /// </summary>
        public MediaResponseType()
        {
            _elementName = "MediaResponseType";
            Init();
        }
        public MediaResponseType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Called from both constructors, so every new instance starts from these values: delay and
        /// both close timings 0, FileName empty, MediaType LAB, ForceDisplay and WaitForOngoing
        /// false, MediaSize NORMAL, and all optional attributes valid.
        /// </summary>
        protected override void Init()
        {
            // This is a static field, so every Init in this file writes the same shared value each
            // time any of these objects is constructed.
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // The default is parsed from its string form with the Collapse whitespace rule, the
            // same text form the attribute metadata carries, so "0" becomes 0.
            m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidDelay_Seconds = true;
            m_FileName = "";
            m_MediaType = Enumerations.MediaTypeEnum.LAB;
            m_ForceDisplay = false;
            m_WaitForOngoing = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidWaitForOngoing = true;
            m_MediaSize = Enumerations.MediaSizeEnum.NORMAL;
            m_IsValidMediaSize = true;
            m_AutoCloseAfter_Seconds = Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidAutoCloseAfter_Seconds = true;
            m_ManualCloseAfter_Seconds = Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidManualCloseAfter_Seconds = true;
            // DisplayName is a mandatory element, so a real child object is created here and named
            // "DisplayName" rather than left null.
            m_DisplayName = new TranslatableStringType("DisplayName");
        }
        
        /// <summary>
        /// Copies each value and validity flag as it is, and deep-copies DisplayName, so editing
        /// the copy never changes the original's child.
        /// </summary>
        public override object Clone()
        {
            // The constructor runs Init, which builds a fresh DisplayName and writes the static
            // indicator; both fields are overwritten below.
            MediaResponseType temp = new MediaResponseType(_elementName);
            temp.m_Delay_Seconds = m_Delay_Seconds;
            temp.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
            temp.m_FileName = m_FileName;
            temp.m_MediaType = m_MediaType;
            temp.m_ForceDisplay = m_ForceDisplay;
            temp.m_WaitForOngoing = m_WaitForOngoing;
            temp.m_IsValidWaitForOngoing = m_IsValidWaitForOngoing;
            temp.m_MediaSize = m_MediaSize;
            temp.m_IsValidMediaSize = m_IsValidMediaSize;
            temp.m_AutoCloseAfter_Seconds = m_AutoCloseAfter_Seconds;
            temp.m_IsValidAutoCloseAfter_Seconds = m_IsValidAutoCloseAfter_Seconds;
            temp.m_ManualCloseAfter_Seconds = m_ManualCloseAfter_Seconds;
            temp.m_IsValidManualCloseAfter_Seconds = m_IsValidManualCloseAfter_Seconds;
            // Reset first so that a null DisplayName in the source stays null in the copy instead
            // of keeping the one Init created.
            temp.m_DisplayName = null;
            if (m_DisplayName != null) temp.m_DisplayName = (TranslatableStringType)m_DisplayName.Clone();
            return temp;
        }
        #endregion

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        /// <summary>
        /// Optional unsigned attribute that defaults to 0. Setting any value marks it valid again,
        /// even after IsValidDelay_Seconds was set to false.
        /// </summary>
        [AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint Delay_Seconds
        {
            get { 
                if (!m_IsValidDelay_Seconds) throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true"); 
                return m_Delay_Seconds; 
            }
            set 
            { 
                // The restriction indices follow the order of the attributes: 0, 1, 3, 4, 6 and 7
                // here. Positions 2 and 5 fall on MediaType and MediaSize, whose enum setters make
                // no check.
                base.CheckAttributeRestriction(0, value);
                m_IsValidDelay_Seconds = true;
                m_Delay_Seconds = value; 
                base.NotifyPropertyChanged("Delay_Seconds");
            }
        }
        /// <summary>
        /// Switching the flag in either direction first writes the default through the property
        /// setter, which raises a change notification, and then stores the new flag. For example,
        /// with Delay_Seconds = 5, setting false leaves 0 stored and makes the getter throw;
        /// setting true again returns 0, not 5.
        /// </summary>
        public bool IsValidDelay_Seconds
        {
            get { return m_IsValidDelay_Seconds; }
            set 
            {
                if (value!=m_IsValidDelay_Seconds)
                {
                    // The setter also sets the flag to true, so the assignment on the next line
                    // must come after it to leave the requested state.
                    Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidDelay_Seconds = value;
                }
            }
        }
        /// <summary>
        /// FileName has no validity flag: it is always readable and starts as an empty string.
        /// </summary>
        [AttributeInfoPrimitive("FileName", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string FileName
        {
            get { return m_FileName; }
            set 
            { 
                // The value is passed through the Preserve whitespace rule before the restriction
                // check, so the check and the stored field see the same text.
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(1, value);
                m_FileName = value; 
                base.NotifyPropertyChanged("FileName");
            }
        }
        /// <summary>
        /// MediaType has no validity flag and no restriction check. Any enum value is stored and a
        /// change is announced.
        /// </summary>
        [AttributeInfoEnum("MediaType", "", typeof(Enumerations), "MediaTypeEnumFromString", "MediaTypeEnumToString", null)]
        public Enumerations.MediaTypeEnum MediaType
        {
            get { return m_MediaType; }
            set 
            { 
                m_MediaType = value; 
                base.NotifyPropertyChanged("MediaType");
            }
        }
        /// <summary>
        /// This plain boolean attribute has no default in its metadata and no validity flag, unlike
        /// WaitForOngoing below.
        /// </summary>
        [AttributeInfoPrimitive("ForceDisplay", "", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool ForceDisplay
        {
            get { return m_ForceDisplay; }
            set 
            { 
                base.CheckAttributeRestriction(3, value);
                m_ForceDisplay = value; 
                base.NotifyPropertyChanged("ForceDisplay");
            }
        }
        /// <summary>
        /// Optional boolean attribute that defaults to false; it follows the same flag rules as
        /// Delay_Seconds.
        /// </summary>
        [AttributeInfoPrimitive("WaitForOngoing", "", "IsValidWaitForOngoing", Conversions.ConversionType.Boolean, null, WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public bool WaitForOngoing
        {
            get { 
                if (!m_IsValidWaitForOngoing) throw new LtInvalidStateException("The Property WaitForOngoing is not valid. Set WaitForOngoingValid = true"); 
                return m_WaitForOngoing; 
            }
            set 
            { 
                base.CheckAttributeRestriction(4, value);
                m_IsValidWaitForOngoing = true;
                m_WaitForOngoing = value; 
                base.NotifyPropertyChanged("WaitForOngoing");
            }
        }
        public bool IsValidWaitForOngoing
        {
            get { return m_IsValidWaitForOngoing; }
            set 
            {
                if (value!=m_IsValidWaitForOngoing)
                {
                    // The default is written through the setter, which sets the flag to true; the
                    // next line then applies the requested flag.
                    WaitForOngoing = Conversions.booleanFromString("false", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidWaitForOngoing = value;
                }
            }
        }
        /// <summary>
        /// Optional enum attribute with default NORMAL. Unlike the numeric attributes, its setter
        /// does no restriction check.
        /// </summary>
        [AttributeInfoEnum("MediaSize", "", "IsValidMediaSize", typeof(Enumerations), "MediaSizeEnumFromString", "MediaSizeEnumToString", "NORMAL")]
        public Enumerations.MediaSizeEnum MediaSize
        {
            get {
                if (!m_IsValidMediaSize) throw new LtInvalidStateException("The Property MediaSize is not valid. Set MediaSizeValid = true");
                return m_MediaSize; 
            }
            set 
            { 
                m_MediaSize = value;
                m_IsValidMediaSize = true;
                base.NotifyPropertyChanged("MediaSize");
            }
        }
        public bool IsValidMediaSize
        {
            get { return m_IsValidMediaSize; }
            set 
            {
                if (value!=m_IsValidMediaSize)
                {
                    // Writing NORMAL marks the attribute valid and raises a notification before
                    // the requested flag is stored.
                    MediaSize = Enumerations.MediaSizeEnum.NORMAL;
                    m_IsValidMediaSize = value;
                }
            }
        }
        /// <summary>
        /// Optional signed attribute, restriction index 6, default 0. Reading it throws while
        /// IsValidAutoCloseAfter_Seconds is false.
        /// </summary>
        [AttributeInfoPrimitive("AutoCloseAfter_Seconds", "", "IsValidAutoCloseAfter_Seconds", Conversions.ConversionType.Int, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public int AutoCloseAfter_Seconds
        {
            get { 
                if (!m_IsValidAutoCloseAfter_Seconds) throw new LtInvalidStateException("The Property AutoCloseAfter_Seconds is not valid. Set AutoCloseAfter_SecondsValid = true"); 
                return m_AutoCloseAfter_Seconds; 
            }
            set 
            { 
                base.CheckAttributeRestriction(6, value);
                m_IsValidAutoCloseAfter_Seconds = true;
                m_AutoCloseAfter_Seconds = value; 
                base.NotifyPropertyChanged("AutoCloseAfter_Seconds");
            }
        }
        /// <summary>
        /// Toggling the flag in either direction discards any earlier value: AutoCloseAfter_Seconds
        /// is reset to 0 first.
        /// </summary>
        public bool IsValidAutoCloseAfter_Seconds
        {
            get { return m_IsValidAutoCloseAfter_Seconds; }
            set 
            {
                if (value!=m_IsValidAutoCloseAfter_Seconds)
                {
                    AutoCloseAfter_Seconds = Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidAutoCloseAfter_Seconds = value;
                }
            }
        }
        /// <summary>
        /// Optional signed attribute, restriction index 7, default 0. It keeps the same flag rules
        /// as AutoCloseAfter_Seconds.
        /// </summary>
        [AttributeInfoPrimitive("ManualCloseAfter_Seconds", "", "IsValidManualCloseAfter_Seconds", Conversions.ConversionType.Int, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public int ManualCloseAfter_Seconds
        {
            get { 
                if (!m_IsValidManualCloseAfter_Seconds) throw new LtInvalidStateException("The Property ManualCloseAfter_Seconds is not valid. Set ManualCloseAfter_SecondsValid = true"); 
                return m_ManualCloseAfter_Seconds; 
            }
            set 
            { 
                base.CheckAttributeRestriction(7, value);
                m_IsValidManualCloseAfter_Seconds = true;
                m_ManualCloseAfter_Seconds = value; 
                base.NotifyPropertyChanged("ManualCloseAfter_Seconds");
            }
        }
        /// <summary>
        /// A change of flag resets ManualCloseAfter_Seconds to 0 before the new flag is stored.
        /// </summary>
        public bool IsValidManualCloseAfter_Seconds
        {
            get { return m_IsValidManualCloseAfter_Seconds; }
            set 
            {
                if (value!=m_IsValidManualCloseAfter_Seconds)
                {
                    ManualCloseAfter_Seconds = Conversions.i4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidManualCloseAfter_Seconds = value;
                }
            }
        }
        /// <summary>
        /// Mandatory child element. Throw_IfPropertyIsNull rejects null, and a value that passes is
        /// renamed "DisplayName" so it is written under that element whatever name it had before.
        /// </summary>
        [ElementInfoSeqClsMnd("DisplayName", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType), false)]
        public TranslatableStringType DisplayName
        {
            get { return m_DisplayName; }
            set 
            {
                base.Throw_IfPropertyIsNull(value, "DisplayName");
                if (value != null) base.SetElementName(value, "DisplayName");
                m_DisplayName = value;
                base.NotifyPropertyChanged("DisplayName");
            }
        }
        public override string Namespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        #endregion
        
        #region Functions
        /// <summary>
        /// Returns the object itself as its XmlObjectBase view.
        /// </summary>
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion
    }
    #endregion

    #region Class: MediaResponsesType <MediaResponses>
    /// <summary>
    /// Wraps the MediaResponse elements in one collection, which is the only content of the
    /// element.
    /// </summary>
    [XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "MediaResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
    public class MediaResponsesType : Zalrevel.ScenarioFile.XmlCommonBase 
    {
        #region Fields
        /// <summary>
        /// This field is created in Init and never replaced, because the property exposes it
        /// read-only. Callers add and remove items instead of assigning a new collection.
        /// </summary>
        protected Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType> m_MediaResponseCol; 
        #endregion		
        
        #region Constructors
        public MediaResponsesType()
        {
            _elementName = "MediaResponsesType";
            Init();
        }
        public MediaResponsesType(string elementName)
        {
            _elementName = elementName;
            Init();
        }
        #endregion
        
        #region Methods
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // The collection is built with the element name "MediaResponse" and the bound
            // arguments 1 and -1, so each item is serialized under that name.
            m_MediaResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType>("MediaResponse", "",  1,  -1, false);
        }
        
        /// <summary>
        /// Copies the collection by cloning each MediaResponseType in order into the collection
        /// that the new instance's Init created.
        /// </summary>
        public override object Clone()
        {
            MediaResponsesType temp = new MediaResponsesType(_elementName);
            // The cast to XmlTemplatedCollectionBase is used to enumerate the items. Each item is
            // cloned, so the copy shares no MediaResponseType objects with the source.
            foreach(MediaResponseType m_MediaResponseCol_Item in (XmlTemplatedCollectionBase<MediaResponseType>)m_MediaResponseCol ) temp.m_MediaResponseCol.Add((MediaResponseType)m_MediaResponseCol_Item.Clone());
            return temp;
        }
        #endregion

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        /// <summary>
        /// There is no setter, so code that holds this reference keeps working with the live
        /// collection for the life of the object.
        /// </summary>
        [ElementInfoSeqClsCol("MediaResponse", "", XmlObjectBase.XmlElementType.Element)]
        public Zalrevel.ScenarioFile.XmlObjectCollection<MediaResponseType> MediaResponseCol
        {
            get { return m_MediaResponseCol; }
        }
        public override string Namespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        #endregion
        
        #region Functions
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion
    }
	#endregion
	
	#region Class: NameListType <NameList>
	/// <summary>
	/// A sequence of string Name elements, stored as a simple-type collection and not as child
	/// objects.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "NameListType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]    public class NameListType : Zalrevel.ScenarioFile.XmlCommonBase 
	{
        #region Fields
        protected Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String>	m_NameCol;
		#endregion		
		
		#region Constructors
		public NameListType()
		{
		    _elementName = "NameListType";
    		Init();
		}
		public NameListType(string elementName)
		{
		    _elementName = elementName;
    		Init();
		}
		#endregion
		
		#region Methods
		protected override  void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			// Names are kept with the Preserve whitespace rule and take a String conversion; the
			// bound arguments are 0 and -1.
			m_NameCol = new Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String>("Name", "http://www.zalrevel.com/Scenario",Conversions.ConversionType.String, 0, -1, null, WhitespaceUtils.WhitespaceRule.Preserve, new PrimitiveRestrictions("", "-1", "-1", "", "", "", "", "-1", "-1", "-1"));  
		} 
		
		/// <summary>
		/// Strings are immutable, so adding the same references to the new collection gives an
		/// independent copy of the list.
		/// </summary>
		public override object Clone()
		{
			NameListType temp = new NameListType(_elementName);
			foreach(System.String m_NameCol_Item in (XmlTemplatedCollectionBase<System.String>)m_NameCol ) temp.m_NameCol.Add(m_NameCol_Item);
			return temp;
		}
		#endregion

		#region Properties
		protected override string TargetNamespace 
		{
			get {return "http://www.zalrevel.com/Scenario";}
		}
		[ElementInfoSeqPrimCol("Name", "http://www.zalrevel.com/Scenario")]
		public Zalrevel.ScenarioFile.XmlSimpleTypeCollection<System.String> NameCol
		{
			get {return m_NameCol;}
		}
		public override string Namespace
		{
			get {return "http://www.zalrevel.com/Scenario";}
		}
        #endregion

        #region Functions
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion
	}
	#endregion
	
	#region Class: MedicalEventLibrary <MedicalEventLibrary>
	/// <summary>
	/// Library root element with a SchemaVersion attribute that defaults to 1, a LibraryVersion
	/// string, and an optional ViewItems child.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "MedicalEventLibrary", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]    public class MedicalEventLibrary : Zalrevel.ScenarioFile.XmlCommonBase 
	{
        #region Fields
        protected bool 					m_IsValidSchemaVersion;
        protected uint					m_SchemaVersion;
        protected string 				m_LibraryVersion;
        protected ViewItemsType			m_ViewItems;
        #endregion		
        
        #region Constructors
        public MedicalEventLibrary()
        {
		    _elementName = "MedicalEventLibrary";
    		Init();
        }
        public MedicalEventLibrary(string elementName)
        {
		    _elementName = elementName;
    		Init();
        }
        #endregion
        
        #region Methods
        protected override void Init()
        {
            Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
            // This default is 1 rather than 0; IsValidSchemaVersion resets to it as well.
            m_SchemaVersion = Conversions.ui4FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
            m_IsValidSchemaVersion = true;
            m_LibraryVersion = "";
            // ViewItems is optional, so it starts absent; compare DisplayName above, a mandatory
            // element that Init creates.
            m_ViewItems = null;
        }
        
        /// <summary>
        /// Copies both attributes and deep-copies ViewItems only when it is present, so a missing
        /// child stays missing in the copy.
        /// </summary>
        public override object Clone()
        {
            MedicalEventLibrary temp = new MedicalEventLibrary(_elementName);
            temp.m_SchemaVersion = m_SchemaVersion;
            temp.m_IsValidSchemaVersion = m_IsValidSchemaVersion;
            temp.m_LibraryVersion = m_LibraryVersion;
            temp.m_ViewItems = null;
			if (m_ViewItems != null) temp.m_ViewItems = (ViewItemsType)m_ViewItems.Clone();
            return temp;
        }
        #endregion

        #region Properties
        protected override string TargetNamespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        /// <summary>
        /// Optional unsigned attribute, restriction index 0. Setting it re-validates the attribute;
        /// reading while invalid throws.
        /// </summary>
        [AttributeInfoPrimitive("SchemaVersion", "", "IsValidSchemaVersion", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "1", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public uint SchemaVersion
        {
            get { 
                if (!m_IsValidSchemaVersion) throw new LtInvalidStateException("The Property SchemaVersion is not valid. Set SchemaVersionValid = true"); 
                return m_SchemaVersion; 
            }
            set 
            { 
                base.CheckAttributeRestriction(0, value);
                m_IsValidSchemaVersion = true;
                m_SchemaVersion = value; 
                base.NotifyPropertyChanged("SchemaVersion");
            }
        }
        /// <summary>
        /// Changing the flag writes 1 through the setter, raising a notification, and then stores
        /// the requested flag, so an earlier version number is lost.
        /// </summary>
        public bool IsValidSchemaVersion
        {
            get { return m_IsValidSchemaVersion; }
            set 
            {
                if (value!=m_IsValidSchemaVersion)
                {
                    SchemaVersion = Conversions.ui4FromString("1", WhitespaceUtils.WhitespaceRule.Collapse);
                    m_IsValidSchemaVersion = value;
                }
            }
        }
        /// <summary>
        /// LibraryVersion is always readable. Values pass through the Preserve whitespace rule and
        /// restriction index 1 before being stored.
        /// </summary>
        [AttributeInfoPrimitive("LibraryVersion", "", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
        public string LibraryVersion
        {
            get { return m_LibraryVersion; }
            set 
            { 
                value = WhitespaceUtils.Preserve(value);
                base.CheckAttributeRestriction(1, value);
                m_LibraryVersion = value; 
                base.NotifyPropertyChanged("LibraryVersion");
            }
        }
        /// <summary>
        /// Optional child. Assigning null removes the element; any other value is renamed
        /// "ViewItems". Both paths raise a change notification.
        /// </summary>
        [ElementInfoSeqClsOpt("ViewItems", "", XmlObjectBase.XmlElementType.Element, typeof(ViewItemsType))]
        public ViewItemsType ViewItems
        {
            get { return m_ViewItems; }
            set 
            {
                if (value == null) m_ViewItems = null;
                else
                {
                    base.SetElementName(value, "ViewItems");
                    m_ViewItems = value;
                }
                base.NotifyPropertyChanged("ViewItems");
            }
        }
        public override string Namespace
        {
            get { return "http://www.zalrevel.com/Scenario"; }
        }
        #endregion
        
        #region Functions
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion
    }
	#endregion
	

	#region Class: OrConditionType <OrCondition>
	/// <summary>
	/// Condition with two mandatory operand terms, an optional Description and Response, and
	/// optional Transition and NextExecutionElementStorageId attributes; it implements
	/// IConditionType.
	/// </summary>
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "OrConditionType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
	public class OrConditionType : Zalrevel.ScenarioFile.XmlCommonBase , IConditionType
	{
        #region Fields
        protected Enumerations.TransitionEnum 			m_Transition;
        protected bool 					m_IsValidTransition;
        protected bool 					m_IsValidNextExecutionElementStorageId;
        protected uint					m_NextExecutionElementStorageId;
        protected TranslatableStringType			m_Description;
        protected ResponseGroupType			m_Response;
        protected AnyConditionType			m_LeftTerm;
        protected AnyConditionType			m_RightTerm;
		#endregion		
		
		#region Constructors
		public OrConditionType()
		{
		    _elementName = "OrConditionType";
    		Init();
		}
		public OrConditionType(string elementName)
		{
		    _elementName = elementName;
    		Init();
		}
		#endregion
		
		#region Methods
		protected override void Init()
		{
			Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0;
			// The enum defaults to NONE and is marked valid, matching the default in the attribute
			// metadata below.
			m_Transition = Enumerations.TransitionEnum.NONE;
			m_IsValidTransition = true;
			m_NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			m_IsValidNextExecutionElementStorageId = true;
			// Description and Response are optional, so they start null, while both terms are
			// mandatory and are created at once with their element names.
			m_Description = null;
                        m_Response = null;
			m_LeftTerm = new AnyConditionType("LeftTerm");
			m_RightTerm = new AnyConditionType("RightTerm");
		} 
		
		/// <summary>
		/// Copies both attributes and flags, then deep-copies each child that is present, so the
		/// copy's condition tree shares no child objects with the source.
		/// </summary>
		public override object Clone()
		{
			OrConditionType temp = new OrConditionType(_elementName);
			temp.m_Transition = m_Transition;
			temp.m_IsValidTransition = m_IsValidTransition;
			temp.m_NextExecutionElementStorageId = m_NextExecutionElementStorageId;
			temp.m_IsValidNextExecutionElementStorageId = m_IsValidNextExecutionElementStorageId;
			temp.m_Description = null;
			if (m_Description != null) temp.m_Description = (TranslatableStringType)m_Description.Clone();
                        temp.m_Response = null;
                        if (m_Response != null) temp.m_Response = (ResponseGroupType)m_Response.Clone();
			temp.m_LeftTerm = null;
			if (m_LeftTerm != null) temp.m_LeftTerm = (AnyConditionType)m_LeftTerm.Clone();
			temp.m_RightTerm = null;
			if (m_RightTerm != null) temp.m_RightTerm = (AnyConditionType)m_RightTerm.Clone();
			return temp;
		}
		#endregion

		#region Properties
		protected override string TargetNamespace 
		{
			get {return "http://www.zalrevel.com/Scenario";}
		}
		/// <summary>
		/// Optional enum attribute at position 0, so it takes no restriction check. Setting it
		/// re-validates, and the getter throws while it is invalid.
		/// </summary>
		[AttributeInfoEnum("Transition", "", "IsValidTransition", typeof(Enumerations), "TransitionEnumFromString", "TransitionEnumToString", "NONE")]
		public Enumerations.TransitionEnum Transition
		{
			get {
				if (!m_IsValidTransition) throw new LtInvalidStateException("The Property Transition is not valid. Set TransitionValid = true"); 
				return m_Transition;
			}
			set
			{
				m_Transition = value;
				m_IsValidTransition = true;
				base.NotifyPropertyChanged("Transition");
			}
		}
		/// <summary>
		/// A flag change writes NONE through the setter before storing the new flag, so an earlier
		/// transition is discarded.
		/// </summary>
		public bool IsValidTransition
		{
			get {return m_IsValidTransition;}
			set
			{
				if (value!=m_IsValidTransition)
				{
					Transition = Enumerations.TransitionEnum.NONE;
					m_IsValidTransition = value;
				}
			}
		}
		/// <summary>
		/// Optional unsigned attribute, checked as restriction index 1 because Transition holds
		/// position 0. It defaults to 0.
		/// </summary>
		[AttributeInfoPrimitive("NextExecutionElementStorageId", "", "IsValidNextExecutionElementStorageId", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint NextExecutionElementStorageId
		{
			get { 
				if (!m_IsValidNextExecutionElementStorageId) throw new LtInvalidStateException("The Property NextExecutionElementStorageId is not valid. Set NextExecutionElementStorageIdValid = true"); 
				return m_NextExecutionElementStorageId; 
			}
			set 
			{ 
				base.CheckAttributeRestriction(1, value);
				m_IsValidNextExecutionElementStorageId = true;
				m_NextExecutionElementStorageId = value; 
				base.NotifyPropertyChanged("NextExecutionElementStorageId");
			}
		}
		/// <summary>
		/// A flag change writes 0 through the setter, raising a notification, and then stores the
		/// requested flag, so an earlier id is discarded.
		/// </summary>
		public bool IsValidNextExecutionElementStorageId
		{
			get {return m_IsValidNextExecutionElementStorageId;}
			set
			{
				if (value!=m_IsValidNextExecutionElementStorageId)
				{
					NextExecutionElementStorageId = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					m_IsValidNextExecutionElementStorageId = value;
				}
			}
		}
		/// <summary>
		/// Optional child. Null removes it; otherwise the object is renamed "Description" before
		/// being stored.
		/// </summary>
		[ElementInfoSeqClsOpt("Description", "", XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType Description
		{
			get {return m_Description;}
			set
			{
				if (value == null) m_Description = null;
				else
				{
					base.SetElementName(value, "Description");
					m_Description = value;
				}
				base.NotifyPropertyChanged("Description");
			}
		}
		/// <summary>
		/// Optional child with the same null handling; a value that is not null is renamed
		/// "Response".
		/// </summary>
		[ElementInfoSeqClsOpt("Response", "", XmlObjectBase.XmlElementType.Element, typeof(ResponseGroupType))]
                public ResponseGroupType Response
		{
                        get {return m_Response;}
			set
			{
				if (value == null) m_Response = null;
				else
				{
                                        base.SetElementName(value, "Response");
					m_Response = value;
				}
                                base.NotifyPropertyChanged("Response");
			}
		}
		/// <summary>
		/// Mandatory operand. Null is rejected by Throw_IfPropertyIsNull, and the value is renamed
		/// "LeftTerm" so it is serialized in the left position.
		/// </summary>
		[ElementInfoSeqClsMnd("LeftTerm", "", XmlObjectBase.XmlElementType.Element, typeof(AnyConditionType), false)]
		public AnyConditionType LeftTerm
		{
			get {return m_LeftTerm;}
			set
			{
				base.Throw_IfPropertyIsNull(value, "LeftTerm");
				if (value != null) base.SetElementName(value, "LeftTerm");
				m_LeftTerm = value;
				base.NotifyPropertyChanged("LeftTerm");
			}
		}
		/// <summary>
		/// Mandatory operand, handled like LeftTerm but renamed "RightTerm". Assigning one term
		/// object to both properties leaves it named "RightTerm" under both.
		/// </summary>
		[ElementInfoSeqClsMnd("RightTerm", "", XmlObjectBase.XmlElementType.Element, typeof(AnyConditionType), false)]
		public AnyConditionType RightTerm
		{
			get {return m_RightTerm;}
			set
			{
				base.Throw_IfPropertyIsNull(value, "RightTerm");
				if (value != null) base.SetElementName(value, "RightTerm");
				m_RightTerm = value;
				base.NotifyPropertyChanged("RightTerm");
			}
		}
		/// <summary>
		/// Returns the same namespace string as TargetNamespace above.
		/// </summary>
		public override string Namespace
		{
			get {return "http://www.zalrevel.com/Scenario";}
		}
        #endregion

        #region Functions
        public override XmlObjectBase GetBase()
        {
            return this;
        }
        #endregion

    }
    #endregion
}
