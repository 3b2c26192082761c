// Part of the NetParamLibCS stand-in: turns parameter values into the text sent to the simulator
// server and back, culture-independent.
using System;
using System.Globalization;

namespace NetParamLibCS
{
    internal static class ParameterText
    {
        internal static string ToText<T>(T value)
        {
            if (value == null)
                return "";
            if (value is IFormattable f)
                return f.ToString(null, CultureInfo.InvariantCulture);
            return value.ToString();
        }

        internal static T FromText<T>(string text)
        {
            Type t = typeof(T);
            if (t == typeof(string))
                return (T)(object)(text ?? "");
            if (string.IsNullOrEmpty(text))
                return default(T);
            if (t.IsEnum)
                return (T)Enum.Parse(t, text);
            return (T)Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }
    }
}
