using ElteNo;

namespace ElteNoWPF
{
    /// <summary>
    /// The program's warnings: a warning the user switched off with "do not show again" is not listed
    /// or shown again. The flags are kept with the other saved message choices (DisableableMessage).
    /// </summary>
    public class WarningManager
    {
        private const string KeyPrefix = "DoNotShowAgain:";

        public static WarningManager Instance { get; } = new WarningManager();

        public static bool GetDoNotShowAgain(string key)
        {
            return DisableableMessage.GetChoice(KeyPrefix + key).HasValue;
        }

        public static void SaveDoNotShowAgain(string key)
        {
            DisableableMessage.SaveChoice(KeyPrefix + key, false);
        }

        /// <summary>True when the user switched this network-data warning off.</summary>
        public bool IsNetDataWarningIgnored(string title, string text)
        {
            return GetDoNotShowAgain(title + ": " + text);
        }

        /// <summary>True when the warning needs no popup of its own: the user switched it off.</summary>
        public bool IsNetDataWarningHandled(string title, string text)
        {
            return IsNetDataWarningIgnored(title, text);
        }
    }
}
