/*
 * Walks the user through blood pressure cuff calibration in three steps (Preparation, Ready,
 * Finished), with a Waiting state used while per-side results are pending. ShowState both draws a
 * state and writes Tag strings onto the buttons; buttonClick reads those tags to pick the next
 * state, so the two methods must agree on the tag names. On FinishCalibration the code starts a
 * 5-second timer and then, depending on the manikin and the chosen side, triggers the start event,
 * writes Requested into the left and right state parameters, or does both. Value listeners on
 * those parameters move a Waiting wizard to Finished, and the timer writes Failure to both sides
 * if it runs out first. Every message is built as RTF, with non-ASCII characters escaped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using NetClientLib;
using NetParamLibCS;
using ObsaVex;
using SapsCommonResources;
using Translator = SapsCommonResources.Translator;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo {
    /// <summary>
    /// Blood Pressure Cuff Calibration Wizard Class
    /// </summary>
    public class BloodPressureCuffCalibrationWizard : LleapBaseForm {
        /// <summary>
        /// The calibration states
        /// </summary>
        private enum CalibrationState {
            /// <summary>
            /// Idle hides the form. Waiting is entered only on manikins with separate sides, while
            /// a selected side is still pending.
            /// </summary>
            Idle = 0,
            Preparation,
            Ready,
            Finished,
            Waiting
        }

        /// <summary>
        /// Left Right Calibration State
        /// </summary>
        enum LeftRightCalibrationStateEnum
        {
            /// <summary>
            /// Cast to int whenever they are written to or compared with the side parameters, so
            /// the parameters carry the values 0 to 4 in this order.
            /// </summary>
            NotSet = 0,
            Requested,
            Waiting,
            Success,
            Failure
        };

        /// <summary>
        /// Calibration parameter list
        /// </summary>
        static readonly string ParameterListName = ObsaVex.SessionManager.GetApplicationParameterListName( "CL" );

        /// <summary>
        /// Calibration Signal Doc
        /// </summary>
        ParameterDocEvent calibrationSignalDoc;

        /// <summary>
        /// Both stay null if SetupParameters fails or the parameter maker returns null, which is
        /// why every use checks them first.
        /// </summary>
        ParameterDocValue<int> leftBPCuffCalibrationStateDoc;
        ParameterDocValue<int> rightBPCuffCalibrationStateDoc;

        /// <summary>
        /// The header is built in the constructor; the trailer closes the group that the header
        /// opens with {\rtf1.
        /// </summary>
        string informationHeader  = "";
        string informationTrailer = "}";

        /// <summary>
        /// Wizard State
        /// </summary>
        private CalibrationState _state;

        /// <summary>
        /// A single timer is reused: each FinishCalibration press restarts it, and it is stopped on
        /// reaching Finished or when it fires.
        /// </summary>
        Timer calibrationTimeoutTimer = new Timer();

        /// <summary>
        /// Initializes a new instance of the <see cref="BloodPressureCuffCalibrationWizard"/> class.
        /// </summary>
        public BloodPressureCuffCalibrationWizard(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) {
            InitializeComponent();

            calibrationTimeoutTimer.Interval = 5000; //ms
            calibrationTimeoutTimer.Tick += new System.EventHandler(CalibrationTimeoutTimer_Tick);

            // Opens the RTF group and font table with Tahoma, adding a charset 128 Courier entry
            // when the locale is "ja", and sets the size with \fs, which counts half-points: a
            // font size of 9 gives \fs18.
            informationHeader =
                @"{\rtf1\ansi\ansicpg1252\deff0\deflang1053{\fonttbl{\f0\fswiss\fprq2\fcharset0 Tahoma" +
                ((SapsCommonResources.Translator.Locale == "ja") ? @"\fcharset128 Courier" : "") + ";}}" +
                 @"\viewkind4\uc1\pard\f0\fs" + Math.Round(Information.Font.Size * 2.0f).ToString();

            // Fills the information box before any state has been shown.
            SetPreparationText();

            // Parameter mirrors are only created at run time, not in design mode.
            if (!Global.IsDesignMode) {
                SetupParameters();
            }

            // Starts hidden; ShowState itself only ever hides the form, on Idle.
            this.Visible = false;

            base.GenericEventRegister(cancelOkButton,
                               new System.Windows.Forms.Control[] { nextButton, backButton,
                                                                    rightSideCalibrationRadio,
                                                                    leftSideCalibrationRadio,
                                                                    bothSideCalibrationRadio});
        }

        private void CalibrationTimeoutTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so each start fires at most once.
            calibrationTimeoutTimer.Stop();
            // Writes Failure to every side parameter that exists, so a later Finished check
            // reports failure instead of waiting on a Requested value.
            if (leftBPCuffCalibrationStateDoc != null) leftBPCuffCalibrationStateDoc.paramValue = (int)LeftRightCalibrationStateEnum.Failure;
            if (rightBPCuffCalibrationStateDoc != null) rightBPCuffCalibrationStateDoc.paramValue = (int)LeftRightCalibrationStateEnum.Failure;
        }

        /// <summary>
        /// Field initializers run before the constructor body, so each message is translated once
        /// per instance; the setters only affect text built later.
        /// </summary>
        string welcomeText = SapsCommonResources.Translator.gettextTranslate("BPWizardWelcome", false);
        public string WelcomeText {
            get { return welcomeText; }
            set { welcomeText = value; }
        }

        /// <summary>
        /// Sets the preparation text.
        /// </summary>
        private void SetPreparationText() {
            // Turns each CRLF into an RTF \par paragraph break, so "A\r\nB" becomes "A\par"
            // followed by "B", then centres the body with \qc between header and trailer.
            string body = welcomeText.Replace("\r\n", "\\par\r\n");
            string rtf = GetRtfUnicodeEscapedString(informationHeader) + " \\qc " +
                         GetRtfUnicodeEscapedString(body) +
                         GetRtfUnicodeEscapedString(informationTrailer);
            Information.Rtf = rtf;
        }

        string readyText = SapsCommonResources.Translator.gettextTranslate("BPWizardReady", false);
        public string ReadyText {
            get { return readyText; }
            set { readyText = value; }
        }

        string waitingText = SapsCommonResources.Translator.gettextTranslate("BPWizardWait", false);

        /// <summary>
        /// Sets the waiting text.
        /// </summary>
        private void SetWaitingText() {
            string body = waitingText.Replace("\r\n", "\\par\r\n");
            string rtf = GetRtfUnicodeEscapedString(informationHeader) + " \\qc " +
                         GetRtfUnicodeEscapedString(body) +
                         GetRtfUnicodeEscapedString(informationTrailer);
            Information.Rtf = rtf;
        }

        /// <summary>
        /// Sets the ready text.
        /// </summary>
        private void SetReadyText() {
            string body = readyText.Replace("\r\n", "\\par\r\n");
            string rtf = GetRtfUnicodeEscapedString(informationHeader) + " \\qc " +
                         GetRtfUnicodeEscapedString(body) +
                         GetRtfUnicodeEscapedString(informationTrailer);
            Information.Rtf = rtf;
        }

        string finishText = SapsCommonResources.Translator.gettextTranslate("BPWizardOK", false);
        public string FinishText
        {
            get { return finishText; }
            set { finishText = value; }
        }

        string finishFailureText = SapsCommonResources.Translator.gettextTranslate("BPWizardFAIL", false);

        /// <summary>
        /// Sets the finish text.
        /// <param name="success">Determines whether the finish text is success or failure message</param>
        /// </summary>
        private void SetFinishText(bool success = true) {
            // One builder serves both outcomes; the default argument gives the success text.
            string selectedText = success ? finishText : finishFailureText;
            string body = selectedText.Replace("\r\n", "\\par\r\n");
            string rtf = GetRtfUnicodeEscapedString(informationHeader) + " \\qc " +
                         GetRtfUnicodeEscapedString(body) +
                         GetRtfUnicodeEscapedString(informationTrailer);
            Information.Rtf = rtf;
        }

        /// <summary>
        /// Shows the state.
        /// </summary>
        /// <param name="state">The state.</param>
        private void ShowState(CalibrationState state)
        {
            // Set before drawing so OnBPCuffStateChanged sees the new state; when Finished falls
            // back to Waiting, the inner call overwrites it with Waiting.
            _state = state;

            // Layout is recomputed on every state: the box starts 12 px right of the picture and
            // ends 24 px above the back button.
            Information.Left     = pictBox.Right + 12;
            Information.Width    = this.Width - pictBox.Width - 24 - 10;
            Information.Height   = backButton.Top - 24;

            this.UseWaitCursor = false;
            
            // Hidden by default and shown again only in Preparation; the radio buttons keep their
            // Checked values while the group is hidden.
            leftRightCalibrationGroup.Visible = false;

            switch (state) {
                case CalibrationState.Idle:
                    this.Visible = false;
                    break;

                case CalibrationState.Preparation:

                    SetPreparationText();

                    Information.Enabled = true;

                    backButton.Enabled = false;
                    backButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizBackText", false);
                    backButton.Tag     = "";

                    nextButton.Enabled = true;
                    nextButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizNextText", false);
                    nextButton.Tag     = "StartCalibration";

                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text    = SapsCommonResources.Translator.gettextTranslate("Cancel", false);
                    cancelOkButton.Tag     = "CancelCalibration";

                    // The step format comes from translation and gets the current step and the
                    // total of 3.
                    stepLabel.Text = string.Format(SapsCommonResources.Translator.gettextTranslate("stepFormat", false), 1, 3);

                    bool showSideChoice = HasSeparateCalibrationSides();
                    // Re-entering Preparation resets the choice to the left side on manikins with
                    // separate sides.
                    leftRightCalibrationGroup.Visible = showSideChoice;
                    leftSideCalibrationRadio.Checked = showSideChoice;

                    break;

                case CalibrationState.Ready:
                    
                    SetReadyText();

                    Information.Enabled = true;
                    Information.Top = 12;

                    backButton.Enabled = true;
                    backButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizBackText", false);
                    // From Ready, Back returns to Preparation and Next starts the calibration.
                    backButton.Tag     = "PrepareCalibration";

                    nextButton.Enabled = true;
                    nextButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizNextText", false);
                    nextButton.Tag     = "FinishCalibration";

                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text    = SapsCommonResources.Translator.gettextTranslate("Cancel", false);
                    cancelOkButton.Tag     = "CancelCalibration";

                    stepLabel.Text = string.Format(SapsCommonResources.Translator.gettextTranslate("stepFormat", false), 2, 3);
                    break;

                case CalibrationState.Waiting:

                    // Waiting leaves the button texts and tags as they were, and Cancel stays
                    // enabled with its CancelCalibration tag, so the user can still leave.
                    backButton.Enabled = false;
                    nextButton.Enabled = false;
                    Information.Enabled = true;

                    SetWaitingText();
                    break;

                case CalibrationState.Finished:

                    bool opSuccessful = true;

                    // On manikins with separate sides, Finished is reached only when no selected
                    // side is still Requested or Waiting; e.g. with both sides chosen, a left
                    // answer while the right side is still Requested drops back to Waiting.
                    if (HasSeparateCalibrationSides())
                    {
                        if (IsLeftRightCalibrationWaiting()) {
                            ShowState(CalibrationState.Waiting);
                            // The break leaves the switch after the recursive call, so the finish
                            // screen is not drawn over the Waiting screen.
                            break;
                        }

                        // Any result other than Success on the selected sides, including NotSet or
                        // no side chosen, shows the failure text.
                        if (!IsLeftRightCalibrationSuccess()) {
                            opSuccessful = false;
                        }
                    }

                    SetFinishText(opSuccessful);
                    
                    Information.Enabled = true;

                    backButton.Enabled = true;
                    backButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizBackText", false);
                    // Back from the finish screen goes to Ready, so the user can run the
                    // calibration again.
                    backButton.Tag     = "StartCalibration";

                    nextButton.Enabled = false;
                    nextButton.Text    = SapsCommonResources.Translator.gettextTranslate("WizNextText", false);
                    nextButton.Tag     = "";

                    cancelOkButton.Enabled = true;
                    cancelOkButton.Text    = SapsCommonResources.Translator.gettextTranslate("Finish", false);
                    cancelOkButton.Tag     = "CancelCalibration";

                    stepLabel.Text = string.Format(SapsCommonResources.Translator.gettextTranslate("stepFormat", false), 3, 3);

                    // Stopped here so a late tick cannot write Failure over a result that has
                    // already been shown.
                    calibrationTimeoutTimer.Stop();

                    break;
            }
        }

        /// <summary>
        /// Handles the Click event of the button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonClick(object sender, EventArgs e) {
            // Only buttons are handled; any other sender is ignored.
            Button button = sender as Button;
            if (button != null) {
                // The tags come from ShowState; a null or empty tag matches no case and falls to
                // the default trace.
                switch ((string)button.Tag) {
                    case "CancelCalibration":
                            ShowState(CalibrationState.Idle);
                            break;
                    case "PrepareCalibration":
                            ShowState(CalibrationState.Preparation);
                            break;
                    case "StartCalibration":
                            ShowState(CalibrationState.Ready);
                            break;
                    case "FinishCalibration":

                            // OK .. wait 5 secs .. test failure.
                            if (calibrationTimeoutTimer.Enabled) {
                                calibrationTimeoutTimer.Stop();
                            }
                            calibrationTimeoutTimer.Start();


                            if (HasSeparateCalibrationSides())
                            {
                                // Both sides: both parameters are set to Requested and the start
                                // event is triggered. A single side: only that side's parameter is
                                // written and no event is triggered. No side chosen: the wizard
                                // goes straight to Finished, which then reports failure.
                                if (bothSideCalibrationRadio.Checked) {
                                    if (leftBPCuffCalibrationStateDoc != null) leftBPCuffCalibrationStateDoc.paramValue  = (int)LeftRightCalibrationStateEnum.Requested;
                                    if (rightBPCuffCalibrationStateDoc != null) rightBPCuffCalibrationStateDoc.paramValue = (int)LeftRightCalibrationStateEnum.Requested;
                                    calibrationSignalDoc.TriggerEvent(this, e);
                                    ShowState(CalibrationState.Waiting);
                                }
                                else if( leftSideCalibrationRadio.Checked) {
                                    if (leftBPCuffCalibrationStateDoc != null) leftBPCuffCalibrationStateDoc.paramValue = (int)LeftRightCalibrationStateEnum.Requested;
                                    ShowState(CalibrationState.Waiting);
                                }
                                else if( rightSideCalibrationRadio.Checked) {
                                    if (rightBPCuffCalibrationStateDoc != null) rightBPCuffCalibrationStateDoc.paramValue = (int)LeftRightCalibrationStateEnum.Requested;
                                    ShowState(CalibrationState.Waiting);
                                }
                                else {
                                    ShowState(CalibrationState.Finished);
                                }
                            }
                            else {
                                // Manikins without separate sides get the start event and go
                                // straight to Finished with the success text; entering Finished
                                // also stops the timer just started.
                                calibrationSignalDoc.TriggerEvent(this, e);
                                ShowState(CalibrationState.Finished);
                            }

                            break;
                    default:
                        // Unexpected tags are only traced, and the state does not change.
                        NetDataLib.ClientWarningManager.@get().reportTrace("[BpCuffCalibration::buttonClick] Unknown tag received");
                        break;
                }
            }
        }

        public void InitCalibration()
        {
            // Public entry point that always restarts the wizard at step 1.
            ShowState(CalibrationState.Preparation);
        }

        private void SetupParameters() {
            ParameterMaker pm = ParameterMaker.sGet();
            // Created outside the try block, so a failure here propagates out of the constructor.
            calibrationSignalDoc = (ParameterDocEvent)pm.createServerMirrorParameter( ParameterListName, "SAPS_StartBpCalibration"  , ParameterType.PARAMETER_SERVER );

            try {
                // The casts and creation sit inside a try whose catch is empty, so a failure
                // leaves one or both side parameters null and the wizard keeps working without
                // them.
                leftBPCuffCalibrationStateDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter( ParameterListName, "SAPS_LeftBPCalibrationState"  , ParameterType.PARAMETER_SERVER );
                if(leftBPCuffCalibrationStateDoc != null)
                {
                    leftBPCuffCalibrationStateDoc.AddValueListener(OnBPCuffStateChanged);
                }

                rightBPCuffCalibrationStateDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter( ParameterListName, "SAPS_RightBPCalibrationState"  , ParameterType.PARAMETER_SERVER );
                if(rightBPCuffCalibrationStateDoc != null)
                {
                    rightBPCuffCalibrationStateDoc.AddValueListener(OnBPCuffStateChanged);
                }
            }
            catch (Exception) {}
        }

        private void OnBPCuffStateChanged(object sender, EventArgs e)
        {
            // A change on either side is acted on only while Waiting; ShowState(Finished) then
            // decides whether every selected side has answered.
            if( _state == CalibrationState.Waiting )
            {
                ShowState(CalibrationState.Finished);
            }
        }

        /// <summary>
        /// True if any side selected by the radio buttons is still Requested or Waiting, so the
        /// result follows the current radio choice, not the choice made when the request was sent.
        /// </summary>
        private bool IsLeftRightCalibrationWaiting()
        {
            if(leftBPCuffCalibrationStateDoc != null && leftSideCalibrationRadio.Checked)
            {
                if(leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Waiting ||
                        leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Requested)
                {
                    return true;
                }
            }

            if(rightBPCuffCalibrationStateDoc != null && rightSideCalibrationRadio.Checked)
            {

                if(rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Waiting ||
                        rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Requested)
                {
                    return true;
                }
            }

            if (bothSideCalibrationRadio.Checked && leftBPCuffCalibrationStateDoc != null && rightBPCuffCalibrationStateDoc != null) {
                if (leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Waiting ||
                        leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Requested ||
                        rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Waiting ||
                        rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Requested)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A single side needs Success on that side alone; both sides need Success on each, e.g.
        /// left Success and right Failure gives false.
        /// </summary>
        private bool IsLeftRightCalibrationSuccess()
        {
            if (leftBPCuffCalibrationStateDoc != null && leftSideCalibrationRadio.Checked)
            { 
                if (leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Success)
                {
                    return true;
                }
            }

            if (rightBPCuffCalibrationStateDoc != null && rightSideCalibrationRadio.Checked)
            { 

                if (rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Success)
                {
                    return true;
                }
            }

            if (bothSideCalibrationRadio.Checked && leftBPCuffCalibrationStateDoc != null && rightBPCuffCalibrationStateDoc != null) {
                if (leftBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Success &&
                        rightBPCuffCalibrationStateDoc.paramValue == (int)LeftRightCalibrationStateEnum.Success)
                {
                    return true;
                }
            }

            return false;
        }

        private static string GetRtfUnicodeEscapedString(string s) {
            var sb = new StringBuilder();
            foreach (var c in s) {
                if (c <= 0x7f)
                    sb.Append(c);
                else
                    sb.Append(@"\u" + Convert.ToUInt32(c) + "?");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Close on escape
        /// </summary>
        /// <param name="keyData">Key</param>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes the form with Cancel, and the key still goes on to base handling.
            if (keyData == Keys.Escape) {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Only the two listed manikin types show the side choice and use the per-side state
        /// parameters.
        /// </summary>
        private bool HasSeparateCalibrationSides()
        {
            var manikinName = ObsaVex.SessionManager.get().ManikinType;
            if (manikinName == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MANIKIN_2G55 ||
                    manikinName == Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.MANIKIN_IV3103)
            {
                return true;
            }

            return false;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictBox;
        private System.Windows.Forms.Label stepLabel;
        private System.Windows.Forms.Button cancelOkButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.RichTextBox Information;
        private System.Windows.Forms.GroupBox leftRightCalibrationGroup;
        private System.Windows.Forms.RadioButton rightSideCalibrationRadio;
        private System.Windows.Forms.RadioButton leftSideCalibrationRadio;
        private System.Windows.Forms.RadioButton bothSideCalibrationRadio;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BloodPressureCuffCalibrationWizard));
            this.pictBox = new System.Windows.Forms.PictureBox();
            this.stepLabel = new System.Windows.Forms.Label();
            this.cancelOkButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.Information = new System.Windows.Forms.RichTextBox();
            this.leftRightCalibrationGroup = new System.Windows.Forms.GroupBox();
            this.bothSideCalibrationRadio = new System.Windows.Forms.RadioButton();
            this.rightSideCalibrationRadio = new System.Windows.Forms.RadioButton();
            this.leftSideCalibrationRadio = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).BeginInit();
            this.leftRightCalibrationGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictBox
            // 
            resources.ApplyResources(this.pictBox, "pictBox");
            this.pictBox.Name = "pictBox";
            this.pictBox.TabStop = false;
            // 
            // stepLabel
            // 
            resources.ApplyResources(this.stepLabel, "stepLabel");
            this.stepLabel.Name = "stepLabel";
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
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseCompatibleTextRendering = true;
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.buttonClick);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseCompatibleTextRendering = true;
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.buttonClick);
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
            // leftRightCalibrationGroup
            // 
            this.leftRightCalibrationGroup.Controls.Add(this.bothSideCalibrationRadio);
            this.leftRightCalibrationGroup.Controls.Add(this.rightSideCalibrationRadio);
            this.leftRightCalibrationGroup.Controls.Add(this.leftSideCalibrationRadio);
            resources.ApplyResources(this.leftRightCalibrationGroup, "leftRightCalibrationGroup");
            this.leftRightCalibrationGroup.Name = "leftRightCalibrationGroup";
            this.leftRightCalibrationGroup.TabStop = false;
            // 
            // bothSideCalibrationRadio
            // 
            resources.ApplyResources(this.bothSideCalibrationRadio, "bothSideCalibrationRadio");
            this.bothSideCalibrationRadio.Name = "bothSideCalibrationRadio";
            this.bothSideCalibrationRadio.TabStop = true;
            this.bothSideCalibrationRadio.UseVisualStyleBackColor = true;
            // 
            // rightSideCalibrationRadio
            // 
            resources.ApplyResources(this.rightSideCalibrationRadio, "rightSideCalibrationRadio");
            this.rightSideCalibrationRadio.Name = "rightSideCalibrationRadio";
            this.rightSideCalibrationRadio.TabStop = true;
            this.rightSideCalibrationRadio.UseVisualStyleBackColor = true;
            // 
            // leftSideCalibrationRadio
            // 
            resources.ApplyResources(this.leftSideCalibrationRadio, "leftSideCalibrationRadio");
            this.leftSideCalibrationRadio.Name = "leftSideCalibrationRadio";
            this.leftSideCalibrationRadio.TabStop = true;
            this.leftSideCalibrationRadio.UseVisualStyleBackColor = true;
            // 
            // BloodPressureCuffCalibrationWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ControlBox = false;
            this.Controls.Add(this.leftRightCalibrationGroup);
            this.Controls.Add(this.Information);
            this.Controls.Add(this.stepLabel);
            this.Controls.Add(this.cancelOkButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.pictBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BloodPressureCuffCalibrationWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.pictBox)).EndInit();
            this.leftRightCalibrationGroup.ResumeLayout(false);
            this.leftRightCalibrationGroup.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
