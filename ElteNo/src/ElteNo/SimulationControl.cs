/*
 * Builds the simulation screen. The designer layout supplies the split containers, the panels, two
 * log views and a row of session buttons, and init adds a prediction window, a model control
 * container and a trend control. setMode then fills the middle panel with either the model control
 * container (auto) or the trend control (manual). ConnectionObtained and SetupParameters are
 * passed on to the child controls. SetupParameters also creates the server "seconds" and "Fast
 * Forward" parameters, whose listeners drive the timer label and the fast-forward button. The
 * appearance properties copy gradient settings down to whichever children exist.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NetClientLib;
using NetParamLibCS;
using SapsCommonResources;

#endregion

namespace ElteNo {
    /// <summary>
    ///     This control merges all the pieces in a simulation environment: the model control, the prediction window and
    ///     the trend control.
    ///     It will load and show the correct things depending on the mode selected.
    /// </summary>
    public partial class SimulationControl : GenericUserControl {

		/// <summary>
		/// Only the prediction window and the model container receive this flag; the trend control
		/// is left alone. The null checks let the value be set before init has created the
		/// children, and in that case only the field keeps it.
		/// </summary>
		[Category("Appearance")]
        public bool PaintInnerGradient {
            get { return innerPaintGradient; }
            set {
                innerPaintGradient = value;
                if (parameterPredictionControl != null)
                    parameterPredictionControl.PaintGradient = innerPaintGradient;
                if (modelControlContainerControl != null)
                    modelControlContainerControl.PaintGradient = innerPaintGradient;
                Refresh();
            }
        }

        /// <summary>
        /// Sent to three children; the trend control takes it through its gradientBackgroundColor1
        /// field. setupAutoMode later overwrites the model container's colours with fixed values,
        /// so this setting does not survive a switch to auto mode.
        /// </summary>
        [Category("Appearance")]
        public Color InnerGradientColorStart {
            get { return innerGradientColorStart; }
            set {
                innerGradientColorStart = value;
                if (parameterPredictionControl != null)
                    parameterPredictionControl.GradientColorStart = innerGradientColorStart;
                if (trendHandlerControl != null)
                    trendHandlerControl.gradientBackgroundColor1 = innerGradientColorStart;
                if (modelControlContainerControl != null)
                    modelControlContainerControl.GradientColorStart = innerGradientColorStart;
                Refresh();
            }
        }

        /// <summary>
        /// Same pattern as InnerGradientColorStart. The trend control takes this value through
        /// gradientBackgroundColor2.
        /// </summary>
        [Category("Appearance")]
        public Color InnerGradientColorEnd {
            get { return innerGradientColorEnd; }
            set {
                innerGradientColorEnd = value;
                if (parameterPredictionControl != null)
                    parameterPredictionControl.GradientColorEnd = innerGradientColorEnd;
                if (trendHandlerControl != null)
                    trendHandlerControl.gradientBackgroundColor2 = innerGradientColorEnd;
                if (modelControlContainerControl != null)
                    modelControlContainerControl.GradientColorEnd = innerGradientColorEnd;
                Refresh();
            }
        }

        /// <summary>
        /// Plain int constants for setMode; an int outside these two values is accepted but has no
        /// effect.
        /// </summary>
        public struct MODE {
            public const int AUTO = 0;
            public const int MANUAL = 1;
        }

        /// <summary>
        /// Kept so that init can pass the owning form to the child controls it creates.
        /// </summary>
        private Form parent;
        private PredictionWnd parameterPredictionControl;
        private TrendHandlerControllerGUI trendHandlerControl;
        private ModelControlContainer modelControlContainerControl;
        private ToolStripLabel timerLabel;
        /// <summary>
        /// Null until SetupParameters runs; secondsTick reads it whenever the server value changes.
        /// </summary>
        private ParameterVariableInteger secondsVariable;
        /// <summary>
        /// Also created in SetupParameters. oneMinbutton_Click and fastForwardDocChanged rely on it
        /// being set first.
        /// </summary>
        private ParameterDocEventBool fastForwardDoc;
        private bool innerPaintGradient;
        private Color innerGradientColorStart;
        private Color innerGradientColorEnd;
        /// <summary>
        /// Backing field for EnableResizing; it only takes effect on the splitters when the
        /// property setter runs.
        /// </summary>
        protected bool enableResizing = false;

        /// <summary>
        /// InitializeComponent must run before init, because init adds to parameterPredictionPanel,
        /// adds to TitleToolStrip and hides logViewControl, all of which the designer code creates.
        /// parent is stored before init because init hands it to the new children.
        /// </summary>
        public SimulationControl(Form parent) : base(parent) {
            InitializeComponent();
            this.parent = parent;
            init();
        }

        public LogViewControl getLogViewControl() {
            return logViewControl;
        }

        /// <summary>
        ///     Shows the content for the auto or the manual mode.
        /// </summary>
        public void setMode(int mode) {
            // Any other value returns without touching containerPanel, so the current content
            // stays.
            if (mode == SimulationControl.MODE.AUTO) {
                setupAutoMode();
            } else if (mode == SimulationControl.MODE.MANUAL) {
                setupManualMode();
            }
        }

        public Button getStartPauseButton() {
            return startPauseButton;
        }

        /// <summary>
        /// started is only consulted while paused. For example, paused=true and started=false gives
        /// "Start session", paused=true and started=true gives "Resume session", and paused=false
        /// gives "Pause session" whatever started is.
        /// </summary>
        public void updateStartPauseButton(bool paused, bool started) {
            if (paused) {
                if (started) {
                    startPauseButton.Text = CultureConverter.translate("Resume session");
                    toolTipImproved1.SetToolTip(startPauseButton, CultureConverter.translate("Resume simulation"));
                }
                else {
                    startPauseButton.Text = CultureConverter.translate("Start session");
                    toolTipImproved1.SetToolTip(startPauseButton, CultureConverter.translate("Start simulation"));
                }
            } else {
                startPauseButton.Text = CultureConverter.translate("Pause session");
                toolTipImproved1.SetToolTip(startPauseButton, CultureConverter.translate("Pause simulation"));
            }
        }

        public Button getAddCommentButton() {
            return addCommentButton;
        }

        public Button getDebriefButton() {
            return debriefButton;
        }

        /// <summary>
        ///     Fast forwards the parameter prediction.
        /// </summary>
        public void fastForwardParameterPrediction() {
            // There is no null check here. init, run by the constructor, always creates
            // parameterPredictionControl, so it is set once the object exists.
            parameterPredictionControl.fastForward();
        }

        /// <summary>
        ///     Called after all controls are set up on a Generic form
        /// </summary>
        /// <param name="initializedNetClient">the established connection for this UserControl</param>
        public override void ConnectionObtained(INetClient initializedNetClient) {
            // The trend control is not among the forwarded children, so it does not receive this
            // connection from here.
            if (parameterPredictionControl != null)
                parameterPredictionControl.ConnectionObtained(initializedNetClient);
            if (modelControlContainerControl != null)
                modelControlContainerControl.ConnectionObtained(initializedNetClient);
            if (logViewControl != null)
                logViewControl.ConnectionObtained(initializedNetClient);
            if (unifiedLogViewControl != null)
                unifiedLogViewControl.ConnectionObtained(initializedNetClient);
        }

        public override void SetupParameters() {
            if (parameterPredictionControl != null)
                parameterPredictionControl.SetupParameters();
            if (modelControlContainerControl != null)
                modelControlContainerControl.SetupParameters();
            if (logViewControl != null)
                logViewControl.SetupParameters();
            if (unifiedLogViewControl != null)
                unifiedLogViewControl.SetupParameters();

            // The cast assumes the factory returns a ParameterVariableInteger for an integer type;
            // any other type throws InvalidCastException. The listener is attached right away, so
            // every later server update runs secondsTick.
            secondsVariable = (ParameterVariableInteger)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(
                    "CL", "seconds", ParameterType.OEM_TYPE_INTEGER,
                    SendBehavior.OEM_SEND_ALWAYS);

            secondsVariable.AddValueListener(secondsTick);

            // The bool mirror is the server-side flag for fast forward. This control both triggers
            // it and listens to it.
            fastForwardDoc = (ParameterDocEventBool)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(
                    "CL", "Fast Forward", ParameterType.OEM_TYPE_BOOL,
                    SendBehavior.OEM_SEND_ALWAYS);
            fastForwardDoc.AddValueListener(fastForwardDocChanged);
        }

        /// <summary>
        ///     Instantiates the usercontrols used within this control and sets up the timer label.
        /// </summary>
        private void init() {
            modelControlContainerControl = new ModelControlContainer(parent);
            // The trend control comes from TrendHandlerControllerGUI.get rather than being
            // constructed here, unlike the other two children.
            trendHandlerControl = TrendHandlerControllerGUI.get(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());
            trendHandlerControl.setDynamicToolTip(ToolTip);
            parameterPredictionControl = new PredictionWnd(parent);
            // The prediction window's own tooltip is switched off and registered with this
            // control's ToolTip instead. setupManualMode does the same for the trend control.
            parameterPredictionControl.ToolTip.Active = false;
            ToolTip.SetToolTip(parameterPredictionControl.ToolTip);

            parameterPredictionPanel.Controls.Add(parameterPredictionControl);
            // The anchor is set first, but Dock = Fill below takes over, so the window fills
            // parameterPredictionPanel.
            parameterPredictionControl.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                   | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
            parameterPredictionControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            parameterPredictionControl.BackColor = System.Drawing.SystemColors.Control;
            parameterPredictionControl.DisplayName = "Parameter prediction";
            parameterPredictionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            parameterPredictionControl.ForeColor = System.Drawing.SystemColors.ControlText;
            parameterPredictionControl.Location = new System.Drawing.Point(0, 0);
            parameterPredictionControl.Name = "parameterPredictionControl";
            parameterPredictionControl.OriginalControl = null;
            // These are the same two greys the designer gives this control's own gradient, so the
            // prediction window matches its frame.
            parameterPredictionControl.GradientColorEnd = System.Drawing.Color.FromArgb(153, 153, 151);
            parameterPredictionControl.GradientColorStart = System.Drawing.Color.FromArgb(177, 177, 177);
            parameterPredictionControl.PaintGradient = true;
            parameterPredictionControl.TabIndex = 0;
            parameterPredictionControl.TabStop = true;

            // Right-aligned in the title tool strip. It stays empty until the first secondsTick.
            timerLabel = new ToolStripLabel();
            timerLabel.Font = new Font("Tahoma", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            timerLabel.ForeColor = Color.Black;
            timerLabel.Alignment = ToolStripItemAlignment.Right;
            TitleToolStrip.Items.Add(timerLabel);

            // This should be hidden.
            logViewControl.Visible = false;
        }

        /// <summary>
        ///     Setup auto mode for this, fill inn the panel with the model control container
        ///     and set the size and paints the panels as they should be in auto mode.
        /// </summary>
        private void setupAutoMode() {
            // Clear removes the trend control if manual mode was shown before; the control is only
            // detached, not disposed.
            containerPanel.Controls.Clear();
            containerPanel.Controls.Add(modelControlContainerControl);

            // The inner panel takes containerPanel's background, so the auto-mode content blends
            // with its host.
            modelControlContainerControl.containerPanel.BackColor = containerPanel.BackColor;
            // The size is copied before docking so the control starts at the panel's size; Dock =
            // Fill then keeps it matched.
            modelControlContainerControl.Size = containerPanel.Size;
            modelControlContainerControl.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                   | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));
            modelControlContainerControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            modelControlContainerControl.DisplayStyle = GenericUserControl.DisplayStyleEnum.FillStyle;
            modelControlContainerControl.Dock = DockStyle.Fill;
            modelControlContainerControl.ForeColor = System.Drawing.SystemColors.Control;
            modelControlContainerControl.Location = new System.Drawing.Point(0, 0);
            modelControlContainerControl.Name = "modelControlContainerControl";
            modelControlContainerControl.OriginalControl = null;
            modelControlContainerControl.GradientColorEnd = System.Drawing.Color.FromArgb(153, 153, 151);
            modelControlContainerControl.GradientColorStart = System.Drawing.Color.FromArgb(177, 177, 177);
            modelControlContainerControl.PaintGradient = true;
            modelControlContainerControl.TabIndex = 0;
            modelControlContainerControl.Visible = true;
        }

        /// <summary>
        ///     Setup manual mode for this, fill inn the panel with the trend handler control
        ///     and set its size to the panel.
        /// </summary>
        private void setupManualMode() {
            // Clear detaches the model container if auto mode was shown before.
            containerPanel.Controls.Clear();
            trendHandlerControl.ToolTip.Active = false;
            ToolTip.SetToolTip(trendHandlerControl.ToolTip);
            // Unlike auto mode, no docking is used. The size is copied once, and the four-side
            // anchor then keeps the control stretching with the panel.
            containerPanel.Controls.Add(trendHandlerControl);
            trendHandlerControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            trendHandlerControl.Anchor =
                ((System.Windows.Forms.AnchorStyles)
                 (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                   | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right));

            trendHandlerControl.Location = new System.Drawing.Point(0, 0);
            trendHandlerControl.Size = containerPanel.Size;
        }

        /// <summary>
        ///     Creates the CustomForm used when a control is undocked
        /// </summary>
        /// <returns> a CustomForm holding the simulation buttons</returns>
        protected override Form CreateUndockWindow(bool visible) {
            // Only the start/pause, comment and debrief buttons go to the undocked window;
            // oneMinbutton is not passed.
            return new UndockedControlForm(startPauseButton,
                                           addCommentButton,
                                           debriefButton,
                parent
                                           );
        }

        // Shows the session time sent by the server in seconds in the timerLabel
        private void secondsTick(object sender, EventArgs e) {
            // The server sends whole seconds. For example, 3725 becomes TimeSpan 01:02:05, and
            // 90000 shows as 1.01:00:00 because TimeSpan.ToString adds a day part.
            TimeSpan span = TimeSpan.FromSeconds(secondsVariable.paramValue);
            timerLabel.Text = span.ToString();
        }

        // trigger event so the server know we want to use the fast forward option
        private void oneMinbutton_Click(object sender, EventArgs e) {
            // The event carries no payload. The server answers by changing the parameter, which
            // fastForwardDocChanged picks up.
            fastForwardDoc.TriggerEvent(null, null);
        }

        /// <summary>
        ///     Disables the button if fast forward is in progress.
        /// </summary>
        private void fastForwardDocChanged(object sender, EventArgs e) {
            // The button stays disabled while the server flag is true. OnPausedChanged also writes
            // Enabled, so whichever runs last decides.
            oneMinbutton.Enabled = !fastForwardDoc.paramValue;
        }

        public virtual bool EnableResizing {
            get { return enableResizing; }
            set {
                enableResizing = value;
                // Splitters are fixed when resizing is off and movable when it is on, for both
                // split containers at once.
                simulationControlBaseContainer.IsSplitterFixed = !enableResizing;
                simulationControlMiddleBottomContainer.IsSplitterFixed = !enableResizing;
            }
        }

        /// <summary>
        /// While paused, the timer, the prediction parts, the title, the middle panel and the
        /// fast-forward button are disabled. startPauseButton is always re-enabled so the session
        /// can be resumed. The comment and debrief buttons are not touched here.
        /// </summary>
        protected override void OnPausedChanged(bool paused) {
            timerLabel.Enabled = !paused;
            parameterPredictionControl.Enabled = !paused;
            parameterPredictionPanel.Enabled = !paused;
            controlTitle.Enabled = !paused;
            containerPanel.Enabled = !paused;
            oneMinbutton.Enabled = !paused;
            startPauseButton.Enabled = true;
        }

        /// <summary>
        /// This shows and hides logView
        /// </summary>
        private void SimulationControl_MouseDoubleClick(object sender, MouseEventArgs e) {
            // init hides logViewControl, so unifiedLogViewControl is shown first. Each
            // double-click swaps which of the two is visible.
            if (logViewControl.Visible) {
                logViewControl.Visible = false;
                unifiedLogViewControl.Visible = true;
            } else {
                logViewControl.Visible = true;
                unifiedLogViewControl.Visible = false;
            }
        }
    }
}
