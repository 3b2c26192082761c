using System.Xml.Linq;

namespace ElteNoWPF.EventViews
{
    public static class ValueEventFactory
    {
        /// <summary>The value dialog for an event description (Event_VM.Xml).</summary>
        public static ValueEvent_VM Parse(string xml)
        {
            return new ValueEvent_VM(XElement.Parse(xml));
        }
    }
}
