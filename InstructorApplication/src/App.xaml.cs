using System.Windows;
using System.Windows.Interop;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Zalrevel.Startup;

namespace InstructorApplication
{
    /// <summary>
    /// Starts the program: the start-up wizard's library, the keyboard hook, the main view model,
    /// the main window and its saved settings, then the start-up (simulator, profile, mode).
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            StartupLib.Initialize(SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.ProductName), LleapEventHubHandlerService.Instance());
            KeyboardLib.SetupKeyboardHook();

            var vm = MainViewModel.Create(e.Args);
            var window = new MainWindow(vm);
            MainWindow = window;

            // LoadSettings reads the screen the window is on, so the window needs its handle.
            new WindowInteropHelper(window).EnsureHandle();
            Global.MainWindowLib.WriteInitialLog();
            Global.MainWindowLib.LoadSettings();

            if (!vm.Startup())
            {
                Shutdown();
                return;
            }
            window.Show();
        }
    }
}
