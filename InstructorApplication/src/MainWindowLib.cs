/*
 * View model for the main window's chrome: full-screen mode, layout mode with the header that goes
 * with it, and saved window state. The constructor subscribes HandleEvents to EventEnum messages,
 * which toggle IsFullScreen or AllowLayout or leave full screen. The property setters apply each
 * change to Application.Current.MainWindow through SetFullScreen and raise change notifications.
 * LoadSettings uses the main window's native handle, so the window must already exist, while
 * SaveSettings copies the current state into Settings.Default. ProfileTimerTick writes the
 * profiler summary for one interval to the client trace and resets it.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.Startup;
using ObsaVex;
using NetDataLib;
using NetParamLibCS;
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Threading;
using Application = System.Windows.Application;

namespace InstructorApplication
{
    internal class MainWindowLib : PropertyChangedBase
    {
        /// <summary>
        /// Interval length quoted in the profiler trace message.
        /// </summary>
        const int ProfileTimerIntervalSeconds = 60;

        bool _isPaused;
        bool isFullScreen;
        /// <summary>
        /// Static, so it is shared by all instances; it records whether the window was maximized
        /// before full screen, so that leaving full screen restores that state.
        /// </summary>
        static bool wasMaximized;
        bool allowLayout;
        /// <summary>
        /// Starts collapsed, which matches allowLayout starting false.
        /// </summary>
        Visibility isHeaderVisible = Visibility.Collapsed;
        Visibility isMenuVisible;
        DispatcherTimer profileTimer; 

        public MainWindowLib()
        {
            // Each instance subscribes once, in its constructor.
            Messenger.Subscribe<EventEnum>(HandleEvents);
        }

        void HandleEvents(EventEnum ev)
        {
            if (ev == EventEnum.ToggleFullScreen)
            {
                IsFullScreen = !IsFullScreen;
                return;
            }
            if (ev == EventEnum.ToogleAllowLayout)
            {
                AllowLayout = !AllowLayout;
                return;
            }
            if (ev == EventEnum.ExitFullScreen)
            {
                // Leaves full screen only when the main window is active, so Escape handled while
                // another window is active changes nothing.
                if (IsFullScreen == true && App.Current.MainWindow.IsActive)
                {
                    IsFullScreen = false;
                }
                else 
                { 
                    return; 
                }
            }
        }

        /// <summary>
        /// Example: a maximized window is set to Normal and then Maximized again, so it
        /// re-maximizes with no border, and wasMaximized becomes true. Leaving full screen then
        /// restores the border and returns the window to Maximized.
        /// </summary>
        static void SetFullScreen(Window window, bool enable)
        {
            if (enable == true)
            {
                window.WindowStyle = WindowStyle.None;
                if (window.WindowState == WindowState.Maximized)
                {
                    window.WindowState = WindowState.Normal;
                    wasMaximized = true;
                }
                else
                {
                    wasMaximized = false;
                }
                window.WindowState = WindowState.Maximized;
            }
            else
            {
                window.WindowStyle = WindowStyle.SingleBorderWindow;
                if (wasMaximized == true)
                {
                    window.WindowState = WindowState.Maximized;
                }
                else
                {
                    window.WindowState = WindowState.Normal;
                }
            }
        }

        public bool IsPaused
        {
            get { return _isPaused; }
            set
            {
                _isPaused = value;
                NotifyPropertyChanged("IsPaused");
            }
        }
        public bool IsFullScreen
        {
            get { return isFullScreen; }
            set
            {
                // The guard keeps SetFullScreen from running twice in a row; a second enable would
                // find the window maximized and set wasMaximized to true, losing a Normal state
                // that existed before.
                if (isFullScreen == value) return;
                isFullScreen = value;
                SetFullScreen(Application.Current.MainWindow, isFullScreen);
                NotifyPropertyChanged(() => IsFullScreen);
            }
        }
        public bool AllowLayout
        {
            get { return allowLayout; }
            set
            {
                if (allowLayout == value) return;
                allowLayout = value;
                // Header visibility follows layout mode, and the IsHeaderVisible setter also
                // refreshes CanFloat.
                IsHeaderVisible = allowLayout ? Visibility.Visible : Visibility.Collapsed;
                NotifyPropertyChanged(() => AllowLayout);
            }
        }
        public Visibility IsMenuVisible
        {
            get { return isMenuVisible; }
            set
            {
                if (isMenuVisible != value)
                {
                    isMenuVisible = value;
                    NotifyPropertyChanged(() => IsMenuVisible);
                }
            }
        }
        public Visibility IsHeaderVisible
        {
            get { return isHeaderVisible; }
            set
            {
                if (isHeaderVisible != value)
                {
                    isHeaderVisible = value;
                    NotifyPropertyChanged(() => IsHeaderVisible);
                    NotifyPropertyChanged(() => CanFloat);
                }
            }
        }
        public bool CanFloat
        {
            // Derived value; the IsHeaderVisible setter raises its change notification.
            get { return isHeaderVisible == Visibility.Visible; }
        }
        public void LoadSettings()
        {
            // The saved maximized state is applied before full screen, so SetFullScreen records
            // the right wasMaximized value.
            Application.Current.MainWindow.WindowState = global::InstructorApplication.Properties.Settings.Default.IsMaximized ? WindowState.Maximized : WindowState.Normal;
            bool hasBeenStartedBefore = Properties.Settings.Default.HasBeenStartedBefore;
            if (!hasBeenStartedBefore)
            {
                // WindowInteropHelper needs the window's native handle, which exists only once the
                // main window has been created.
                Screen screen = Screen.FromHandle(new WindowInteropHelper(Application.Current.MainWindow).Handle);
                if (screen != null)
                {
                    int width = screen.Bounds.Width;
                    // On a first start, a screen 1366 pixels wide or narrower (for example
                    // 1366x768) goes straight to full screen, while a 1920-wide screen uses the
                    // saved IsFullScreen value.
                    if (width <= 1366)
                    {
                        this.IsFullScreen = true;
                        return;
                    }
                }
                this.IsFullScreen = global::InstructorApplication.Properties.Settings.Default.IsFullScreen;
                return;
            }
            this.IsFullScreen = global::InstructorApplication.Properties.Settings.Default.IsFullScreen;
        }
        public void SaveSettings()
        {
            // While in full screen the window is Maximized, so IsMaximized is stored as true in
            // that case.
            Properties.Settings.Default.IsMaximized = Application.Current.MainWindow.WindowState == WindowState.Maximized;
            Properties.Settings.Default.IsFullScreen = this.IsFullScreen;
            // Settings.Default is only assigned here; no Save call is made in this method.
            Properties.Settings.Default.HasBeenStartedBefore = true;
        }
        void ProfileTimerTick(object sender, EventArgs args)
        {
            // The report is written, then its text is read, then it is cleared, so each trace line
            // covers only one interval.
            Profiler.Report("profiler");
            string str = Profiler.GetDescription();
            Profiler.Clear();
            ClientWarningManager.get().reportTrace($"Profiler reports the last {ProfileTimerIntervalSeconds} seconds: {str}");
        }

        public void WriteInitialLog()
        {
            Log.Info("Application Version: " + SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.Build));
            Log.Info("Application BuildDate: " + SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.BuildDate));
        }
    }
}
