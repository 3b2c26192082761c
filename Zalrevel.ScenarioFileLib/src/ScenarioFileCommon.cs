using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LiquidTechnologies.Runtime;
using LiquidTechnologies.Runtime.Net40;
using Zalrevel.ScenarioFileLib;

namespace Zalrevel.ScenarioFile
{
	/// <summary>Base of every class of the scenario schema.</summary>
	public abstract class XmlCommonBase : XmlObjectBase
	{
	}

	/// <summary>Registration marker of the generated code; every Init resets it.</summary>
	public static class Registration
	{
		public static uint iRegistrationIndicator;
	}

	/// <summary>Collection of child objects, between minOccurs and maxOccurs (-1: unbounded) items.</summary>
	public class XmlObjectCollection<T> : XmlTemplatedCollectionBase<T> where T : XmlObjectInterface
	{
		public XmlObjectCollection(string elementName, string ns, int minOccurs, int maxOccurs, bool isChoice)
			: base(elementName, ns, minOccurs, maxOccurs, WhitespaceUtils.WhitespaceRule.Preserve)
		{
		}
	}

	/// <summary>Collection of text elements of one simple type.</summary>
	public class XmlSimpleTypeCollection<T> : XmlTemplatedCollectionBase<T>
	{
		public XmlSimpleTypeCollection(string elementName, string ns, Conversions.ConversionType type, int minOccurs, int maxOccurs, string format, WhitespaceUtils.WhitespaceRule whitespace, PrimitiveRestrictions restrictions)
			: base(elementName, ns, minOccurs, maxOccurs, whitespace)
		{
		}
	}

	public static class ClassFactory
	{
		/// <summary>Reads a document whose root element is one of the schema's classes, chosen by the root's name and namespace.</summary>
		public static XmlObjectBase FromXml(string xml, SerializationContext context)
		{
			XName root = XDocument.Parse(xml).Root.Name;
			Type type = typeof(ClassFactory).Assembly.GetTypes().FirstOrDefault(t => !t.IsAbstract && IsClass(t, root.LocalName, root.NamespaceName));
			if (type == null)
				throw new LtInvalidValueException("No class of the scenario schema has the element " + root);
			XmlObjectBase obj = (XmlObjectBase)Activator.CreateInstance(type);
			obj.FromXml(xml, context);
			return obj;
		}

		public static XmlObjectBase FromXml(byte[] xml, SerializationContext context)
		{
			using (StreamReader reader = new StreamReader(new MemoryStream(xml), true))
				return FromXml(reader.ReadToEnd(), context);
		}

		/// <summary>Makes the condition class that an EventCondition's xsi:type names.</summary>
		public static ISimpleConditionType ISimpleConditionTypeCreateObject(string typeName)
		{
			Type type = typeof(ClassFactory).Assembly.GetTypes().FirstOrDefault(t => typeof(ISimpleConditionType).IsAssignableFrom(t) && !t.IsAbstract && IsClass(t, typeName, null));
			if (type == null)
				throw new LtInvalidValueException(typeName + " is not a simple condition type");
			return (ISimpleConditionType)Activator.CreateInstance(type);
		}

		private static bool IsClass(Type type, string name, string ns)
		{
			XmlObjectInfoAttribute info = (XmlObjectInfoAttribute)Attribute.GetCustomAttribute(type, typeof(XmlObjectInfoAttribute), false);
			return info != null && info.Name == name && (ns == null || info.Namespace == ns);
		}
	}
}
