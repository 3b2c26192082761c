// Part of the NetClientLib stand-in (outside library): the plain message window the library's
// hardware alert dialogs show (a text and the buttons the alert offers).
using System;
using System.Drawing;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace NetClientLib
{
    public class AlertForm : Form
    {
        protected readonly Label messageLabel;
        protected readonly FlowLayoutPanel buttonPanel;
        protected readonly LleapEventHubHandlerService eventHub;

        public AlertForm(Form parent, LleapEventHubHandlerService lleapEventHubHandlerService, string title)
        {
            eventHub = lleapEventHubHandlerService;
            Owner = parent;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 150);
            messageLabel = new Label { Location = new Point(12, 12), Size = new Size(376, 90) };
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Controls.Add(messageLabel);
            Controls.Add(buttonPanel);
            AddButton("OK", (s, e) => Hide());
        }

        public string Message
        {
            get { return messageLabel.Text; }
        }

        protected Button AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            buttonPanel.Controls.Add(button);
            return button;
        }

        protected void ShowMessage(string text)
        {
            messageLabel.Text = text;
            if (!Visible)
                Show(Owner);
            else
                Activate();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closed by the user: hidden, so the alert can be shown again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
