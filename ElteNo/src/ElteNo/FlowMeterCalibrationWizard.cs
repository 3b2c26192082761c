/*
 * Shows a three-step flow meter calibration dialog whose screens follow a state value mirrored
 * from a server. SetupParameters creates two integer server-mirror parameters. The state
 * parameter's value listener feeds each new value to ShowState. ShowState rebuilds the RTF text
 * and the back/next/cancel buttons, and stores a string tag on each button. buttonClick maps the
 * clicked button's tag to a CalibrationSignal and writes it into the signal parameter. The form
 * therefore moves between screens only when a new state value arrives; a click only sends a
 * signal. The Timeout timer's tick forces the Failed screen once.
 */
using ElteNo.Properties;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;

namespace ElteNo
{
    public class FlowMeterCalibrationWizard : LleapBaseForm
    {
        #region Constructor

        /// <summary>
        /// CalibrationsStateChanged casts the server integer straight to this enum, so the order
        /// fixes the numbers: Idle=0, Preparation=1, InProgress=2, WaitForStatus=3, Succeded=4,
        /// Failed=5.
        /// </summary>
        private enum CalibrationState { Idle, Preparation, InProgress, WaitForStatus, Succeded, Failed }
        /// <summary>
        /// SendSignal writes (int)signal, so reordering changes what is sent: NoSignal=0,
        /// Prepare=1, Start=2, Stop=3, Cancel=4, Success=5, Fail=6, Done=7, Timeout=8.
        /// </summary>
        private enum CalibrationSignal { NoSignal, Prepare, Start, Stop, Cancel, Success, Fail, Done, Timeout }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictBox;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button cancelOkButton;
        private System.Windows.Forms.Label stepLabel;
        private System.Windows.Forms.RichTextBox Information;
        private System.Windows.Forms.PictureBox WarningIcon;
        private System.Windows.Forms.Timer Timeout;

        public FlowMeterCalibrationWizard(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();

            // Only the Failed case of ShowState makes this icon visible.
            Bitmap errorImage = Bitmap.FromHicon(SystemIcons.Warning.Handle);
            WarningIcon.Image = errorImage;

            // RTF prologue: the Tahoma font entry, plus a charset 128 Courier entry for the "ja"
            // locale. \fs takes half-points and Math.Round uses round-half-to-even, so an 8.25 pt
            // font gives 16.5 and then \fs16. It reads Information.Font, so it must run after
            // InitializeComponent.
            informationHeader = @"{\rtf1\ansi\ansicpg1252\deff0\deflang1053{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma"
                                + (Translator.Locale == "ja" ? @"\fcharset128 Courier" : "")
                                + ";}}\\viewkind4\\uc1\\pard\\f0\\fs" + Math.Round(Information.Font.Size * 2f);

            if (Translator.Locale == "ja")
            {
            	// Make room for larger text in Japanese.
            	Information.Width = Information.Width + 50;
            	// ShowState later recomputes Information.Width from the form Width, so the form's
            	// extra 50 px is what keeps the wider text area.
            	Width = Width + 50;
            }
            
            // Needs informationHeader, so it must follow the header assignment above.
            SetPreparationText();
            // In design mode no parameters are created, so calibrationStateDoc and
            // calibrationSignalDoc stay null.
            if (!Global.IsDesignMode) SetupParameters();
            
            // This runs after SetupParameters has already called ShowState, which sets Visible to
            // true. The form therefore starts hidden whatever the initial state is.
            Visible = false;

            GenericEventRegister(backButton, nextButton, cancelOkButton);
        }

        /// <summary>
        /// The setter does not redraw anything; a new value appears on the next Preparation screen.
        /// </summary>
        private string welcomeText = Translator.gettextTranslate("WelcomeFlowCalibWizard");
        public string WelcomeText
        {
            get
            {
                return welcomeText;
            }
            set
            {
                welcomeText = value;
            }
        }
        /// <summary>
        /// Builds the welcome screen centred (\qc). For example, "A\r\nB" becomes "A\par\r\nB".
        /// Characters above 0x7F are escaped, and the trailer closes the RTF group.
        /// </summary>
        private void SetPreparationText()
        {
            // RichTextBox requires \par instead of \r\n newlines for anything but the code defined welcome text.
            string preparationText = welcomeText.Replace("\r\n", @"\par" + "\r\n");
            string str = GetRtfUnicodeEscapedString(informationHeader) + @" \qc " + GetRtfUnicodeEscapedString(preparationText) + GetRtfUnicodeEscapedString(informationTrailer);

            Information.Rtf = str;
        }
        private string informationHeader = "";

        /// <summary>
        /// Closes the {\rtf1 group opened by informationHeader.
        /// </summary>
        private string informationTrailer = "}";

        /// <summary>
        /// Text placed before the bold volume in SetInProgressText.
        /// </summary>
        private string preVolumeText = Translator.gettextTranslate("FlowCalibReady");
        public string PreVolumeText
        {
            get
            {
                return preVolumeText;
            }
            set
            {
                preVolumeText = value;
            }
        }
        private string postVolumeText = Translator.gettextTranslate("FlowCalibPostVolume");
        public string PostVolumeText
        {
            get
            {
                return postVolumeText;
            }
            set
            {
                postVolumeText = value;
            }
        }
        /// <summary>
        /// Builds the left-aligned step 2 text as preVolumeText, then a bold "20 ml", then
        /// postVolumeText. Translations must therefore put the volume between the two strings.
        /// </summary>
        private void SetInProgressText()
        {
            // RichTextBox requires \par instead of \r\n newlines for anything but the code defined welcome text.
            string preText = preVolumeText.Replace("\r\n", @"\par" + "\r\n");
            string postText = postVolumeText.Replace("\r\n", @"\par" + "\r\n");
            // Internationalization concerns: assume 20 ml to be last thing in sentence.
            Information.Rtf = GetRtfUnicodeEscapedString(informationHeader) + @" \ql " + GetRtfUnicodeEscapedString(preText) + @"\b 20 ml\b0  " + GetRtfUnicodeEscapedString(postText) + GetRtfUnicodeEscapedString(informationTrailer);
        }
        
        private string successText = Translator.gettextTranslate("FlowCalibSuccess");
        public string SuccessText
        {
            get
            {
                return successText;
            }
            set
            {
                successText = value;
            }
        }
        /// <summary>
        /// Centred like the welcome text.
        /// </summary>
        private void SetSuccessText()
        {
            // RichTextBox requires \par instead of \r\n newlines for anything but the code defined welcome text.
            string preparationText = successText.Replace("\r\n", @"\par" + "\r\n");
            Information.Rtf = GetRtfUnicodeEscapedString(informationHeader) + @" \qc " + GetRtfUnicodeEscapedString(preparationText) + GetRtfUnicodeEscapedString(informationTrailer);
        }
        
        private string failText = Translator.gettextTranslate("FlowCalibFail");
        public string FailText
        {
            get
            {
                return failText;
            }
            set
            {
                failText = value;
            }
        }
        /// <summary>
        /// Left-aligned, because in the Failed state the text sits beside the warning icon.
        /// </summary>
        private void SetFailText()
        {
            // RichTextBox requires \par instead of \r\n newlines for anything but the code defined welcome text.
            string preparationText = failText.Replace("\r\n", @"\par" + "\r\n");
            Information.Rtf = GetRtfUnicodeEscapedString(informationHeader) + @" \ql " + GetRtfUnicodeEscapedString(preparationText) + GetRtfUnicodeEscapedString(informationTrailer);
        }
        #endregion

        #region ValueUpdate

        /// <summary>
        /// Every call first resets the text box position and size from pictBox and backButton,
        /// hides the warning icon and clears the wait cursor. The per-state subtractions below
        /// therefore start from the same base each time and do not add up over repeated calls. For
        /// example, Height is reset to backButton.Top - 24, and Preparation then subtracts
        /// WarningIcon.Top from that.
        /// </summary>
        private void ShowState(CalibrationState state)
        {
            // Set before the switch, so only Idle hides the form.
            Visible = true;
            WarningIcon.Visible = false;

            Information.Left = pictBox.Right + 12;
            Information.Width = Width - pictBox.Width - 24;
            Information.Height = backButton.Top - 24;

            UseWaitCursor = false;

            switch (state)
            {
                // An integer outside the enum, such as 6, lands here. The layout is reset and the
                // form shown, but the text, buttons and tags keep their previous values.
                default:
                    break;

                case CalibrationState.Idle:
                    Visible = false;
                    break;

                // Step 1 of 3. Back is disabled and has an empty tag, Next sends Start, and Cancel
                // sends Cancel.
                case CalibrationState.Preparation:
                    SetPreparationText();
                    Information.Enabled = true;
                    Information.Top = WarningIcon.Top;
                    Information.Height = Information.Height - WarningIcon.Top;
                    backButton.Enabled = false;
                    backButton.Text = Translator.gettextTranslate("WizBackText");
                    backButton.Tag = "";
                    nextButton.Enabled = true;
                    nextButton.Text = Translator.gettextTranslate("WizNextText");
                    nextButton.Tag = "StartCalibration";
                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text = Translator.gettextTranslate("Cancel");
                    cancelOkButton.Tag = "CancelCalibration";
                    stepLabel.Text = string.Format(Translator.gettextTranslate("stepFormat"), 1, 3);
                    break;

                // Step 2 of 3. The text starts at the top at full height. Back sends Prepare and
                // Next sends Stop.
                case CalibrationState.InProgress:
                    SetInProgressText();
                    Information.Enabled = true;
                    Information.Top = 12;
                    backButton.Enabled = true;
                    backButton.Text = Translator.gettextTranslate("WizBackText");
                    backButton.Tag = "PrepareCalibration";
                    nextButton.Enabled = true;
                    nextButton.Text = Translator.gettextTranslate("WizNextText");
                    nextButton.Tag = "StopCalibration";
                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text = Translator.gettextTranslate("Cancel");
                    cancelOkButton.Tag = "CancelCalibration";
                    stepLabel.Text = string.Format(Translator.gettextTranslate("stepFormat"), 2, 3);
                    break;

                // Only disables Back, Next and the text and shows the wait cursor. Text and tags
                // stay as they were, and Cancel stays enabled.
                case CalibrationState.WaitForStatus:
                    backButton.Enabled = false;
                    nextButton.Enabled = false;
                    Information.Enabled = false;
                    UseWaitCursor = true;
                    break;

                // Step 3 of 3. Back sends Start to run again, Next is disabled, and the third
                // button becomes Finish and sends Done.
                case CalibrationState.Succeded:
                    SetSuccessText();
                    Information.Enabled = true;
                    Information.Top = WarningIcon.Top;
                    Information.Height = Information.Height - WarningIcon.Top;
                    backButton.Enabled = true;
                    backButton.Text = Translator.gettextTranslate("WizBackText");
                    backButton.Tag = "StartCalibration";
                    nextButton.Enabled = false;
                    nextButton.Text = Translator.gettextTranslate("WizNextText");
                    nextButton.Tag = "";
                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text = Translator.gettextTranslate("Finish");
                    cancelOkButton.Tag = "FinishCalibration";
                    stepLabel.Text = string.Format(Translator.gettextTranslate("stepFormat"), 3, 3);
                    break;

                // Same buttons as Succeded, plus the warning icon. The text box is moved right of
                // the icon and narrowed by the icon width plus 12.
                case CalibrationState.Failed:
                    SetFailText();
                    WarningIcon.Visible = true;
                    Information.Enabled = true;
                    Information.Left = WarningIcon.Right + 12;
                    Information.Width = Information.Width - WarningIcon.Width - 12;
                    Information.Top = WarningIcon.Top;
                    Information.Height = Information.Height - WarningIcon.Top;
                    backButton.Enabled = true;
                    backButton.Text = Translator.gettextTranslate("WizBackText");
                    backButton.Tag = "StartCalibration";
                    nextButton.Enabled = false;
                    nextButton.Text = Translator.gettextTranslate("WizNextText");
                    nextButton.Tag = "";
                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text = Translator.gettextTranslate("Finish");
                    cancelOkButton.Tag = "FinishCalibration";
                    stepLabel.Text = string.Format(Translator.gettextTranslate("stepFormat"), 3, 3);
                    break;
            }
        }
        #endregion

        #region UserInteraction

        /// <summary>
        /// Shared Click handler of all three buttons, dispatching on the Tag string set by
        /// ShowState. An empty or null tag reaches default and only logs a trace.
        /// </summary>
        private void buttonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            if (button != null)
            {
                switch ((string)button.Tag)
                {
                    case "StartCalibration":
                        SendSignal(CalibrationSignal.Start);
                        break;

                    case "StopCalibration":
                        SendSignal(CalibrationSignal.Stop);
                        break;

                    case "CancelCalibration":
                        SendSignal(CalibrationSignal.Cancel);
                        break;

                    case "FinishCalibration":
                        SendSignal(CalibrationSignal.Done);
                        break;

		            case "PrepareCalibration":
			            SendSignal(CalibrationSignal.Prepare);
			            break;

                    default:
                        ClientWarningManager.get().reportTrace("[FlowMeterCalibration::buttonClick] Unknown tag received");
                        break;
                }
            }
        }

        /// <summary>
        /// Sends Prepare only; the screen changes when the server reports the resulting state.
        /// </summary>
        public void InitCalibration()
        {
            SendSignal(CalibrationSignal.Prepare);
        }

        #endregion

        #region NetLib bindings

        /// <summary>
        /// Both stay null in design mode.
        /// </summary>
        private ParameterDocValue<int>   calibrationStateDoc;
        private ParameterDocValue<int>   calibrationSignalDoc;

        /// <summary>
        /// The listener is attached before the direct call, so the current server state is shown at
        /// once. The signal parameter is created afterwards and is needed by every SendSignal.
        /// </summary>
        private void SetupParameters()
        {
            ParameterMaker parameterMaker = ParameterMaker.sGet();

            calibrationStateDoc  = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(FlowMeterFilterChange.ParameterListName, "SAPS_UserFlowCalState", ParameterType.INT);
            calibrationStateDoc.AddValueListener(CalibrationsStateChanged);
            CalibrationsStateChanged(this, null);

            calibrationSignalDoc = (ParameterDocValue<int>)parameterMaker.createServerMirrorParameter(FlowMeterFilterChange.ParameterListName, "SAPS_UserFlowCalSignal", ParameterType.INT);
        }

        /// <summary>
        /// No range check: unknown values go to the default branch of ShowState.
        /// </summary>
        private void CalibrationsStateChanged(object sender, EventArgs args) {
            CalibrationState userState = (CalibrationState)calibrationStateDoc.paramValue;
            ShowState(userState);
        }

        /// <summary>
        /// Writes the signal's integer into the signal parameter; the value is not reset
        /// afterwards.
        /// </summary>
        private void SendSignal(CalibrationSignal signal)
        {
            calibrationSignalDoc.paramValue = (int)signal;
        }

        /// <summary>
        /// One-shot: the timer turns itself off before forcing the Failed screen, 3000 ms after
        /// being enabled.
        /// </summary>
        private void Timeout_Tick(object sender, EventArgs e)
        {
            Timeout.Enabled = false;
            ShowState(CalibrationState.Failed);
        }

        #endregion
		
		#region Rtf Unicode Help Functions

        private static string GetRtfUnicodeEscapedString(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var c in s)
            {
                if (c <= 0x7f)
                    sb.Append(c);
                else
                    sb.Append("\\u" + Convert.ToUInt32(c) + "?");
            }

            return sb.ToString();
        }
        
        #endregion

        /// <summary>
        /// Escape closes the dialog with Cancel without sending any calibration signal; the key
        /// still goes on to the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
        	if(keyData == Keys.Escape)
        	{
                this.DialogResult = DialogResult.Cancel;
        		this.Close();
        	}
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Detaching the listener stops later state changes from reaching the disposed form.
            // The null check covers design mode.
            if (disposing && calibrationStateDoc != null)
            {
                calibrationStateDoc.RemoveValueListener(CalibrationsStateChanged);
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlowMeterCalibrationWizard));
            this.pictBox = new System.Windows.Forms.PictureBox();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelOkButton = new System.Windows.Forms.Button();
            this.stepLabel = new System.Windows.Forms.Label();
            this.Information = new System.Windows.Forms.RichTextBox();
            this.WarningIcon = new System.Windows.Forms.PictureBox();
            this.Timeout = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pictBox
            // 
            resources.ApplyResources(this.pictBox, "pictBox");
            this.pictBox.Name = "pictBox";
            this.pictBox.TabStop = false;
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseCompatibleTextRendering = true;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.buttonClick);
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseCompatibleTextRendering = true;
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.buttonClick);
            // 
            // cancelOkButton
            // 
            this.cancelOkButton.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.cancelOkButton, "cancelOkButton");
            this.cancelOkButton.Name = "cancelOkButton";
            this.cancelOkButton.UseCompatibleTextRendering = true;
            this.cancelOkButton.UseVisualStyleBackColor = true;
            this.cancelOkButton.Click += new System.EventHandler(this.buttonClick);
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.Name = "stepLabel";
            // 
            // Information
            // 
            this.Information.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Information.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.Information.DetectUrls = false;
            resources.ApplyResources(this.Information, "Information");
            this.Information.HideSelection = false;
            this.Information.Name = "Information";
            this.Information.ReadOnly = true;
            this.Information.ShortcutsEnabled = false;
            this.Information.TabStop = false;
            // 
            // WarningIcon
            // 
            resources.ApplyResources(this.WarningIcon, "WarningIcon");
            this.WarningIcon.Name = "WarningIcon";
            this.WarningIcon.TabStop = false;
            // 
            // Timeout
            // 
            this.Timeout.Interval = 3000;
            this.Timeout.Tick += new System.EventHandler(this.Timeout_Tick);
            // 
            // FlowMeterCalibrationWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ControlBox = false;
            this.Controls.Add(this.WarningIcon);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.cancelOkButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.pictBox);
            this.Controls.Add(this.Information);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FlowMeterCalibrationWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WarningIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
