using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ElteNoWPF.LogView
{
    /// <summary>
    /// The session log pane's content: the log lines of the session, and a command that asks the
    /// program for the comment dialog.
    /// </summary>
    public class LogElements_VM
    {
        public event Action AddCommentEvent;

        public ObservableCollection<LogElementBase_VM> Elements { get; } = new ObservableCollection<LogElementBase_VM>();

        public ICommand AddCommentCommand
        {
            get { return new Zalrevel.Startup.RelayCommand(p => AddCommentEvent?.Invoke()); }
        }


        /// <summary>A new session log is coming: the lines shown so far go.</summary>
        public void ArchiveRequestReload()
        {
            Elements.Clear();
            ObsaVex.Messenger.Publish(new LogEventNotification { Reset = true });
        }

        public void SetupParamters()
        {
        }

        public void LanguageUpdated()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }
    }
}
