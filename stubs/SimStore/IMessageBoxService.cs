// Stands in for SimStore.IMessageBoxService (outside library, the SimStore user interface).
using System.Windows;

namespace SimStore
{
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image);
    }
}
