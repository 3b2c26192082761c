/*
 * A window for ending a session, owned by the main window and bound to a private view model. The
 * view model gives three texts from resources and a close command that wraps this window's Close.
 * Pressing the mouse starts a window drag only when the press lands on a Border, Grid or
 * TextBlock, so other controls keep their own mouse handling. BackCommand and CanGoBack are never
 * assigned, so bindings to them see null and false.
 */
using RelayCommand = Zalrevel.Startup.RelayCommand;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InstructorApplication.Properties;

namespace InstructorApplication
{
    public partial class EndSessionDialog : Window
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public EndSessionDialog()
        {
            InitializeComponent();

            this.Owner = Application.Current.MainWindow;

            this.DataContext = new EndViewModel(this.Close);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void StartDragMove(object sender, MouseButtonEventArgs e)
        {
            var target = e.MouseDevice.Target;

            // Buttons and other controls under the pointer fail this test, so clicking them does
            // not start a drag.
            if ((target is Border) || (target is Grid) || (target is TextBlock))
            {
                this.DragMove();
            }
        }

        #pragma warning disable 169

        private class EndViewModel
        {
            public EndViewModel(Action close)
            {
                // The command ignores its parameter and only calls the close action it was given.
                this.CloseCommand = new RelayCommand(
                    (a) => { close(); });
            }

            public System.Windows.Input.ICommand CloseCommand { get; private set; }
            /// <summary>
            /// No code assigns this property or CanGoBack, so they keep their defaults of null and
            /// false.
            /// </summary>
            public System.Windows.Input.ICommand BackCommand { get; private set; }
            public bool CanGoBack { get; private set; }

            public string ExitText
            {
                get { return InstructorApplication.Properties.Resources.ExitText; }
            }
            public string DebriefText
            {
                get { return InstructorApplication.Properties.Resources.DebriefText; }
            }
            public string StartNewText
            {
                get { return InstructorApplication.Properties.Resources.StartNewText; }
            }
        }

        #pragma warning restore 169
    }
}
