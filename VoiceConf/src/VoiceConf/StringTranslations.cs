namespace VoiceConf
{
    /// <summary>Texts this library shows (local attendee, pan choices).</summary>
    public static class StringTranslations
    {
        public static string You { get { return "You"; } }
        public static string Left { get { return "Left"; } }
        public static string Center { get { return "Center"; } }
        public static string Right { get { return "Right"; } }
    }
}
