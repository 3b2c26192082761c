/*
 * Shows the trends and handlers of one trendHandlerController as rows of info lines. Buttons let
 * the user freeze or resume all trends and add trend (.tnd) or handler (.hnx) files. The control
 * is a lazily created single instance returned by get. SetupParameters must run before updateMe, a
 * timer tick or an add action, because it creates the controller they all use and starts the
 * timer. Each one-second tick, while the controller is connected and the scenario runs, advances
 * running trends and refreshes the rows. An external updateMe pulls fresh lists from the
 * controller and adds a row for each item not yet placed. The freeze button's caption follows
 * pauseAllTrendsTextVisible, and each trend's pausedCollective flag marks the trends paused by
 * freeze-all.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using avs2_lib;
using NetRpcLib;
using NetDataLib;
using System.IO;
using System.Xml.Serialization;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
	public class TrendHandlerControllerGUI : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
	{
        /// <summary>
        /// Created on the first call to get and returned by every later call.
        /// </summary>
        private static TrendHandlerControllerGUI instance = null;
        /// <summary>
        /// Null until SetupParameters runs; the tick, updateMe and the add actions all dereference
        /// it.
        /// </summary>
        trendHandlerController myTrendHandlerController;
        private const string trendExt = ".tnd";
        private const string handlerExt = ".hnx";
        /// <summary>
        /// Start empty so that resizing during construction finds nothing to update; an external
        /// updateMe replaces both lists with the controller's.
        /// </summary>
        private ArrayList trendList = new ArrayList();
        private ArrayList handlerList = new ArrayList();
        private System.Windows.Forms.Button addHandlerButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button freezeAllTrendsButton;
        private System.Windows.Forms.Timer updateTimer;
        private string pauseAllText;
        private string resumeAllText;
        /// <summary>
        /// True while the freeze button shows the freeze caption, so the next click pauses. The
        /// click handler flips it, and a tick sets it back to true when no trend is paused
        /// collectively.
        /// </summary>
        private bool pauseAllTrendsTextVisible = true;

        public Color gradientBackgroundColor1;
        public Color gradientBackgroundColor2;
        /// <summary>
        /// When set, each newly placed row's own tooltip is switched off and registered with this
        /// shared tooltip instead.
        /// </summary>
        ToolTipImproved dynamicToolTips;

        /// <summary>
        /// Pixel inset of both lists inside basePanel; it is taken off both sides when computing
        /// row width.
        /// </summary>
        private int margin = 6;

        private IContainer components;
        private RoundedPanel basePanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTrends;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHandlers;
        private System.Windows.Forms.Button addTrendButton;
        private System.Windows.Forms.OpenFileDialog openFileDialog2;
        private ToolTipImproved toolTipImproved1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public trendHandlerController TrendHandlerController
        {
            get { return myTrendHandlerController; }
        }


		public TrendHandlerControllerGUI()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Style flags for custom, double-buffered painting with a transparent background; they
            // are set after InitializeComponent so that they apply to the finished control.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Creates the timer and dialog settings, caches the translated captions, then lays out
            // the still-empty lists; EventArgs may be null because basePanel_Resize ignores it.
            initializeAdditionalComponents();
            translateGUI();
            basePanel_Resize(this, null);
            GenericEventRegister(addHandlerButton, new Control[] { freezeAllTrendsButton, addTrendButton });
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint this window and its children bottom-up with
                // double buffering, which reduces flicker when rows are added or resized.
                cp.ExStyle = cp.ExStyle | 0x02000000;    // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        private void initializeAdditionalComponents()
        {
            //Add color themes
            gradientBackgroundColor1 = CommonStyles.simulationControlGrayLight;
            gradientBackgroundColor2 = CommonStyles.simulationControlGrayDark;

            //Dynamic updating
            updateTimer = new Timer();
            updateTimer.Interval = 1000; // only update when trends needs data in 1 second intervalls
            updateTimer.Tick += new EventHandler(updateTimer_Tick);

            //Open file setup
            openFileDialog1.Filter = "Handlers|*" + handlerExt + "|All files|*.*";
            openFileDialog1.InitialDirectory = ObsaVex.FolderManager.get().getLocalUserHandlerDirectory();
            openFileDialog2.Filter = "Trends|*" + trendExt + "|All files|*.*";
            openFileDialog2.InitialDirectory = ObsaVex.FolderManager.get().getLocalUserTrendDirectory();

            tableLayoutPanelTrends.Location = new Point(0, 0);
            // The designer adds no rows to the trends panel, so at construction the handlers panel
            // starts at the origin; basePanel_Resize later sets the final positions.
            if (tableLayoutPanelTrends.Controls.Count == 0)
            {
                tableLayoutPanelHandlers.Location = new Point(0, 0);
            }
            else
            {
                tableLayoutPanelHandlers.Location = new Point(0, tableLayoutPanelTrends.Location.Y + tableLayoutPanelTrends.Height);
            }
        }

        public void SetupParameters()
        {
            // Creates the controller only once; repeated calls reuse it but call its
            // SetupParameters again and restart the timer.
            if (myTrendHandlerController == null)
            {
                myTrendHandlerController = new trendHandlerController(this, this._lleapEventHubHandlerService);
            }
            myTrendHandlerController.SetupParameters();
            updateTimer.Start();
        }

        public static TrendHandlerControllerGUI get(LleapEventHubHandlerService lleapEventHubHandlerService = null)
        {
            // The first call must pass a service object, otherwise it throws; later calls may omit
            // the argument and get the existing instance.
            if (instance == null && lleapEventHubHandlerService == null)
            {
                throw new Exception("You have to provide LleapEventHubHandlerService object on first call");
            }

            if (instance == null)
            {
                instance = new TrendHandlerControllerGUI();
            }
            return instance;
        }

        private void translateGUI()
        {
            // Cached once: pauseAllText is the caption that offers freezing, and resumeAllText is
            // the caption that offers resuming.
            pauseAllText = SapsCommonResources.Translator.gettextTranslate("Freeze trends", false);
            resumeAllText = SapsCommonResources.Translator.gettextTranslate("Resume trends", false);
        }

        public ToolTipImproved ToolTip
        {
            get { return this.toolTipImproved1; }
        }

        /// <summary>
        /// Only rows placed after this call hand their tooltips to the shared one; rows added
        /// earlier keep their own.
        /// </summary>
        public void setDynamicToolTip(ToolTipImproved toolTip)
        {
            this.dynamicToolTips = toolTip;
        }
        private void updateTimer_Tick(object sender, EventArgs e)
        {
            ObsaVex.Profiler.Report("TrendHandler");

            // Nothing is ticked or redrawn while disconnected or while the scenario is not
            // running; the timer stays enabled and simply checks again next second.
            if (!myTrendHandlerController.IsConnected)
            {   //Don't look for new data unless AVS2 is connected
                return;
            }

            if (!myTrendHandlerController.getScenarioIsRunning())
            {
                return;
            }

            // Disabled for the duration of the work so that no further tick runs inside this one;
            // the finally block re-enables it even after a reported exception.
            updateTimer.Enabled = false;

            try
            {
                bool someTrendsWasRunning = false; //Used to determine whether to update samples {which also updates list and charts} or just update list
                bool onePausedCollective = false; //Used to determine whether or not to show pause all text on onePausedCollective

                //See if any trend is running - if so we need to update
                trend myTrend;
                for (int i = 0; i < this.trendList.Count; i++)
                {
                    myTrend = (trend)this.trendList[i];
                    // With three trends, one running, one frozen by freeze-all and one paused on
                    // its own, only the first is ticked; someTrendsWasRunning and
                    // onePausedCollective both become true, so the rows refresh and the caption is
                    // left alone.
                    if (myTrend.isRunning())
                    {
                        myTrend.tick();// new arrived data
                        if (!someTrendsWasRunning)
                        {
                            someTrendsWasRunning = true;
                        }
                    }
                    else if (myTrend.pausedCollective) //Used to determine pause all text display
                    {
                        onePausedCollective = true;
                    }
                }

                if (someTrendsWasRunning)
                {
                    updateMe(false);
                    this.freezeAllTrendsButton.Enabled = true;
                }
                else
                {
                    // If nothing runs and the button offers freezing, there is nothing to freeze,
                    // so it is disabled; if it offers resuming, it stays enabled so that the
                    // frozen trends can be resumed.
                    if (trendList.Count > 0 && pauseAllTrendsTextVisible)
                    {
                        this.freezeAllTrendsButton.Enabled = false;
                    }
                }
                //If all trends are running, don't show pause all text
                if (!onePausedCollective)
                {
                    // Resets the toggle so that the next click freezes again, e.g. after the
                    // frozen trends have been resumed some other way.
                    this.freezeAllTrendsButton.Text = this.pauseAllText;
                    pauseAllTrendsTextVisible = true;
                }
            }
            catch (Exception ee)
            {
                // Exceptions are reported and swallowed, so a failing trend does not stop later
                // ticks.
                NetDataLib.ClientWarningManager.get().reportException(ee, "TrendHandlerControllerGUI.updateTimer_Tick failed");
            }
            finally
            {
                updateTimer.Enabled = true;
            }
        }

        /// <summary>
        /// A Wrapper function for <see cref="TrendHandlerControllerGUI.updateMe(bool)"/> to provide the wanted default functionality
        /// </summary>
        public void updateMe()
        {
            // External callers always get the list refresh from the controller.
            updateMe(true);
        }

        /// <summary>
        /// Pauses or unpauses the display of every trend and passes the running state to every
        /// handler; the freeze button is usable only while running.
        /// </summary>
        public void setGuiRunningMode(bool isRunning)
        {
            freezeAllTrendsButton.Enabled = isRunning;
            foreach (trend myTrend in trendList)
            {
                myTrend.setScenarioPaused(!isRunning);
                myTrend.updateGui();
            }
            foreach (handler myHandler in handlerList)
            {
                myHandler.togglePauseMode(isRunning);
            }
        }

        /// <summary>
        /// 
        /// <param name="externalCall">Tells if update is called from a external source or not, true = external</param>
        /// </summary>
        private void updateMe(bool externalCall)
        {
            // External calls replace both lists with the controller's; the tick passes false
            // because it has just iterated the current lists.
            if (externalCall)
            {
                this.trendList = this.myTrendHandlerController.getTrendArrayList();
                this.handlerList = this.myTrendHandlerController.getHandlerArrayList();
            }


            // With no trends and no handlers it returns before touching layout or the timer.
            if (trendList.Count == 0)
            {
                freezeAllTrendsButton.Enabled = false;
                if (handlerList.Count == 0)
                {
                    return;
                }
            }
            else
            {
                // If trends exist but the scenario is not running, the button's enabled state is
                // left unchanged.
                if (myTrendHandlerController.getScenarioIsRunning())
                {
                    freezeAllTrendsButton.Enabled = true;
                }
            }

            // Layout is suspended so that adding many rows causes a single layout pass when
            // ResumeLayout runs.
            this.SuspendLayout();
            tableLayoutPanelTrends.SuspendLayout();
            tableLayoutPanelHandlers.SuspendLayout();
            basePanel.SuspendLayout();

            trendInfoLine newTrendInfoLine = null;

            foreach (trend myTrend in trendList)
            {
                // The positioned flag makes sure each item gets exactly one row; later calls only
                // refresh it through updateGui.
                if (!myTrend.positioned)
                {
                    newTrendInfoLine = myTrend.getTrendInfoLine(dynamicToolTips);
                    newTrendInfoLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    this.tableLayoutPanelTrends.Controls.Add(newTrendInfoLine);
                    if (dynamicToolTips != null)
                    {
                        newTrendInfoLine.ToolTip.Active = false;
                        dynamicToolTips.SetToolTip(newTrendInfoLine.ToolTip);
                    }
                    // A trend added while the scenario is stopped starts paused, matching what
                    // setGuiRunningMode(false) does to existing trends.
                    if (!myTrendHandlerController.getScenarioIsRunning())
                    {
                        myTrend.setScenarioPaused(true);
                    }
                    myTrend.positioned = true;
                }
                myTrend.updateGui();
            }

            handlerInfoLine newHandlerInfoLine = null;

            foreach (handler myHandler in handlerList)
            {
                if (!myHandler.positioned)
                {
                    newHandlerInfoLine = myHandler.getHandlerInfoLine(dynamicToolTips);
                    newHandlerInfoLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                    this.tableLayoutPanelHandlers.Controls.Add(newHandlerInfoLine);
                    if (dynamicToolTips != null)
                    {
                        newHandlerInfoLine.ToolTip.Active = false;
                        dynamicToolTips.SetToolTip(newHandlerInfoLine.ToolTip);
                    }
                    if (!myTrendHandlerController.getScenarioIsRunning())
                    {
                        // Gives the handler the same paused state that setGuiRunningMode(false)
                        // would.
                        myHandler.togglePauseMode(false);
                    }
                    myHandler.positioned = true;
                }
                myHandler.updateGui();
            }
            // During a tick the timer is already disabled and is turned back on here, before the
            // tick's finally block does the same.
            if (updateTimer != null && !updateTimer.Enabled)
            {
                updateTimer.Enabled = true;
            }
            tableLayoutPanelTrends.ResumeLayout();
            tableLayoutPanelHandlers.ResumeLayout();
            basePanel.ResumeLayout();
            this.ResumeLayout();
            return;
        }

        /// <summary>
        /// Toggles the running status on all trends currently running; pausing those that are or
        /// Restarting those that where paused
        /// </summary>
        /// <param name="pause"></param>
        private void toggleRunningStatusOnAllRunningTrends(bool pause)
        {
            // Pausing affects only running trends and marks them; resuming affects only marked
            // trends. E.g. trends A (running) and B (paused on its own): freeze pauses and marks
            // A, and resume restarts only A, leaving B paused.
            foreach (trend myTrend in this.trendList)
            {
                if (pause)
                {
                    if (myTrend.isRunning())
                    {
                        myTrend.pause();
                        myTrend.pausedCollective = true;
                    }
                }
                else
                {
                    if (myTrend.pausedCollective)
                    {
                        myTrend.resume();
                        myTrend.pausedCollective = false;
                    }
                }
            }
        }

		public void addHandler()
		{
			// Runs only if the user confirms the dialog and a file name was actually returned.
			if(openFileDialog1.ShowDialog() == DialogResult.OK && openFileDialog1.FileName != string.Empty)
			{
				FileInfo myFileInfo = new FileInfo(openFileDialog1.FileName);
                try
                {
                    // FileInfo.Extension includes the dot and the string switch compares exactly,
                    // so "x.tnd" is added as a trend while "x.TND" falls to default and is
                    // ignored.
                    switch (myFileInfo.Extension)
                    {
                        case trendExt:
                            // The dialog's "All files" filter lets either kind be picked, so
                            // dispatch goes by extension rather than by which button was used.
                            myTrendHandlerController.addAndStartTrendToServer(myFileInfo.FullName);
                            break;
                        case handlerExt:
                            myTrendHandlerController.addAndStartHandler(myFileInfo);
                            break;
                        default:
                            break;
                    }
                }
                catch (NullReferenceException nre)
                {
                    NetDataLib.ClientWarningManager.get().reportException(nre,
                        "A null pointer exception occurred: \r\n" + nre.Message);
                }
			}
		}

        private void addHandlerButton_Click(object sender, System.EventArgs e)
        {
            addHandler();
        }

		public void addTrend()
		{
			// Same dispatch as addHandler, but uses openFileDialog2, which carries the trend
			// filter and trend folder.
			if(openFileDialog2.ShowDialog() == DialogResult.OK && openFileDialog2.FileName != string.Empty)
			{
				FileInfo myFileInfo = new FileInfo(openFileDialog2.FileName);
                try
                {
                    switch (myFileInfo.Extension)
                    {
                        case trendExt:
                            myTrendHandlerController.addAndStartTrendToServer(myFileInfo.FullName);
                            break;
                        case handlerExt:
                            myTrendHandlerController.addAndStartHandler(myFileInfo);
                            break;
                        default:
                            break;
                    }
                }
                catch (NullReferenceException nre)
                {
                    NetDataLib.ClientWarningManager.get().reportException(nre,
                        "A null pointer exception occurred: \r\n" + nre.Message);
                }
			}
		}

        private void addTrendButton_Click(object sender, System.EventArgs e)
        {
            addTrend();
        }

        private void freezeAllTrendsButton_Click(object sender, System.EventArgs e)
        {
            // Each click flips between freezing and resuming, and the caption then offers the
            // opposite action.
            if (pauseAllTrendsTextVisible)
            {
                toggleRunningStatusOnAllRunningTrends(true);
                this.freezeAllTrendsButton.Text = this.resumeAllText;
                pauseAllTrendsTextVisible = false;
            }
            else
            {
                toggleRunningStatusOnAllRunningTrends(false);
                this.freezeAllTrendsButton.Text = this.pauseAllText;
                pauseAllTrendsTextVisible = true;
            }
        }

        /// <summary>
        /// A size change in either list re-runs the full layout, so the handlers panel keeps
        /// following the bottom of the trends panel.
        /// </summary>
        private void tableLayoutPanelTrends_SizeChanged(object sender, EventArgs e)
        {
            basePanel_Resize(sender, e);
        }

        private void tableLayoutPanelHandlers_SizeChanged(object sender, EventArgs e)
        {
            basePanel_Resize(sender, e);
        }

        /// <summary>
        /// Borderstyle changed; move and update some properties
        /// </summary>
        private void TrendHandlerControllerGUI_StyleChanged(object sender, EventArgs e)
        {
            // Centres the add-trend button horizontally: Width 300 and button width 100 give Left
            // 100.
            this.addTrendButton.Left = (this.Width - addTrendButton.Width) / 2;
        }

        private void basePanel_Resize(object sender, EventArgs e)
        {
            this.basePanel.SuspendLayout();
            this.tableLayoutPanelHandlers.SuspendLayout();
            this.tableLayoutPanelTrends.SuspendLayout();

            int width;

            Rectangle panelRectangle = this.basePanel.ClientRectangle;

            // A client width of 312 with a margin of 6 gives a row and panel width of 300.
            width = panelRectangle.Width - 2 * this.margin;
            
            //Resize all elements inside the list, (trends and handlers)
            foreach (Control myControl in tableLayoutPanelTrends.Controls)
            {
                myControl.Left = 0;
                myControl.Width = width;
            }

            foreach (Control myControl in tableLayoutPanelHandlers.Controls)
            {
                myControl.Left = 0;
                myControl.Width = width;
            }

            this.tableLayoutPanelTrends.Left = this.margin;
            this.tableLayoutPanelHandlers.Left = this.margin;
            this.tableLayoutPanelTrends.Top = this.margin;
            // With no trend rows, the handlers panel sits at the top margin; otherwise it starts
            // at the trends panel's Bottom, its Top plus its Height.
            if (this.tableLayoutPanelTrends.Controls.Count == 0)
            {
                this.tableLayoutPanelHandlers.Top = margin;
            }
            else
            {
                this.tableLayoutPanelHandlers.Top = this.tableLayoutPanelTrends.Bottom;
            }

            this.tableLayoutPanelTrends.Width = width;
            this.tableLayoutPanelHandlers.Width = width;

            // Each item redraws after its row width has changed.
            foreach (trend myTrend in trendList)
            {
                myTrend.updateGui();
            }
            foreach (handler myHandler in handlerList)
            {
                myHandler.updateGui();
            }

            this.tableLayoutPanelHandlers.ResumeLayout();
            this.tableLayoutPanelTrends.ResumeLayout();
            this.basePanel.ResumeLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here, which includes the
            // tooltip created with it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrendHandlerControllerGUI));
            this.addHandlerButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.freezeAllTrendsButton = new System.Windows.Forms.Button();
            this.addTrendButton = new System.Windows.Forms.Button();
            this.openFileDialog2 = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTipImproved1 = new ElteNo.ToolTipImproved(this.components);
            this.basePanel = new ElteNo.RoundedPanel();
            this.tableLayoutPanelHandlers = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelTrends = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.basePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // addHandlerButton
            // 
            this.addHandlerButton.AutoEllipsis = true;
            resources.ApplyResources(this.addHandlerButton, "addHandlerButton");
            this.addHandlerButton.Name = "addHandlerButton";
            this.toolTipImproved1.SetToolTip(this.addHandlerButton, resources.GetString("addHandlerButton.ToolTip"));
            this.addHandlerButton.UseVisualStyleBackColor = true;
            this.addHandlerButton.Click += new System.EventHandler(this.addHandlerButton_Click);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // freezeAllTrendsButton
            // 
            this.freezeAllTrendsButton.AutoEllipsis = true;
            resources.ApplyResources(this.freezeAllTrendsButton, "freezeAllTrendsButton");
            this.freezeAllTrendsButton.Name = "freezeAllTrendsButton";
            this.toolTipImproved1.SetToolTip(this.freezeAllTrendsButton, resources.GetString("freezeAllTrendsButton.ToolTip"));
            this.freezeAllTrendsButton.UseVisualStyleBackColor = true;
            this.freezeAllTrendsButton.Click += new System.EventHandler(this.freezeAllTrendsButton_Click);
            // 
            // addTrendButton
            // 
            this.addTrendButton.AutoEllipsis = true;
            resources.ApplyResources(this.addTrendButton, "addTrendButton");
            this.addTrendButton.Name = "addTrendButton";
            this.toolTipImproved1.SetToolTip(this.addTrendButton, resources.GetString("addTrendButton.ToolTip"));
            this.addTrendButton.UseVisualStyleBackColor = true;
            this.addTrendButton.Click += new System.EventHandler(this.addTrendButton_Click);
            // 
            // openFileDialog2
            // 
            resources.ApplyResources(this.openFileDialog2, "openFileDialog2");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.freezeAllTrendsButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.addTrendButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.addHandlerButton, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // basePanel
            // 
            resources.ApplyResources(this.basePanel, "basePanel");
            this.basePanel.BackColor = System.Drawing.Color.Transparent;
            this.basePanel.BackColor2 = System.Drawing.Color.Transparent;
            this.basePanel.BorderColor = System.Drawing.Color.Gainsboro;
            this.basePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.basePanel.Controls.Add(this.tableLayoutPanelHandlers);
            this.basePanel.Controls.Add(this.tableLayoutPanelTrends);
            this.basePanel.Curvature = 6;
            this.basePanel.Name = "basePanel";
            this.basePanel.PaintBevel = false;
            this.basePanel.Resize += new System.EventHandler(this.basePanel_Resize);
            // 
            // tableLayoutPanelHandlers
            // 
            resources.ApplyResources(this.tableLayoutPanelHandlers, "tableLayoutPanelHandlers");
            this.tableLayoutPanelHandlers.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelHandlers.Name = "tableLayoutPanelHandlers";
            this.tableLayoutPanelHandlers.SizeChanged += new System.EventHandler(this.tableLayoutPanelHandlers_SizeChanged);
            // 
            // tableLayoutPanelTrends
            // 
            resources.ApplyResources(this.tableLayoutPanelTrends, "tableLayoutPanelTrends");
            this.tableLayoutPanelTrends.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanelTrends.Name = "tableLayoutPanelTrends";
            this.tableLayoutPanelTrends.SizeChanged += new System.EventHandler(this.tableLayoutPanelTrends_SizeChanged);
            // 
            // TrendHandlerControllerGUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.basePanel);
            this.DoubleBuffered = true;
            this.Name = "TrendHandlerControllerGUI";
            this.StyleChanged += new System.EventHandler(this.TrendHandlerControllerGUI_StyleChanged);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.basePanel.ResumeLayout(false);
            this.basePanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
	}
}
