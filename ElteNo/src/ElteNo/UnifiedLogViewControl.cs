using System.Windows.Forms;
using ElteNoWPF.LogView;

namespace ElteNo
{
    /// <summary>
    /// The session log as the program tells it (LogEventNotification through the Messenger): one line
    /// per logged event; a reset starts the list over.
    /// </summary>
    public class UnifiedLogViewControl : GenericUserControl
    {
        private readonly ListBox lines = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public UnifiedLogViewControl()
        {
            topExtensionPanel.Controls.Add(lines);
            ObsaVex.Messenger.Subscribe<LogEventNotification>(LogEventNotify);
        }

        private void LogEventNotify(LogEventNotification notification)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action<LogEventNotification>(LogEventNotify), notification);
                return;
            }
            if (notification.Reset)
                lines.Items.Clear();
            foreach (LogElementBase_VM element in notification.Events)
                lines.Items.Add(element);
        }
    }
}
