/*
 * Creates and shows a topmost WPF progress window whose DataContext is a ProgressMessageImpl view
 * model. Show wires the model's Close to the window, and changing Message or Title raises
 * property-change notifications for that DataContext.
 */
using System;
using System.Linq.Expressions;

using System.Windows.Forms;

using ElteNoPublic.Tools;

using Tools = Zalrevel.Startup.Tools;
using Lleap.Ui.Base.Bases;

namespace ElteNo
{
    public static class ProgressMessage
    {
        public static IProgressMessage Create() => new ProgressMessageImpl {Title = Tools.ProgramName};

        internal static void Show(IProgressMessage vm)
        {
            // vm must be a ProgressMessageImpl: the as-cast yields null for any other
            // IProgressMessage, and the assignment then throws.
            var view = new ProgressMessageView();
            (vm as ProgressMessageImpl).RequestClose = () => view.Close();
            view.Topmost = true;
            view.DataContext = vm;
            view.Show();
            // Processes the pending Windows messages so the window can paint before the caller
            // continues its work.
            System.Windows.Forms.Application.DoEvents();
        }
    }

    internal class ProgressMessageImpl : PropertyChangedBase, IProgressMessage
    {
        private string title;
        private string message = "default text";

        public string Message
        {
            get => message;
            set
            {
                // Equal values return early, so no change notification is raised.
                if (message == value)
                    return;

                message = value;
                NotifyPropertyChanged(() => Message);
            }
        }

        public string Title
        {
            get => title;
            set
            {
                if (title == value)
                    return;

                title = value;
                NotifyPropertyChanged(() => Title);
            }
        }

        public Action RequestClose { get; set; }
        /// <summary>
        /// Does nothing until Show has set RequestClose.
        /// </summary>
        public void Close() => RequestClose?.Invoke();
        public void Show() => ProgressMessage.Show(this);
    }
}
