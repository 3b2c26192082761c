// Stands in for Lleap.Ui's SendMessageForm (outside library): asks for the title and text of a
// message; OK closes it with DialogResult.OK.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;

namespace Lleap.Ui
{
    public class SendMessageForm : LleapBaseForm
    {
        public TextBox titleTextBox = new TextBox { Dock = DockStyle.Top, Name = "titleTextBox" };
        public TextBox messageTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, Name = "messageTextBox" };

        public SendMessageForm(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Name = "okButton" };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Name = "cancelButton" };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            Controls.Add(messageTextBox);
            Controls.Add(titleTextBox);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            Width = 400;
            Height = 300;
            GenericEventRegister(okButton, cancelButton);
        }
    }
}
