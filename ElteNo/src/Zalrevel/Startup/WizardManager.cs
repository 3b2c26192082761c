/*
 * Shows a wizard in a given WPF window. Start builds a fresh WizardViewModel, makes it the
 * window's DataContext, starts it once the window has loaded, and shows the window either modally
 * or modeless. The model's Closed event closes the window, and the window's Closed event is raised
 * again as this class's Closed. While the wizard runs, the main window's cursor follows
 * BackgroundThread.Instance.IsRunning. WizardSteps and Canceled read the model, so they work only
 * after Start has created it.
 */
using SapsCommonResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Zalrevel.Startup
{
    class WizardManager
    {
        public enum ResultEnum
        {
            StartAuto,
            StartManual,
            SaveSession,
        }


        /// <summary>
        /// Walks the stack from the top, so the most recent step of exactly type T is returned.
        /// Subclasses of T do not match, and null is returned when nothing matches.
        /// </summary>
        public static T FindPreviousStep<T>(Stack<WizardStep> previousSteps) where T: WizardStep
        {
            foreach (var step in previousSteps)
            {
                if (step.GetType() == typeof(T))
                {
                    return step as T;
                }
            }
            return default(T);
        }

        WizardViewModel model;
        // Kept as object: a field of a WPF type would keep the wizard's logic from loading where WPF
        // is missing (Mono).
        object wizardWindow;
        Window window
        {
            get { return (Window)wizardWindow; }
            set { wizardWindow = value; }
        }

        GetNextStepDelegate getNextStep;
        public WizardManager(GetNextStepDelegate getNextStep, Window window)
        {
            this.getNextStep = getNextStep;
            this.window = window;
        }

        public Stack<WizardStep> WizardSteps
        {
            get
            {
                // Building a Stack from a Stack reverses it: a history of A, B, C with C on top
                // comes back with A, the first step, on top.
                return new Stack<WizardStep>(model.BackSteps);
            }
        }
        public bool Canceled
        {
            get
            {
                return model.Canceled;
            }
        }
        public void Start(WizardStep step = null, bool wait = true, Stack<WizardStep> previousSteps = null)
        {
            // Removing before adding keeps a single subscription to the shared BackgroundThread
            // when Start runs more than once.
            BackgroundThread.Instance.PropertyChanged -= BackgroundThread_PropertyChanged;
            BackgroundThread.Instance.PropertyChanged += BackgroundThread_PropertyChanged;

            model = new WizardViewModel(getNextStep) { Window = window };
            model.Closed += () => window.Close();
            window.DataContext = model;
            window.Closed += ClosedHandler;
            // The model starts only after Loaded, so the first step begins once the window has
            // loaded. A false result closes the window.
            window.Loaded += (o, r) =>
            {
                if (!model.Start(step))
                {
                    window.Close();
                }
            };
            if (Application.Current != null && Application.Current.MainWindow.IsVisible)
            {
                window.Owner = Application.Current.MainWindow;
            }
            // ShowDialog blocks until the wizard closes. The other path returns at once and keeps
            // the window topmost instead.
            if (wait)
            {
                window.ShowDialog();
            }
            else
            {
                window.Topmost = true;
                window.Show();
            }
        }

        public void Next()
        {
            if (model != null)
            {
                model.CurrentStep.Next();
            }
        }

        public event Action Closed;

        void ClosedHandler(object sender, EventArgs e)
        {
            if (Closed != null)
            {
                Closed.Invoke();
            }
        }


        private void BackgroundThread_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Application.Current != null)
            {
                // BeginInvoke queues the cursor change on the dispatcher without making the
                // notifying thread wait.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (Application.Current.MainWindow != null)
                    {
                        Application.Current.MainWindow.Cursor = BackgroundThread.Instance.IsRunning ? Cursors.Wait : Cursors.Arrow;
                    }
                }));
            }
            else
            {
                if (System.Windows.Forms.Application.OpenForms != null && System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    System.Windows.Forms.Application.OpenForms[0].BeginInvoke((Action)delegate
                    {
                        // Checked again inside the delegate because the open forms can change
                        // between posting and running.
                        if (System.Windows.Forms.Application.OpenForms != null && System.Windows.Forms.Application.OpenForms.Count > 0)
                        {
                            System.Windows.Forms.Application.OpenForms[0].Cursor = BackgroundThread.Instance.IsRunning ? System.Windows.Forms.Cursors.WaitCursor : System.Windows.Forms.Cursors.Arrow;
                        }
                    });
                }
            }
        }
    }
}
