/*
 * Tests the generated scenario file classes: reading a ScenarioInfo document through ClassFactory,
 * reading and writing single fragments, converting enumeration texts, and the errors raised for
 * bad or incomplete input. ScenarioInfoXml builds one fixed document whose reporter roles part
 * each test supplies, so a test can change one piece by string replacement and see whether reading
 * fails. A default SerializationContext is strict, the Lenient one skips unknown elements and
 * attributes, and neither lets bad values or missing mandatory items through.
 */
using System;
using System.Linq;
using System.Text;
using LiquidTechnologies.Runtime;
using LiquidTechnologies.Runtime.Net40;
using Xunit;
using Zalrevel.ScenarioFile;
using Zalrevel.ScenarioFileLib;

namespace ScenarioFileLib.Tests
{
	public class ScenarioFileTests
	{
		private const string Ns = "http://www.zalrevel.com/Scenario";

		private static SerializationContext Lenient()
		{
			return new SerializationContext { IgnoreUnknownElements = true, IgnoreUnknownAttributes = true };
		}

		/// <summary>
		/// Values such as " NO " and " 15 " are padded with spaces to check that reading trims
		/// them; the Configurations children carry no namespace prefix, and the roles text goes
		/// last, just before the closing tag.
		/// </summary>
		private static string ScenarioInfoXml(string reporterRoles)
		{
			return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
				"<s:ScenarioInfo xmlns:s=\"" + Ns + "\" s:Version=\"4\" s:EditorName=\"Editor\" s:EditorVersion=\"5.2\" s:MinimumExecuterVersion=\"3\" s:ManualParameterSettingsAllowed=\" NO \">" +
				"<s:ScenarioType>Training</s:ScenarioType>" +
				"<s:ShortDescription>Chest pain</s:ShortDescription>" +
				"<s:DefaultLanguage>en</s:DefaultLanguage>" +
				"<s:AlternativeLanguage>de</s:AlternativeLanguage>" +
				"<s:AlternativeLanguage>no</s:AlternativeLanguage>" +
				"<s:TargetedManikin>SimMan3G</s:TargetedManikin>" +
				"<s:EstimatedMinutesToRun> 15 </s:EstimatedMinutesToRun>" +
				"<s:Configurations>" +
				"<SingleValueResponse Id=\"Zalrevel.Response.Sex\" NewValue=\"FEMALE\"/>" +
				"<SingleValueResponse Id=\"Zalrevel.Response.Pneumothorax.Left\" NewValue=\"OFF\"/>" +
				"</s:Configurations>" +
				reporterRoles +
				"</s:ScenarioInfo>";
		}

		/// <summary>
		/// Role 7 has a Description and role 1 has none, so one test can check both a present and a
		/// missing optional element.
		/// </summary>
		private const string TwoRoles =
			"<s:ReporterRoles>" +
			"<ReporterRole Id=\"1\" IsInstructorRole=\"true\"><Name>Instructor</Name></ReporterRole>" +
			"<ReporterRole Id=\"7\" IsInstructorRole=\"false\"><Name>Nurse</Name><Description>Ward nurse</Description></ReporterRole>" +
			"</s:ReporterRoles>";

		[Fact]
		public void ClassFactory_ReadsScenarioInfoWithConfigurationsAndReporterRoles()
		{
			// The UTF-8 byte order mark is put in front of the bytes, so reading from a buffer has
			// to cope with it.
			byte[] buffer = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(ScenarioInfoXml(TwoRoles))).ToArray();

			// A default context is strict, which works here because the document holds nothing
			// unknown.
			ScenarioInfo info = (ScenarioInfo)ClassFactory.FromXml(buffer, new SerializationContext());

			Assert.Equal(4u, info.Version);
			Assert.Equal("Editor", info.EditorName);
			Assert.Equal("5.2", info.EditorVersion);
			Assert.Equal(Enumerations.YesNoMaybeEnum.NO, info.ManualParameterSettingsAllowed);
			// No author is given in the document, so its validity flag stays false.
			Assert.False(info.IsValidAuthor);
			Assert.Equal("Chest pain", info.ShortDescription.PrimitiveValue);
			Assert.Equal(new[] { "de", "no" }, info.AlternativeLanguageCol.ToArray());
			Assert.Equal("SimMan3G", info.TargetedManikin);
			Assert.Equal("15", info.EstimatedMinutesToRun.ToString());
			Assert.Equal(new[] { "Zalrevel.Response.Sex=FEMALE", "Zalrevel.Response.Pneumothorax.Left=OFF" },
				info.Configurations.SingleValueResponseCol.Select(r => r.Id + "=" + r.NewValue).ToArray());
			ReporterRoleType[] roles = info.ReporterRoles.ReporterRoleCol.ToArray();
			Assert.Equal(new uint[] { 1, 7 }, roles.Select(r => r.Id).ToArray());
			Assert.Equal(new[] { true, false }, roles.Select(r => r.IsInstructorRole).ToArray());
			Assert.Equal("Nurse", roles[1].Name.PrimitiveValue);
			Assert.Equal("Ward nurse", roles[1].Description.PrimitiveValue);
			// A missing optional element reads as null.
			Assert.Null(roles[0].Description);
		}

		[Fact]
		public void FromXml_ReadsAFragmentAndSkipsUnknownContentOnlyWhenTheContextSaysSo()
		{
			// The root sits in the scenario namespace with an unknown Extra attribute; the role
			// inside is in no namespace and holds an unknown Colour element before its Name.
			string xml = "<ReporterRoles xmlns=\"" + Ns + "\" Extra=\"1\"><ReporterRole xmlns=\"\" Id=\"3\" IsInstructorRole=\"false\">" +
				"<Colour>red</Colour><Name>Observer</Name></ReporterRole></ReporterRoles>";

			ReporterRolesType roles = new ReporterRolesType();
			roles.FromXml(xml, Lenient());

			Assert.Equal(3u, roles.ReporterRoleCol[0].Id);
			Assert.Equal("Observer", roles.ReporterRoleCol[0].Name.PrimitiveValue);
			// Without a context, and with a default context even once Extra is removed, the
			// unknown Colour element makes reading fail.
			Assert.Throws<LtInvalidValueException>(() => new ReporterRolesType().FromXml(xml));
			Assert.Throws<LtInvalidValueException>(() => new ReporterRolesType().FromXml(xml.Replace(" Extra=\"1\"", ""), new SerializationContext()));
		}

		[Fact]
		public void ToXml_WritesWhatFromXmlReadsBack()
		{
			ValueSetConditionType condition = new ValueSetConditionType();
			condition.IdToTest = "Zalrevel.Event.Airway";
			condition.TrueWhen = Enumerations.TrueWhenEnum.WHEN_TRUE;
			condition.StringValue = "open";
			condition.Timeout_Seconds = 30;
			condition.Description = new TranslatableStringType { PrimitiveValue = "Airway opened" };
			AnyConditionType original = new AnyConditionType();
			original.EventCondition = condition;
			ValueEventType drug = new ValueEventType();
			drug.Id = "Zalrevel.Event.Drug.Adrenaline";
			drug.Unit = "mg";
			AnyViewItemType viewItem = new AnyViewItemType();
			viewItem.DrugEvent = drug;

			AnyConditionType readCondition = new AnyConditionType();
			// Each object is written to XML and read into a fresh object; writing that again must
			// give the same text.
			readCondition.FromXml(original.ToXml());
			AnyViewItemType readItem = new AnyViewItemType();
			readItem.FromXml(viewItem.ToXml());

			Assert.Equal(original.ToXml(), readCondition.ToXml());
			ValueSetConditionType readBack = Assert.IsType<ValueSetConditionType>(readCondition.EventCondition);
			// ChoiceSelectedElement names which branch of the choice was read.
			Assert.Equal("EventCondition", readCondition.ChoiceSelectedElement);
			Assert.Equal("Zalrevel.Event.Airway", readBack.IdToTest);
			Assert.Equal(30u, readBack.Timeout_Seconds);
			// No timer id was set, so after the round trip its validity flag is false.
			Assert.False(readBack.IsValidTimerId);
			Assert.Equal("Airway opened", readBack.Description.PrimitiveValue);
			Assert.Equal(viewItem.ToXml(), readItem.ToXml());
			Assert.Equal("mg", readItem.DrugEvent.Unit);
		}

		[Fact]
		public void EnumTexts_ConvertBothWaysAndRejectUnknownValues()
		{
			// Every enumeration value must survive being turned to text and back.
			foreach (Enumerations.AllResponsesEnum value in Enum.GetValues(typeof(Enumerations.AllResponsesEnum)))
				Assert.Equal(value, Enumerations.AllResponsesEnumFromString(Enumerations.AllResponsesEnumToString(value)));
			// Surrounding tabs and spaces are trimmed before the text is matched.
			Assert.Equal(Enumerations.YesNoMaybeEnum.MAYBE, Enumerations.YesNoMaybeEnumFromString("\tMAYBE "));

			Assert.Throws<LtInvalidValueException>(() => Enumerations.YesNoMaybeEnumFromString("PERHAPS"));
			// A bad value fails even with the Lenient context, which only skips unknown elements
			// and attributes.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(
				ScenarioInfoXml(TwoRoles).Replace("\" NO \"", "\"PERHAPS\""), Lenient()));
		}

		[Fact]
		public void MissingMandatoryItemsAndTooFewCollectionItemsAreReported()
		{
			// A reporter role without its mandatory Name.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(ScenarioInfoXml(
				"<s:ReporterRoles><ReporterRole Id=\"1\" IsInstructorRole=\"true\"/></s:ReporterRoles>"), Lenient()));
			// A reporter role without its mandatory Id attribute.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(ScenarioInfoXml(TwoRoles.Replace(" Id=\"7\"", "")), Lenient()));
			// A document without the mandatory TargetedManikin, and a value that is no number.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(
				ScenarioInfoXml(TwoRoles).Replace("<s:TargetedManikin>SimMan3G</s:TargetedManikin>", ""), Lenient()));
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(
				ScenarioInfoXml(TwoRoles).Replace("> 15 <", ">fifteen<"), Lenient()));
			// ReporterRoles needs at least one ReporterRole, on reading and on writing.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml(ScenarioInfoXml("<s:ReporterRoles/>"), Lenient()));
			// Writing an empty ReporterRolesType raises an invalid-state error, while reading an
			// empty one raises an invalid-value error.
			Assert.Throws<LtInvalidStateException>(() => new ReporterRolesType().ToXml());
			// An unknown root element matches no class.
			Assert.Throws<LtInvalidValueException>(() => ClassFactory.FromXml("<Unknown xmlns=\"" + Ns + "\"/>", Lenient()));
		}
	}
}
