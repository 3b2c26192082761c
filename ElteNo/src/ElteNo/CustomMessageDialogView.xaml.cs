/*
 * WPF dialog window whose only code passes the event hub handler service to the LleapBaseWindow
 * base and loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Windows;

namespace ElteNo
{
    /// <summary>
    /// Interaction logic for CustomMessageDialog.xaml
    /// </summary>
    public partial class CustomMessageDialogView : LleapBaseWindow
    {
        public CustomMessageDialogView(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) => InitializeComponent();
    }
}
