// Stands in for SimStore's message box service (outside library): shows a WPF message box.
using System.Windows;

namespace SimStore
{
    internal class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            return MessageBox.Show(text, caption, buttons, image);
        }
    }
}
