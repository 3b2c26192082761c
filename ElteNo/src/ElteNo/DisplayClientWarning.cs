/*
 * Shows warnings raised by NetDataLib.ClientWarningManager one at a time in a topmost dialog and
 * keeps later ones in a first-in, first-out queue behind the one on screen. Init must be called to
 * subscribe. OnWarningEvent marshals each warning with Invoke onto the form's thread, where
 * AddWarning filters it, then displays or queues it. currentData is the warning on screen and
 * warningQueue holds the ones waiting, so the count shown is the queue length plus one. Dismiss
 * moves through the queue, Dismiss all or a clear event empties it, and a timer flashes the
 * caption while a high-priority warning is on screen.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Lleap.EventHub.Handler.Services;
using LleapEventHubHandler = Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;

namespace ElteNo
{
    public partial class DisplayClientWarning : LleapBaseForm
    {
        /// <summary>
        /// One warning as received: display time text, title, body text and priority.
        /// </summary>
        private sealed class WarningData
        {
            public string When;
            public string Title;
            public string Text;
            public NetCommonLib.ExceptionData.prio_enum Prio;

            public WarningData(string aTime, string aTitle, string aText, NetCommonLib.ExceptionData.prio_enum aPrio)
            {
                When = aTime;
                Title = aTitle;
                Text = aText;
                Prio = aPrio;
            }
        };

        /// <summary>
        /// Warnings waiting behind currentData, oldest first; the one on screen is not in here.
        /// </summary>
        private Queue<WarningData> warningQueue = new Queue<WarningData>();
        /// <summary>
        /// Body texts the user chose to hide; a later warning with equal Text is dropped unless
        /// IsWarningHidden exempts its priority.
        /// </summary>
        private List<string> ignoreList = new List<string>();
        /// <summary>
        /// Warning on screen, or null once dismissed; RefreshCount and HideCurrentWarning read it
        /// without a null check.
        /// </summary>
        private WarningData currentData;
        /// <summary>
        /// First instance constructed, returned by GetFirstForm; later instances never replace it.
        /// </summary>
        private static DisplayClientWarning firstForm;

        public DisplayClientWarning(Form parent, LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();

            Owner = parent;

            if (firstForm == null) {
                firstForm = this;
            }

            var buttons = new Control[] { Dismiss, HideMessage };

            GenericEventRegister(DismissAll, buttons);
        }

        /// <summary>
        /// Escape only hides the form and leaves the queue and currentData as they are, so the next
        /// warning that arrives while hidden replaces currentData through SetData.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if(keyData == Keys.Escape)
                Hide();

            return base.ProcessDialogKey(keyData);
        }

        public static DisplayClientWarning GetFirstForm() {
            return firstForm;
        }

        public void Init() {
            NetDataLib.ClientWarningManager.get().WarningEvent += OnWarningEvent;
            NetDataLib.ClientWarningManager.get().ClearWarningsEvent += OnClearWarningsEvent;
            NetDataLib.ClientWarningManager.get().ClearPopupWarningEvent += OnClearPopupWarningEvent;
        }

        public bool HasUnclearedWarnings()
        {
            // Counts only queued warnings, so one warning on screen with an empty queue gives
            // false.
            return 0 < warningQueue.Count;
        }

        public void ClearAllWarnings()
        {
            // Unlike OnDismissAllClick, this does not hide the form.
            warningQueue.Clear();
            currentData = null;
        }

        private void OnWarningEvent(object sender, NetDataLib.ClientWarningManager.WarningEventArgs e) {
            try {
                // Invoke needs a window handle, so showing and hiding once on the WPF application
                // dispatcher creates it before the first warning is marshalled.
                if(IsHandleCreated == false) {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => {
                        Show();
                        Hide();
                    });
                }
                WarningData data = new WarningData(e.When, e.Title, e.Text, e.Prio);

                // Invoke is synchronous, so the raising thread waits until AddWarning has run;
                // failures are only logged.
                Invoke(new AddWarningDelegate(AddWarning), data);
            } catch(Exception ex) {
                NetDataLib.Log.Info("Error in OnWarningEvent: " + ex.ToString());
            }
        }

        private void OnClearPopupWarningEvent(string needle) {
            try {
                // A match on the warning on screen is dismissed as if Dismiss were clicked, which
                // loads the next queued one. Otherwise only matching entries at the head of the
                // queue are removed, and the first non-matching entry stops the loop. Once the
                // queue is empty, Peek throws and the empty catch ends the call.
                if(currentData != null && (currentData.Title.Contains(needle) || currentData.Text.Contains(needle))) {
                    OnDismissClick(null, null);
                } else {
                    while(warningQueue.Peek() != null && (warningQueue.Peek().Title.Contains(needle) || warningQueue.Peek().Text.Contains(needle))) {
                        warningQueue.Dequeue();
                    }
                }
            } catch {

            }
        }

        private void OnClearWarningsEvent(object sender) {
            OnDismissAllClick(sender, null);
        }

        /// <summary>
        /// Win32 FlashWindow: true inverts the caption's active look, false restores it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern void FlashWindow(IntPtr a, bool b);

        delegate void AddWarningDelegate(WarningData warning);

        private void AddWarning(WarningData warning) {
            try {  //Overstyrt for å unngå crash
                // Hidden texts, and warnings that ElteNoWPF's WarningManager reports as handled,
                // are dropped before they are shown or counted.
                if(IsWarningHidden(warning))
                    return;

                if(ElteNoWPF.WarningManager.Instance.IsNetDataWarningHandled(warning.Title, warning.Text))
                    return;

                // While the form is visible the warning waits in the queue. Otherwise it becomes
                // currentData at once, and a VerboseDebug warning is set without showing the form.
                if(Visible) {
                    warningQueue.Enqueue(warning);
                } else {
                    if(warning.Prio != NetCommonLib.ExceptionData.prio_enum.VerboseDebug)
                        Show();
                    SetData(warning);
                }

                RefreshCount();

                BringToFront();

                // The four high priorities also beep and recentre on the owner, even when they
                // were only queued.
                switch(warning.Prio) {
                    case NetCommonLib.ExceptionData.prio_enum.ExplainStayAfterFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ExplainAwaitUserClearFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainStayAfterFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainAwaitUserClearFadeOut:
                        System.Media.SystemSounds.Exclamation.Play();

                        CenterToParent();
                        break;
                }
            } catch(Exception) {
            }
        }

        private void SetData(WarningData data) {
            currentData = data;

            Text = data.Title;

            DescriptionLabel.Text = data.When + Environment.NewLine + Environment.NewLine + data.Text;
            // Hiding is allowed by default and is turned off below for the priorities that
            // IsWarningHidden never suppresses.
            HideMessage.Enabled = true;

            // Priorities not listed keep the previous icon.
            switch(data.Prio) {
                case NetCommonLib.ExceptionData.prio_enum.ExplainStayAfterFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ExplainAwaitUserClearFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainStayAfterFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainAwaitUserClearFadeOut:
                    IconBox.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Error.Handle);
                    HideMessage.Enabled = false;
                    HideMessage.Checked = false;
                    break;
                case NetCommonLib.ExceptionData.prio_enum.ExplainFadeOut:
                    IconBox.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Warning.Handle);
                    break;
                case NetCommonLib.ExceptionData.prio_enum.VerboseDebug:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedVerboseDebug:
                    IconBox.Image = System.Drawing.Bitmap.FromHicon(System.Drawing.SystemIcons.Information.Handle);
                    break;
            }

            // Replaces the plain title set above with the counted one.
            RefreshCount();

            BringToFront();
        }

        private void RefreshCount() {
            // Example: title "Disk" with two queued gives "Disk (3)" and a count of 3.
            Text = currentData.Title + " (" + (warningQueue.Count + 1) + ")";

            CountLabel.Text = SapsCommonResources.Translator.gettextTranslate("Message count", false) + " " + (warningQueue.Count + 1);
        }

        private void OnDismissClick(Object sender, EventArgs e) {
            // The hide choice applies to the warning being dismissed, before the next one is
            // loaded.
            if(HideMessage.Checked) {
                HideCurrentWarning();
            }
            if(0 < warningQueue.Count) {
                SetData(warningQueue.Dequeue());
            } else {
                currentData = null;
                Hide();
            }
        }

        private void OnDismissAllClick(Object sender, EventArgs e) {
            warningQueue.Clear();
            currentData = null;

            Hide();
        }

        private void HideCurrentWarning() {
            // Duplicates do no harm because IsWarningHidden only tests Contains.
            ignoreList.Add(currentData.Text);
        }

        private bool IsWarningHidden(WarningData aData) {
            // These four priorities are always shown, whatever the ignore list holds.
            switch(aData.Prio) {
                case NetCommonLib.ExceptionData.prio_enum.ExplainStayAfterFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ExplainAwaitUserClearFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainStayAfterFadeOut:
                case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainAwaitUserClearFadeOut:
                    return false;
            }

            return ignoreList.Contains(aData.Text);
        }

        private void pulseTimer_Tick(object sender, EventArgs e) {
            // Runs on each 1000 ms tick: high priorities toggle the caption flash and others reset
            // it. Nothing happens when no warning is on screen, and errors are swallowed.
            if(currentData != null) {
                switch(currentData.Prio) {
                    case NetCommonLib.ExceptionData.prio_enum.ExplainStayAfterFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ExplainAwaitUserClearFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainStayAfterFadeOut:
                    case NetCommonLib.ExceptionData.prio_enum.ServerReceivedExplainAwaitUserClearFadeOut:
                        try {
                            FlashWindow(Handle, true);
                        } catch { }
                        break;
                    default:
                        try {
                            FlashWindow(Handle, false);
                        } catch { }
                        break;
                }
            }
        }
    }
}
