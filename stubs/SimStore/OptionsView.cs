// Stands in for SimStore's options window (outside library): the store's commands as buttons and
// the time of the last synchronization.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SimStore
{
    internal class OptionsView : Window, IView
    {
        public OptionsView()
        {
            Title = "SimStore";
            SizeToContent = SizeToContent.WidthAndHeight;
            var panel = new StackPanel { Margin = new Thickness(12) };
            var last = new TextBlock();
            last.SetBinding(TextBlock.TextProperty, new Binding(nameof(OptionsViewModel.LastSynchronization)) { StringFormat = "Last synchronization: {0}" });
            panel.Children.Add(last);
            foreach (string name in new[] { "Register", "Synchronize", "Import", "Browse", "Close" })
            {
                var button = new Button { Content = name, Margin = new Thickness(0, 6, 0, 0) };
                button.SetBinding(Button.CommandProperty, new Binding(name + "Command"));
                panel.Children.Add(button);
            }
            Content = panel;
        }

        public void ShowModal()
        {
            ShowDialog();
        }
    }
}
