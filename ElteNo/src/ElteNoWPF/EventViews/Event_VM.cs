using System.Xml.Linq;
using NetClientLib;

namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// An event of the session's events view, as the scenario describes it: its kind (the XML
    /// element's name, e.g. "Event", "DrugEvent", "IntEvent"), id and description.
    /// </summary>
    public class Event_VM
    {
        public Event_VM(XElement element)
        {
            EventType = element.Name.LocalName;
            Id = (string)element.Attribute("Id") ?? "";
            Description = (string)element.Attribute("Description") ?? Id;
            AutoSet = (bool?)element.Attribute("AllowReportWithoutValue") ?? false;
            Xml = element.ToString();
        }

        public string EventType { get; }
        public string Id { get; }
        public string Description { get; }

        /// <summary>A value event that may be logged without asking for its value.</summary>
        public bool AutoSet { get; }

        /// <summary>The event's description as the scenario gives it.</summary>
        public string Xml { get; }

        /// <summary>Logs the event, without value, at the simulator.</summary>
        public void RegisterEvent()
        {
            NetClientManager.sGet().eventOccurred(new NetRpcLib.EventValue { eventId = Id });
        }
    }
}
