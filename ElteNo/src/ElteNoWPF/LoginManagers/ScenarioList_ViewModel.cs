using System;
using System.Linq;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>
    /// The list of scenarios to choose from.
    /// </summary>
    public class ScenarioList_ViewModel
    {
        /// <summary>
        /// Names match when they are the same but for letter case and the way words are separated
        /// (spaces, '_' or '-'), as a file name made from a title would differ.
        /// </summary>
        public static bool IsSameName(string name, string otherName)
        {
            Func<string, string> key = s => new string((s ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
            return key(name) == key(otherName);
        }
    }
}
