/*
 * Holds one category of a scenario for XML mapping in the Scenario namespace, with three
 * attributes and three kinds of child element described by the metadata on each property. Each
 * attribute keeps a value beside a validity flag: the getter throws until a value is set, and
 * changing the flag resets the value to its default. DisplayName exists from construction,
 * ViewItems starts as an empty collection and ReporterRoleIds starts null. Clone copies the values
 * and flags and clones each child.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
using Conversions = LiquidTechnologies.Runtime.Net40.Conversions;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CategoryType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class CategoryType : XmlCommonBase
	{
		/// <summary>
		/// Init clears all three flags, so a new category has no readable IconId, Key or ColorIndex
		/// until each is set.
		/// </summary>
		protected bool m_IsValidIconId;
		protected string m_IconId;
		protected bool m_IsValidKey;
		protected uint m_Key;
		protected bool m_IsValidColorIndex;
		protected uint m_ColorIndex;
		protected TranslatableStringType m_DisplayName;
		protected XmlObjectCollection<ViewItemsType> m_ViewItemsCol;
		protected ReporterRoleIdsType m_ReporterRoleIds;

		public CategoryType()
		  : base()
		{
			this._elementName = "CategoryType";
			this.Init();
		}

		public CategoryType(string elementName)
		  : base()
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_IconId = "";
			this.m_IsValidIconId = false;
			this.m_Key = 0;
			this.m_IsValidKey = false;
			this.m_ColorIndex = 0;
			this.m_IsValidColorIndex = false;
			this.m_DisplayName = new TranslatableStringType("DisplayName");
			this.m_ViewItemsCol = new XmlObjectCollection<ViewItemsType>("ViewItems", "", 0, -1, false);
			this.m_ReporterRoleIds = null;
		}

		/// <summary>
		/// The new instance first gets a fresh DisplayName and an empty ViewItems collection from
		/// Init; the source's values are then copied and its children cloned over them.
		/// </summary>
		public override object Clone()
		{
			CategoryType clone = new CategoryType(_elementName);
			clone.m_IconId = m_IconId;
			clone.m_IsValidIconId = m_IsValidIconId;
			clone.m_Key = m_Key;
			clone.m_IsValidKey = m_IsValidKey;
			clone.m_ColorIndex = m_ColorIndex;
			clone.m_IsValidColorIndex = m_IsValidColorIndex;

			clone.m_DisplayName = null;
			if (m_DisplayName != null) clone.m_DisplayName = (TranslatableStringType)m_DisplayName.Clone();

			// Items are appended to the empty collection Init created, so the copy keeps the
			// source's count and order.
			foreach (ViewItemsType item in this.m_ViewItemsCol)
				clone.m_ViewItemsCol.Add((ViewItemsType)item.Clone());

			clone.m_ReporterRoleIds = null;
			if (m_ReporterRoleIds != null) clone.m_ReporterRoleIds = (ReporterRoleIdsType)m_ReporterRoleIds.Clone();

			return clone;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.zalrevel.com/Scenario"; }
		}

		[AttributeInfoPrimitive("IconId", "", "IsValidIconId", Conversions.ConversionType.String, null, WhitespaceUtils.WhitespaceRule.Preserve, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public string IconId
		{
			get
			{
				// Reading before any set throws rather than returning the empty string Init
				// stored.
				if (!this.m_IsValidIconId) throw new LtInvalidStateException("The Property IconId is not valid. Set IconIdValid = true");
				return m_IconId;
			}
			set
			{
				base.CheckAttributeRestriction(0, value);
				value = WhitespaceUtils.Preserve(value);

				// Any successful set marks the attribute valid, even when the value is the empty
				// string.
				this.m_IsValidIconId = true;
				m_IconId = value;
				NotifyPropertyChanged("IconId");
			}
		}

		public bool IsValidIconId
		{
			get { return this.m_IsValidIconId; }
			set
			{
				// Only a real change of the flag does anything. The value is reset through the
				// public setter, which itself sets the flag true, so the requested flag must be
				// written last: turning the flag off after IconId was set runs IconId = "", then
				// stores false, and reading IconId throws again.
				if (value != this.m_IsValidIconId)
				{
					this.IconId = "";
					this.m_IsValidIconId = value;
				}
			}
		}

		[AttributeInfoPrimitive("Key", "", "IsValidKey", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint Key
		{
			get
			{
				if (!this.m_IsValidKey) throw new LtInvalidStateException("The Property Key is not valid. Set KeyValid = true");
				return m_Key;
			}
			set
			{
				base.CheckAttributeRestriction(1, value);

				this.m_IsValidKey = true;
				m_Key = value;
				NotifyPropertyChanged("Key");
			}
		}

		public bool IsValidKey
		{
			get { return this.m_IsValidKey; }
			set
			{
				if (value != this.m_IsValidKey)
				{
					this.Key = 0;
					this.m_IsValidKey = value;
				}
			}
		}

		[AttributeInfoPrimitive("ColorIndex", "", "IsValidColorIndex", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, null, "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint ColorIndex
		{
			get
			{
				if (!this.m_IsValidColorIndex) throw new LtInvalidStateException("The Property ColorIndex is not valid. Set ColorIndexValid = true");
				return m_ColorIndex;
			}
			set
			{
				base.CheckAttributeRestriction(2, value);

				this.m_IsValidColorIndex = true;
				m_ColorIndex = value;
				NotifyPropertyChanged("ColorIndex");
			}
		}

		public bool IsValidColorIndex
		{
			get { return this.m_IsValidColorIndex; }
			set
			{
				if (value != this.m_IsValidColorIndex)
				{
					this.ColorIndex = 0;
					this.m_IsValidColorIndex = value;
				}
			}
		}

		/// <summary>
		/// Mandatory child: unlike ReporterRoleIds it is created in Init and does not start as
		/// null.
		/// </summary>
		[ElementInfoSeqClsMnd("DisplayName", "", XmlElementType.Element, typeof(TranslatableStringType), false)]
		public TranslatableStringType DisplayName
		{
			get { return this.m_DisplayName; }
			set
			{
				// Check the new value is not null
				base.Throw_IfPropertyIsNull(value, "DisplayName");

				if (value != null) base.SetElementName(value, "DisplayName");
				this.m_DisplayName = value;
				NotifyPropertyChanged("DisplayName");
			}
		}

		[ElementInfoSeqClsCol("ViewItems", "", XmlElementType.Element)]
		public XmlObjectCollection<ViewItemsType> ViewItemsCol { get { return this.m_ViewItemsCol; } }

		/// <summary>
		/// Null clears this optional child; a non-null object is given the element name
		/// ReporterRoleIds before it is stored, and the notification is raised in both cases.
		/// </summary>
		[ElementInfoSeqClsOpt("ReporterRoleIds", "", XmlElementType.Element, typeof(ReporterRoleIdsType))]
		public ReporterRoleIdsType ReporterRoleIds
		{
			get { return this.m_ReporterRoleIds; }
			set
			{
				if (value == null) this.m_ReporterRoleIds = null;
				else
				{
					base.SetElementName(value, "ReporterRoleIds");
					this.m_ReporterRoleIds = value;
				}

				NotifyPropertyChanged("ReporterRoleIds");
			}
		}
		public override string Namespace{ get{ return "http://www.zalrevel.com/Scenario";} }
		public override XmlObjectBase GetBase() { return this; }
	}
}
