/*
 * Holds one comment response of a scenario for XML mapping in the Scenario namespace: two
 * attributes, Delay_Seconds and CommentType, each with a validity flag, and three optional
 * translatable children, Comment, Grade and GradeLogMessage. Unlike CategoryType, Init marks both
 * attributes valid with the defaults named in their metadata, "0" and NOT_APPLICABLE, so a new
 * object can be read without setting anything first. Clone copies the values and flags and clones
 * whichever children are present.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
using Conversions = LiquidTechnologies.Runtime.Net40.Conversions;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CommentResponseType", "http://www.zalrevel.com/Scenario", true, true, Conversions.ConversionType.None, null, false)]
	public class CommentResponseType : XmlCommonBase, IResponseType
	{
		protected bool m_IsValidDelay_Seconds;
		protected uint m_Delay_Seconds;
		protected Enumerations.CorrectnessEnum m_CommentType;
		protected bool m_IsValidCommentType;
		protected TranslatableStringType m_Comment;
		protected TranslatableStringType m_Grade;
		protected TranslatableStringType m_GradeLogMessage;

		public CommentResponseType()
		  : base()
		{
			this._elementName = "CommentResponseType";
			this.Init();
		}

		public CommentResponseType(string elementName)
		  : base()
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			// Parsed from the same "0" text given as the attribute default, so the field and the
			// metadata agree.
			this.m_Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
			this.m_IsValidDelay_Seconds = true;
			this.m_CommentType = Enumerations.CorrectnessEnum.NOT_APPLICABLE;
			this.m_IsValidCommentType = true;
			this.m_Comment = null;
			this.m_Grade = null;
			this.m_GradeLogMessage = null;
		}

		/// <summary>
		/// Each optional child is cleared first and cloned only when the source has one, so a
		/// missing child stays null in the copy.
		/// </summary>
		public override object Clone()
		{
			CommentResponseType clone = new CommentResponseType(_elementName);
			clone.m_Delay_Seconds = m_Delay_Seconds;
			clone.m_IsValidDelay_Seconds = m_IsValidDelay_Seconds;
			clone.m_CommentType = m_CommentType;
			clone.m_IsValidCommentType = m_IsValidCommentType;

			clone.m_Comment = null;
			if (m_Comment != null) clone.m_Comment = (TranslatableStringType)m_Comment.Clone();

			clone.m_Grade = null;
			if (m_Grade != null) clone.m_Grade = (TranslatableStringType)m_Grade.Clone();

			clone.m_GradeLogMessage = null;
			if (m_GradeLogMessage != null) clone.m_GradeLogMessage = (TranslatableStringType)m_GradeLogMessage.Clone();

			return clone;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.zalrevel.com/Scenario"; }
		}

		[AttributeInfoPrimitive("Delay_Seconds", "", "IsValidDelay_Seconds", Conversions.ConversionType.UInt, null, WhitespaceUtils.WhitespaceRule.Collapse, "0", "", "-1", "-1", "", "", "", "", "-1", "-1", "-1")]
		public uint Delay_Seconds
		{
			get
			{
				if (!this.m_IsValidDelay_Seconds) throw new LtInvalidStateException("The Property Delay_Seconds is not valid. Set Delay_SecondsValid = true");
				return m_Delay_Seconds;
			}
			set
			{
				base.CheckAttributeRestriction(0, value);

				this.m_IsValidDelay_Seconds = true;
				m_Delay_Seconds = value;
				NotifyPropertyChanged("Delay_Seconds");
			}
		}

		public bool IsValidDelay_Seconds
		{
			get { return this.m_IsValidDelay_Seconds; }
			set
			{
				// Only a real change of the flag acts: the delay is reset to 0 through the setter,
				// which sets the flag true, and then the requested flag is stored; turning it off
				// on a new object keeps 0 stored but makes the getter throw.
				if (value != this.m_IsValidDelay_Seconds)
				{
					this.Delay_Seconds = Conversions.ui4FromString("0", WhitespaceUtils.WhitespaceRule.Collapse);
					this.m_IsValidDelay_Seconds = value;
				}
			}
		}


		[AttributeInfoEnum("CommentType", "", "IsValidCommentType", typeof(Enumerations), "CorrectnessEnumFromString", "CorrectnessEnumToString", "NOT_APPLICABLE")]
		public Enumerations.CorrectnessEnum CommentType
		{
			get
			{
				if (!this.m_IsValidCommentType) throw new LtInvalidStateException("The Property CommentType is not valid. Set CommentTypeValid = true");
				return m_CommentType;
			}
			set
			{
				// Unlike Delay_Seconds, this setter runs no restriction check before storing the
				// value.
				m_CommentType = value;
				this.m_IsValidCommentType = true;
				NotifyPropertyChanged("CommentType");
			}
		}

		public bool IsValidCommentType
		{
			get { return this.m_IsValidCommentType; }
			set
			{
				// Same reset pattern as IsValidDelay_Seconds, with NOT_APPLICABLE as the value
				// restored.
				if (value != this.m_IsValidCommentType)
				{
					this.CommentType = Enumerations.CorrectnessEnum.NOT_APPLICABLE;
					this.m_IsValidCommentType = value;
				}
			}
		}

		[ElementInfoSeqClsOpt("Comment", "", XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType Comment
		{
			get { return this.m_Comment; }
			set
			{
				// Null removes the Comment element; a non-null value is given the element name
				// Comment before it is stored, and Grade and GradeLogMessage follow the same
				// pattern.
				if (value == null) this.m_Comment = null;
				else
				{
					base.SetElementName(value, "Comment");
					this.m_Comment = value;
				}

				NotifyPropertyChanged("Comment");
			}
		}

		[ElementInfoSeqClsOpt("Grade", "", XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType Grade
		{
			get { return this.m_Grade; }
			set
			{
				if (value == null) this.m_Grade = null;
				else
				{
					base.SetElementName(value, "Grade");
					this.m_Grade = value;
				}

				NotifyPropertyChanged("Grade");
			}
		}

		[ElementInfoSeqClsOpt("GradeLogMessage", "", XmlElementType.Element, typeof(TranslatableStringType))]
		public TranslatableStringType GradeLogMessage
		{
			get { return this.m_GradeLogMessage; }
			set
			{
				if (value == null) this.m_GradeLogMessage = null;
				else
				{
					base.SetElementName(value, "GradeLogMessage");
					this.m_GradeLogMessage = value;
				}

				NotifyPropertyChanged("GradeLogMessage");
			}
		}
		public override string Namespace{ get{ return "http://www.zalrevel.com/Scenario";} }
		public override XmlObjectBase GetBase() { return this; }
	}
}
