// Stands in for Lleap.Ui.Base (outside library): how its base forms, user controls and windows
// log what the user does to the Lleap event hub. Each registered control sends one
// UserInteraction per click or value change, named after the page and the control.
using System;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Zalrevel.Events.Models;
using Zalrevel.Events.Models.Common;

namespace Lleap.Ui.Base
{
    internal static class InteractionLogger
    {
        public static void Register(EventHandler handler, Control control, Control[] controls)
        {
            Register(handler, control);
            foreach (Control c in controls ?? new Control[0])
            {
                Register(handler, c);
            }
        }

        private static void Register(EventHandler handler, Control control)
        {
            switch (control)
            {
                case null:
                    return;
                case ToolStrip strip:
                    strip.ItemClicked += (s, e) => handler(e.ClickedItem, e);
                    return;
                case ComboBox combo:
                    combo.SelectedIndexChanged += handler;
                    return;
                case NumericUpDown upDown:
                    upDown.ValueChanged += handler;
                    return;
                case CheckBox check:
                    check.CheckedChanged += handler;
                    return;
                case TrackBar track:
                    track.ValueChanged += handler;
                    return;
                default:
                    control.Click += handler;
                    return;
            }
        }

        /// <summary>Logs a click or value change on a Windows Forms control or tool-strip item.</summary>
        public static void Send(LleapEventHubHandlerService service, Control page, object sender)
        {
            switch (sender)
            {
                case ToolStripItem item:
                    Send(service, page.Name, item.Name, InteractionType.Click, item.Text);
                    return;
                case NumericUpDown upDown:
                    Send(service, page.Name, upDown.Name, InteractionType.ValueChanged, upDown.Value.ToString());
                    return;
                case CheckBox check:
                    Send(service, page.Name, check.Name, InteractionType.ValueChanged, check.Checked.ToString());
                    return;
                case TrackBar track:
                    Send(service, page.Name, track.Name, InteractionType.ValueChanged, track.Value.ToString());
                    return;
                case ComboBox combo:
                    Send(service, page.Name, combo.Name, InteractionType.ValueChanged, combo.Text);
                    return;
                case Control control:
                    Send(service, page.Name, control.Name, InteractionType.Click, control.Text);
                    return;
            }
        }

        public static void Send(LleapEventHubHandlerService service, string page, string element, InteractionType type, string value)
        {
            (service ?? LleapEventHubHandlerService.Instance()).SendUserInteractionEventAsync(new UserInteraction
            {
                PageContext = page,
                PageElementName = element,
                TransitionData = new UserInteractionTransitionData { InteractionType = type, Value = value }
            });
        }
    }
}
