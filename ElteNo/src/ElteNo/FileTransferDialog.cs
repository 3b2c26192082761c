/*
 * Shows a small tool window with a progress bar and label for one file upload or download. Callers
 * feed updates to SetProgress, which shows the window on the first partial update and hides it
 * once the transfer is complete or empty.
 */
using System.IO;
using System.Windows.Forms;
using NetFileLib;
using SapsCommonResources;

namespace ElteNo {
	public class FileTransferDialog : Form {
		/// <summary>
		/// Set when SetProgress shows the form and cleared when it hides it, so Show runs once per
		/// transfer.
		/// </summary>
		private bool isShown;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar fileTransferProgressBar;
        private System.Windows.Forms.Label informationLabel;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Constructor for this class.</summary>
		public FileTransferDialog() {
			InitializeComponent();
			// The form starts hidden until SetProgress reports a partial transfer.
			this.Hide();
		}

		/// <summary>Sets the progress bar and displays the window.</summary>
		public void SetProgress(NetFileLib.Wcf.Client.FileTransferClient.TransferDirection direction, string fileName, long bytes, long length) {
			string fileNameShort = Path.GetFileName(fileName);

			// Clamping keeps percent at or below 100, the bar's Maximum.
			if (bytes > length) {
				bytes = length;
			}

			// A zero length also counts as finished, which avoids dividing by zero below.
			if (bytes == length || length == 0) {
				isShown = false;
				this.Hide();
			} else {
				// For example, 512 of 2048 bytes gives 51200 / 2048 = 25.
				int percent = (int)((bytes * 100) / length);

				string directionText = "";
				if (direction == NetFileLib.Wcf.Client.FileTransferClient.TransferDirection.Download)
                    directionText = Translator.gettextTranslate("Downloading") + " ";
                else
                    directionText = Translator.gettextTranslate("Uploading") + " ";

				// The title holds only the direction, while the label adds the file name and
				// percent.
				this.Text = directionText;
				directionText = directionText + fileNameShort + " ( " + percent + " % )";
				informationLabel.Text = directionText;
				fileTransferProgressBar.Minimum = 0;
				// The bar runs in percent, so lengths above Int32.MaxValue still fit the bar.
				fileTransferProgressBar.Maximum = 100;
				fileTransferProgressBar.Value = percent;

				if (!isShown) {
					isShown = true;
					this.Show();
				}
			}
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTransferDialog));
            this.fileTransferProgressBar = new System.Windows.Forms.ProgressBar();
            this.informationLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // fileTransferProgressBar
            // 
            resources.ApplyResources(this.fileTransferProgressBar, "fileTransferProgressBar");
            this.fileTransferProgressBar.Name = "fileTransferProgressBar";
            // 
            // informationLabel
            // 
            resources.ApplyResources(this.informationLabel, "informationLabel");
            this.informationLabel.Name = "informationLabel";
            // 
            // FileTransferDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.informationLabel);
            this.Controls.Add(this.fileTransferProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FileTransferDialog";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

		}
		#endregion
	}
}
