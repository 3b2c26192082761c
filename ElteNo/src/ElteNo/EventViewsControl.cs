/*
 * Hosts a WPF list of events inside this WinForms user control and turns what the instructor picks
 * there into events for the network client. The constructor creates the view model, wires its
 * EventOccurred event to the dispatcher below and places the WPF host in TopExtensionPanel.
 * SetupParameters passes setup on to the base class and then to the view model, and sets the
 * reporter name on the shared NetClientManager singleton. EventOccurred chooses a path by event
 * type. Plain events are sent by id alone, and drug events open a modal drug dialog. Value events
 * are either registered directly or sent with the value picked in a dialog built from their XML.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml;
using System.Windows;
using System.Windows.Media;
using NetClientLib;
using NetRpcLib;
using ElteNoWPF.EventViews;

namespace ElteNo
{
    public class EventViewsControl : GenericUserControl
    {
        #region Members

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The view model behind the WPF list; its EventOccurred event is the way instructor picks
        /// reach the dispatcher below.
        /// </summary>
        EventsView_VM vm;

        #endregion Members

        #region Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // EventViewsControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.DisplayName = "Event views";
            this.Name = "EventViewsControl";
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code

        #endregion Methods

        /// <summary>
        /// Bridges the WPF view into this WinForms control.
        /// </summary>
        System.Windows.Forms.Integration.ElementHost WPFHost;
        public EventViewsControl(Form parent) : base(parent)
        {
            InitializeComponent();

            // The field is null on construction, so this check always creates a new view model.
            if (null == vm)
            {
                vm = new EventsView_VM();
                // Without this subscription, picks in the WPF view would never reach
                // EventOccurred.
                vm.EventOccurred += new Action<Event_VM>(EventOccurred);
            }
            WPFHost = ElteNoWPF.WindowManager.CreateElementHost(vm);
            // Transparent so that the panel behind shows through the hosted view.
            WPFHost.BackColor = System.Drawing.Color.Transparent;
            TopExtensionPanel.Controls.Add(WPFHost);
        }

        public override void SetupParameters()
        {
            base.SetupParameters();
            // The base class is set up before the view model.
            vm.SetupParameters();
            // The reporter name is a fixed string given to the shared client singleton.
            NetClientLib.NetClientManager.sGet().setReporterName("InstructorApplication");
        }

        #region Helpers

        /// <summary>
        /// Wraps the single value in a one-element array, e.g. ("X", "5") sends eventId X with
        /// values ["5"].
        /// </summary>
        public void EventWithParamOccurred(string id, string value)
        {
            NetRpcLib.EventValue et = new EventValue();
            et.eventId = id;
            et.values = new string[] { value };
            NetClientManager.sGet().eventOccurred(et);
        }

        public void EventWithParamsOccurred(string id, string[] values)
        {
            NetRpcLib.EventValue et = new EventValue();
            et.eventId = id;
            // The caller's array is assigned as is, not copied, so a null or empty array is
            // forwarded unchanged.
            et.values = values;
            NetClientManager.sGet().eventOccurred(et);
        }

        /// <summary>
        /// Each tuple becomes one sub-event, with Item1 as its id and Item2 as its values, kept in
        /// input order. All of them go to the server in one call under the composite id. An empty
        /// array sends a composite with no sub-events, and a null array throws at the foreach.
        /// </summary>
        public void CompositeEventOccurred(string id, Tuple<string, string[]>[] subEvents)
        {
            List<NetRpcLib.EventValue> compevents = new List<EventValue>();

            foreach(var tup in subEvents)
            {
                NetRpcLib.EventValue et = new EventValue();
                et.eventId = tup.Item1;
                et.values = tup.Item2;
                compevents.Add(et);
            }
            NetClientManager.sGet().compositeEventOccurred(id, compevents.ToArray());
        }

        #endregion


        /// <summary>
        /// Dispatches on the kind of event (the element name of its description).
        /// </summary>
        public void EventOccurred(Event_VM eventNode)
        {
            string eventId = eventNode.Id;

            // EventType values not listed here fall to default and are ignored without any
            // message.
            switch(eventNode.EventType)
            {
                case "Event":
                    switch(eventId)
                    {
                        // Only this id opens the drug dialog; every other plain event id is sent
                        // to the server with just its id set.
                        case "Zalrevel.Event.OpenDrugsDialog":
                            RegisterDrugDialog rdd = new RegisterDrugDialog(ObsaVex.DrugManager.get().AllDrugs, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());

                            // ShowDialog blocks until the dialog is closed.
                            rdd.ShowDialog();
                            break;
                        default:
                            NetRpcLib.EventValue simpleEVal = new NetRpcLib.EventValue();
                            simpleEVal.eventId = eventId;
                            NetClientManager.sGet().eventOccurred(simpleEVal);
                            break;
                    }
                    break;
                case "DrugEvent":
                    {
                        RegisterDrugDialog rdd = new RegisterDrugDialog(ObsaVex.DrugManager.get().AllDrugs, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());

                        rdd.ShowDialog();
                    }
                    break;
                case "EnumEvent":
                    {
                        // An event that may be reported without a value goes straight to the server
                        // and no dialog is shown; otherwise the instructor picks a value in a
                        // modal dialog.
                        if (eventNode.AutoSet)
                        {
                            eventNode.RegisterEvent();
                        }
                        else
                        {
                            // The event's XML description is parsed into a dialog view model, and
                            // its Id and Value are read after the dialog closes.
                            var dvm = ValueEventFactory.Parse(eventNode.Xml);
                            var dialog = ElteNoWPF.WindowManager.CreateDialog(dvm);
                            // The view model closes the dialog through this callback; the lambda
                            // captures dialog, which is assigned on the line before.
                            dvm.RequestClose = () => { dialog.Close(); return true; };
                            dialog.ShowDialog();
                            // The value chosen is sent once the dialog is confirmed.
                            if (dvm.Result ?? false)
                                EventWithParamOccurred(dvm.Id, dvm.Value);
                        }
                    }
                    break;
                // CompositeViewItem takes the single-value path as well: one value is sent through
                // EventWithParamOccurred, not through CompositeEventOccurred.
                case "CompositeViewItem":
                case "StringEvent":
                case "BoolEvent":
                case "DoubleEvent":
                case "IntEvent":
                    {
                        // Same handling as EnumEvent: such an event is sent directly, otherwise
                        // the value dialog is shown.
                        if (eventNode.AutoSet)
                        {
                            eventNode.RegisterEvent();
                        }
                        else
                        {
                            var dvm = ValueEventFactory.Parse(eventNode.Xml);
                            var dialog = ElteNoWPF.WindowManager.CreateDialog(dvm);
                            dvm.RequestClose = () => { dialog.Close(); return true; };
                            dialog.ShowDialog();
                            // Result is a nullable bool, and both null and false mean nothing is
                            // sent.
                            if (dvm.Result ?? false)
                                EventWithParamOccurred(dvm.Id, dvm.Value);
                        }
                    }
                    break;
                default:
                    break;
            }

        }
    }
}
