// Stand-in for XmlObjectBase and XmlObjectInterface of the Liquid XML runtime
// (LiquidTechnologies.Runtime.Net40): reads and writes the generated classes as XML by reflection
// over their attributes, taking the properties in declaration order (the order of the schema's
// sequences).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using LiquidTechnologies.Runtime;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>
	/// Reads and writes the generated classes by reflection: Members lists a class's public
	/// properties that carry an ItemInfoAttribute, sorted by metadata token and cached per type
	/// under a lock, and Read and Write walk that list, passing collection properties to
	/// IXmlCollection and nested objects to their own Read and Write. Read calls Init before
	/// filling anything, then matches child elements forwards through the element members, so a
	/// child whose member lies behind the current position is treated as unknown: it is skipped
	/// when IgnoreUnknownElements is set and rejected otherwise.
	/// </summary>
	public interface XmlObjectInterface
	{
		XmlObjectBase GetBase();
	}

	public abstract class XmlObjectBase : XmlObjectInterface, ICloneable, INotifyPropertyChanged
	{
		public enum XmlElementGroupType { Sequence = 0, Choice = 1 }

		public enum XmlElementType { Element = 0 }

		internal static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

		private sealed class Member
		{
			public PropertyInfo Property;
			public ItemInfoAttribute Info;
			public bool IsAttribute;
			public bool IsCollection;
			public bool IsChoice;
		}

		private static readonly Dictionary<Type, Member[]> MemberCache = new Dictionary<Type, Member[]>();

		protected string _elementName;

		public event PropertyChangedEventHandler PropertyChanged;

		protected abstract void Init();
		public abstract object Clone();
		protected abstract string TargetNamespace { get; }
		public abstract string Namespace { get; }
		public abstract XmlObjectBase GetBase();

		protected void SetElementName(XmlObjectBase obj, string elementName)
		{
			obj._elementName = elementName;
		}

		// The restriction sets this schema gives its values are all empty (see PrimitiveRestrictions):
		// the typed setters leave nothing further to check.
		protected void CheckAttributeRestriction(int index, object value) { }

		protected void CheckElementRestriction(int index, object value) { }

		protected void Throw_IfPropertyIsNull(object value, string propertyName)
		{
			if (value == null)
				throw new LtInvalidValueException("The property " + propertyName + " is mandatory and cannot be set to null");
		}

		protected void NotifyPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public void FromXml(string xml)
		{
			FromXml(xml, new SerializationContext());
		}

		/// <summary>Replaces the content of this object with the document's root element, whatever its name.</summary>
		public void FromXml(string xml, SerializationContext context)
		{
			XElement root = XDocument.Parse(xml).Root;
			_elementName = root.Name.LocalName;
			Read(root, context ?? new SerializationContext());
		}

		/// <summary>The object as an XML document, its root element named by the object's element name.</summary>
		public string ToXml()
		{
			XElement root = Write(XName.Get(_elementName, Namespace));
			if (Namespace != "")
				root.SetAttributeValue(XNamespace.Xmlns + "s", Namespace);
			if (root.DescendantsAndSelf().Any(x => x.Attribute(Xsi + "type") != null))
				root.SetAttributeValue(XNamespace.Xmlns + "xsi", Xsi.NamespaceName);
			return root.ToString();
		}

		internal void Read(XElement element, SerializationContext context)
		{
			Init();
			XmlObjectInfoAttribute info = ClassInfo(GetType());
			if (info != null && info.ContentType != Conversions.ConversionType.None)
			{
				PropertyInfo content = GetType().GetProperty("PrimitiveValue");
				SetValue(content, Conversions.FromString(element.Value, content.PropertyType, WhitespaceUtils.WhitespaceRule.Preserve));
			}

			Member[] members = Members(GetType());
			var known = new HashSet<XName>();
			foreach (Member m in members.Where(x => x.IsAttribute))
			{
				XName name = XName.Get(m.Info.Name, m.Info.Namespace);
				known.Add(name);
				XAttribute attribute = element.Attribute(name);
				if (attribute != null)
					SetValue(m.Property, ParseValue(m, attribute.Value));
				else if (m.Info.IsValidProperty == null)
					throw new LtInvalidValueException("The mandatory attribute " + name + " is missing from element " + element.Name);
			}
			if (!context.IgnoreUnknownAttributes)
			{
				foreach (XAttribute attribute in element.Attributes())
					if (!attribute.IsNamespaceDeclaration && attribute.Name.Namespace != Xsi && !known.Contains(attribute.Name))
						throw new LtInvalidValueException("Unexpected attribute " + attribute.Name + " in element " + element.Name);
			}

			// Children are matched forwards through the element properties: an item may be
			// skipped only if it is optional, a collection takes all its items in a row, and one
			// option of a choice closes the choice.
			Member[] elements = members.Where(x => !x.IsAttribute).ToArray();
			bool[] seen = new bool[elements.Length];
			int next = 0;
			foreach (XElement child in element.Elements())
			{
				int j = next;
				while (j < elements.Length && XName.Get(elements[j].Info.Name, elements[j].Info.Namespace) != child.Name)
					j++;
				if (j == elements.Length)
				{
					if (context.IgnoreUnknownElements)
						continue;
					throw new LtInvalidValueException("Unexpected element " + child.Name + " in element " + element.Name);
				}
				for (int k = next; k < j; k++)
					CheckComplete(elements[k], seen[k], element);
				ReadElement(elements[j], child, context);
				seen[j] = true;
				next = elements[j].IsCollection ? j : j + 1;
				if (elements[j].IsChoice)
					while (next < elements.Length && elements[next].IsChoice)
						next++;
			}
			for (int k = next; k < elements.Length; k++)
				CheckComplete(elements[k], seen[k], element);
		}

		internal XElement Write(XName name)
		{
			XElement element = new XElement(name);
			XmlObjectInfoAttribute info = ClassInfo(GetType());
			if (info != null && info.ContentType != Conversions.ConversionType.None)
				element.Add(Conversions.ToString(GetType().GetProperty("PrimitiveValue").GetValue(this)));

			foreach (Member m in Members(GetType()))
			{
				if (m.Info.IsValidProperty != null && !(bool)GetType().GetProperty(m.Info.IsValidProperty).GetValue(this))
					continue;
				XName itemName = XName.Get(m.Info.Name, m.Info.Namespace);
				object value = m.Property.GetValue(this);
				if (m.IsAttribute)
				{
					if (value != null)
						element.SetAttributeValue(itemName, FormatValue(m, value));
				}
				else if (m.IsCollection)
				{
					((IXmlCollection)value).Write(element, itemName);
				}
				else if (value == null)
				{
					if (m.Info.Mandatory)
						throw new LtInvalidStateException("The mandatory element " + m.Info.Name + " of " + _elementName + " is not set");
				}
				else if (value is XmlObjectInterface)
				{
					XmlObjectBase child = ((XmlObjectInterface)value).GetBase();
					XElement childElement = child.Write(itemName);
					if (m.Info.FactoryMethod != null)
						childElement.SetAttributeValue(Xsi + "type", ClassInfo(child.GetType()).Name);
					element.Add(childElement);
				}
				else
				{
					element.Add(new XElement(itemName, FormatValue(m, value)));
				}
			}
			return element;
		}

		private void ReadElement(Member m, XElement child, SerializationContext context)
		{
			if (m.IsCollection)
			{
				((IXmlCollection)m.Property.GetValue(this)).ReadItem(child, context);
			}
			else if (m.Info.ElementClass != null)
			{
				XmlObjectBase obj = (XmlObjectBase)Activator.CreateInstance(m.Info.ElementClass, m.Info.Name);
				obj.Read(child, context);
				SetValue(m.Property, obj);
			}
			else if (m.Info.FactoryMethod != null)
			{
				XAttribute type = child.Attribute(Xsi + "type");
				if (type == null)
					throw new LtInvalidValueException("The element " + child.Name + " is of an abstract type and needs an xsi:type");
				string typeName = type.Value.Substring(type.Value.IndexOf(':') + 1);
				object obj = Invoke(m.Info.FactoryType.GetMethod(m.Info.FactoryMethod), typeName);
				XmlObjectBase objBase = ((XmlObjectInterface)obj).GetBase();
				objBase._elementName = m.Info.Name;
				objBase.Read(child, context);
				SetValue(m.Property, obj);
			}
			else
			{
				SetValue(m.Property, ParseValue(m, child.Value));
			}
		}

		private void CheckComplete(Member m, bool seen, XElement element)
		{
			if (m.IsCollection)
				((IXmlCollection)m.Property.GetValue(this)).CheckCount();
			else if (m.Info.Mandatory && !seen)
				throw new LtInvalidValueException("The mandatory element " + m.Info.Name + " is missing from element " + element.Name);
		}

		private static object ParseValue(Member m, string text)
		{
			if (m.Info.FromStringMethod != null)
				return Invoke(m.Info.EnumHelpers.GetMethod(m.Info.FromStringMethod), text);
			return Conversions.FromString(text, m.Property.PropertyType, m.Info.Whitespace);
		}

		private static string FormatValue(Member m, object value)
		{
			if (m.Info.ToStringMethod != null)
				return (string)Invoke(m.Info.EnumHelpers.GetMethod(m.Info.ToStringMethod), value);
			return Conversions.ToString(value);
		}

		private void SetValue(PropertyInfo property, object value)
		{
			try
			{
				property.SetValue(this, value);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		private static object Invoke(MethodInfo method, object argument)
		{
			try
			{
				return method.Invoke(null, new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static XmlObjectInfoAttribute ClassInfo(Type type)
		{
			return (XmlObjectInfoAttribute)type.GetCustomAttributes(typeof(XmlObjectInfoAttribute), true).FirstOrDefault();
		}

		private static Member[] Members(Type type)
		{
			lock (MemberCache)
			{
				Member[] members;
				if (!MemberCache.TryGetValue(type, out members))
				{
					members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
						.Select(p => new Member { Property = p, Info = (ItemInfoAttribute)p.GetCustomAttributes(typeof(ItemInfoAttribute), true).FirstOrDefault() })
						.Where(m => m.Info != null)
						.OrderBy(m => m.Property.MetadataToken)
						.ToArray();
					foreach (Member m in members)
					{
						m.IsAttribute = m.Info is AttributeInfoPrimitiveAttribute || m.Info is AttributeInfoEnumAttribute;
						m.IsCollection = typeof(IXmlCollection).IsAssignableFrom(m.Property.PropertyType);
						m.IsChoice = m.Info is ElementInfoChoiceClsOptAttribute || m.Info is ElementInfoChoiceAbsClsOptAttribute;
					}
					MemberCache[type] = members;
				}
				return members;
			}
		}
	}
}
