using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;

namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// The events view: the events the session's scenario offers (XML: a root element whose
    /// children are the event descriptions, each with an Id). Choosing one, or a trigger for its
    /// id, raises EventOccurred; the host logs it.
    /// </summary>
    public class EventsView_VM
    {
        private string xml = "";

        public event Action<Event_VM> EventOccurred;
        public event Action RequestClose;

        public ObservableCollection<Event_VM> Events { get; } = new ObservableCollection<Event_VM>();

        public bool IsCustomEnabled { get; set; }
        public bool IsPaused { get; set; }
        public bool IsDynamicView { get; set; }

        public string XML
        {
            get { return xml; }
            set
            {
                xml = value ?? "";
                ReloadEvents();
            }
        }

        public ICommand EventCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => OnEventOccurred(p as Event_VM), p => !IsPaused || IsCustomEnabled); }
        }

        /// <summary>Builds the list again from XML.</summary>
        public void ReloadEvents()
        {
            Events.Clear();
            if (xml.Length == 0)
                return;
            foreach (XElement element in XElement.Parse(xml).Elements())
                Events.Add(new Event_VM(element));
        }

        /// <summary>False when the view has no event of that id.</summary>
        public bool TriggerEvent(string eventId)
        {
            Event_VM ev = Events.FirstOrDefault(e => e.Id == eventId);
            if (ev == null)
                return false;
            OnEventOccurred(ev);
            return true;
        }

        private void OnEventOccurred(Event_VM ev)
        {
            if (ev != null)
                EventOccurred?.Invoke(ev);
        }

        public void SetupParameters()
        {
        }

        public void PrepareToClose()
        {
            RequestClose?.Invoke();
        }

        public void LanguageUpdated()
        {
        }
    }
}
