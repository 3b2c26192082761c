/*
 * Wraps an EventsView_VM view model as this pane's content and passes events between it, the
 * messenger and the network client. TriggerEvent messages from the messenger go to the view model
 * first, and only unhandled unset events go straight to the client. When the view model raises
 * EventOccurred, the event type decides what happens: send the event id at once, run a drug
 * dialog, or run a value dialog and register the result. Pause, reload, language, parameter and
 * close calls are forwarded to the same view model.
 */
using System;
using ObsaVex;
using NetClientLib;
using ElteNoWPF;
using ElteNoWPF.EventViews;

namespace InstructorApplication
{
    class EventsViewPane : PaneBase, IParameterContainer, IPaneContent
    {
        /// <summary>
        /// Created once in the constructor and never replaced; Content hands out this same
        /// instance.
        /// </summary>
        private EventsView_VM content;
        public object Content
        {
            get
            {
                return content;
            }
        }

        public EventsViewPane()
        {
            Messenger.Subscribe<TriggerEvent>(HandleTriggerEvent);
            content = new EventsView_VM();
            content.EventOccurred += EventOccurred;
            content.RequestClose += vm_RequestClose;

            this.ContentId = "EventsView";
        }

        /// <summary>
        /// Null or empty ids are dropped. The view model gets the id first, and a bare EventValue
        /// is sent to the client only when it returns false and the message is an unset event.
        /// Example: with id "A", a false return and IsUnsetEvent true, "A" is sent; if IsUnsetEvent
        /// is false, nothing happens.
        /// </summary>
        void HandleTriggerEvent(TriggerEvent ev)
        {
            if (String.IsNullOrEmpty(ev.EventId))
                return;

            if (!content.TriggerEvent(ev.EventId) && ev.IsUnsetEvent)
            {
                NetRpcLib.EventValue arg = new NetRpcLib.EventValue();
                arg.eventId = ev.EventId;
                NetClientManager.sGet().eventOccurred(arg);
            }
        }

        public void SessionStarting()
        {
            // Sets the view model's XML to an empty string before a session starts.
            content.XML = "";
        }

        public void ReloadEvents()
        {
            content.ReloadEvents();
        }

        private void vm_RequestClose()
        {}

        public void SetPaused(Boolean paused)
        {
            // IsCustomEnabled becomes true whether pausing or resuming; only IsPaused follows the
            // argument.
            content.IsCustomEnabled = true;
            content.IsPaused = paused;
        }

        public void ConnectionObtained(INetClient con)
        {}

        public void SetupParameters()
        {
            content.SetupParameters();
        }

        public void PrepareToClose()
        {
            content.PrepareToClose();
        }

        public void LanguageUpdated()
        {
            content.LanguageUpdated();
        }

        /// <summary>
        /// Dispatches on the EventType string. "event_" and "Event" both send only the id. Types
        /// not listed reach default and do nothing.
        /// </summary>
        public void EventOccurred(Event_VM eventNode)
        {
            switch (eventNode.EventType)
            {
                case "event_":
                case "Event":
                    NetRpcLib.EventValue node = new NetRpcLib.EventValue();
                    node.eventId = eventNode.Id;
                    NetClientManager.sGet().eventOccurred(node);
                    break;
                case "DrugEvent":
                    {
                        Zalrevel.ScenarioFileLib.AnyViewItemType anyType = new Zalrevel.ScenarioFileLib.AnyViewItemType();
                        // The node's XML is parsed into an AnyViewItemType, and its DrugEvent part
                        // seeds the dialog view model.
                        anyType.FromXml(eventNode.Xml);
                        ValueEvent_Drug_VM dialog = new ValueEvent_Drug_VM(anyType.DrugEvent);

                        IDialog dlg = WindowManager.CreateDialog(dialog);
                        // The dialog window is created before this check. When StopAdmin is set,
                        // an administration is sent with zero dose, an empty dose text, zero cap
                        // seconds and the first entry of Routes, and the case ends without showing
                        // the window.
                        if (dialog.StopAdmin)
                        {
                            NetRpcLib.UnifiedDrugAdministration admin = new NetRpcLib.UnifiedDrugAdministration();
                            admin.drugEvent = dialog.Drug;
                            admin.route = dialog.Routes[0].Route;
                            admin.isoDose = 0;
                            admin.doseAndUnitAsRegistered = "";
                            admin.capTotalSeconds = 0;
                            NetClientManager.sGet().drugEventOccurred(admin);
                            break;
                        }

                        // Closing from the view model closes the window and returns true, which
                        // ends the modal ShowDialog call below.
                        dialog.RequestClose += () =>
                        {
                            dlg.Close();
                            return true;
                        };
                        dlg.ShowDialog();

                        // Result is nullable, and null counts as not confirmed; only true
                        // registers the event.
                        if (dialog.Result ?? false)
                            dialog.RegisterEvent();

                        break;
                    }
                case "EnumEvent":
                case "CompositeViewItem":
                case "StringEvent":
                case "BoolEvent":
                case "DoubleEvent":
                case "IntEvent":
                    {
                        // Auto-set events are registered at once, with no dialog.
                        if (eventNode.AutoSet)
                        {
                            eventNode.RegisterEvent();
                            break;
                        }

                        // The factory builds the concrete value dialog from the node's XML, and
                        // its parameters are set up before the window is created.
                        ValueEvent_VM dialog = ValueEventFactory.Parse(eventNode.Xml);
                        dialog.SetupParameters();
                        IDialog dlg = WindowManager.CreateDialog(dialog);
                        dialog.RequestClose += () =>
                        {
                            dlg.Close();
                            return true;
                        };

                        // When the user can't change the value, the window is shown and closed at
                        // once, and Result is forced to true so the event still registers.
                        if (!dialog.IsUserChangeable)
                        {
                            dlg.Show();
                            dlg.Close();
                            dialog.Result = true;
                        }
                        else
                        {
                            dlg.ShowDialog();
                        }

                        if (dialog.Result ?? false)
                            dialog.RegisterEvent();
                        break;
                    }
                default:
                    break;
            }
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        public void SetDynamicEventView(bool isDynamicEventView)
        {
            content.IsDynamicView = isDynamicEventView;
        }
    }
}
