using System;
using System.Windows.Input;
using System.Xml.Linq;
using NetClientLib;

namespace ElteNoWPF.EventViews
{
    /// <summary>
    /// Asks the value of an event (an enum, string, bool, double or int event) before it is
    /// logged; OK sets Result and asks the host to close the dialog.
    /// </summary>
    public class ValueEvent_VM
    {
        public ValueEvent_VM(XElement element)
        {
            Id = (string)element.Attribute("Id") ?? "";
            Description = (string)element.Attribute("Description") ?? Id;
            Unit = (string)element.Attribute("Unit") ?? "";
        }

        public string Id { get; }
        public string Description { get; }
        public string Unit { get; }
        public string Value { get; set; } = "";

        public bool IsUserChangeable { get; set; } = true;
        public bool? Result { get; set; }
        public Func<bool> RequestClose { get; set; }

        public ICommand OkCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => Close(true)); }
        }

        public ICommand CancelCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => Close(false)); }
        }

        private void Close(bool ok)
        {
            Result = ok;
            RequestClose?.Invoke();
        }

        public void SetupParameters()
        {
        }

        /// <summary>Logs the event with the value given at the simulator.</summary>
        public void RegisterEvent()
        {
            NetClientManager.sGet().eventOccurred(new NetRpcLib.EventValue { eventId = Id, values = new[] { Value } });
        }
    }
}
