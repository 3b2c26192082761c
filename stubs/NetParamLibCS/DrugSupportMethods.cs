// Stands in for NetParamLibCS.DrugSupportMethods (outside library): text of a drug dose as the
// drug dialogs show it.
using System.Globalization;

namespace NetParamLibCS
{
    public static class DrugSupportMethods
    {
        /// <summary>The dose with at most three decimals and no trailing zeros, in the user's culture.</summary>
        public static string DefaultDoseToString(double dose)
        {
            return dose.ToString("0.###", CultureInfo.CurrentCulture);
        }

        /// <summary>The value rounded to the number of significant digits (e.g. 1234, 2 gives 1200).</summary>
        public static double RoundToSignificantDigits(double value, int digits)
        {
            if (value == 0)
                return 0;
            double scale = System.Math.Pow(10, System.Math.Floor(System.Math.Log10(System.Math.Abs(value))) + 1);
            return scale * System.Math.Round(value / scale, digits);
        }
    }
}
