// Stands in for NetParamLibCS.ParameterDoc (outside library): a "document" parameter, one that
// besides its value carries an enabled and a shown state and an event that any client can trigger.
// All three travel with the value: "eventCount|enabled|shown|value".
using System;
using System.ComponentModel;

namespace NetParamLibCS
{
    public class ParameterDoc : Parameter
    {
        private int eventCount;
        private bool enabled = true;
        private bool shown = true;

        private event PropertyChangedEventHandler eventOccurred;
        private event PropertyChangedEventHandler enabledChanged;
        private event PropertyChangedEventHandler showChanged;

        public static explicit operator ParameterDoc(ParameterRequest request)
        {
            return request.Get<ParameterDoc>();
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                enabledChanged?.Invoke(this, new PropertyChangedEventArgs("Enabled"));
                Send();
            }
        }

        public bool Show
        {
            get { return shown; }
            set
            {
                if (shown == value)
                    return;
                shown = value;
                showChanged?.Invoke(this, new PropertyChangedEventArgs("Show"));
                Send();
            }
        }

        public void AddEventListener(PropertyChangedEventHandler listener)
        {
            eventOccurred += listener;
        }

        public void AddEnabledListener(PropertyChangedEventHandler listener)
        {
            enabledChanged += listener;
        }

        public void AddShowListener(PropertyChangedEventHandler listener)
        {
            showChanged += listener;
        }

        /// <summary>
        /// Triggers the event: the listeners here are raised, and through the server those of
        /// every other client mirroring the parameter.
        /// </summary>
        public void TriggerEvent(object sender, EventArgs e)
        {
            eventCount++;
            eventOccurred?.Invoke(this, new PropertyChangedEventArgs("Event"));
            Send();
        }

        protected virtual string ValueText
        {
            get { return ""; }
        }

        /// <summary>Takes the value part from the server; true when it differs from the current one.</summary>
        protected virtual bool SetValueText(string text)
        {
            return false;
        }

        public override string WireValue
        {
            get { return eventCount + "|" + (enabled ? 1 : 0) + "|" + (shown ? 1 : 0) + "|" + ValueText; }
        }

        public override void SetFromServer(string wireValue)
        {
            string[] parts = (wireValue ?? "").Split(new[] { '|' }, 4);
            if (parts.Length < 4)
            {
                // a plain value, as set by a client that does not know documents
                if (SetValueText(wireValue))
                    RaiseValueChanged();
                return;
            }
            int count;
            int.TryParse(parts[0], out count);
            bool newEnabled = parts[1] == "1";
            bool newShown = parts[2] == "1";
            bool valueChanged = SetValueText(parts[3]);
            bool eventChanged = count != eventCount;
            eventCount = count;
            if (newEnabled != enabled)
            {
                enabled = newEnabled;
                enabledChanged?.Invoke(this, new PropertyChangedEventArgs("Enabled"));
            }
            if (newShown != shown)
            {
                shown = newShown;
                showChanged?.Invoke(this, new PropertyChangedEventArgs("Show"));
            }
            if (valueChanged)
                RaiseValueChanged();
            if (eventChanged)
                eventOccurred?.Invoke(this, new PropertyChangedEventArgs("Event"));
        }
    }
}
