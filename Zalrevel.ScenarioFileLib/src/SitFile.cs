/*
 * Holds four in-memory models of scenario XML elements: a keyed, coloured group of view items, a
 * single view item, a list of vocal sound responses and one vocal sound response. Each class names
 * its element in its constructors, resets every field in Init and deep-copies itself in Clone.
 * Optional attributes are kept as a value plus an IsValid flag: getters throw while the flag is
 * false, and setters run CheckAttributeRestriction, set the flag and raise NotifyPropertyChanged.
 * Child elements are either single nullable objects that are renamed when assigned, or
 * XmlObjectCollection instances that Init creates and that callers then fill in place.
 */
using System;
using System.Collections.Generic;
namespace Zalrevel.ScenarioFileLib
{
   // This object represents the XML element 'ViewItemsType'
   [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "ViewItemsType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false) ]
   public   class ViewItemsType  : Zalrevel.ScenarioFile.XmlCommonBase
   {
      // attribute: Key
      protected bool       m_IsValidKey = false;
      /// <summary>
      /// Holds the Key attribute value, which is only readable through Key while m_IsValidKey is
      /// true. Init sets both to 0 and false, so a new group has no key until one is assigned.
      /// </summary>
      protected   UInt32      m_Key;

      // attribute: ColorIndex
      protected bool       m_IsValidColorIndex = false;
      /// <summary>
      /// Holds the ColorIndex attribute value. It uses the same flag-and-value scheme as m_Key,
      /// with m_IsValidColorIndex as its gate.
      /// </summary>
      protected   UInt32      m_ColorIndex;

      // element: DisplayName
      protected TranslatableStringType m_DisplayName;

      // element: ViewItem
      protected Zalrevel.ScenarioFile.XmlObjectCollection<AnyViewItemType>   m_ViewItemCol;


      #region constructors
   
	  /// <summary>
	  /// Uses the type's own name as the element name. _elementName is assigned before Init runs,
	  /// so Clone and serialization have a name even before any property is set.
	  /// </summary>
	  public ViewItemsType():base()
      {
         _elementName = "ViewItemsType";

         this.Init();
	  }

      /// <summary>
      /// Lets the caller choose the element name, for example when this type appears under a
      /// differently named parent element. Clone uses this overload to carry the current name over
      /// to the copy.
      /// </summary>
      public ViewItemsType(string elementName):base()
      {
         _elementName = elementName;

         this.Init();
      }

      #endregion

      /// <summary>
      ///  Initialize the data items for this class
      /// </summary>
      protected override void Init()
      {
         Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0U;

         // Resets both attributes to 0 with their flags cleared, so reading Key or ColorIndex
         // right after construction throws until a value is assigned.
         m_Key = 0;
          m_IsValidKey = false;

         m_ColorIndex = 0;
          m_IsValidColorIndex = false;

          // Null means the optional DisplayName child is absent, and Clone copies it only when it
          // is not null.
          m_DisplayName = null;

         // Starts with an empty collection that has no item-name prefix. ViewItemCol has no
         // setter, so this instance is the only list the object ever holds, and callers add or
         // remove items through it.
         m_ViewItemCol = new Zalrevel.ScenarioFile.XmlObjectCollection<AnyViewItemType>("ViewItem", "", 0, -1, false);
      }

      /// <summary>
      /// Return a deep copy of the current object
      /// </summary>
      public override Object Clone()
      {
          // Builds the copy through the named constructor, which runs Init and so gives the copy a
          // fresh, empty item collection for the loop below to fill.
          ViewItemsType newObj = new ViewItemsType(_elementName);

          // Assigns the backing fields directly, so the copy skips CheckAttributeRestriction and
          // raises no NotifyPropertyChanged. The flags are copied alongside the values so that an
          // unset Key stays unset in the copy.
          newObj.m_Key = this.m_Key;
          newObj.m_IsValidKey = this.m_IsValidKey;
          newObj.m_ColorIndex = this.m_ColorIndex;
          newObj.m_IsValidColorIndex = this.m_IsValidColorIndex;
          // Leaves DisplayName null unless the source has one, in which case the child's own Clone
          // makes an independent copy instead of sharing the reference.
          newObj.m_DisplayName = null;
          if (this.m_DisplayName != null)
             newObj.m_DisplayName = (TranslatableStringType) this.m_DisplayName.Clone();

          // Clones every item one by one and keeps the order, so later edits to the copy's items
          // do not reach the source's items.
          foreach (AnyViewItemType loopvar in this.m_ViewItemCol)
             newObj.m_ViewItemCol.Add((AnyViewItemType) loopvar.Clone());

          return newObj;
      }

      /// <summary>
      /// Returns the same scenario namespace URI that Namespace returns.
      /// </summary>
      protected override string TargetNamespace
      {
         get
         {
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // Usage: UInt32 x = obj.Key
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 Key {
         get
         {
            // Guards against reading a value that was never set. With m_IsValidKey false, the
            // getter throws LtInvalidStateException instead of returning the default 0.
            if (!m_IsValidKey)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");

            return m_Key;
         }
         set
         {
            // Index 0 is Key's position among this class's attributes. ColorIndex uses 1, so each
            // attribute is checked against its own restriction slot before anything is stored.
            CheckAttributeRestriction(0, value);
            // The value is stored only after the restriction check has returned, so a check that
            // throws leaves both the old value and the old flag in place.
            m_IsValidKey = true;
            m_Key = value;
            NotifyPropertyChanged("Key");
         }
      }

   // Usage: bool x = obj.IsValidKey
      public bool IsValidKey
      {
        get
        {
          return m_IsValidKey;
        }
        set
        {
          // Acts only when the flag actually changes. For example, setting it to true on a fresh
          // object goes through Key = 0, which checks the value, stores 0, raises a change event
          // and sets the flag, and then the flag is set to true, so Key now reads 0. Setting true
          // again when it is already true does nothing and keeps the current key.
          if (value != m_IsValidKey)
          {
              // Clearing the flag also discards the value: after Key = 7, setting IsValidKey to
              // false stores 0 through this line and then sets the flag to false, so a later Key
              // read throws.
              this.Key = 0;
              this.m_IsValidKey = value;
          }
        }
      }

      // Usage: UInt32 x = obj.ColorIndex
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("ColorIndex", "", "IsValidColorIndex", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 ColorIndex {
         get
         {
            // Throws while the colour index is unset. Init leaves it unset, so it must be
            // assigned, or IsValidColorIndex set to true, before it can be read.
            if (!m_IsValidColorIndex)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ColorIndex is not valid. Set ColorIndexValid = true");

            return m_ColorIndex;
         }
         set
         {
            // Uses restriction slot 1, which matches ColorIndex's place after Key in the attribute
            // order.
            CheckAttributeRestriction(1, value);
            m_IsValidColorIndex = true;
            m_ColorIndex = value;
            NotifyPropertyChanged("ColorIndex");
         }
      }

   // Usage: bool x = obj.IsValidColorIndex
      public bool IsValidColorIndex
      {
        get
        {
          return m_IsValidColorIndex;
        }
        set
        {
          // Follows the same path as IsValidKey: the value is reset to 0 through the ColorIndex
          // setter, which briefly sets the flag to true, and then the requested flag is written,
          // so turning the flag off also drops the old index.
          if (value != m_IsValidColorIndex)
          {
              this.ColorIndex = 0;
              this.m_IsValidColorIndex = value;
          }
        }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("DisplayName", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(TranslatableStringType)) ]
      public TranslatableStringType DisplayName {
         get
         {
            return m_DisplayName;
         }
         set
         {
            // A null assignment removes the child without renaming anything. Either way, the
            // change notification below still fires, even when the same value is assigned again.
            if (value == null)
                m_DisplayName = null;
            else
            {
                // Passes a non-null child to SetElementName with "DisplayName" before storing it,
                // so an object built under another element name takes this slot's name.
                SetElementName(value, "DisplayName");
                m_DisplayName = value;
            }

            NotifyPropertyChanged("DisplayName");
         }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("ViewItem", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element) ]
      public Zalrevel.ScenarioFile.XmlObjectCollection<AnyViewItemType> ViewItemCol
      {
         get
         {
            // Exposes the live collection rather than a copy, so additions made through this
            // property change this object directly.
            return m_ViewItemCol;
         }
      }

      // The namespace for the class
      public override string Namespace
      {
         get
         {
             // Both namespace members return the same URI string, so the public Namespace and the
             // protected TargetNamespace never differ for this type.
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // This method allows a ViewItemsType object to be operated on
      // as a generated base object type
      public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
      {
          // Returns the object itself, so base-type operations act on this instance and not on a
          // copy.
          return this;
      }
  }




   // This object represents the XML element 'ViewItemType'
   [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "ViewItemType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false) ]
   public   class ViewItemType  : Zalrevel.ScenarioFile.XmlCommonBase, IViewItemType , LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
   {
      // attribute: Id
      protected   String      m_Id;

      // attribute: Alias
      protected bool       m_IsValidAlias = false;
      /// <summary>
      /// Alias and the other optional string attributes below start as an empty string with their
      /// flag false, so an empty string read through a getter always means the value was set.
      /// </summary>
      protected   String      m_Alias;

      // attribute: Lang
      protected bool       m_IsValidLang = false;
      protected   String      m_Lang;

      // attribute: Description
      protected bool       m_IsValidDescription = false;
      protected   String      m_Description;

      // attribute: Key
      protected bool       m_IsValidKey = false;
      protected   UInt32      m_Key;

      // element: Keywords
      protected KeywordsType   m_Keywords;

      // element: Roles
      protected RolesType   m_Roles;

      // element: InstructorProperties
      protected InstructorPropertiesType   m_InstructorProperties;


      #region constructors
   
	  /// <summary>
	  /// Defaults the element name to the type's own name, as the other types in this file do, and
	  /// then runs Init.
	  /// </summary>
	  public ViewItemType():base()
      {
         _elementName = "ViewItemType";

         this.Init();
	  }

      public ViewItemType(string elementName):base()
      {
         _elementName = elementName;

         this.Init();
      }

      #endregion

      /// <summary>
      ///  Initialize the data items for this class
      /// </summary>
      protected override void Init()
      {
         Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0U;

         // Id has no validity flag, so it starts as an empty string and can always be read. Its
         // getter never throws.
         m_Id = "";

         m_Alias = "";
          m_IsValidAlias = false;

         m_Lang = "";
          m_IsValidLang = false;

         m_Description = "";
          m_IsValidDescription = false;

         m_Key = 0;
          m_IsValidKey = false;

          // The three optional child elements start absent, and Clone copies each one only when it
          // is not null.
          m_Keywords = null;

          m_Roles = null;

          m_InstructorProperties = null;
      }

      /// <summary>
      /// Return a deep copy of the current object
      /// </summary>
      public override Object Clone()
      {
          // Copies every attribute field and flag directly, then clones each non-null child, so
          // the copy shares no mutable child object with the source.
          ViewItemType newObj = new ViewItemType(_elementName);

          newObj.m_Id = this.m_Id;
          newObj.m_Alias = this.m_Alias;
          newObj.m_IsValidAlias = this.m_IsValidAlias;
          newObj.m_Lang = this.m_Lang;
          newObj.m_IsValidLang = this.m_IsValidLang;
          newObj.m_Description = this.m_Description;
          newObj.m_IsValidDescription = this.m_IsValidDescription;
          newObj.m_Key = this.m_Key;
          newObj.m_IsValidKey = this.m_IsValidKey;
          // Each child is first set to null and then replaced with a clone only when the source
          // has one, so absent children stay absent in the copy.
          newObj.m_Keywords = null;
          if (this.m_Keywords != null)
             newObj.m_Keywords = (KeywordsType) this.m_Keywords.Clone();

          newObj.m_Roles = null;
          if (this.m_Roles != null)
             newObj.m_Roles = (RolesType) this.m_Roles.Clone();

          newObj.m_InstructorProperties = null;
          if (this.m_InstructorProperties != null)
             newObj.m_InstructorProperties = (InstructorPropertiesType) this.m_InstructorProperties.Clone();

          return newObj;
      }

      protected override string TargetNamespace
      {
         get
         {
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // Usage: string x = obj.Id
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Id", "http://www.zalrevel.com/Scenario", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public String Id {
         get
         {
            return m_Id;
         }
         set
         {
            // For Id, Preserve runs before the restriction check, so CheckAttributeRestriction
            // sees the value in the form that will be stored.
            value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
            CheckAttributeRestriction(0, value);
            m_Id = value;
            NotifyPropertyChanged("Id");
         }
      }

      // Usage: string x = obj.Alias
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Alias", "", "IsValidAlias", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public String Alias {
         get
         {
            // Reading Alias before it is set throws LtInvalidStateException, and Init leaves it
            // unset.
            if (!m_IsValidAlias)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Alias is not valid. Set AliasValid = true");

            return m_Alias;
         }
         set
         {
            // Here the restriction check runs on the raw value before Preserve, which is the
            // reverse of the order in the Id setter. The same order is used for Lang and
            // Description.
            CheckAttributeRestriction(1, value);
            value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
            m_IsValidAlias = true;
            m_Alias = value;
            NotifyPropertyChanged("Alias");
         }
      }

   // Usage: bool x = obj.IsValidAlias
      public bool IsValidAlias
      {
        get
        {
          return m_IsValidAlias;
        }
        set
        {
          // Switching the flag in either direction first stores an empty string through the Alias
          // setter, so any earlier alias is lost. Turning the flag on gives "", not the previous
          // text.
          if (value != m_IsValidAlias)
          {
              // Going through the property rather than the field means the empty string passes
              // through CheckAttributeRestriction and raises a change event before the flag is
              // overwritten.
              this.Alias = "";
              this.m_IsValidAlias = value;
          }
        }
      }

      // Usage: string x = obj.Lang
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Lang", "", "IsValidLang", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public String Lang {
         get
         {
            // Lang follows the same gated read as Alias: it throws until a value has been assigned
            // or the flag has been set to true.
            if (!m_IsValidLang)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Lang is not valid. Set LangValid = true");

            return m_Lang;
         }
         set
         {
            // Slot 2 is Lang's position after Id at 0 and Alias at 1, so the indices follow
            // declaration order.
            CheckAttributeRestriction(2, value);
            value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
            m_IsValidLang = true;
            m_Lang = value;
            NotifyPropertyChanged("Lang");
         }
      }

   // Usage: bool x = obj.IsValidLang
      public bool IsValidLang
      {
        get
        {
          return m_IsValidLang;
        }
        set
        {
          if (value != m_IsValidLang)
          {
              this.Lang = "";
              this.m_IsValidLang = value;
          }
        }
      }

      // Usage: string x = obj.Description
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Description", "", "IsValidDescription", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public String Description {
         get
         {
            // Description is likewise unreadable until set, and its flag starts false in Init.
            if (!m_IsValidDescription)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Description is not valid. Set DescriptionValid = true");

            return m_Description;
         }
         set
         {
            // Uses slot 3. Key follows with 4, so each of the five attributes has its own slot
            // index.
            CheckAttributeRestriction(3, value);
            value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
            m_IsValidDescription = true;
            m_Description = value;
            NotifyPropertyChanged("Description");
         }
      }

   // Usage: bool x = obj.IsValidDescription
      public bool IsValidDescription
      {
        get
        {
          return m_IsValidDescription;
        }
        set
        {
          if (value != m_IsValidDescription)
          {
              this.Description = "";
              this.m_IsValidDescription = value;
          }
        }
      }

      // Usage: UInt32 x = obj.Key
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Key", "", "IsValidKey", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 Key {
         get
         {
            if (!m_IsValidKey)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");

            return m_Key;
         }
         set
         {
            // Key's slot here is 4, not 0 as in ViewItemsType, because the index is counted within
            // each class's own attribute list.
            CheckAttributeRestriction(4, value);
            m_IsValidKey = true;
            m_Key = value;
            NotifyPropertyChanged("Key");
         }
      }

   // Usage: bool x = obj.IsValidKey
      public bool IsValidKey
      {
        get
        {
          return m_IsValidKey;
        }
        set
        {
          // As with the string flags, switching this flag resets the value to 0 through the setter
          // before the flag is written, so clearing it and then setting it again yields 0.
          if (value != m_IsValidKey)
          {
              this.Key = 0;
              this.m_IsValidKey = value;
          }
        }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Keywords", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(KeywordsType)) ]
      public KeywordsType Keywords {
         get
         {
            return m_Keywords;
         }
         set
         {
            // Assigning null removes the Keywords child. Any other value is renamed to "Keywords"
            // before it is stored.
            if (value == null)
                m_Keywords = null;
            else
            {
                SetElementName(value, "Keywords");
                m_Keywords = value;
            }

            NotifyPropertyChanged("Keywords");
         }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("Roles", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(RolesType)) ]
      public RolesType Roles {
         get
         {
            return m_Roles;
         }
         set
         {
            // Follows the same null-or-rename path as Keywords. The stored object is the caller's
            // own instance, not a copy.
            if (value == null)
                m_Roles = null;
            else
            {
                SetElementName(value, "Roles");
                m_Roles = value;
            }

            NotifyPropertyChanged("Roles");
         }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsOpt("InstructorProperties", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, typeof(InstructorPropertiesType)) ]
      public InstructorPropertiesType InstructorProperties {
         get
         {
            return m_InstructorProperties;
         }
         set
         {
            // Stores a renamed non-null child or clears the slot. Either way a change event
            // follows.
            if (value == null)
                m_InstructorProperties = null;
            else
            {
                SetElementName(value, "InstructorProperties");
                m_InstructorProperties = value;
            }

            NotifyPropertyChanged("InstructorProperties");
         }
      }

      // The namespace for the class
      public override string Namespace
      {
         get
         {
             // Returns the same scenario namespace URI as TargetNamespace.
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // This method allows a ViewItemType object to be operated on
      // as a generated base object type
      public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
      {
          // Returns this instance, so operations on the returned base work on this object.
          return this;
      }
  }




   // This object represents the XML element 'VocalSoundResponsesType'
   [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "VocalSoundResponsesType", "http://www.zalrevel.com/Scenario", true, false, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false) ]
   public   class VocalSoundResponsesType  : Zalrevel.ScenarioFile.XmlCommonBase
   {
      // element: VocalSoundResponse
      protected Zalrevel.ScenarioFile.XmlObjectCollection<VocalSoundResponseType>   m_VocalSoundResponseCol;


      #region constructors
   
	  public VocalSoundResponsesType():base()
      {
         _elementName = "VocalSoundResponsesType";

         this.Init();
	  }

      public VocalSoundResponsesType(string elementName):base()
      {
         _elementName = elementName;

         this.Init();
      }

      #endregion

      /// <summary>
      ///  Initialize the data items for this class
      /// </summary>
      protected override void Init()
      {
         Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0U;

         // Creates the single, empty response list. It differs from ViewItemsType's collection
         // only in its item name and in passing 1 rather than 0 as the third argument.
         m_VocalSoundResponseCol = new Zalrevel.ScenarioFile.XmlObjectCollection<VocalSoundResponseType>("VocalSoundResponse", "", 1, -1, false);
      }

      /// <summary>
      /// Return a deep copy of the current object
      /// </summary>
      public override Object Clone()
      {
          // Builds the copy with the current element name, so its Init supplies an empty list for
          // the loop below to fill.
          VocalSoundResponsesType newObj = new VocalSoundResponsesType(_elementName);

          // Clones each response and keeps the order, so the copy's list holds new objects rather
          // than references to the source's items.
          foreach (VocalSoundResponseType loopvar in this.m_VocalSoundResponseCol)
             newObj.m_VocalSoundResponseCol.Add((VocalSoundResponseType) loopvar.Clone());

          return newObj;
      }

      protected override string TargetNamespace
      {
         get
         {
             return "http://www.zalrevel.com/Scenario";
         }
      }

	  [LiquidTechnologies.Runtime.Net40.ElementInfoSeqClsCol("VocalSoundResponse", "", LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element) ]
      public Zalrevel.ScenarioFile.XmlObjectCollection<VocalSoundResponseType> VocalSoundResponseCol
      {
         get
         {
            // Returns the live list. There is no setter, so responses are added and removed only
            // through this reference.
            return m_VocalSoundResponseCol;
         }
      }

      // The namespace for the class
      public override string Namespace
      {
         get
         {
             // Returns the same URI as TargetNamespace.
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // This method allows a VocalSoundResponsesType object to be operated on
      // as a generated base object type
      public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
      {
          // Returns this instance as the base object.
          return this;
      }
  }




   // This object represents the XML element 'VocalSoundResponseType'
   [LiquidTechnologies.Runtime.Net40.XmlObjectInfo(LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType.Sequence, LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType.Element, "VocalSoundResponseType", "http://www.zalrevel.com/Scenario", true, true, LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.None, null, false) ]
   public   class VocalSoundResponseType  : Zalrevel.ScenarioFile.XmlCommonBase, IResponseType , LiquidTechnologies.Runtime.Net40.XmlObjectInterface, System.ICloneable
   {
      // attribute: Delay_Seconds
      protected bool       m_IsValidDelay_Seconds = false;
      /// <summary>
      /// Unlike most optional attributes in this file, Delay_Seconds starts valid. Init gives it 0
      /// and sets its flag, so the getter works on a new object.
      /// </summary>
      protected   UInt32      m_Delay_Seconds;

      // attribute: FileName
      protected bool       m_IsValidFileName = false;
      /// <summary>
      /// FileName is the only flagged attribute of this type that starts invalid, so it must be
      /// assigned before it can be read.
      /// </summary>
      protected   String      m_FileName;

      // attribute: Repeat
      protected   int      m_Repeat;

      // attribute: Interval_Seconds
      protected bool       m_IsValidInterval_Seconds = false;
      protected   UInt32      m_Interval_Seconds;

      // attribute: Volume_Percent
      protected bool       m_IsValidVolume_Percent = false;
      protected   UInt32      m_Volume_Percent;

      // attribute: Queue
      protected bool       m_IsValidQueue = false;
      protected   bool      m_Queue;

      // attribute: ClearQueue
      protected bool       m_IsValidClearQueue = false;
      protected   bool      m_ClearQueue;


      #region constructors
   
	  /// <summary>
	  /// Uses the type name as the element name, then runs Init, which fills in the defaults below.
	  /// </summary>
	  public VocalSoundResponseType():base()
      {
         _elementName = "VocalSoundResponseType";

         this.Init();
	  }

      public VocalSoundResponseType(string elementName):base()
      {
         _elementName = elementName;

         this.Init();
      }

      #endregion

      /// <summary>
      ///  Initialize the data items for this class
      /// </summary>
      protected override void Init()
      {
         Zalrevel.ScenarioFile.Registration.iRegistrationIndicator = 0U;

         // The defaults are parsed from the same strings given as default values in the property
         // attributes ("0", "100", "false"), so a fresh object already holds those values with
         // their flags set.
         m_Delay_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidDelay_Seconds = true;

         m_FileName = "";
          // Empty and unset, so reading FileName on a fresh object throws.
          m_IsValidFileName = false;

         m_Repeat = 0;

         m_Interval_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidInterval_Seconds = true;

         // Volume_Percent starts at 100, not 0, and is valid from the start.
         m_Volume_Percent = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("100", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidVolume_Percent = true;

         // Both queue flags start as false, with their validity flags set to true, so Queue and
         // ClearQueue read false on a new object.
         m_Queue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidQueue = true;

         m_ClearQueue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
          m_IsValidClearQueue = true;
      }

      /// <summary>
      /// Return a deep copy of the current object
      /// </summary>
      public override Object Clone()
      {
          // Copies all seven values and six flags straight from the fields. This type has no child
          // elements, so the copy holds only these fields.
          VocalSoundResponseType newObj = new VocalSoundResponseType(_elementName);

          newObj.m_Delay_Seconds = this.m_Delay_Seconds;
          newObj.m_IsValidDelay_Seconds = this.m_IsValidDelay_Seconds;
          newObj.m_FileName = this.m_FileName;
          newObj.m_IsValidFileName = this.m_IsValidFileName;
          newObj.m_Repeat = this.m_Repeat;
          newObj.m_Interval_Seconds = this.m_Interval_Seconds;
          newObj.m_IsValidInterval_Seconds = this.m_IsValidInterval_Seconds;
          newObj.m_Volume_Percent = this.m_Volume_Percent;
          newObj.m_IsValidVolume_Percent = this.m_IsValidVolume_Percent;
          newObj.m_Queue = this.m_Queue;
          newObj.m_IsValidQueue = this.m_IsValidQueue;
          newObj.m_ClearQueue = this.m_ClearQueue;
          newObj.m_IsValidClearQueue = this.m_IsValidClearQueue;

          return newObj;
      }

      protected override string TargetNamespace
      {
         get
         {
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // Usage: UInt32 x = obj.Delay_Seconds
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 Delay_Seconds {
         get
         {
            // With the flag set by Init, this throws only after IsValidDelay_Seconds has been
            // turned off.
            if (!m_IsValidDelay_Seconds)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");

            return m_Delay_Seconds;
         }
         set
         {
            // Slot 0 is Delay_Seconds; FileName, Repeat, Interval_Seconds, Volume_Percent, Queue
            // and ClearQueue follow with slots 1 to 6 in declaration order.
            CheckAttributeRestriction(0, value);
            m_IsValidDelay_Seconds = true;
            m_Delay_Seconds = value;
            NotifyPropertyChanged("Delay_Seconds");
         }
      }

   // Usage: bool x = obj.IsValidDelay_Seconds
      public bool IsValidDelay_Seconds
      {
        get
        {
          return m_IsValidDelay_Seconds;
        }
        set
        {
          // Any change of the flag first restores the default 0 through the setter and then writes
          // the new flag. Clearing and then re-setting the flag therefore gives 0, not the earlier
          // delay.
          if (value != m_IsValidDelay_Seconds)
          {
              this.Delay_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
              this.m_IsValidDelay_Seconds = value;
          }
        }
      }

      // Usage: string x = obj.FileName
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("FileName", "", "IsValidFileName", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.String, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public String FileName {
         get
         {
            if (!m_IsValidFileName)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property FileName is not valid. Set FileNameValid = true");

            return m_FileName;
         }
         set
         {
            // FileName is checked before Preserve runs, in the same order as Alias.
            CheckAttributeRestriction(1, value);
            value = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.Preserve(value);
            m_IsValidFileName = true;
            m_FileName = value;
            NotifyPropertyChanged("FileName");
         }
      }

   // Usage: bool x = obj.IsValidFileName
      public bool IsValidFileName
      {
        get
        {
          return m_IsValidFileName;
        }
        set
        {
          // Switching the flag stores an empty file name first, so turning it on without assigning
          // a name leaves FileName as "".
          if (value != m_IsValidFileName)
          {
              this.FileName = "";
              this.m_IsValidFileName = value;
          }
        }
      }

      // Usage: int x = obj.Repeat
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Repeat", "", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Int, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public int Repeat {
         get
         {
            return m_Repeat;
         }
         set
         {
            // Repeat is checked and stored with no flag to update, since it is always considered
            // present.
            CheckAttributeRestriction(2, value);
            m_Repeat = value;
            NotifyPropertyChanged("Repeat");
         }
      }

      // Usage: UInt32 x = obj.Interval_Seconds
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Interval_Seconds", "", "IsValidInterval_Seconds", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 Interval_Seconds {
         get
         {
            if (!m_IsValidInterval_Seconds)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Interval_Seconds is not valid. Set Interval_SecondsValid = true");

            return m_Interval_Seconds;
         }
         set
         {
            // Uses slot 3. The flag is set together with the value, so any successful assignment
            // makes the interval readable again.
            CheckAttributeRestriction(3, value);
            m_IsValidInterval_Seconds = true;
            m_Interval_Seconds = value;
            NotifyPropertyChanged("Interval_Seconds");
         }
      }

   // Usage: bool x = obj.IsValidInterval_Seconds
      public bool IsValidInterval_Seconds
      {
        get
        {
          return m_IsValidInterval_Seconds;
        }
        set
        {
          // Resets to the default 0 through the setter before writing the flag, in the same way as
          // Delay_Seconds.
          if (value != m_IsValidInterval_Seconds)
          {
              this.Interval_Seconds = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("0", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
              this.m_IsValidInterval_Seconds = value;
          }
        }
      }

      // Usage: UInt32 x = obj.Volume_Percent
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Volume_Percent", "", "IsValidVolume_Percent", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.UInt, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "100", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public UInt32 Volume_Percent {
         get
         {
            if (!m_IsValidVolume_Percent)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Volume_Percent is not valid. Set Volume_PercentValid = true");

            return m_Volume_Percent;
         }
         set
         {
            // Stores whatever passes the slot 4 restriction check. The setter itself places no 0
            // to 100 limit on the value.
            CheckAttributeRestriction(4, value);
            m_IsValidVolume_Percent = true;
            m_Volume_Percent = value;
            NotifyPropertyChanged("Volume_Percent");
         }
      }

   // Usage: bool x = obj.IsValidVolume_Percent
      public bool IsValidVolume_Percent
      {
        get
        {
          return m_IsValidVolume_Percent;
        }
        set
        {
          // Resets to the attribute's default of 100, not 0. For example, after Volume_Percent =
          // 40, setting the flag to false stores 100 and then clears the flag, and setting it back
          // to true stores 100 again and leaves the flag true.
          if (value != m_IsValidVolume_Percent)
          {
              this.Volume_Percent = LiquidTechnologies.Runtime.Net40.Conversions.ui4FromString("100", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
              this.m_IsValidVolume_Percent = value;
          }
        }
      }

      // Usage: bool x = obj.Queue
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("Queue", "", "IsValidQueue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public bool Queue {
         get
         {
            if (!m_IsValidQueue)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property Queue is not valid. Set QueueValid = true");

            return m_Queue;
         }
         set
         {
            // Uses slot 5, then marks the flag valid and stores the new value.
            CheckAttributeRestriction(5, value);
            m_IsValidQueue = true;
            m_Queue = value;
            NotifyPropertyChanged("Queue");
         }
      }

   // Usage: bool x = obj.IsValidQueue
      public bool IsValidQueue
      {
        get
        {
          return m_IsValidQueue;
        }
        set
        {
          // Restores false through the setter before writing the new flag, so toggling the flag
          // always drops a stored true.
          if (value != m_IsValidQueue)
          {
              this.Queue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
              this.m_IsValidQueue = value;
          }
        }
      }

      // Usage: bool x = obj.ClearQueue
      [LiquidTechnologies.Runtime.Net40.AttributeInfoPrimitive("ClearQueue", "", "IsValidClearQueue", LiquidTechnologies.Runtime.Net40.Conversions.ConversionType.Boolean, null, LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse, "false", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1") ]
      public bool ClearQueue {
         get
         {
            if (!m_IsValidClearQueue)
               throw new LiquidTechnologies.Runtime.Net40.LtInvalidStateException("The Property ClearQueue is not valid. Set ClearQueueValid = true");

            return m_ClearQueue;
         }
         set
         {
            // Slot 6 is the last attribute slot of this type.
            CheckAttributeRestriction(6, value);
            m_IsValidClearQueue = true;
            m_ClearQueue = value;
            NotifyPropertyChanged("ClearQueue");
         }
      }

   // Usage: bool x = obj.IsValidClearQueue
      public bool IsValidClearQueue
      {
        get
        {
          return m_IsValidClearQueue;
        }
        set
        {
          // Works like IsValidQueue: the value returns to false whenever the flag changes.
          if (value != m_IsValidClearQueue)
          {
              this.ClearQueue = LiquidTechnologies.Runtime.Net40.Conversions.booleanFromString("false", LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule.Collapse);
              this.m_IsValidClearQueue = value;
          }
        }
      }

      // The namespace for the class
      public override string Namespace
      {
         get
         {
             // Returns the same URI as TargetNamespace.
             return "http://www.zalrevel.com/Scenario";
         }
      }

      // This method allows a VocalSoundResponseType object to be operated on
      // as a generated base object type
      public override LiquidTechnologies.Runtime.Net40.XmlObjectBase GetBase()
      {
          // Returns this instance, so callers that work through the base type act on this object.
          return this;
      }
  }




}
