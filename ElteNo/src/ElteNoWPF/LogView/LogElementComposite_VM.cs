using System.Collections.Generic;

namespace ElteNoWPF.LogView
{
    /// <summary>An event logged together with the events it is made of.</summary>
    public class LogElementComposite_VM : LogElementBase_VM
    {
        public string EventId { get; set; } = "";
        public List<LogElementBase_VM> SubItems { get; } = new List<LogElementBase_VM>();
    }
}
