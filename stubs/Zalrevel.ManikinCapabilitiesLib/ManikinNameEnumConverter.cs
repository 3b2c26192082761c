// Stand-in for the manikin-type conversion of the capabilities library (Zalrevel.ManikinCapabilitiesLib):
// the id a simulator advertises (its type name, with '_' or ' ' between words) to ManikinNameEnum.
using System;
using LiquidTechnologies.Runtime.Net40;

namespace Zalrevel.ManikinCapabilitiesLib.Enumerations
{
	public static class ManikinNameEnumConverter
	{
		/// <summary>Throws LtInvalidValueException for an id that names no manikin type.</summary>
		public static ManikinNameEnum ManikinNameEnumFromString(string value)
		{
			string key = (value ?? "").Trim().Replace(' ', '_').Replace('-', '_');
			foreach (ManikinNameEnum e in Enum.GetValues(typeof(ManikinNameEnum)))
			{
				if (string.Equals(e.ToString().TrimEnd('_'), key.TrimEnd('_'), StringComparison.OrdinalIgnoreCase))
					return e;
			}
			throw new LtInvalidValueException("Unknown manikin type: " + value);
		}
	}
}
