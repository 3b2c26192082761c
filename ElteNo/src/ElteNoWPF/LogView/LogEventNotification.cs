using System.Collections.Generic;

namespace ElteNoWPF.LogView
{
    /// <summary>
    /// Tells (through the Messenger) what came into the session log; Reset: the log starts over
    /// and Events is all of it.
    /// </summary>
    public class LogEventNotification
    {
        public bool Reset { get; set; }
        public List<LogElementBase_VM> Events { get; } = new List<LogElementBase_VM>();
    }
}
