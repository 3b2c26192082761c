namespace ElteNoWPF.LogView
{
    /// <summary>An event logged in the session.</summary>
    public class LogElementEvent_VM : LogElementBase_VM
    {
        public string EventId { get; set; } = "";

        /// <summary>The value the event was logged with; null when it has none.</summary>
        public string Value { get; set; }
    }
}
