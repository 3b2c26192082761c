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
    /// <summary>
    /// Hosts the WPF event view inside this WinForms panel and forwards events raised by its view
    /// model to the simulation server.
    /// </summary>
    public class EventViewsControl : GenericUserControl
    {
        #region Members

        private System.ComponentModel.IContainer components;

        EventView eventView;
        EventsView_ViewModel vm;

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

        System.Windows.Forms.Integration.ElementHost WPFHost = new System.Windows.Forms.Integration.ElementHost();
        public EventViewsControl(Form parent) : base(parent)
        {
            InitializeComponent();

            // Both fields are null on construction, so these checks always create a new view and
            // view model.
            if (null == eventView)
                eventView = new EventView();

            if (null == vm)
            {
                // Handlers are attached once, when the view model is created, so each event
                // reaches the server once.
                vm = new EventsView_ViewModel();
                vm.EventOccurred += new Action<XmlNode>(EventOccurred);
                vm.EventWithParamOccurred += new Action<string, string>(EventWithParamOccurred);
                vm.EventWithParamsOccurred += new Action<string, string[]>(EventWithParamsOccurred);
            }
            eventView.DataContext = vm;
            WPFHost.Child = eventView;
            WPFHost.Dock = System.Windows.Forms.DockStyle.Fill;
            WPFHost.BackColor = System.Drawing.Color.Transparent;
            TopExtensionPanel.Controls.Add(WPFHost);
        }

        public override void SetupParameters()
        {
            base.SetupParameters();
            vm.SetupParameters();
            // Runs after the view model setup, so the reporter name is set whenever parameters are
            // set up.
            NetClientLib.NetClientManager.sGet().setReporterName("InstructorApplication");
        }

        #region Helpers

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
            et.values = values;
            NetClientManager.sGet().eventOccurred(et);
        }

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
        /// Dispatches on the element name; the AA:Id attribute must exist, or reading its value
        /// throws before the switch.
        /// </summary>
        public void EventOccurred(XmlNode eventNode)
        {
            XmlAttribute idAttr = eventNode.Attributes["AA:Id"];
            string eventId = idAttr.Value;

            switch(eventNode.Name)
            {
                case "Event":
                    switch(eventId)
                    {
                        // This id opens the drug dialog and sends nothing itself.
                        case "Zalrevel.Event.OpenDrugsDialog":
                            RegisterDrugDialog rdd = new RegisterDrugDialog(DrugManager.get().AllDrugs);

                            rdd.ShowDialog();
                            break;
                        default:
                            // Plain events are sent with no values.
                            NetRpcLib.EventValue simpleEVal = new NetRpcLib.EventValue();
                            simpleEVal.eventId = eventId;
                            NetClientManager.sGet().eventOccurred(simpleEVal);
                            break;
                    }
                    break;
                case "DrugEvent":
                    {
                        RegisterDrugDialog rdd = new RegisterDrugDialog(DrugManager.get().AllDrugs);

                        rdd.ShowDialog();
                    }
                    break;
                case "EnumEvent":
                    {
                        // With AutoSetTo the value goes straight to the server as the single value
                        // and no dialog is shown; without it the instructor picks a value in a
                        // modal dialog.
                        XmlAttribute autoSetTo = eventNode.Attributes["AutoSetTo"];
                        if (autoSetTo != null)
                        {
                            EventValue et = new NetRpcLib.EventValue();
                            et.eventId = eventId;
                            et.values = new string[] { autoSetTo.Value };
                            NetClientManager.sGet().eventOccurred(et);
                        }
                        else
                        {
                            var dialog = new ValueEventDialog();
                            var dvm = new Event_VM();
                            dvm.Init(eventNode);
                            // The dialog's view model may raise either a composite or a plain
                            // event, so both are routed to the senders here.
                            dvm.CompositeEventOccurred += new Action<string, Tuple<string, string[]>[]>(CompositeEventOccurred);
                            dvm.EventWithParamsOccurred += new Action<string, string[]>(EventWithParamsOccurred);
                            ((Window)dialog).DataContext = dvm;
                            dialog.ShowDialog();
                        }
                    }
                    break;
                case "CompositeViewItem":
                case "StringEvent":
                case "BoolEvent":
                case "DoubleEvent":
                case "IntEvent":
                    {
                        // Same handling as EnumEvent: an AutoSetTo value is sent directly,
                        // otherwise the value dialog is shown.
                        XmlAttribute autoSetTo = eventNode.Attributes["AutoSetTo"];
                        if (autoSetTo != null)
                        {
                            EventValue et = new NetRpcLib.EventValue();
                            et.eventId = eventId;
                            et.values = new string[] { autoSetTo.Value };
                            NetClientManager.sGet().eventOccurred(et);
                        }
                        else
                        {
                            var dialog = new ValueEventDialog();
                            var dvm = new Event_VM();
                            dvm.Init(eventNode);
                            dvm.CompositeEventOccurred += new Action<string, Tuple<string, string[]>[]>(CompositeEventOccurred);
                            dvm.EventWithParamsOccurred += new Action<string, string[]>(EventWithParamsOccurred);
                            ((Window)dialog).DataContext = dvm;
                            dialog.ShowDialog();
                        }
                    }
                    break;
                // Unknown element names are ignored and nothing is sent.
                default:
                    break;
            }

        }
    }
}
