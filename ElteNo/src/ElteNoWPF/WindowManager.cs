/*
 * Wraps a view model either in a centered top-level WPF window or in a Windows Forms ElementHost.
 * In both, the model is the content and the data context, so its data template renders it and
 * bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using ElteNoWPF.EventViews;

namespace ElteNoWPF
{
    /// <summary>Puts a view model in a window or a Windows Forms host; its data template shows it.</summary>
    public static class WindowManager
    {
        /// <summary>
        /// Empty nested Window, so callers get the window only through IDialog.
        /// </summary>
        private class Dialog : Window, IDialog
        {
        }

        public static IDialog CreateDialog(object viewModel)
        {
            return new Dialog
            {
                Content = viewModel,
                DataContext = viewModel,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
        }

        public static ElementHost CreateElementHost(object viewModel)
        {
            return new ElementHost
            {
                Child = new ContentControl { Content = viewModel, DataContext = viewModel },
                Dock = System.Windows.Forms.DockStyle.Fill
            };
        }
    }
}
