/*
 * A window placed at the given position and size and owned by the main window. It closes itself
 * when either button is clicked or when the "Pause Simulation" parameter changes to false. Start
 * publishes StartOrResume before closing. After every close the current process is forced to the
 * foreground. The skipClosing flag stops the parameter callback from closing the window while the
 * constructor is still running.
 */
using System;
using System.Windows;
using NetParamLibCS;
using System.Diagnostics;
using ObsaVex;
using UnifiedTools;

namespace InstructorApplication.Dialogs
{
    public partial class StartOrEditSessionDialog : Window
    {
        private ParameterDocEventBool _paused;
        private bool skipClosing;
        
        public StartOrEditSessionDialog(int left, int top, int w, int h)
        {
            InitializeComponent();

            try
            {
                this.Owner = Application.Current.MainWindow;
                this.Left = left;
                this.Top = top;
                this.Width = w;
                this.Height = h;
                // If the change callback runs during Assign, this flag keeps it from closing a
                // window that is not shown yet. It is cleared straight after.
                this.skipClosing = true;

                ParameterLib.Assign(out _paused, "Pause Simulation", StartPauseChanged);

                this.skipClosing = false;
            }
            catch (Exception)
            {
            }
        }

        private void StartPauseChanged()
        {
            try
            {
                // The window closes only once the simulation is no longer paused; while paused,
                // changes to the parameter leave it open.
                if (!_paused.paramValue && !this.skipClosing)
                {
                    this.Close();
                    WindowHelper.ForceAppForeground(Process.GetCurrentProcess());
                }
            }
            catch (Exception)
            {
            }
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();

            WindowHelper.ForceAppForeground(Process.GetCurrentProcess());
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            Messenger.Publish(EventEnum.StartOrResume);

            // Close edit dialog always on click, as it will always switch to running mode.
            this.Close();

            WindowHelper.ForceAppForeground(Process.GetCurrentProcess());
        }
    }
}
