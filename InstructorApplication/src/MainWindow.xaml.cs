using System.ComponentModel;
using System.Windows;

namespace InstructorApplication
{
    /// <summary>
    /// The main window: menus, tool bar, the docked panes (DockingManager, read by LayoutManager)
    /// and the status bar. Its events go to the main view model.
    /// </summary>
    public partial class MainWindow : Window
    {
        readonly MainViewModel vm;

        internal MainWindow(MainViewModel vm)
        {
            this.vm = vm;
            DataContext = vm;
            InitializeComponent();

            Loaded += (s, e) => vm.WindowLoaded();
            SizeChanged += (s, e) => Resized();
            LocationChanged += (s, e) => Resized();
            vm.RequestClose += Close;
        }

        void WinFormsHost_Loaded(object sender, RoutedEventArgs e)
        {
            var host = (System.Windows.Forms.Integration.WindowsFormsHost)sender;
            if (host.Child == null)
                host.Child = ((IWinFormsPane)host.DataContext).Control;
        }

        void Resized()
        {
            vm.OnResize((int)Left, (int)Top, (int)ActualWidth, (int)ActualHeight);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = !vm.PerformClose();
            if (!e.Cancel)
                Properties.Settings.Default.Save();
            base.OnClosing(e);
        }
    }
}
