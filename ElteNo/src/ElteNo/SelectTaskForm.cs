/*
 * Start screen that lets the user pick instructor mode, automatic mode or a saved session, by
 * clicking one of three panels or pressing a label's mnemonic letter. Each choice writes the shown
 * profile name back as the default through updateProfile, sets Mode (and for saved sessions
 * SavedSessionMode) with DialogResult OK, then closes so the caller can read them. Once shown, the
 * form loads the default profile name, and on every activation and every SimStoreManager sync
 * event it refreshes the simulator name and sync status. The reselect button clears the stored
 * simulator name in the registry, starts a new process and sets QuitWhenClosed. Hover and press
 * feedback swaps the panels' background between two images captured in the constructor.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ObsaVex;
using ElteNoWPF;
using System.Configuration;
using SapsCommonResources;
using SimStore;
using System.Reflection;

namespace ElteNo {
	/// <summary>
	/// Start screen that returns the user's choice through Mode and DialogResult; the caller reads
	/// them after the form closes.
	/// </summary>
	public class SelectTaskForm : Form {

	    /// <summary>
	    /// INVALID is the value before any choice; SAVEDSESSION is paired with SavedSessionMode,
	    /// which holds AUTOMODE or INSTRUMODE.
	    /// </summary>
	    public enum caseMode { INVALID, INSTRUMODE, AUTOMODE, SAVEDSESSION };

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox instruModePictureBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel selectTaskPanel;
		private System.Windows.Forms.PictureBox autoModePictureBox;
		private System.Windows.Forms.Label SAPSVersionLabel;
		private System.Windows.Forms.Label instructionVideoLabel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label manikinName;
		public System.Windows.Forms.Button reselectButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.PictureBox openSavedSessionPictureBox;
		private System.Windows.Forms.Label openSavedSessionLabel;
		public System.Windows.Forms.Button reselectProfileButton;
		private System.Windows.Forms.Label currentProfileText;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel autoModeButton;
		private System.Windows.Forms.Panel openSavedSessionButton;
		private System.Windows.Forms.Panel instructorModeButton;
		private System.Windows.Forms.PictureBox exitButton;
		private System.Windows.Forms.Label simStoreStatusText;
		public System.Windows.Forms.Button simStoreOptionsButton;
		private System.Windows.Forms.Label label5;

	    /// <summary>
	    /// Supplied by the constructor; only its sServerAddress is read here, on each activation.
	    /// </summary>
	    public LoginManager mLoginManager;
		/// <summary>
		/// Set to INVALID by the constructor and changed only by the three choice handlers.
		/// </summary>
		public caseMode Mode;
		/// <summary>
		/// Meaningful only when Mode is SAVEDSESSION; otherwise it keeps the field default INVALID,
		/// the enum's first member.
		/// </summary>
		public caseMode SavedSessionMode;

	    /// <summary>
	    /// Both images are shared by all three panels; the constructor takes them from the designer
	    /// backgrounds of autoModeButton and instructorModeButton.
	    /// </summary>
	    private Image mouseOverImage;
	    private Image mouseClickedImage;

	    /// <summary>
	    /// Set only by reselectButton_Click.
	    /// </summary>
	    private bool quitWhenClosed = false;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTaskForm));
			this.instruModePictureBox = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.selectTaskPanel = new System.Windows.Forms.Panel();
			this.simStoreStatusText = new System.Windows.Forms.Label();
			this.simStoreOptionsButton = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.exitButton = new System.Windows.Forms.PictureBox();
			this.openSavedSessionButton = new System.Windows.Forms.Panel();
			this.openSavedSessionPictureBox = new System.Windows.Forms.PictureBox();
			this.openSavedSessionLabel = new System.Windows.Forms.Label();
			this.instructorModeButton = new System.Windows.Forms.Panel();
			this.autoModeButton = new System.Windows.Forms.Panel();
			this.autoModePictureBox = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.reselectProfileButton = new System.Windows.Forms.Button();
			this.currentProfileText = new System.Windows.Forms.Label();
			this.manikinName = new System.Windows.Forms.Label();
			this.reselectButton = new System.Windows.Forms.Button();
			this.instructionVideoLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SAPSVersionLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.instruModePictureBox)).BeginInit();
			this.selectTaskPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exitButton)).BeginInit();
			this.openSavedSessionButton.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.openSavedSessionPictureBox)).BeginInit();
			this.instructorModeButton.SuspendLayout();
			this.autoModeButton.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoModePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// instruModePictureBox
			// 
			this.instruModePictureBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.instruModePictureBox, "instruModePictureBox");
			this.instruModePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.instruModePictureBox.Name = "instruModePictureBox";
			this.instruModePictureBox.TabStop = false;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label2.Name = "label2";
			// 
			// selectTaskPanel
			// 
			resources.ApplyResources(this.selectTaskPanel, "selectTaskPanel");
			this.selectTaskPanel.Controls.Add(this.simStoreStatusText);
			this.selectTaskPanel.Controls.Add(this.simStoreOptionsButton);
			this.selectTaskPanel.Controls.Add(this.label5);
			this.selectTaskPanel.Controls.Add(this.exitButton);
			this.selectTaskPanel.Controls.Add(this.openSavedSessionButton);
			this.selectTaskPanel.Controls.Add(this.instructorModeButton);
			this.selectTaskPanel.Controls.Add(this.autoModeButton);
			this.selectTaskPanel.Controls.Add(this.pictureBox1);
			this.selectTaskPanel.Controls.Add(this.reselectProfileButton);
			this.selectTaskPanel.Controls.Add(this.currentProfileText);
			this.selectTaskPanel.Controls.Add(this.manikinName);
			this.selectTaskPanel.Controls.Add(this.reselectButton);
			this.selectTaskPanel.Controls.Add(this.instructionVideoLabel);
			this.selectTaskPanel.Controls.Add(this.label3);
			this.selectTaskPanel.Controls.Add(this.label4);
			this.selectTaskPanel.Controls.Add(this.SAPSVersionLabel);
			this.selectTaskPanel.ForeColor = System.Drawing.Color.White;
			this.selectTaskPanel.MaximumSize = new System.Drawing.Size(888, 888);
			this.selectTaskPanel.MinimumSize = new System.Drawing.Size(426, 370);
			this.selectTaskPanel.Name = "selectTaskPanel";
			// 
			// simStoreStatusText
			// 
			this.simStoreStatusText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.simStoreStatusText, "simStoreStatusText");
			this.simStoreStatusText.Name = "simStoreStatusText";
			// 
			// simStoreOptionsButton
			// 
			this.simStoreOptionsButton.BackColor = System.Drawing.Color.White;
			this.simStoreOptionsButton.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.simStoreOptionsButton, "simStoreOptionsButton");
			this.simStoreOptionsButton.Name = "simStoreOptionsButton";
			this.simStoreOptionsButton.UseVisualStyleBackColor = false;
			this.simStoreOptionsButton.Click += new System.EventHandler(this.simStoreOptionsButton_Click);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Name = "label5";
			// 
			// exitButton
			// 
			resources.ApplyResources(this.exitButton, "exitButton");
			this.exitButton.Name = "exitButton";
			this.exitButton.TabStop = false;
			this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
			// 
			// openSavedSessionButton
			// 
			resources.ApplyResources(this.openSavedSessionButton, "openSavedSessionButton");
			this.openSavedSessionButton.Controls.Add(this.openSavedSessionPictureBox);
			this.openSavedSessionButton.Controls.Add(this.openSavedSessionLabel);
			this.openSavedSessionButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openSavedSessionButton.Name = "openSavedSessionButton";
			this.openSavedSessionButton.Click += new System.EventHandler(this.openSavedSessionPictureBox_Click);
			this.openSavedSessionButton.Paint += new System.Windows.Forms.PaintEventHandler(this.openSavedSessionButton_Paint);
			this.openSavedSessionButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.openSavedSessionButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.openSavedSessionButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.openSavedSessionButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
			// 
			// openSavedSessionPictureBox
			// 
			this.openSavedSessionPictureBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.openSavedSessionPictureBox, "openSavedSessionPictureBox");
			this.openSavedSessionPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openSavedSessionPictureBox.Name = "openSavedSessionPictureBox";
			this.openSavedSessionPictureBox.TabStop = false;
			// 
			// openSavedSessionLabel
			// 
			this.openSavedSessionLabel.AllowDrop = true;
			resources.ApplyResources(this.openSavedSessionLabel, "openSavedSessionLabel");
			this.openSavedSessionLabel.BackColor = System.Drawing.Color.Transparent;
			this.openSavedSessionLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openSavedSessionLabel.Name = "openSavedSessionLabel";
			// 
			// instructorModeButton
			// 
			resources.ApplyResources(this.instructorModeButton, "instructorModeButton");
			this.instructorModeButton.Controls.Add(this.instruModePictureBox);
			this.instructorModeButton.Controls.Add(this.label2);
			this.instructorModeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.instructorModeButton.Name = "instructorModeButton";
			this.instructorModeButton.Click += new System.EventHandler(this.instruModePictureBox_Click);
			this.instructorModeButton.Paint += new System.Windows.Forms.PaintEventHandler(this.instructorModeButton_Paint);
			this.instructorModeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.instructorModeButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.instructorModeButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.instructorModeButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
			// 
			// autoModeButton
			// 
			resources.ApplyResources(this.autoModeButton, "autoModeButton");
			this.autoModeButton.Controls.Add(this.autoModePictureBox);
			this.autoModeButton.Controls.Add(this.label1);
			this.autoModeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.autoModeButton.Name = "autoModeButton";
			this.autoModeButton.Click += new System.EventHandler(this.autoModePictureBox_Click);
			this.autoModeButton.Paint += new System.Windows.Forms.PaintEventHandler(this.autoModeButton_Paint);
			this.autoModeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button_MouseDown);
			this.autoModeButton.MouseEnter += new System.EventHandler(this.button_MouseEnter);
			this.autoModeButton.MouseLeave += new System.EventHandler(this.button_MouseLeave);
			this.autoModeButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button_MouseUp);
			// 
			// autoModePictureBox
			// 
			this.autoModePictureBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.autoModePictureBox, "autoModePictureBox");
			this.autoModePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.autoModePictureBox.Name = "autoModePictureBox";
			this.autoModePictureBox.TabStop = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// reselectProfileButton
			// 
			this.reselectProfileButton.BackColor = System.Drawing.Color.White;
			this.reselectProfileButton.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.reselectProfileButton, "reselectProfileButton");
			this.reselectProfileButton.Name = "reselectProfileButton";
			this.reselectProfileButton.UseVisualStyleBackColor = false;
			this.reselectProfileButton.Click += new System.EventHandler(this.reselectProfileButton_Click);
			// 
			// currentProfileText
			// 
			this.currentProfileText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.currentProfileText, "currentProfileText");
			this.currentProfileText.Name = "currentProfileText";
			// 
			// manikinName
			// 
			this.manikinName.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.manikinName, "manikinName");
			this.manikinName.Name = "manikinName";
			// 
			// reselectButton
			// 
			this.reselectButton.BackColor = System.Drawing.Color.White;
			this.reselectButton.ForeColor = System.Drawing.Color.Black;
			resources.ApplyResources(this.reselectButton, "reselectButton");
			this.reselectButton.Name = "reselectButton";
			this.reselectButton.UseVisualStyleBackColor = false;
			this.reselectButton.Click += new System.EventHandler(this.reselectButton_Click);
			// 
			// instructionVideoLabel
			// 
			resources.ApplyResources(this.instructionVideoLabel, "instructionVideoLabel");
			this.instructionVideoLabel.BackColor = System.Drawing.Color.Transparent;
			this.instructionVideoLabel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.instructionVideoLabel.ForeColor = System.Drawing.Color.White;
			this.instructionVideoLabel.Name = "instructionVideoLabel";
			this.instructionVideoLabel.Click += new System.EventHandler(this.instructionVideoLabel_Click);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Name = "label4";
			// 
			// SAPSVersionLabel
			// 
			resources.ApplyResources(this.SAPSVersionLabel, "SAPSVersionLabel");
			this.SAPSVersionLabel.BackColor = System.Drawing.Color.Transparent;
			this.SAPSVersionLabel.ForeColor = System.Drawing.Color.White;
			this.SAPSVersionLabel.Name = "SAPSVersionLabel";
			// 
			// SelectTaskForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.Controls.Add(this.selectTaskPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectTaskForm";
			this.Activated += new System.EventHandler(this.SelectTaskForm_Activated);
			this.Shown += new System.EventHandler(this.SelectTaskForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.instruModePictureBox)).EndInit();
			this.selectTaskPanel.ResumeLayout(false);
			this.selectTaskPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.exitButton)).EndInit();
			this.openSavedSessionButton.ResumeLayout(false);
			this.openSavedSessionButton.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.openSavedSessionPictureBox)).EndInit();
			this.instructorModeButton.ResumeLayout(false);
			this.instructorModeButton.PerformLayout();
			this.autoModeButton.ResumeLayout(false);
			this.autoModeButton.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.autoModePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

        /// <summary>
        /// True only after reselectButton_Click has started a new instance, so the caller knows to
        /// end this process.
        /// </summary>
        public bool QuitWhenClosed
        {
	        get
	        {
	            return quitWhenClosed;
	        }
	    }

		public SelectTaskForm(LoginManager manager) {
			// InitializeComponent must run first because later steps read the designer images and
			// labels.
			InitializeComponent();
            InitializeSimStoreHandler();

		    string version = "";

		    // The version is product major and minor joined by a dot, for example 3 and 2 give
		    // "3.2"; on failure a message box shows and version stays empty.
		    try {
				Assembly assembly = Assembly.GetExecutingAssembly();
				FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				version = fileVersionInfo.ProductMajorPart + "." + fileVersionInfo.ProductMinorPart;
		    } catch(Exception ex) {
				System.Windows.Forms.MessageBox.Show(NetParamLibCS.CultureConverter.translate("Error retrieving About dialog information") + Environment.NewLine + ex.Message);
		    }

		    // With an empty version the label reads the translated word, two spaces and the build
		    // info.
		    SAPSVersionLabel.Text = NetParamLibCS.CultureConverter.translate("Version") + " " + version + " " + ObsaVex.ApplicationExecuter.get().GetVersionAndBuildInfoFromFile();	        

			Mode = caseMode.INVALID;
			// Defaults to Cancel so that closing the form any way other than a mode choice reports
			// no selection.
			DialogResult = DialogResult.Cancel;
			mLoginManager = manager;
            // The designer images on the two panels act only as storage for the hover and pressed
            // images; they are captured here before all three panels are cleared.
            mouseOverImage = autoModeButton.BackgroundImage;
            mouseClickedImage = instructorModeButton.BackgroundImage;
            // The panels start with no background so that only hover and press show an image.
            autoModeButton.BackgroundImage = instructorModeButton.BackgroundImage = openSavedSessionButton.BackgroundImage = null;
            instructionVideoLabel.Hide();

            // Lets OnKeyDown see keystrokes before the child controls so the mnemonic hotkeys work
            // anywhere on the form.
            this.KeyPreview = true;
		}

		/// <summary>
		/// Reached from the instructor panel's click and the label2 hotkey; Mode and DialogResult
		/// are set before Close so the caller sees INSTRUMODE with OK.
		/// </summary>
		void instruModePictureBox_Click(object sender, EventArgs e) {
			Mode = caseMode.INSTRUMODE;
			DialogResult = DialogResult.OK;
			updateProfile();
		    Close();
		}

		/// <summary>
		/// Reached from the automatic panel's click and the label1 hotkey, in the same order as the
		/// instructor handler.
		/// </summary>
		void autoModePictureBox_Click(object sender, EventArgs e) {
			Mode = caseMode.AUTOMODE;
			DialogResult = DialogResult.OK;
			updateProfile();
		    Close();
		}
	
		void reselectButton_Click(object sender, EventArgs e) {
            Microsoft.Win32.RegistryKey regCfg = Microsoft.Win32.Registry.CurrentUser;
		    {
		        // The key is opened writable; a missing key is skipped, and DeleteValue with false
		        // does not throw if the value is absent.
		        using (var key = 
			        regCfg.OpenSubKey(@"Software\Zalrevel Medical\Instructor Application\LastConnection", true)) {
			        if (key != null) {
						// Delete manikin name so we can do new connection
			            key.DeleteValue("SimulatorName", false);
			            key.Close();
			        }
		        }

		    }

            regCfg.Close();

		    // A new instance of the application is started before this one closes, and
		    // quitWhenClosed tells the caller to end this process instead of continuing.
		    System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
		    // DialogResult keeps its constructor value Cancel here, so the caller sees Cancel
		    // together with QuitWhenClosed true.
		    quitWhenClosed = true;
		    Close();
		}

		void instructionVideoLabel_Click(object sender, EventArgs e) {
			// The path comes from the instructionmoviepath app setting and is passed to VideoForm
			// unchecked; ShowDialog blocks until the video form closes.
			string playbackPath = ConfigurationManager.AppSettings["instructionmoviepath"];
			VideoForm videoForm = new VideoForm(playbackPath);
			videoForm.ShowDialog();
		}

	    void SelectTaskForm_Activated(object sender, EventArgs e) {
            // Refreshed on every activation so the shown simulator and sync status stay current
            // after other windows return focus.
            manikinName.Text = mLoginManager.sServerAddress;
		    UpdateSimStoreStatus();
		}

        /// <summary>
        /// Also called by fillProfileCombo with null arguments; the sender and event arguments are
        /// not used.
        /// </summary>
        private void reselectProfileButton_Click(object sender, EventArgs e)
        {

            OpenFileDialog ofd = new OpenFileDialog();
            // add .scm as default extension
            string extension = ObsaVex.FolderManager.profilesExt;
            // DefaultExt is given the part after the last dot, for example ".scm" from the profile
            // extension.
            ofd.DefaultExt = extension.Substring(extension.LastIndexOf('.'));
            // With AddExtension, a name typed without an extension gets DefaultExt appended.
            ofd.AddExtension = true;
            // filter files
            ofd.Filter = "SimMan3G profiles (" + extension + ")|*" + extension + "|All files (*.*)|*.*";
            // Pre-fills the dialog with the profile name currently shown.
            ofd.FileName = currentProfileText.Text;
            ofd.InitialDirectory = ObsaVex.FolderManager.get().getLocalProfileDirectory();
            ofd.Title = "Reselect profile";
            // A cancelled dialog leaves the shown name and the running profile unchanged.
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(ofd.FileName);
                // Cuts the name at the first occurrence of the profile extension; a file picked
                // with a different extension via "All files" has no match and keeps its name
                // without its own extension.
                int extIndex = file.Name.IndexOf(extension);
                currentProfileText.Text = extIndex >= 0 ? file.Name.Substring(0, extIndex) : Path.GetFileNameWithoutExtension(file.Name);
                // The running profile gets the full path, while currentProfileText keeps only the
                // bare name that updateProfile later stores as default.
                ProfileManager.get().RunningProfileWithPath = ofd.FileName;
            }
        }

        /// <summary>
        /// A default path such as "Ward.scm" in the profile folder shows as "Ward".
        /// </summary>
        private void fillProfileCombo()
        {
            // Start trying to get last default profile directly
            string defaultProfilePath = ProfileManager.get().GetDefaultProfile();
            // The name is shown even when the file is missing, so if the picker is then cancelled
            // that name stays on screen.
            currentProfileText.Text = Path.GetFileNameWithoutExtension(defaultProfilePath);

            // If the stored default profile no longer exists, the user is made to pick one at
            // once.
            if (!File.Exists(defaultProfilePath))
            {
                reselectProfileButton_Click(null, null);
            }
        }

	    /// <summary>
	    /// Called by all three choice paths before the form closes or hides, so the chosen profile
	    /// becomes the next default.
	    /// </summary>
	    private void updateProfile()
	    {
	        // An empty profile name is never stored as the default.
	        if (currentProfileText.Text != null && currentProfileText.Text != string.Empty)
	        {
	            ProfileManager.get().SetDefaultProfile(currentProfileText.Text);
	        }
	    }

	    private void openSavedSessionPictureBox_Click(object sender, EventArgs e) {
	        updateProfile();
	        // The form is hidden while the saved-session dialog is up and shown again if that
	        // dialog is cancelled.
	        this.Hide();
	        // On OK, the saved-session dialog's mAutoModeOpened decides the mode to resume: true
	        // gives AUTOMODE, anything else INSTRUMODE.
	        openSavedSessionDialog openSavedSession = new openSavedSessionDialog();
	        if (openSavedSession.ShowDialog() == DialogResult.OK)
	        {
	            DialogResult = DialogResult.OK;
	            Mode = caseMode.SAVEDSESSION;
	            // A saved session records whether it was run in automatic mode, so
	            // SavedSessionMode carries the mode to resume while Mode stays SAVEDSESSION.
	            SavedSessionMode = (openSavedSession.mAutoModeOpened == true) ? caseMode.AUTOMODE : caseMode.INSTRUMODE;
		        Close();  
		    }
		    else {
	            // On cancel, Mode and DialogResult are not touched, so they keep whatever they
	            // held before.
	            base.Show();
		    }
		}


		/// <summary>
		/// Shown fires after the first display; status is refreshed and the form is brought forward
		/// and activated before the profile load.
		/// </summary>
		private void SelectTaskForm_Shown(object sender, EventArgs e) {
		    UpdateSimStoreStatus();
            BringToFront();
            this.Activate();
            // The profile is only loaded, and the picker possibly opened, once the form is on
            // screen, so the file dialog has a visible owner.
            if (e.GetType().IsVisible)
            {
                // Load profile info
                fillProfileCombo();
            }
		}

		private void exitButton_Click(object sender, EventArgs e) {
		    // Set explicitly, while Mode is left as it is.
		    DialogResult = DialogResult.Cancel;
		    Close();
		}

		/// <summary>
		/// The four mouse handlers are wired only to the three mode panels, so the cast to Panel
		/// holds.
		/// </summary>
		private void button_MouseEnter(object sender, EventArgs e) {
		    Panel classPanel = (Panel) sender;
            classPanel.BackgroundImage = mouseOverImage;
		}

		private void button_MouseLeave(object sender, EventArgs e) {
		    Panel classPanel = (Panel)sender;
            classPanel.BackgroundImage = null;
        }

		private void button_MouseDown(object sender, MouseEventArgs e) {
            Panel classPanel = (Panel)sender;
            classPanel.BackgroundImage = mouseClickedImage;
		}

		private void button_MouseUp(object sender, MouseEventArgs e) {
            Panel classPanel = (Panel)sender;
            // Releasing clears the image rather than restoring the hover image, so the panel stays
            // blank until the pointer enters again.
            classPanel.BackgroundImage = null;;
        }

		/// <summary>
		/// Keyboard shortcuts take the mnemonic letters from the three labels, so changing a
		/// label's text changes its hotkey.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
            // For letter keys KeyValue is the uppercase character code, for example A gives 65 and
            // 'A'; IsMnemonic compares it case-insensitively with the character after the
            // ampersand.
            char hotkey = (char)e.KeyValue;
            // The checks run in a fixed order, so if two labels shared a mnemonic letter the
            // automatic mode would win, then instructor mode.
            if (Control.IsMnemonic(hotkey, label1.Text))
            {
                autoModePictureBox_Click(this, EventArgs.Empty);
                e.Handled = true;
            } 
            else if (Control.IsMnemonic(hotkey, label2.Text))
            {
                instruModePictureBox_Click(this, EventArgs.Empty);
                e.Handled = true;
            }
            else if (Control.IsMnemonic(hotkey, openSavedSessionLabel.Text))
            {
                openSavedSessionPictureBox_Click(this, EventArgs.Empty);
                e.Handled = true;
            }
            // The base handler runs even when a hotkey matched, so KeyDown subscribers still get
            // the event.
            base.OnKeyDown(e);
        }

	    /// <summary>
	    /// Center alignment centres the text on the given point, so X is the label's midpoint, for
	    /// example X 20 and width 100 give 70.
	    /// </summary>
	    private void autoModeButton_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // The label text is redrawn on the panel with the hotkey prefix shown, so the mnemonic
            // underline stays visible over the panel background.
            graphics.DrawString(label1.Text, label1.Font, new SolidBrush(label1.ForeColor), label1.Location.X + label1.Width / 2, label1.Location.Y, format);
		}

		private void instructorModeButton_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            // This draws with label1's font rather than label2's.
            graphics.DrawString(label2.Text, label1.Font, new SolidBrush(label2.ForeColor), label2.Location.X + label2.Width / 2, label2.Location.Y, format);
		}

		/// <summary>
		/// Same drawing as the other two panels, using the saved-session label's own font and
		/// colour.
		/// </summary>
		private void openSavedSessionButton_Paint(object sender, PaintEventArgs e) {
            Graphics graphics = e.Graphics;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            graphics.DrawString(openSavedSessionLabel.Text, openSavedSessionLabel.Font, 
                new SolidBrush(openSavedSessionLabel.ForeColor), 
                openSavedSessionLabel.Location.X + openSavedSessionLabel.Width / 2, 
                openSavedSessionLabel.Location.Y, format);
		}

        private void InitializeSimStoreHandler()
        {
            // Delegates made from the same method on the same instance compare equal, which is
            // what lets the removal find an earlier subscription.
            Action<string> simStoreLastSyncChangedHandler = SimStoreDialog_OnLastSynchronizationChanged;
            // Removing the handler before adding it keeps a single subscription on the shared
            // SimStoreManager even if this is called more than once.
            SimStoreManager.Instance.OnLastSynchronizationChanged -= simStoreLastSyncChangedHandler;
            SimStoreManager.Instance.OnLastSynchronizationChanged += simStoreLastSyncChangedHandler;
        }

        /// <summary>
        /// The passed value is ignored; UpdateSimStoreStatus reads LastSynchronization again.
        /// </summary>
        private void SimStoreDialog_OnLastSynchronizationChanged(string lastSynchronization)
        {
            UpdateSimStoreStatus();
        }

        /// <summary>
        /// Called from Shown, Activated and the sync event.
        /// </summary>
        private void UpdateSimStoreStatus()
        {
            string lastSynch = SimStoreManager.Instance.LastSynchronization;
            // A null or empty last-sync value means the store has never synchronized.
            if (string.IsNullOrEmpty(lastSynch))
            {
                simStoreStatusText.Text = Translator.gettextTranslate("Not synchronized");
            }
            else
            {
                // The property is read a second time here rather than reusing lastSynch.
                simStoreStatusText.Text = Translator.gettextTranslate("Last sync: ") + SimStoreManager.Instance.LastSynchronization;
            }
        }

	    private void simStoreOptionsButton_Click(object sender, EventArgs e) {
            // Any sync that follows comes back through OnLastSynchronizationChanged and refreshes
            // the status text.
            SimStoreManager.Instance.Options();
		}
	}
}
