/*
 * Shows a ventilation panel and a compression panel, each holding a WPF display, and drives them
 * from events raised by the AirwayStatusManager and PerformanceManager singletons. A panel appears
 * when its display becomes active and is hidden one minute after the display goes inactive, and
 * the table's background image shows only while both panels are hidden. Airway events also update
 * the manikin drawn inside the ventilation display. Until SetupParameters has run, pauseEvent is
 * null and no handler activates a panel. In compact mode the resize button moves the splitter of
 * the grandparent SplitContainer to collapse or restore this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.XPath;
using System.Windows.Forms;
using System.IO;

using SapsCommonResources;

using NetRpcLib;
using NetClientLib;
using NetParamLibCS;
using NetDataLib;
using NetCommonLib;
using NetFileLib;

using ObsaVex;

using NetLicenses;
using ElteNoWPF;
using SAPSMenuItemsLib;

namespace ElteNo
{
  public partial class PerformanceIndicators : GenericUserControl
  {
    /// <summary>
    /// Pixel height left below the splitter while the control is collapsed.
    /// </summary>
    private const int MIN_RESIZE = 29;
    private ElteNoWPF.Ventilations vent;
    private ElteNoWPF.Compressions comp;
    private System.Windows.Media.Color ventColor;
    private System.Windows.Media.Color compColor;
    private System.Windows.Forms.Timer ventCountdown;
    private System.Windows.Forms.Timer compCountdown;
    public const string ParameterListName = "CL";
    private Image backgroundImage;
    /// <summary>
    /// Height given back below the splitter on restore. It starts as the control's height after
    /// InitializeComponent and is re-measured on each collapse unless the sender is the bool false.
    /// </summary>
    private int max_resize;
    /// <summary>
    /// True while the splitter is collapsed; only resizeButton_Click flips it, and only when it
    /// finds the SplitContainer.
    /// </summary>
    private bool isMinimized = false;
    private bool isCompactMode = false;
    protected bool initialized = false;

    public PerformanceIndicators( Form parent ) : base( parent )
		{
        InitializeComponent();
        // Taken before any collapse so that the first restore has a height to return to.
        max_resize = this.Size.Height;
        vent = new ElteNoWPF.Ventilations();

        vent.Active = false;
        vent.IsTabStop = false;
        ventilationsHost.Child = vent;
        roundedPanelLeft.Controls.Add(ventilationsHost);
        roundedPanelLeft.Visible = false;
        // Reads the Fill of the Path named "TheBackground", cast as a SolidColorBrush, and copies
        // it into the rounded panel so the panel's corners match the WPF content.
        ventColor = ((System.Windows.Media.SolidColorBrush)((System.Windows.Shapes.Path)vent.FindName("TheBackground")).Fill).Color;
        roundedPanelLeft.BackColor = System.Drawing.Color.FromArgb(ventColor.A, ventColor.R, ventColor.G, ventColor.B);

        vent.ActiveChanged += new EventHandler(vent_ActiveChanged);

        comp = new ElteNoWPF.Compressions();

        comp.Active = false;
        comp.IsTabStop = false;
        compressionHost.Child = comp;
        roundedPanelRight.Controls.Add(compressionHost);
        roundedPanelRight.Visible = false;

        compColor = ((System.Windows.Media.SolidColorBrush)((System.Windows.Shapes.Path)comp.FindName("TheBackground")).Fill).Color;
        roundedPanelRight.BackColor = System.Drawing.Color.FromArgb(compColor.A, compColor.R, compColor.G, compColor.B);

        comp.ActiveChanged += new EventHandler(comp_ActiveChanged);

        // Keeps the resize button beside the title whenever the title strip resizes.
        TitleToolStrip.Resize += new EventHandler(DisplayNameChanged);
        DisplayName = "CPR performance";

        ElteNoWPF.AirwayStatusManager.Instance.BreathAnimationStepChange += new ElteNoWPF.AirwayStatusManager.BreathAnimationStepChangeHandler(BreathAnimationStepChange);
        ElteNoWPF.AirwayStatusManager.Instance.AirwayIssueChange += new ElteNoWPF.AirwayStatusManager.AirwayIssueChangeHandler(AirwayIssueChange);
        ElteNoWPF.AirwayStatusManager.Instance.ResistanceComplianceChange += new ElteNoWPF.AirwayStatusManager.ResistanceComplianceChangeHandler(ResistanceComplianceChange);
        ElteNoWPF.AirwayStatusManager.Instance.StomachInflationDetectedChange += new ElteNoWPF.AirwayStatusManager.StomachInflationDetectedChangeHandler(StomachInflationDetectedChange);
        ElteNoWPF.AirwayStatusManager.Instance.RightStemIntubationDetectedChange += new ElteNoWPF.AirwayStatusManager.RightStremIntubationDetectedChangeHandler(RightStemIntubationDetectedChange);

        ElteNoWPF.PerformanceManager.Instance.CompAvgChange += new ElteNoWPF.PerformanceManager.CompressionsAverageChangeHandler(Instance_CompRealChange);
        ElteNoWPF.PerformanceManager.Instance.CompDepthChange += new ElteNoWPF.PerformanceManager.CompressionsDepthChangeHandler(Instance_CompDepthChange);
        ElteNoWPF.PerformanceManager.Instance.CompPerformed += new EventHandler(Instance_CompPerformed);

        // The designer image is kept here because updateBackgroundImage sets the property to null
        // while a panel is visible.
        backgroundImage = this.tablePanel.BackgroundImage;
        // Stays hidden until CompactMode or DockControl shows it.
        resizeButton.Hide();

        initialized = true;
    }

    private void DisplayNameChanged(object sender, EventArgs e)
    {
        // For example, a title at X 10 with a name 120 pixels wide puts the button at X 133.
        resizeButton.Location = new Point(TitleToolStrip.Location.X + DisplayNameWidth + 3, resizeButton.Location.Y);
    }

    /// <summary>
    /// Setting true hides the top extension panel, shows the button and collapses the splitter.
    /// Setting false shows the panel and hides the button but leaves the splitter where it is.
    /// </summary>
    public bool CompactMode
    {
        get { return isCompactMode; }
        set
        {
            isCompactMode = value;
            isMinimized = value;
            resizeButton.Visible = value;
            TopExtensionPanel.Visible = !value;
            if (value)
            {
                // isMinimized is forced false so the click below takes the collapse branch and
                // leaves isMinimized true.
                isMinimized = false; // This way the control will be considered resized
#pragma warning disable 184
                // The bool false tells resizeButton_Click to keep the current max_resize instead
                // of measuring the splitter.
                resizeButton_Click(sender: false, e: null); // False, so size will not be calculated.
#pragma warning restore 184
            }
        }
    }

    protected override void UndockControl()
    {
        // Restores the full height before leaving, then makes the first control in Panel1 fill its
        // panel again and hides the button.
        if (isCompactMode)
        {
            if (isMinimized)
            {
                resizeButton_Click(null, null);
            }

            SplitContainer split = this.Parent.Parent as SplitContainer;           
            ContainerControl panel = null;
            if( split != null )
            {
                panel = split.Panel1.Controls[0] as ContainerControl;
            }
            if (panel != null)
            {
                panel.Anchor = AnchorStyles.None;
                panel.Dock = DockStyle.Fill;
            }
            else
            {
                // A missing control is reported rather than thrown, and undocking continues.
                ClientWarningManager.get().reportException(new Exception(), "TechnicalStatus.resizeButton_Click: Can not find control");
            }
            resizeButton.Hide();
        }
        base.UndockControl();
    }

    protected override void DockControl()
    {
        // After base docking, compact mode collapses the control again. The null sender makes the
        // click re-measure max_resize.
        base.DockControl();
        if (isCompactMode)
        {
            if (!isMinimized)
            {
#pragma warning disable 184
                resizeButton_Click(sender: null, e: null);
#pragma warning restore 184
            }
            resizeButton.Show();
        }
    }

    /// <summary>
    /// Both stay null until SetupParameters creates them.
    /// </summary>
    private NetParamLibCS.ParameterDocEventBool sessionStart;
    private NetParamLibCS.ParameterDocEventBool pauseEvent;

    /// <summary>
    /// Acts only when the Started Simulation value is false. It hides both panels, deactivates both
    /// displays, stops any pending countdown and restores the background image. It needs
    /// sessionStart to be assigned, which SetupParameters does before its first call.
    /// </summary>
    public void sessionStarted( object sender, PropertyChangedEventArgs args )
    {
        if ( !sessionStart.paramValue)
        {
            UpdateGUIFromCapabilities();
            roundedPanelLeft.Visible = false;
            roundedPanelRight.Visible = false;
            comp.Active = false;
            vent.Active = false;
            // If clearing Active above started a countdown through an ActiveChanged handler,
            // stopping the timers here cancels it.
            if (ventCountdown != null)
            {
                ventCountdown.Stop();
                ventCountdown.Enabled = false;
            }
            if (compCountdown != null)
            {
                compCountdown.Stop();
                compCountdown.Enabled = false;
            }
            updateBackgroundImage();
        }
    }

    private void Instance_CompPerformed(object sender, EventArgs args)
    {
        // A performed compression shows the panel without checking the pause. Depth and hand
        // position are reset to -1 until the next depth event.
        comp.Active = true;
        roundedPanelRight.Visible = true;
        updateBackgroundImage();
        comp.Depth = -1;
        comp.CorrectHandPosition = -1;
    }

    private void Instance_CompDepthChange(object sender, int depth, int handPos)
    {
        // Only a positive depth while not paused activates the display. A depth of 0, or any depth
        // during a pause, still updates the values below.
        if (!comp.Active && depth > 0 && pauseEvent != null && !pauseEvent.paramValue)
        {
            comp.Active = true;
            roundedPanelRight.Visible = true;
            updateBackgroundImage();
        }
        comp.Depth = depth;
        comp.CorrectHandPosition = handPos;
    }

    private void Instance_CompRealChange(object handler, ElteNoWPF.CompressionsAverageEventArgs args)
    {
        comp.Rate = args.rate;
    }

    private void vent_ActiveChanged(object sender, EventArgs e)
    {
        // The colour is read again on every change, so the host and the panel follow whatever fill
        // the display has now.
        ventColor = ((System.Windows.Media.SolidColorBrush)((System.Windows.Shapes.Path)vent.FindName("TheBackground")).Fill).Color;
        ventilationsHost.BackColor = roundedPanelLeft.BackColor = System.Drawing.Color.FromArgb(ventColor.A, ventColor.R, ventColor.G, ventColor.B);
        roundedPanelLeft.Invalidate();
        // If the user had collapsed the control, any change in activity restores it.
        if (resizeButton.Visible && isMinimized)
        {
            resizeButton_Click(null, null);
        }
        // Going inactive starts, or restarts from the full 60000 ms, the countdown after which
        // ventCountdown_Tick hides the panel.
        if (!vent.Active)
        {
            if (ventCountdown == null)
            {
                ventCountdown = new System.Windows.Forms.Timer();
                ventCountdown.Interval = 60000;
                ventCountdown.Tick += new EventHandler(ventCountdown_Tick);
            }
            ventCountdown.Stop();
            ventCountdown.Enabled = false;
            ventCountdown.Enabled = true;
            ventCountdown.Start();
        }
    }

    private void ventCountdown_Tick(object sender, EventArgs e)
    {
        roundedPanelLeft.Visible = false;
        // Stopped on its first tick, so the timer acts as a one-shot.
        ventCountdown.Stop();
        ventCountdown.Enabled = false;
        updateBackgroundImage();
    }

    private void comp_ActiveChanged(object sender, EventArgs e)
    {
        compColor = ((System.Windows.Media.SolidColorBrush)((System.Windows.Shapes.Path)comp.FindName("TheBackground")).Fill).Color;
        compressionHost.BackColor = roundedPanelRight.BackColor = System.Drawing.Color.FromArgb(compColor.A, compColor.R, compColor.G, compColor.B);
        roundedPanelRight.Invalidate();
        if (resizeButton.Visible && isMinimized)
        {
            resizeButton_Click(null, null);
        }
        // Works like vent_ActiveChanged, and becoming active also cancels a running countdown so
        // the panel stays shown.
        if (!comp.Active)
        {
            if (compCountdown == null)
            {
                compCountdown = new System.Windows.Forms.Timer();
                compCountdown.Interval = 60000;
                compCountdown.Tick += new EventHandler(compCountdown_Tick);
            }
            compCountdown.Stop();
            compCountdown.Enabled = false;
            compCountdown.Enabled = true;
            compCountdown.Start();
        }
        else
        {
            if (compCountdown != null && compCountdown.Enabled)
            {
                compCountdown.Stop();
                compCountdown.Enabled = false;
            }
        }
    }

    private void updateBackgroundImage()
    {
        // For example, with the left panel shown and the right hidden there is no image; with both
        // hidden the saved designer image returns.
        if (roundedPanelLeft.Visible || roundedPanelRight.Visible)
        {
            this.tablePanel.BackgroundImage = null;
        }
        else
        {
            this.tablePanel.BackgroundImage = backgroundImage;
        }
    }

    private void compCountdown_Tick(object sender, EventArgs e)
    {
        roundedPanelRight.Visible = false;
        compCountdown.Stop();
        compCountdown.Enabled = false;
        updateBackgroundImage();
    }

    private void StomachInflationDetectedChange(object sender, bool stomachInflation)
    {
        AirwayManikin manikin = getManikin();
        // Acts only when a manikin exists and the simulation is not paused; a null pauseEvent
        // counts as paused.
        if (manikin != null && pauseEvent != null && !pauseEvent.paramValue)
        {
            // Inflation shows and activates the ventilation panel and distends the manikin.
            // Clearing it removes the distension and resets the animation to step 0.
            if (stomachInflation)
            {
                roundedPanelLeft.Visible = true;
                updateBackgroundImage();
                manikin.HasStomachDistention = stomachInflation;
                vent.ManikinAnimationStep = 15; // Not sure why, just make manikin react as we would during an incompressible breath.
                vent.Active = true;
            }
            else
            {
                manikin.HasStomachDistention = stomachInflation;
                vent.ManikinAnimationStep = 0;
            }
        }
    }

    private void RightStemIntubationDetectedChange(object sender, bool rightStemIntubation)
    {
        AirwayManikin manikin = getManikin();
        // Only the manikin flag changes here; the panel visibility is left as it is.
        if (manikin != null && pauseEvent != null && !pauseEvent.paramValue)
        {
            if (rightStemIntubation)
            {
                updateBackgroundImage();
                manikin.HasRightStemIntubation = rightStemIntubation;
            }
            else
            {
                manikin.HasRightStemIntubation = rightStemIntubation;
            }
        }
    }

    private void BreathAnimationStepChange(object handler, int currentStep)
    {
        AirwayManikin manikin = getManikin();
        if (manikin == null)
            return;

        // Steps 1 to 49 count as a breath in progress. While not paused, they show the ventilation
        // panel.
        if (!roundedPanelLeft.Visible && currentStep > 0 && currentStep < 50 && pauseEvent != null && !pauseEvent.paramValue)
        {
            roundedPanelLeft.Visible = true;
            updateBackgroundImage();
        }
        // At step 0 or 50, with stomach inflation flagged, the manikin holds the distended pose at
        // step 15. Any other case clears the distension and plays the given step; for example,
        // step 50 without inflation plays step 50 and does not activate the display.
        if ((currentStep == 0 || currentStep == 50) && AirwayStatusManager.Instance.StomachInflationDetectedParam)
        {
            manikin.HasStomachDistention = true;
            vent.ManikinAnimationStep = 15; // Not sure why, just make manikin react as we would during an incompressible breath.
        }
        else
        {
            manikin.HasStomachDistention = false;
            vent.ManikinAnimationStep = currentStep;
        }
        if (currentStep > 0 && currentStep < 50 && pauseEvent != null && !pauseEvent.paramValue)
        {
            vent.Active = true;
        }
    }

    private void AirwayIssueChange(object sender, AirwayIssueEventArgs args)
    {
        AirwayManikin manikin = getManikin();
        if (manikin != null)
        {
            // A tension pneumothorax shows the needle; any pneumothorax compresses the lung.
            manikin.PneumoLeftVisible = args.pneumoLeft == Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.TENSION);
            manikin.PneumoRightVisible = args.pneumoRight == Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.TENSION);
            manikin.LeftLungCompressed = args.pneumoLeft != Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.OFF);
            manikin.RightLungCompressed = args.pneumoRight != Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnumToString(Zalrevel.ScenarioFileLib.Enumerations.PneumothoraxEnum.OFF);
        }
    }

    private void ResistanceComplianceChange(object sender, ResistanceComplianceEventArgs args)
    {
        AirwayManikin manikin = getManikin();
        if (manikin != null)
        {
            manikin.ResistanceLeftPercent = args.resistanceLeft;
            manikin.ResistanceRightPercent = args.resistanceRight;
        }
    }

    private AirwayManikin getManikin()
    {
        // May return null; every caller checks before using the manikin.
        return vent.getRealTimeControl().getManikinControl();
    }

    /// <summary>
    /// Order matters here. The manager setups run first, then sessionStart is created with its
    /// listener, then pauseEvent, and finally sessionStarted runs once to apply the current session
    /// state.
    /// </summary>
    public override void SetupParameters()
    {
        ElteNoWPF.AirwayStatusManager.Instance.SetupParameters();
        ElteNoWPF.PerformanceManager.Instance.SetupParameters();

        sessionStart = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Started Simulation", ParameterType.BOOL, SendBehavior.ON_CHANGE_ONLY);
        sessionStart.AddValueListener(new PropertyChangedEventHandler(sessionStarted));
        pauseEvent = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(ParameterListName, "Pause Simulation", ParameterType.BOOL, SendBehavior.ON_CHANGE_ONLY);
        sessionStarted(null, null);
    }

    public void setVentilationsRealTime(bool realtime)
    {
        vent.RealTime = realtime;
    }

    public void setCompressionsRealTime(bool realtime)
    {
        comp.RealTime = realtime;
    }

    public bool getVentilationsRealTime()
    {
        return vent.RealTime;
    }

    public bool getCompressionsRealTime()
    {
        return comp.RealTime;
    }

    /// <summary>
    /// Toggles between collapsed and restored by moving SplitterDistance of the grandparent
    /// SplitContainer. The first control in Panel1 is anchored while restored and fills the panel
    /// while collapsed.
    /// </summary>
    private void resizeButton_Click(object sender, EventArgs e)
    {
        SplitContainer split = this.Parent.Parent as SplitContainer;
        ContainerControl panel = null;
        if (split != null)
        {
            // An empty Panel1 returns without toggling and without reporting.
            if (split.Panel1 == null || split.Panel1.Controls.Count == 0)
            {
                return;
            }
            panel = split.Panel1.Controls[0] as ContainerControl;
        }

        if (split != null && panel != null)
        {
            if (isMinimized)
            {
                panel.Dock = DockStyle.None;
                panel.Size = split.Panel1.ClientSize;
                panel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                // For example, with a height of 600, a splitter width of 4 and max_resize at 206,
                // the distance becomes 390, leaving 206 pixels below the splitter.
                split.SplitterDistance = split.Height - (split.SplitterWidth + max_resize);
                TopExtensionPanel.Visible = true;
                resizeButton.Text = "<<";
            }
            else
            {
                // For example, a distance of 390 in that same 600-pixel split measures 600 - (4 +
                // 390) = 206.
                if (!(sender is bool) || (bool)sender) // Do set max_resize if we are not in compact mode.
                    max_resize = split.Height - (split.SplitterWidth + split.SplitterDistance);
                // For example, 600 - (4 + 29) = 567, leaving 29 pixels below the splitter.
                split.SplitterDistance = split.Height - (split.SplitterWidth + MIN_RESIZE);
                TopExtensionPanel.Visible = false;
                resizeButton.Text = ">>";
                panel.Anchor = AnchorStyles.None;
                panel.Dock = DockStyle.Fill;
            }
            // Flipped only here, after the splitter has actually moved.
            isMinimized = !isMinimized;
        }
        else
        {
            ClientWarningManager.get().reportException(new Exception(), "TechnicalStatus.resizeButton_Click: Can not find control");
        }
    }

    public void UpdateGUIFromCapabilities()
    {
    }

  }
}
