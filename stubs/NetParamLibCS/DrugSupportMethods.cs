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
    }
}
