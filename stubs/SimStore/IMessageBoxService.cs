// Stands in for SimStore's message box service (outside library; SimStore is a cloud store client).
using System.Windows;

namespace SimStore
{
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string text, string caption, MessageBoxButton buttons, MessageBoxImage image);
    }
}
