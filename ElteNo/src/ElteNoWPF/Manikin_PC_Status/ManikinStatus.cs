using System.Windows.Controls;
using System.Windows.Data;

namespace ElteNoWPF.Manikin_PC_Status
{
    /// <summary>Name and serial number of the connected simulator.</summary>
    public class ManikinStatus : UserControl, INeedAttentionInterface
    {
        public event NeedAttentionHandler NeedAttention;

        public ManikinStatus()
        {
            DataContext = Manikin_PC_StatusManager.Instance.manikinStatus_ViewModel;
            TextBlock name = new TextBlock();
            name.SetBinding(TextBlock.TextProperty, new Binding("SimulatorName"));
            TextBlock serial = new TextBlock();
            serial.SetBinding(TextBlock.TextProperty, new Binding("SimulatorSerial"));
            StackPanel panel = new StackPanel();
            panel.Children.Add(name);
            panel.Children.Add(serial);
            Content = panel;
        }

        public void setNeedAttention()
        {
            NeedAttention?.Invoke(this, new NeedAttentionArgs());
        }
    }
}
