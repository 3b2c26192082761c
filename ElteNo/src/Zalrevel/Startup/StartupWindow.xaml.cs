/*
 * Hosts the startup wizard in a window that stays centered while its content changes size. On
 * closing it asks the WizardViewModel in DataContext whether closing is allowed. The window can
 * also be dragged by its background and text elements.
 */
using Zalrevel.Startup;
using Lleap.Ui.Base.Bases.Windows;
using Lleap.Ui.Base.Tools;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for StartupWindow.xaml
    /// </summary>
    public partial class StartupWindow : LleapBaseWindow
    {
        public StartupWindow(LleapEventHubHandlerService lleapEventHubHandlerService)
          : base(lleapEventHubHandlerService)
        {
            InitializeComponent();
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);

            // Half the size change moves the window the other way, so its center stays put.
            // Example: a width shrinking from 800 to 600 gives deltaWidth 100, moving Left 100 to
            // the right.
            var deltaWidth  = sizeInfo.WidthChanged  ? (sizeInfo.PreviousSize.Width  - sizeInfo.NewSize.Width) / 2 : 0;
            var deltaHeight = sizeInfo.HeightChanged ? (sizeInfo.PreviousSize.Height - sizeInfo.NewSize.Height) / 2 : 0;

            Top  += deltaHeight;
            Left += deltaWidth;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            var viewModel = this.DataContext as WizardViewModel;
            // A false result from ClosingHandler cancels the close.
            e.Cancel = !viewModel.ClosingHandler();
        }

        /// <summary>
        /// Move app by dragging from control
        /// </summary>
        void StartDragMove(object sender, MouseButtonEventArgs e)
        {
            IInputElement element = e.MouseDevice.Target;

            // Drags only from plain layout and text elements, so clicks on buttons and other
            // controls keep their normal behavior.
            if (element is Border || element is Grid || element is TextBlock)
            {
                DragMove();
            }
        }
    }
}
