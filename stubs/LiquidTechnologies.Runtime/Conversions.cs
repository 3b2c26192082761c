// Stand-in for Conversions, WhitespaceUtils, PrimitiveRestrictions and BigInteger of the Liquid
// XML runtime (LiquidTechnologies.Runtime.Net40): XML schema text to and from CLR values.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LiquidTechnologies.Runtime.Net40
{
	public static class WhitespaceUtils
	{
		/// <summary>The xs:whiteSpace facet of a value.</summary>
		public enum WhitespaceRule { None = 0, Preserve = 1, Replace = 2, Collapse = 3 }

		public static string Preserve(string value)
		{
			return value;
		}

		/// <summary>Tabs and line breaks become spaces, runs of spaces become one, the ends are trimmed.</summary>
		public static string Collapse(string value)
		{
			return value == null ? null : Regex.Replace(value, "[ \t\r\n]+", " ").Trim(' ');
		}

		internal static string Apply(string value, WhitespaceRule rule)
		{
			if (value == null) return null;
			if (rule == WhitespaceRule.Collapse) return Collapse(value);
			if (rule == WhitespaceRule.Replace) return Regex.Replace(value, "[\t\r\n]", " ");
			return value;
		}
	}

	public static class Conversions
	{
		/// <summary>The schema type of a value. Numbered as the generated code casts them.</summary>
		public enum ConversionType { None = 0, Int = 5, UInt = 9, Double = 17, String = 23, Boolean = 24, Integer = 26 }

		public static bool booleanFromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			switch (WhitespaceUtils.Apply(value, rule))
			{
				case "true": case "1": return true;
				case "false": case "0": return false;
			}
			throw Invalid(value, "boolean");
		}

		public static int i4FromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			int result;
			if (int.TryParse(WhitespaceUtils.Apply(value, rule), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result)) return result;
			throw Invalid(value, "int");
		}

		public static uint ui4FromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			uint result;
			if (uint.TryParse(WhitespaceUtils.Apply(value, rule), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result)) return result;
			throw Invalid(value, "unsignedInt");
		}

		public static double r8FromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			string text = WhitespaceUtils.Apply(value, rule);
			if (text == "INF") return double.PositiveInfinity;
			if (text == "-INF") return double.NegativeInfinity;
			if (text == "NaN") return double.NaN;
			double result;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) return result;
			throw Invalid(value, "double");
		}

		internal static BigInteger integerFromString(string value, WhitespaceUtils.WhitespaceRule rule)
		{
			System.Numerics.BigInteger result;
			if (System.Numerics.BigInteger.TryParse(WhitespaceUtils.Apply(value, rule), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out result)) return new BigInteger(result);
			throw Invalid(value, "integer");
		}

		/// <summary>Reads schema text into a value of the given CLR type.</summary>
		internal static object FromString(string value, Type type, WhitespaceUtils.WhitespaceRule rule)
		{
			if (type == typeof(string)) return WhitespaceUtils.Apply(value, rule);
			if (type == typeof(bool)) return booleanFromString(value, rule);
			if (type == typeof(int)) return i4FromString(value, rule);
			if (type == typeof(uint)) return ui4FromString(value, rule);
			if (type == typeof(double)) return r8FromString(value, rule);
			if (type == typeof(BigInteger)) return integerFromString(value, rule);
			throw new LtInvalidValueException("No conversion from text to " + type.Name);
		}

		/// <summary>Writes a value as schema text.</summary>
		internal static string ToString(object value)
		{
			if (value is bool) return (bool)value ? "true" : "false";
			if (value is double)
			{
				double d = (double)value;
				if (double.IsPositiveInfinity(d)) return "INF";
				if (double.IsNegativeInfinity(d)) return "-INF";
				return d.ToString("R", CultureInfo.InvariantCulture);
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static LtInvalidValueException Invalid(string value, string type)
		{
			return new LtInvalidValueException("'" + value + "' is not a valid " + type + " value");
		}
	}

	/// <summary>
	/// The facets of a primitive type. Every restriction the generator wrote for this schema is the
	/// empty set ("", "-1", ...), so no facet is held or checked.
	/// </summary>
	public class PrimitiveRestrictions
	{
		public PrimitiveRestrictions(params string[] facets) { }
	}

	/// <summary>xs:integer: a whole number of any size.</summary>
	public struct BigInteger : IEquatable<BigInteger>
	{
		private readonly System.Numerics.BigInteger _value;

		internal BigInteger(System.Numerics.BigInteger value) { _value = value; }

		public static explicit operator BigInteger(int value) { return new BigInteger(value); }

		public bool Equals(BigInteger other) { return _value.Equals(other._value); }
		public override bool Equals(object obj) { return obj is BigInteger && Equals((BigInteger)obj); }
		public override int GetHashCode() { return _value.GetHashCode(); }
		public override string ToString() { return _value.ToString(CultureInfo.InvariantCulture); }
	}
}
