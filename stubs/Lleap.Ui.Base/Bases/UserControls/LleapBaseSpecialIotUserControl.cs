// Stands in for Lleap.Ui.Base's LleapBaseSpecialIotUserControl (outside library): the WPF
// user-control base whose LocalClickEventHandler (wired from XAML) logs each click to the
// Lleap event hub, named after the view and the clicked element.
using System.Windows;
using System.Windows.Controls;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Zalrevel.Events.Models.Common;

namespace Lleap.Ui.Base.Bases.UserControls
{
    public class LleapBaseSpecialIotUserControl : UserControl
    {
        protected void LocalClickEventHandler(object sender, RoutedEventArgs e)
        {
            var element = sender as FrameworkElement;
            string value = (sender as ContentControl)?.Content?.ToString() ?? (sender as ComboBox)?.Text;
            InteractionLogger.Send(LleapEventHubHandlerService.Instance(), GetType().Name, element?.Name, InteractionType.Click, value);
        }
    }
}
