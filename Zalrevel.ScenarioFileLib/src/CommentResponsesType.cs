/*
 * Wraps a list of comment responses as one XML element in the Scenario namespace; its only content
 * is the CommentResponse collection, which has no setter, so callers change the list through the
 * collection itself.
 */
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFile;
using Conversions = LiquidTechnologies.Runtime.Net40.Conversions;

namespace Zalrevel.ScenarioFileLib
{
	[XmlObjectInfo(XmlObjectBase.XmlElementGroupType.Sequence, XmlObjectBase.XmlElementType.Element, "CommentResponsesType", "http://www.zalrevel.com/Scenario", true, false, Conversions.ConversionType.None, null, false)]
	public class CommentResponsesType : XmlCommonBase
	{
		protected XmlObjectCollection<CommentResponseType> m_CommentResponseCol;

		public CommentResponsesType()
		  : base()
		{
			this._elementName = "CommentResponsesType";
			this.Init();
		}

		public CommentResponsesType(string elementName)
		  : base()
		{
			this._elementName = elementName;
			this.Init();
		}

		protected override void Init()
		{
			Registration.iRegistrationIndicator = 0;
			this.m_CommentResponseCol = new XmlObjectCollection<CommentResponseType>("CommentResponse", "", 1, -1, false);
		}

		/// <summary>
		/// Init in the constructor gives the copy an empty collection, and each source item is
		/// cloned and appended in order, so the copy holds its own response objects.
		/// </summary>
		public override object Clone()
		{
			CommentResponsesType clone = new CommentResponsesType(_elementName);

			foreach (CommentResponseType item in this.m_CommentResponseCol)
				clone.m_CommentResponseCol.Add((CommentResponseType)item.Clone());

			return clone;
		}

		protected override string TargetNamespace
		{
			get { return "http://www.zalrevel.com/Scenario"; }
		}


		[ElementInfoSeqClsCol("CommentResponse", "", XmlElementType.Element)]
		public XmlObjectCollection<CommentResponseType> CommentResponseCol { get { return this.m_CommentResponseCol; } }
		public override string Namespace{ get{ return "http://www.zalrevel.com/Scenario";} }
		public override XmlObjectBase GetBase() { return this; }
	}
}
