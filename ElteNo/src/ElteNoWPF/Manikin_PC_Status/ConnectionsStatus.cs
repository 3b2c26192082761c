using System.Linq;
using System.Windows.Controls;

namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>The clients connected to the simulator (type and address).</summary>
    public class ConnectionsStatus : UserControl, INeedAttentionInterface
    {
        public event NeedAttentionHandler NeedAttention;

        private readonly ListBox clients = new ListBox();

        public ConnectionsStatus()
        {
            Content = clients;
            Manikin_PC_StatusManager.Instance.ClientInfosChanged += (s, e) => Dispatcher.BeginInvoke((System.Action)Show);
        }

        private void Show()
        {
            clients.ItemsSource = Manikin_PC_StatusManager.Instance.ClientInfos.Select(c => c.ClientType + " " + c.ipAddress).ToList();
        }

        public void setNeedAttention()
        {
            NeedAttention?.Invoke(this, new NeedAttentionArgs());
        }
    }
}
