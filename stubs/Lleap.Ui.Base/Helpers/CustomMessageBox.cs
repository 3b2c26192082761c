// Stands in for Lleap.Ui.Base.Helpers (outside library): a WPF message box with custom button
// titles, an optional "don't show again" check box and an optional help link. ShowDialog is
// true when the user pressed OK or Yes.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Lleap.Ui.Base.Helpers
{
    public class CustomMessageBox : Window
    {
        private readonly CheckBox checkBox;

        public CustomMessageBox(string text, string caption, MessageBoxButton buttons)
            : this(new CustomMessageBoxConfiguration(text, caption, null, buttons))
        {
        }

        public CustomMessageBox(CustomMessageBoxConfiguration configuration)
        {
            Title = configuration.Caption;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Result = configuration.CloseButtonResult;

            var panel = new StackPanel { Margin = new Thickness(12) };
            if (configuration.Image != null)
            {
                panel.Children.Add(new Image { Source = configuration.Image, MaxHeight = 64 });
            }
            panel.Children.Add(new TextBlock { Text = configuration.Text, TextWrapping = TextWrapping.Wrap });
            if (!string.IsNullOrEmpty(configuration.CheckboxText))
            {
                checkBox = new CheckBox { Content = configuration.CheckboxText, IsChecked = configuration.CheckboxInitialValue, Margin = new Thickness(0, 8, 0, 0) };
                panel.Children.Add(checkBox);
            }
            if (!string.IsNullOrEmpty(configuration.HelpLinkText) && configuration.HelpLinkAction != null)
            {
                var link = new Hyperlink(new Run(configuration.HelpLinkText));
                link.Click += (s, e) => configuration.HelpLinkAction();
                panel.Children.Add(new TextBlock(link) { Margin = new Thickness(0, 8, 0, 0) });
            }
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 12, 0, 0) };
            foreach (MessageBoxResult result in ResultsOf(configuration.Buttons))
            {
                string title;
                if (!configuration.ButtonCustomTitles.TryGetValue(result, out title))
                {
                    title = result.ToString();
                }
                var button = new Button { Content = title, MinWidth = 75, Margin = new Thickness(4, 0, 0, 0) };
                MessageBoxResult chosen = result;
                button.Click += (s, e) =>
                {
                    Result = chosen;
                    DialogResult = chosen == MessageBoxResult.OK || chosen == MessageBoxResult.Yes;
                };
                buttons.Children.Add(button);
            }
            panel.Children.Add(buttons);
            Content = panel;
        }

        public MessageBoxResult Result { get; private set; }

        public bool IsCheckboxChecked
        {
            get { return checkBox?.IsChecked == true; }
        }

        private static MessageBoxResult[] ResultsOf(MessageBoxButton buttons)
        {
            switch (buttons)
            {
                case MessageBoxButton.OKCancel: return new[] { MessageBoxResult.OK, MessageBoxResult.Cancel };
                case MessageBoxButton.YesNo: return new[] { MessageBoxResult.Yes, MessageBoxResult.No };
                case MessageBoxButton.YesNoCancel: return new[] { MessageBoxResult.Yes, MessageBoxResult.No, MessageBoxResult.Cancel };
                default: return new[] { MessageBoxResult.OK };
            }
        }
    }
}
