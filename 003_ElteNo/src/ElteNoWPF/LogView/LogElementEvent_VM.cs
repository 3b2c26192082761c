namespace ElteNoWPF.LogView
{
    /// <summary>An event logged in the session.</summary>
    public class LogElementEvent_VM : LogElementBase_VM
    {
        public string EventId { get; set; } = "";
    }
}
