/*
 * Displays the eye state reported by eyeService as translated text labels beside the eye table
 * inherited from EyeControl, and lets a button switch the left pane between a PatientStatus view
 * and the eye details table. The constructor builds a two-column layout around base-class panels.
 * SetupParameters then subscribes to eyeService events and runs the Load handler, which asks the
 * service to replay its current state so the labels start filled in. Lid changes feed the status
 * text, which is shown after a two-second debounce timer, as well as the inherited open/close
 * timers and image range.
 */
using System;
using SapsCommonResources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SimulatorService;
using static SimulatorService.EyeService;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace ElteNo
{
	public class AutoModeEyeControl : EyeControl
	{
		/// <summary>
		/// Created by AutoModeEyeControl_Load and null until then, so setDetailsMode must not run
		/// before it.
		/// </summary>
		private PatientStatus patientStatus;

		private System.Windows.Forms.Timer EyeStatusLabelTimer;
		/// <summary>
		/// True while patientStatus covers the details table; it starts true to match the
		/// BringToFront done when patientStatus is created.
		/// </summary>
		private bool patientStatusIsInFront = true;
		private System.Windows.Forms.Panel bogusPanel;
		/// <summary>
		/// Latest eye-status text computed by UpdateEyeStatusLabel; it reaches eyesStatusLabel only
		/// when EyeStatusLabelTimer ticks.
		/// </summary>
		private string EyeStatusLabelSnapshot = "";
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label eyesLabel;
		private System.Windows.Forms.Label eyesStatusLabel;
		private System.Windows.Forms.Label blinkingLabel;
		private System.Windows.Forms.Label blinkingStatusLabel;
		private System.Windows.Forms.Label PupilSizeLeftLabel;
		private System.Windows.Forms.Label pupilSizeRightLabel;
		private System.Windows.Forms.Label responseLabel;
		private System.Windows.Forms.Label leftPupilSizeStatusLabel;
		private System.Windows.Forms.Label rightPupilSizeStatusLabel;
		private System.Windows.Forms.Label responseStatusLabel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		private System.Windows.Forms.Button modeSelectionButton;
		private System.Windows.Forms.Panel InformationPanel;
		protected internal RoundedPanel roundedPanel1;

		public AutoModeEyeControl(System.Windows.Forms.Form parent) : base(parent)
		{
			InitializeComponent();

			// One-shot timer: Tick copies the snapshot to the label and stops itself, so the
			// status text lags the latest change by 2000 ms.
			EyeStatusLabelTimer = new System.Windows.Forms.Timer();
			EyeStatusLabelTimer.Interval = 2000;
			EyeStatusLabelTimer.Tick += new EventHandler(EyeStatusLabelTimer_Tick);
			//
			// tableLayoutHolderPanel ==> default base class panel which should contain one table layout panel
			//
			TableLayoutPanel panel = new TableLayoutPanel();
			// Layout is suspended while the table is filled and resumed at the end, so the cells
			// are arranged once.
			panel.SuspendLayout();
			//
			// Add the panel holders in the base class
			//
			tableLayoutHolderPanel.Controls.Add(panel);
			panel.Margin = new Padding(0);
			panel.Padding = new Padding(0);
			panel.Dock = DockStyle.Fill;
		    panel.ColumnCount = 2;
		    // Two equal columns: the left holds roundedBackgroundPanel with InformationPanel
		    // inside, and the right holds bogusPanel.
		    panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
		    panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
		    panel.RowCount = 1;
		    panel.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			roundedBackgroundPanel.Margin = new Padding(0, 0, 7, 0);
			roundedBackgroundPanel.Padding = new Padding(0);
			// A WinForms control has one parent, so adding roundedBackgroundPanel here moves it
			// out of the parent it had before.
			panel.Controls.Add(roundedBackgroundPanel, 0, 0);
			panel.TabStop = false;
            //
			// Left/Right panel: bogus panel
			//
			roundedBackgroundPanel.Dock = DockStyle.Fill;

			roundedPanel1.BackColor = System.Drawing.Color.Transparent;
			roundedPanel1.Curvature = 10;
			roundedPanel1.Controls.Add(EyeTableLayoutPanel);
			EyeTableLayoutPanel.Dock = DockStyle.Fill;
            EyeTableLayoutPanel.Padding = new Padding(3, 3, 3, 3);

			// bogus panel
			bogusPanel = new Panel();
			bogusPanel.Size = new System.Drawing.Size(100, 100);
			bogusPanel.Margin = new Padding(7, 0, 0, 0);
			bogusPanel.Padding = new Padding(0);
			bogusPanel.TabStop = false;

			bogusPanel.Controls.Add(roundedPanel1);
			// InitializeComponent put modeSelectionButton in topExtensionPanel; adding it here
			// reparents it under the eye table.
			bogusPanel.Controls.Add(modeSelectionButton);

			// roundedPanel1 inside bogus panel
			roundedPanel1.Location = new System.Drawing.Point(0, 0);
			// The initial 100x100 panel splits into a 70-pixel-high rounded panel at y=0 and a
			// 24-pixel button at y=72; OnResize keeps the rounded panel 30 pixels shorter than
			// bogusPanel as it grows.
			roundedPanel1.Size = new System.Drawing.Size(100, 70);
			roundedPanel1.Anchor = (System.Windows.Forms.AnchorStyles.Top
											| (System.Windows.Forms.AnchorStyles.Bottom
											| (System.Windows.Forms.AnchorStyles.Left
											| System.Windows.Forms.AnchorStyles.Right)));

			// modeSelectionButton inside bogus panel
			modeSelectionButton.Location = new System.Drawing.Point(0, 72);
			modeSelectionButton.Size = new System.Drawing.Size(100, 24);
			modeSelectionButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom
											| (System.Windows.Forms.AnchorStyles.Left
											| System.Windows.Forms.AnchorStyles.Right)));

			// Add the bogus panel to the table layout panel, 1=> 0,1 column
			panel.Controls.Add(bogusPanel, 1, 0);
			bogusPanel.Anchor = ((System.Windows.Forms.AnchorStyles.Top
											| System.Windows.Forms.AnchorStyles.Bottom)
											| System.Windows.Forms.AnchorStyles.Left
											| System.Windows.Forms.AnchorStyles.Right);
			panel.ResumeLayout();

			EyeStatusLabelTimer = new System.Windows.Forms.Timer();
			EyeStatusLabelTimer.Interval = 2000;
			EyeStatusLabelTimer.Tick += new EventHandler(EyeStatusLabelTimer_Tick);

            GenericEventRegister(this.modeSelectionButton);
        }

        #region setup and interface implementation functions
        public override void SetupParameters()
        {
            base.SetupParameters();

            #region Eyes
			eyeService.BlinkingFrequencyChanged += OnBlinkingFrequencyChanged;
			eyeService.PupilSizeChanged += OnPupilSizeChanged;
			// Each lid change first updates the half-open image range and the label, then runs the
			// open/close timers. The open flag is true for any state except CLOSED, one-eye-closed
			// states included, and is always reported as LeftEye.
			eyeService.LidStatusChanged += lid => { OnHalfWayOpen(IsHalfWayOpen(lid)); OnEyeOpened(Eye.LeftEye, lid != EyelidStatusEnum.CLOSED); };
			eyeService.LightSensivityChanged += OnPupilContractionSpeedChanged;

			// Called directly so the service replays its state into the handlers just subscribed
			// above; the patientStatus null check keeps a later Load event from adding a second
			// PatientStatus.
			AutoModeEyeControl_Load(this, null);
            #endregion Eyes
        }
		#endregion

        #region service event handlers responsible for updating
		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Example: a 100x100 bogusPanel gives roundedPanel1 a size of 100x70, leaving the
			// bottom 30 pixels for modeSelectionButton.
			if (bogusPanel != null && roundedPanel1 != null)
				roundedPanel1.Size = new System.Drawing.Size(bogusPanel.Size.Width, bogusPanel.Size.Height - 30); //generic 30-37

            // This is needed for dynamically changing the size of the windows like in finish screen
			if (EyeTableLayoutPanel != null) { // Eye table
				// Turning Dock off and back on forces the docked table to recompute its bounds
				// against the new parent size.
				EyeTableLayoutPanel.Dock = DockStyle.None;
				EyeTableLayoutPanel.Dock = DockStyle.Fill;
				EyeTableLayoutPanel.PerformLayout();
			}
			if (InformationPanel != null) { // Status table
				InformationPanel.Dock = DockStyle.None;
				InformationPanel.Dock = DockStyle.Fill;
				InformationPanel.PerformLayout();
			}
		}
		// PUPIL
		private void OnPupilSizeChanged(Eye eye, PupilSize size) {
			var label = eye == Eye.LeftEye ? leftPupilSizeStatusLabel : rightPupilSizeStatusLabel;
			// Pupil sizes other than Small, Medium and Big leave the label text unchanged, but the
			// animation and picture are still updated.
			switch (size) {
				case PupilSize.Small: 	label.Text = Translator.gettextTranslate("Small", false);	break;
				case PupilSize.Medium: 	label.Text = Translator.gettextTranslate("Medium", false);	break;
				case PupilSize.Big: 	label.Text = Translator.gettextTranslate("Large", false);	break;
			}

			SelectPupilAnimation(eye, size);
			SwitchPicture();
		}

		// BLINKING
		private void OnBlinkingFrequencyChanged(BlinkingFrequency frequency) {
			blinkingStatusLabel.Text = Translator.gettextTranslate(frequency.ToString(), false);
		}

		// EYE
		private void OnEyeOpened(Eye eye, bool isOpen) {
			if (isOpen) {
				// Only one of the two base-class timers runs at a time: opening stops the closing
				// timer first, and closing does the reverse.
				CloseEyesTimer.Stop();
				OpenEyesTimer.Start();
			} else {
				OpenEyesTimer.Stop();
				CloseEyesTimer.Start();
			}
			UpdateEyeStatusLabel();
		}

		private void UpdateEyeStatusLabel() {
			var lid 		= eyeService.LidStatus;
			// Left counts as open unless both eyes are closed or the state is
			// RIGHT_OPEN_LEFT_CLOSED; right works the same way with RIGHT_CLOSED_LEFT_OPEN.
			// Example: RIGHT_CLOSED_LEFT_OPEN gives left=true and right=false, which is not
			// half-open, so the snapshot becomes "R closed, L open".
			var left 		= lid != EyelidStatusEnum.CLOSED && lid != EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED;
			var right 		= lid != EyelidStatusEnum.CLOSED && lid != EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN;
			var halfWayOpen = IsHalfWayOpen(lid);

			if (!left && !right)    EyeStatusLabelSnapshot = Translator.gettextTranslate("Closed", false);
            else if (halfWayOpen) {
				if (left && right)  EyeStatusLabelSnapshot = Translator.gettextTranslate("Half way open", false);
				else if (left)      EyeStatusLabelSnapshot = Translator.gettextTranslate("R half way open, L open", false);
				else                EyeStatusLabelSnapshot = Translator.gettextTranslate("R open, L half way open", false);
			} else {
				if (left && right)  EyeStatusLabelSnapshot = Translator.gettextTranslate("Wide open", false);
				else if (left)      EyeStatusLabelSnapshot = Translator.gettextTranslate("R closed, L open", false);
				else                EyeStatusLabelSnapshot = Translator.gettextTranslate("R open, L closed", false);
            }
			// Each new, differing text restarts the 2000 ms timer, so during a burst of changes
			// only the last text is shown, two seconds after the last change. Matching text leaves
			// a running timer alone.
			if (eyesStatusLabel.Text != EyeStatusLabelSnapshot) {
				EyeStatusLabelTimer.Stop();
				EyeStatusLabelTimer.Start();
			}
		}

		private void EyeStatusLabelTimer_Tick(object sender, EventArgs e) {
			eyesStatusLabel.Text = EyeStatusLabelSnapshot;
			EyeStatusLabelTimer.Stop();
		}

		private void OnHalfWayOpen(bool halfWayOpen) {
			UpdateEyeStatusLabel();

			// Limits the eye image range to the half-open frame when either eyelid is half open,
			// otherwise to the wide-open frame.
			ImageIndexMax = halfWayOpen ? EYESOPEN50 : EYESWIDEOPEN;
		}

		private static bool IsHalfWayOpen(EyelidStatusEnum lid) {
			// Counts as half-open when both eyes or either single eye is half open.
			return lid == EyelidStatusEnum.HALF_OPEN || lid == EyelidStatusEnum.LeftHalfOpened || lid == EyelidStatusEnum.RightHalfOpened;
		}

		private void OnPupilContractionSpeedChanged(EyeLightSensitivityEnum speed) {
            // The enum member name is the translation key, so renaming an EyeLightSensitivityEnum
            // member changes the text shown.
            string speedString = speed.ToString();
            responseStatusLabel.Text = Translator.gettextTranslate(speedString, false);
		}
        #endregion

		private void AutoModeEyeControl_Load(object sender, System.EventArgs e)
		{
			// Raises the service events with current values so the labels are filled before any
			// change arrives; this runs on every call, while the null check only guards creation.
			eyeService.TriggerEventsWithInitialState();
			if (patientStatus == null)
			{
				patientStatus = new PatientStatus();
				// PatientStatus fills InformationPanel and is brought to the front, covering
				// tableLayoutPanel1 until details mode is switched on.
				InformationPanel.Controls.Add(patientStatus);
				patientStatus.Dock = DockStyle.Fill;
				patientStatus.BringToFront();
			}
		}

		public void setDetailsMode(bool show)
		{
			// show=true sends patientStatus behind tableLayoutPanel1, revealing the eye details;
			// the button text then offers the opposite action.
			patientStatusIsInFront = !show;
			if (patientStatusIsInFront)
			{
				patientStatus.BringToFront();
				modeSelectionButton.Text = Translator.gettextTranslate("<< Show eyes details", false);
			}
			else
			{
				patientStatus.SendToBack();
				modeSelectionButton.Text = Translator.gettextTranslate(">> Hide eyes details", false);
			}
		}

		private void modeSelectionButton_Click(object sender, EventArgs e) {
			// Passing the current in-front flag toggles the mode: while patientStatus is in front,
			// show=true brings the details forward.
			setDetailsMode(patientStatusIsInFront);
		}

		#region Event handling for generic properties (shared between all vitals)
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// patientStatus is recolored along with the panels once it exists.
			var newColor = this.Enabled ? CommonStyles.DefaultBackgroundColor : CommonStyles.PauseBackgroundColor;
			// When disabled, every panel gets the pause background color; patientStatus is skipped
			// while it is still null before Load.
			tableLayoutPanel1.BackColor = newColor;
			if (patientStatus != null)
				patientStatus.BackColor = newColor;
			InformationPanel.BackColor = newColor;
			roundedBackgroundPanel.BackColor = newColor;

			// Redraw children
			Invalidate(true);
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoModeEyeControl));
			this.roundedPanel1 = new ElteNo.RoundedPanel();
			this.eyesLabel = new System.Windows.Forms.Label();
			this.eyesStatusLabel = new System.Windows.Forms.Label();
			this.blinkingLabel = new System.Windows.Forms.Label();
			this.blinkingStatusLabel = new System.Windows.Forms.Label();
			this.PupilSizeLeftLabel = new System.Windows.Forms.Label();
			this.pupilSizeRightLabel = new System.Windows.Forms.Label();
			this.responseLabel = new System.Windows.Forms.Label();
			this.leftPupilSizeStatusLabel = new System.Windows.Forms.Label();
			this.rightPupilSizeStatusLabel = new System.Windows.Forms.Label();
			this.responseStatusLabel = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.modeSelectionButton = new System.Windows.Forms.Button();
			this.InformationPanel = new System.Windows.Forms.Panel();
			this.LayoutTableHolderPanel.SuspendLayout();
			this.roundedBackgroundPanel.SuspendLayout();
			this.topExtensionPanel.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.InformationPanel.SuspendLayout();
			this.SuspendLayout();
			//
			// leftEyeExamineLabel
			//
			resources.ApplyResources(this.leftEyeExamineLabel, "leftEyeExamineLabel");
			//
			// rightEyeExamineLabel
			//
			resources.ApplyResources(this.rightEyeExamineLabel, "rightEyeExamineLabel");
			//
			// LayoutTableHolderPanel
			//
			resources.ApplyResources(this.LayoutTableHolderPanel, "LayoutTableHolderPanel");
			//
			// roundedBackgroundPanel
			//
			this.roundedBackgroundPanel.Controls.Add(this.InformationPanel);
			resources.ApplyResources(this.roundedBackgroundPanel, "roundedBackgroundPanel");
			//
			// resetButton
			//
			resources.ApplyResources(this.resetButton, "resetButton");
			//
			// stopLabel
			//
			resources.ApplyResources(this.stopLabel, "stopLabel");
			//
			// tableLayoutHolderPanel
			//
			resources.ApplyResources(this.tableLayoutHolderPanel, "tableLayoutHolderPanel");
			//
			// topExtensionPanel
			//
			this.topExtensionPanel.Controls.Add(this.modeSelectionButton);
			resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
			this.topExtensionPanel.Controls.SetChildIndex(this.modeSelectionButton, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.roundedBackgroundPanel, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.LayoutTableHolderPanel, 0);
			this.topExtensionPanel.Controls.SetChildIndex(this.tableLayoutHolderPanel, 0);
			//
			// roundedPanel1
			//
			this.roundedPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.roundedPanel1, "roundedPanel1");
			this.roundedPanel1.Name = "roundedPanel1";
			this.roundedPanel1.PaintBevel = false;
			//
			// eyesLabel
			//
			resources.ApplyResources(this.eyesLabel, "eyesLabel");
			this.eyesLabel.ForeColor = System.Drawing.Color.White;
			this.eyesLabel.Name = "eyesLabel";
			//
			// eyesStatusLabel
			//
			resources.ApplyResources(this.eyesStatusLabel, "eyesStatusLabel");
			this.eyesStatusLabel.ForeColor = System.Drawing.Color.White;
			this.eyesStatusLabel.Name = "eyesStatusLabel";
			//
			// blinkingLabel
			//
			resources.ApplyResources(this.blinkingLabel, "blinkingLabel");
			this.blinkingLabel.ForeColor = System.Drawing.Color.White;
			this.blinkingLabel.Name = "blinkingLabel";
			//
			// blinkingStatusLabel
			//
			resources.ApplyResources(this.blinkingStatusLabel, "blinkingStatusLabel");
			this.blinkingStatusLabel.ForeColor = System.Drawing.Color.White;
			this.blinkingStatusLabel.Name = "blinkingStatusLabel";
			//
			// PupilSizeLeftLabel
			//
			resources.ApplyResources(this.PupilSizeLeftLabel, "PupilSizeLeftLabel");
			this.PupilSizeLeftLabel.ForeColor = System.Drawing.Color.White;
			this.PupilSizeLeftLabel.Name = "PupilSizeLeftLabel";
			//
			// pupilSizeRightLabel
			//
			resources.ApplyResources(this.pupilSizeRightLabel, "pupilSizeRightLabel");
			this.pupilSizeRightLabel.ForeColor = System.Drawing.Color.White;
			this.pupilSizeRightLabel.Name = "pupilSizeRightLabel";
			//
			// responseLabel
			//
			resources.ApplyResources(this.responseLabel, "responseLabel");
			this.responseLabel.ForeColor = System.Drawing.Color.White;
			this.responseLabel.Name = "responseLabel";
			//
			// leftPupilSizeStatusLabel
			//
			resources.ApplyResources(this.leftPupilSizeStatusLabel, "leftPupilSizeStatusLabel");
			this.leftPupilSizeStatusLabel.ForeColor = System.Drawing.Color.White;
			this.leftPupilSizeStatusLabel.Name = "leftPupilSizeStatusLabel";
			//
			// rightPupilSizeStatusLabel
			//
			resources.ApplyResources(this.rightPupilSizeStatusLabel, "rightPupilSizeStatusLabel");
			this.rightPupilSizeStatusLabel.ForeColor = System.Drawing.Color.White;
			this.rightPupilSizeStatusLabel.Name = "rightPupilSizeStatusLabel";
			//
			// responseStatusLabel
			//
			resources.ApplyResources(this.responseStatusLabel, "responseStatusLabel");
			this.responseStatusLabel.ForeColor = System.Drawing.Color.White;
			this.responseStatusLabel.Name = "responseStatusLabel";

			//
			// tableLayoutPanel1
			//
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");

			this.tableLayoutPanel1.Controls.Add(this.blinkingStatusLabel, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.blinkingLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.eyesLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.eyesStatusLabel, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.PupilSizeLeftLabel, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.leftPupilSizeStatusLabel, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.pupilSizeRightLabel, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.rightPupilSizeStatusLabel, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.responseLabel, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.responseStatusLabel, 1, 5);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// modeSelectionButton
			//
			resources.ApplyResources(this.modeSelectionButton, "modeSelectionButton");
			this.modeSelectionButton.Name = "modeSelectionButton";
			toolTipImproved1.SetToolTip(this.modeSelectionButton, resources.GetString("modeSelectionButton.ToolTip"));
			this.modeSelectionButton.UseCompatibleTextRendering = true;
			this.modeSelectionButton.UseVisualStyleBackColor = true;
			this.modeSelectionButton.Click += new System.EventHandler(this.modeSelectionButton_Click);
			//
			// InformationPanel
			//
			resources.ApplyResources(this.InformationPanel, "InformationPanel");
			this.InformationPanel.BackColor = System.Drawing.Color.Black;
			this.InformationPanel.Controls.Add(this.tableLayoutPanel1);
			this.InformationPanel.Name = "InformationPanel";
			//
			// AutoModeEyeControl
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Name = "AutoModeEyeControl";
			TabLeft = 0;	// Just to force property change event
			this.Load += new System.EventHandler(this.AutoModeEyeControl_Load);
			this.LayoutTableHolderPanel.ResumeLayout(false);
			this.roundedBackgroundPanel.ResumeLayout(false);
			this.topExtensionPanel.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.InformationPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
