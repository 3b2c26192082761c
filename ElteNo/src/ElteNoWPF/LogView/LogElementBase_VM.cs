namespace ElteNoWPF.LogView
{
    /// <summary>A line of the session log: when it happened, and whether the scenario knows it.</summary>
    public abstract class LogElementBase_VM
    {
        public string Timestamp { get; set; } = "";
        public bool IsNotInScenario { get; set; }
        public string Text { get; set; } = "";

        public override string ToString()
        {
            return Timestamp + "  " + Text;
        }
    }
}
