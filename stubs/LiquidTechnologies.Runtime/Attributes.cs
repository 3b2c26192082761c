// Stand-in for the metadata attributes of the Liquid XML runtime (LiquidTechnologies.Runtime.Net40).
// The generated classes carry them; XmlObjectBase reads and writes XML by them.
using System;
using CT = LiquidTechnologies.Runtime.Net40.Conversions.ConversionType;
using WR = LiquidTechnologies.Runtime.Net40.WhitespaceUtils.WhitespaceRule;
using ET = LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementType;
using GT = LiquidTechnologies.Runtime.Net40.XmlObjectBase.XmlElementGroupType;

namespace LiquidTechnologies.Runtime.Net40
{
	/// <summary>On a class: its element name and namespace; a conversion type other than None means simple content held in PrimitiveValue.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class XmlObjectInfoAttribute : Attribute
	{
		public XmlObjectInfoAttribute(GT groupType, ET elementType, string name, string ns, bool flag1 = true, bool flag2 = false, CT contentType = CT.None, string contentFormat = null, bool flag3 = false)
		{
			Name = name;
			Namespace = ns;
			ContentType = contentType;
		}

		public string Name { get; }
		public string Namespace { get; }
		public CT ContentType { get; }
	}

	/// <summary>Base of the property attributes: the XML name and namespace of the item.</summary>
	public abstract class ItemInfoAttribute : Attribute
	{
		protected ItemInfoAttribute(string name, string ns) { Name = name; Namespace = ns ?? ""; }

		public string Name { get; }
		public string Namespace { get; }
		/// <summary>Name of the IsValidX property of an optional value; null when the value is mandatory.</summary>
		public string IsValidProperty { get; protected set; }
		public WR Whitespace { get; protected set; }
		public Type EnumHelpers { get; protected set; }
		public string FromStringMethod { get; protected set; }
		public string ToStringMethod { get; protected set; }
		public bool Mandatory { get; protected set; }
		/// <summary>Class of an element; null for text elements and collections.</summary>
		public Type ElementClass { get; protected set; }
		/// <summary>Static method of FactoryType that makes the object of an abstract element from its xsi:type.</summary>
		public Type FactoryType { get; protected set; }
		public string FactoryMethod { get; protected set; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeInfoPrimitiveAttribute : ItemInfoAttribute
	{
		public AttributeInfoPrimitiveAttribute(string name, string ns, CT type, string format, WR whitespace, string defaultValue, params string[] restrictions)
			: this(name, ns, null, type, format, whitespace, defaultValue, restrictions) { }

		public AttributeInfoPrimitiveAttribute(string name, string ns, string isValidProperty, CT type, string format, WR whitespace, string defaultValue, params string[] restrictions)
			: base(name, ns)
		{
			IsValidProperty = isValidProperty;
			Whitespace = whitespace;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeInfoEnumAttribute : ItemInfoAttribute
	{
		public AttributeInfoEnumAttribute(string name, string ns, Type helpers, string fromString, string toString, string defaultValue)
			: this(name, ns, null, helpers, fromString, toString, defaultValue) { }

		public AttributeInfoEnumAttribute(string name, string ns, string isValidProperty, Type helpers, string fromString, string toString, string defaultValue)
			: base(name, ns)
		{
			IsValidProperty = isValidProperty;
			EnumHelpers = helpers;
			FromStringMethod = fromString;
			ToStringMethod = toString;
		}
	}

	/// <summary>Base of the element attributes. Mandatory elements must occur once; collections hold their own bounds.</summary>
	public abstract class ElementInfoAttribute : ItemInfoAttribute
	{
		protected ElementInfoAttribute(string name, string ns, bool mandatory) : base(name, ns) { Mandatory = mandatory; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqClsOptAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsOptAttribute(string name, string ns, ET elementType, Type type) : base(name, ns, false) { ElementClass = type; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqClsMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsMndAttribute(string name, string ns, ET elementType, Type type, bool flag) : base(name, ns, true) { ElementClass = type; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqClsColAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqClsColAttribute(string name, string ns, ET elementType) : base(name, ns, false) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqPrimColAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimColAttribute(string name, string ns) : base(name, ns, false) { }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqPrimOptAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimOptAttribute(string name, string ns, string isValidProperty, string defaultValue, CT type, string format, WR whitespace, params string[] restrictions)
			: base(name, ns, false)
		{
			IsValidProperty = isValidProperty;
			Whitespace = whitespace;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqPrimMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqPrimMndAttribute(string name, string ns, string defaultValue, CT type, string format, WR whitespace, params string[] restrictions)
			: base(name, ns, true)
		{
			Whitespace = whitespace;
		}
	}

	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoSeqEnumMndAttribute : ElementInfoAttribute
	{
		public ElementInfoSeqEnumMndAttribute(string name, string ns, string defaultValue, Type helpers, string fromString, string toString)
			: base(name, ns, true)
		{
			EnumHelpers = helpers;
			FromStringMethod = fromString;
			ToStringMethod = toString;
		}
	}

	/// <summary>One option of a choice: at most one option of the group is set.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoChoiceClsOptAttribute : ElementInfoAttribute
	{
		public ElementInfoChoiceClsOptAttribute(string name, string ns, ET elementType, Type type) : base(name, ns, false) { ElementClass = type; }
	}

	/// <summary>A choice option whose element is of an abstract type: its xsi:type names the class, made by a factory method.</summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ElementInfoChoiceAbsClsOptAttribute : ElementInfoAttribute
	{
		public ElementInfoChoiceAbsClsOptAttribute(string name, string ns, ET elementType, Type factory, string factoryMethod)
			: base(name, ns, false)
		{
			FactoryType = factory;
			FactoryMethod = factoryMethod;
		}
	}
}
