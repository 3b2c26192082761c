using System.Windows.Controls;
using System.Windows.Data;

namespace ElteNoWPF.LoginManagers
{
    /// <summary>The conversion's status lines and a cancel button (DataContext: WaitForConversion_ViewModel).</summary>
    public class WaitForConversion_View : UserControl
    {
        public WaitForConversion_View()
        {
            TextBox status = new TextBox { IsReadOnly = true, TextWrapping = System.Windows.TextWrapping.Wrap, VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            status.SetBinding(TextBox.TextProperty, new Binding("StatusMessages") { Mode = BindingMode.OneWay });
            Button cancel = new Button { Content = "Cancel" };
            cancel.SetBinding(Button.CommandProperty, new Binding("CancelCommand"));
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(cancel, Dock.Bottom);
            panel.Children.Add(cancel);
            panel.Children.Add(status);
            Content = panel;
        }
    }
}
