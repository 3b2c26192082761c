/*
 * Lists the audio files under the user's vocal sound folder in a tool window owned by the given
 * form, and plays or pauses the double-clicked file through a SoundService. The list is rebuilt
 * each time the window becomes visible, so files added while it was hidden appear on the next
 * show. When the user closes the window, the close is cancelled and the window is hidden instead,
 * so the same instance and its list survive to be shown again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using SimulatorService;
using SimulatorApi;

namespace ElteNo
{
    /// <summary>
    /// Window of the sound pane's "More sounds" button: lists the vocal sound files of the user's
    /// vocal sound folders; a double click plays (or pauses) the chosen file on the simulator.
    /// </summary>
    public class VocalSoundPopUp : LleapBaseForm
    {
        private readonly SoundService soundService = new SoundService((ISimulatorParameters)null);
        private ListBox soundListBox;

        public VocalSoundPopUp(Form owner, LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            Owner = owner;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = SapsCommonResources.Translator.gettextTranslate("Vocal sounds", false);
            Size = new System.Drawing.Size(250, 400);

            soundListBox = new ListBox();
            soundListBox.Dock = DockStyle.Fill;
            soundListBox.DisplayMember = "Name";
            soundListBox.DoubleClick += new EventHandler(soundListBox_DoubleClick);
            Controls.Add(soundListBox);

            // VisibleChanged also fires on hiding, so the Visible test limits the refresh to
            // showing.
            VisibleChanged += delegate { if (Visible) UpdateSoundList(); };
        }

        public void UpdateSoundList()
        {
            soundListBox.Items.Clear();
            string folder = ObsaVex.FolderManager.get().getUserVocalSoundDirectory();
            if (!Directory.Exists(folder))
                return;

            // Subfolders are searched too, and the extension test ignores case: "Cough.WAV" is
            // listed, while an ".ogg" file is skipped.
            foreach (string file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (ext == ".wav" || ext == ".mp3" || ext == ".wma")
                    soundListBox.Items.Add(new FileInfo(file));
            }
        }

        private void soundListBox_DoubleClick(object sender, EventArgs e)
        {
            // Items are FileInfo objects shown by their Name through DisplayMember. A double click
            // with no selection leaves SelectedItem null, and nothing is played.
            FileInfo file = soundListBox.SelectedItem as FileInfo;
            if (file != null)
                soundService.PlayPauseMedia(file.FullName, true, ImplementedMediaTransferDialog.WillUserAllowTransferIfFileIsBig);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by the user only hides the window; the sound pane shows it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
