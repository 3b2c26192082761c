// Stands in for the SimStore user interface's message box service: a Windows Forms message box.
using System.Windows;

namespace SimStore
{
    public class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            var result = System.Windows.Forms.MessageBox.Show(text, caption, (System.Windows.Forms.MessageBoxButtons)(int)button);
            return (MessageBoxResult)(int)result;
        }
    }
}
