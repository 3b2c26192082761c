/*
 * A wizard step that asks the user to pick a saved session in a modal dialog. It records in Result
 * whether the dialog closed with OK.
 */
using System.Windows;
using ElteNo;
using System.Windows.Forms;

namespace Zalrevel.Startup
{
    class StartOpenSavedSessionViewModel : InterruptibleTaskViewModel
    {
        public bool Result { get; private set; }

        public StartOpenSavedSessionViewModel(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
            : base(lleapEventHubHandlerService)
        {
        }

        bool SelectSavedSession()
        {
            var openSavedForm = new openSavedSessionDialog();
            // TopMost keeps the dialog above other windows while the step waits on it.
            openSavedForm.TopMost = true;

            var result = openSavedForm.ShowDialog();
            if (result != DialogResult.OK)
                return false;
            
            return true;
        }

        public override void Start(System.Threading.CancellationToken cancellationToken)
        {
            Result = false;
            // A dialog closed any way other than OK also marks the step to continue immediately.
            // OK only makes the step ready for next, with Result set to true.
            if (!SelectSavedSession())
            {
                IsReadyForNext = true;
                ContinueImmediately = true;
                return;
            }
            Result = true;
            IsReadyForNext = true;
        }
    }
}
