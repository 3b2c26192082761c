/*
 * Builds and shows a modal WPF prompt for a line of text. Create returns a private view-model with
 * its title set to the program name; the caller sets its text properties and calls ShowDialog on
 * it. That call goes to the static helper, which makes a new topmost TextInputDialogView, binds it
 * to the model and hooks the model's RequestClose to set the window's DialogResult and close it.
 * The Ok and Cancel commands close with true or false, and that value comes back as ShowDialog's
 * result.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows;
using Zalrevel.Startup;
using ElteNo;
using ElteNo.Properties;
using SapsCommonResources;

namespace InstructorApplication
{
    public static class TextInputDialog
    {
        public static ITextInputDialog Create()
        {
            // Overrides the product-name default that the title field gets from assembly info.
            var vm = new Model { Title = Zalrevel.Startup.Tools.ProgramName };
            return vm;
        }

        private static bool? ShowDialog(ITextInputDialog vm)
        {
            // A new window is built on every call, so the same model can be shown again after an
            // earlier dialog has closed.
            TextInputDialogView v = new TextInputDialogView();
            (vm as Model).RequestClose = (a) => { v.DialogResult = a; v.Close(); };
            v.Topmost = true;
            v.DataContext = vm;
            // Blocks until the window closes; WPF returns false when it is closed without
            // DialogResult being set, for example from the title bar.
            return v.ShowDialog();
        }

        /// <summary>
        /// Nested and private, so an instance can only be obtained through Create, typed as
        /// ITextInputDialog.
        /// </summary>
        private class Model : PropertyChangedBase, ITextInputDialog
        {
            // Properties
            private Icon icon = SystemIcons.Question;
            /// <summary>
            /// Placeholder text shown until the caller sets Question.
            /// </summary>
            private string question = "<empty>";
            private string title = AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.Product);
            private string input;
            private string ok = ElteNo.Properties.Resources.DisableableMessage_Ok;
            private string cancel = ElteNo.Properties.Resources.DisableableMessage_Cancel;

            public Model()
            {
            }

            /// <summary>
            /// Converted image of the current icon, built on first read and cleared whenever Icon
            /// changes.
            /// </summary>
            private BitmapImage iconImageSource;
            public BitmapImage IconImageSource
            {
                get
                {
                    if (iconImageSource == null)
                    {
                        iconImageSource = FromIcon(icon);
                    }
                    return iconImageSource;
                }
            }
            /// <summary>
            /// Turns a GDI+ icon into a WPF image by saving it as PNG into memory and letting
            /// BitmapImage decode that stream.
            /// </summary>
            private static BitmapImage FromIcon(Icon icon)
            {
                MemoryStream stream = new MemoryStream();
                icon.ToBitmap().Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                // Save leaves the stream at its end; without rewinding, BitmapImage would find no
                // data to decode.
                stream.Position = 0;

                BitmapImage result = new BitmapImage();
                result.BeginInit();
                result.StreamSource = stream;
                result.EndInit();
                return result;
            }

            public Icon Icon
            {
                get { return icon; }
                set
                {
                    // The same-value check keeps setting an unchanged icon from throwing away the
                    // cached image and raising notifications.
                    if (icon == value)
                        return;
                    icon = value;
                    // Clearing the cache makes the next IconImageSource read rebuild from the new
                    // icon; both notifications are raised so anything bound to either property is
                    // refreshed.
                    iconImageSource = null;
                    NotifyPropertyChanged(() => Icon);
                    NotifyPropertyChanged(() => IconImageSource);
                }
            }

            public string Question
            {
                get { return question; }
                set
                {
                    if (question == value)
                        return;
                    question = value;
                    NotifyPropertyChanged(() => Question);
                }
            }

            public string Title
            {
                get { return title; }
                set
                {
                    if (title == value)
                        return;
                    title = value;
                    NotifyPropertyChanged(() => Title);
                }
            }
            /// <summary>
            /// Starts null until something assigns it.
            /// </summary>
            public string Input
            {
                get { return input; }
                set
                {
                    if (input == value)
                        return;
                    input = value;
                    NotifyPropertyChanged(() => Input);
                }
            }
            public string Ok
            {
                get { return ok; }
                set
                {
                    if (ok == value)
                        return;
                    ok = value;
                    NotifyPropertyChanged(() => Ok);
                }
            }

            public string Cancel
            {
                get { return cancel; }
                set
                {
                    if (cancel == value)
                        return;
                    cancel = value;
                    NotifyPropertyChanged(() => Cancel);
                }
            }


            #region Close
            /// <summary>
            /// Set by ShowDialog; while it is null, CloseAction does nothing, so Ok and Cancel have
            /// no effect on a model that was never shown.
            /// </summary>
            public Action<bool> RequestClose { get; set; }
            private void CloseAction(bool result)
            {
                if (RequestClose != null)
                {
                    RequestClose(result);
                }
            }
            #endregion

            #region Ok
            private RelayCommand okCommand;
            private void OkAction()
            {
                CloseAction(true);
            }
            public ICommand OkCommand
            {
                get
                {
                    if (okCommand == null)
                    {
                        // Created lazily and reused; the command parameter is ignored.
                        okCommand = new RelayCommand(p => OkAction());
                    }
                    return okCommand;
                }
            }
            #endregion

            #region Cancel
            private RelayCommand cancelCommand;
            private void CancelAction()
            {
                CloseAction(false);
            }
            public ICommand CancelCommand
            {
                get
                {
                    if (cancelCommand == null)
                    {
                        cancelCommand = new RelayCommand(p => CancelAction());
                    }
                    return cancelCommand;
                }
            }
            #endregion



            #region Show
            /// <summary>
            /// Delegates to the outer static helper, so window creation stays out of the model.
            /// </summary>
            public Nullable<bool> ShowDialog()
            {
                return TextInputDialog.ShowDialog(this);
            }
            #endregion
        }
    }
}
