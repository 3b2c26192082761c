/*
 * Serves as the final wizard step: it shows a fixed message and offers to open the log file or its
 * folder. The constructor marks the step as final, without a header and continuing immediately,
 * and Start only flags it ready. The wizard can therefore move past it without user input. Both
 * commands pass paths derived from Log.FilePath to Process.Start.
 */
using Zalrevel.Startup;
using Lleap.Ui.Base.Tools;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Input;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Zalrevel.Startup
{
    class FinalViewModel : WizardStep
    {
        public string Message
        {
            get { return message; }
        }

        private string message;


        public FinalViewModel(string message , LleapEventHubHandlerService lleapEventHubHandlerService) 
            : base(lleapEventHubHandlerService)
        {
            HasHeader = false;
            IsFinal = true;
            ContinueImmediately = true;
            this.message = message;
        }

        public override void Start(CancellationToken token)
        {
            IsReadyForNext = true;
        }

        public string LogFileName
        {
            get
            {
                // Shows only the file-name part of the path, for example run.log from a path
                // ending in \logs\run.log.
                return Path.GetFileName(ElteNoPublic.Tools.Log.FilePath);
            }
        }
        void OpenLogFile()
        {
            Process.Start(ElteNoPublic.Tools.Log.FilePath);
        }
        public ICommand OpenLogFileCommand
        {
            get
            {
                // A new RelayCommand is built on every read of the property, and its parameter is
                // ignored.
                return new RelayCommand(o => OpenLogFile());
            }
        }

        void OpenLogFolder()
        {
            // Path.GetDirectoryName strips the file name, so the folder is passed instead of the
            // file.
            Process.Start(Path.GetDirectoryName(ElteNoPublic.Tools.Log.FilePath));
        }
        public ICommand OpenLogFolderCommand
        {
            get
            {
                return new RelayCommand(o => OpenLogFolder());
            }
        }
    }
}
