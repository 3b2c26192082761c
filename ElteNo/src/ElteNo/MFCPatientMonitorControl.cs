/*
 * Hosts a native patient monitor component inside a WinForms user control and keeps its window
 * sized to the space that optional bottom panels leave free. ConnectionObtained registers the
 * control with the network client, creates the MfcComponentAdapter bound to this control's window
 * handle, and forces a layout pass. It then sets up parameters for either the heart rhythm
 * controller or the lab selection dialog, and for the monitor buttons. updateControlLayout stacks
 * the rhythm panel and the button panel upward from the bottom edge and gives the remaining space
 * to the native window. Most public methods forward to the adapter only once it exists, and the
 * constructor stores the instance that the static get returns.
 */
using NetClientLib;
using NetRpcLib;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetDataLib;
using NetParamLibCS;
using Zalrevel.MfcPatientMonitor;
using static Zalrevel.ScenarioFileLib.Enumerations;
using ObsaVex;
using System.Configuration;
using System.Threading;
using System.Drawing;
using NetCommonLib;
using ManikinCapabilities;

namespace ElteNo
{
    ///
    /// C# class defining the MFC PatientMonitor dll user control. This class wraps the Mfc class and integrates it into the SAPS sete.
    ///
    public class MFCPatientMonitorControl : GenericUserControl
    {
        /// <summary>
        /// Vertical gap in pixels placed above the button panel and also taken off the monitor
        /// height; updateControlLayout can set it to 0.
        /// </summary>
        private int spaceLine = 10;
        /// <summary>
        /// SetupParameters reads this at call time. ConnectionObtained switches it to "CL" when the
        /// instructor monitor setting is on, so the list name used depends on whether that has
        /// already happened.
        /// </summary>
        private string parameterListName = "PM#";

        /// <summary>
        /// Record of the last size and position passed to resizeWindow.
        /// </summary>
        private System.Drawing.Size mfcSize = new System.Drawing.Size(1, 1);
        private System.Drawing.Point mfcPoint = new System.Drawing.Point(0, 0);

        ///
        /// C# constructor
        ///
        public MFCPatientMonitorControl(Form parent)
            : base(parent)
        {
            InitializeComponent();
            TabStop = false;
            DisplayStyle = DisplayStyleEnum.HeaderStyle;
            TopExtensionPanel.Visible = false;

            // The rhythm controller's own tooltip is deactivated and handed to this control's
            // ToolTip.
            rhythmController.ToolTip.Active = false;
            ToolTip.SetToolTip(rhythmController.ToolTip);
            Resize += MyResizeHandler;
            LocationChanged += MFCPatientMonitorControl_LocationChanged;
            // Each new instance replaces the one that get returns.
            mInstance = this;
        }

        private void MFCPatientMonitorControl_LocationChanged(object sender, EventArgs e)
        {
        }

        public void setOwner(Form parent)
        {
            this.Parent = parent;
        }

        #region Resizing

        ///
        /// Resizing/repositionning of the user control and Mfc dll
        ///
        public override void MyResizeHandler(Object sender, EventArgs args)
        {
            // ReSharper disable once UseNullPropagation
            if (m_MfcComponentAdapter != null)
            {
                updateControlLayout();
            }
        }

        /// <summary>
        /// Does nothing until the adapter exists. Starting from the full control height, it takes
        /// off the rhythm panel plus the bottom padding, then the button panel plus spaceLine, and
        /// places each panel at the height reached. This puts the rhythm panel at the bottom and
        /// the buttons above it. In docked header style, wFormat moves the monitor down by the
        /// toolbar height; when docked and tabbed it moves it by -25. The same amount is taken off
        /// the height.
        /// </summary>
        private void updateControlLayout()
        {
            if (m_MfcComponentAdapter != null)
            {
                var wFormat = 0;
                int newW, newH;    /**< the new size of the Mfc object */
                newH = Bounds.Height;

                if (DisplayStyle == DisplayStyleEnum.HeaderStyle && !Undocked)
                {
                    wFormat = ToolStripHeight;
                }
                else if (IsTabbed && !Undocked)
                {
                    wFormat = -25;
                }

                if (heartRhythmControllerEnabled == true)
                {
                    if (hRCP == null)
                    {
                        // The panel is created once and reused; when the feature is disabled it is
                        // hidden, not removed.
                        hRCP = new System.Windows.Forms.Panel();
                        Controls.Add(hRCP);
                        hRCP.SizeChanged += hRCP_SizeChanged;
                        hRCP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        hRCP.Size = new Size(Width - Padding.Horizontal, rhythmController.Height);
                        hRCP.Controls.Add(rhythmController);
                        hRCP.TabStop = false;
                        hRCP.Show();
                    }
                    else
                    {
                        hRCP.Show();
                    }

                    // With a height of 400, a rhythm panel of 60 and a bottom padding of 5, newH
                    // becomes 335 and the panel is placed at Y 335.
                    newH -= hRCP.Height + Padding.Bottom;
                    hRCP.Location = new Point(Padding.Left, newH);
                }
                else
                {
                    if (DisplayStyle == DisplayStyleEnum.NoHeaderStyle)
                    {
                        // With no header the gap stays at zero for good, even if the rhythm panel is
                        // enabled again later.
                        spaceLine = 0;
                    }

                    if (hRCP != null)
                    {
                        hRCP.Hide();
                    }
                }

                if (monitorButtonsEnabled == true)
                {
                    if (mBCP == null)
                    {
                        mBCP = new System.Windows.Forms.Panel();
                        Controls.Add(mBCP);
                        mBCP.SizeChanged += mBCP_SizeChanged;
                        mBCP.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        mBCP.Size = new Size(Bounds.Width - Padding.Horizontal, monitorButtons.Height);
                        mBCP.Controls.Add(monitorButtons);
                        mBCP.TabStop = false;
                    }

                    mBCP.Show();
                    // Continuing from 335 with a 40-pixel button panel and a spaceLine of 10, the
                    // buttons are placed at Y 285, leaving a 10-pixel gap above the rhythm panel.
                    newH -= mBCP.Height + spaceLine;
                    mBCP.Size = new Size(Bounds.Width - Padding.Horizontal, monitorButtons.Height);
                    mBCP.Location = new Point(Padding.Left, newH);
                }
                else if (mBCP != null)
                {
                    mBCP.Hide();
                }

                var newX = Bounds.X + Padding.Left;
                var newY = Bounds.Y + wFormat + Padding.Top;
                newW = Bounds.Width - Padding.Horizontal;
                // newH was measured from the control's own height, so the control's Y offset in
                // the parent does not reduce it. For example, a height of 400, a Y of
                // 20, no panels, no padding, a wFormat of 25 and a spaceLine of 10 give 365.
                newH = newH - wFormat - Padding.Top - spaceLine;

                m_MfcComponentAdapter.resizeWindow(newX, newY, newW, newH);     /**< Resize the Mfc window */
                mfcSize = new System.Drawing.Size(newW, newH);
                mfcPoint = new System.Drawing.Point(newX, newY);
            }
        }


        ///
        /// Show the PatientMonitor layout selection
        ///
        public void selectMonitorSetup(bool forPatientMonitor)
        {
            // ReSharper disable once UseNullPropagation
            if (m_MfcComponentAdapter != null)
            {
                ((MfcComponentAdapter)m_MfcComponentAdapter).selectMonitorSetup(forPatientMonitor);
            }
        }

        public void synchronizeCurves()
        {
            // ReSharper disable once UseNullPropagation
            if (m_MfcComponentAdapter != null)
            {
                ((MfcComponentAdapter)m_MfcComponentAdapter).synchronizeCurves();
            }
        }
        public void equalMonitorSetup(bool equal)
        {
            // ReSharper disable once UseNullPropagation
            if (m_MfcComponentAdapter != null)
            {
                ((MfcComponentAdapter)m_MfcComponentAdapter).equalMonitorSetup(equal);
            }
        }

        public void editMonitorSetup()
        {
            // ReSharper disable once UseNullPropagation
            if (m_MfcComponentAdapter != null)
                ((MfcComponentAdapter)m_MfcComponentAdapter).editMonitorSetup(FolderManager.get().getLocalMonitorFileDirectory());
        }

        public void prepareToClose()
        {
            if (m_MfcComponentAdapter != null)
                ((MfcComponentAdapter)m_MfcComponentAdapter).prepareToClose();
        }

        public void setDontStartDebriefStatus(bool _value)
        {
            if (m_MfcComponentAdapter != null)
                ((MfcComponentAdapter)m_MfcComponentAdapter).setDontStartDebriefStatus(_value);
        }

        public int getExpectedDebriefFiles()
        {
            if (m_MfcComponentAdapter != null)
            {
                return ((MfcComponentAdapter)m_MfcComponentAdapter).getExpectedDebriefFiles();
            }

            return 0;
        }

        public int getLatestDebriefViewerId()
        {
            if (m_MfcComponentAdapter != null)
            {
                return ((MfcComponentAdapter)m_MfcComponentAdapter).getLatestDebriefViewerId();
            }

            return 0;
        }
        
        /// <summary>
        /// Returns IntPtr.Zero when there is no adapter. rightPos is written only when a non-zero
        /// handle comes back, so a caller can pass a sentinel such as Int32.MaxValue to detect that
        /// no position was given.
        /// </summary>
        public IntPtr getLabWindow(ref int rightPos)
        {
            if (m_MfcComponentAdapter != null)
            {
                IntPtr ptr = ((MfcComponentAdapter)m_MfcComponentAdapter).getLabWindow();
                if (ptr != IntPtr.Zero)
                {
                    rightPos = ((MfcComponentAdapter)m_MfcComponentAdapter).getLabWindowRightPos();
                }

                return ptr;
            }

            return IntPtr.Zero;
        }
        #endregion

        #region ConnectionManagement

        /// <summary>
        /// Gives the network library this control's window handle as the frame for the native
        /// window; reading Control.Handle creates the handle if it does not exist yet.
        /// </summary>
        protected internal class ZalrevelWndManager : NetClientLib.IWndManager
        {
            private Control m_Control;

            public ZalrevelWndManager(Control ctr)
            {
                m_Control = ctr;
            }
            public IntPtr GetExternFrame()
            {
                return m_Control.Handle;
            }
        }

        /// <summary>
        /// A failure in registration or adapter creation is reported, and the parameter setup below
        /// still runs in every case. MyResizeHandler is called so that the new native window gets
        /// its first size at once.
        /// </summary>
        public override void ConnectionObtained(NetClientLib.INetClient newConnection)
        {
            try
            {
                newConnection.AddComponent(Name, this);    // Enroll the user control to receive SAPS commands

                /* pass language code to ConfigurationManager.AppSettings. This enables the dll to return correct text for neck, chest etc. */
                /* The run-time settings are read-only: a failed store leaves the dll its default language. */
                try
                {
                    System.Configuration.ConfigurationManager.AppSettings["lang"] =
                        System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                }
                catch (Exception)
                {
                }
                m_MfcComponentAdapter =
                    Zalrevel.MfcPatientMonitor.MfcComponentAdapter.CreateInstance(new ZalrevelWndManager(this),
                        newConnection);    // Create the MFC wrapper object

                MyResizeHandler(null, null);                   // force resize dll
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "MFCPatientMonitorControl.ConnectionObtained: " + e.Message);
            }

            // Only the exact text "true" selects the instructor monitor, which sets up the rhythm
            // controller under the list "CL"; any other value creates and sets up the lab dialog
            // instead.
            if (ConfigurationManager.AppSettings["enableInstructorMonitor"] == "true")
            {
                parameterListName = "CL";

                rhythmController.SetupParameters();
            }
            else
            {
                SetupPMParameters();
            }
            monitorButtons.SetupParameters();
        }

        /// <summary>
        /// Returns null until ConnectionObtained has created the adapter.
        /// </summary>
        public MfcComponentAdapter getMFCAdapter()
        {
            return (MfcComponentAdapter)m_MfcComponentAdapter;
        }

        #endregion
        #region SetupParameters

        /// <summary>
        /// Stores the flag and lays out again at once. Before the adapter exists the flag is only
        /// stored, and it takes effect on the first layout pass.
        /// </summary>
        public void enableHeartController(bool _enable)
        {
            heartRhythmControllerEnabled = _enable;
            updateControlLayout();
        }


        /// <summary>
        /// The panel is anchored left and right, so it widens with the control; this keeps the
        /// rhythm controller at the control width minus the horizontal padding.
        /// </summary>
        private void hRCP_SizeChanged(object sender, EventArgs e)
        {
            rhythmController.Size = new Size(Width - Padding.Horizontal, rhythmController.Height);
        }

        private void mBCP_SizeChanged(object sender, EventArgs e)
        {
            monitorButtons.Size = new Size(Bounds.Width - Padding.Horizontal, monitorButtons.Height);
        }


        public void enableMonitorButtons(bool enable)
        {
            monitorButtonsEnabled = enable;
            updateControlLayout();
        }

        ///
        /// Update the PatientMonitor GUI state from parameter values (to be done only once, after all Parameters have been received)
        ///
        public void UpdateGUIFromCapabilities()
        {
            if (m_MfcComponentAdapter != null)
            {
                ((MfcComponentAdapter)m_MfcComponentAdapter).CyanosisControlVisibleState(IsParameterSupported(AllResponsesEnum.ZalrevelResponseSpO2CyanosisThreshold_Percent) ? 0 : 2);
            }
        }


        ///
        /// Sets up necessary netclient communication Parameters.
        ///
        public override void SetupParameters()
        {
            var parameterMaker = ParameterMaker.sGet();
            mPMLayoutListChanged = (ParameterDocEvent)parameterMaker.createServerMirrorParameter(parameterListName, "SAPS_layoutListChanged", NetParamLibCS.ParameterType.DocEvent, SendBehavior.SingleSendToFromAllExceptSender);
            mPMLayoutListChanged.AddEventListener(PMLayoutListChangedEvent);
            mPMLayoutListChangedOnServer = (ParameterDocEvent)parameterMaker.createServerMirrorParameter(parameterListName, "SAPS_layoutListChangedOnServer", NetParamLibCS.ParameterType.DocEvent, SendBehavior.SingleSendToFromAllExceptSender);

            if (m_MfcComponentAdapter != null)
            {
                ((MfcComponentAdapter)m_MfcComponentAdapter).setupParameters();
            }
        }

        /// <summary>
        /// Creates the lab dialog only once, but runs its parameter setup on every call.
        /// </summary>
        private void SetupPMParameters()
        {
            if (selectLabDialog == null)
                selectLabDialog = new SelectLabTypeForm(Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService.Instance());
            selectLabDialog.SetupParameters();
            var maker = ParameterMaker.sGet();
        }

        #endregion

        /// <summary>
        /// Copies the local layouts to the server when the profile folder exists, then triggers the
        /// server-side event in either case.
        /// </summary>
        private void PMLayoutListChangedEvent(Object sender, EventArgs args)
        {
            var folder = FolderManager.@get().getLocalProfileDirectory();
            if (Directory.Exists(folder))
            {
                SessionManager.get().copyLayoutsToServer(folder);
            }

            mPMLayoutListChangedOnServer.TriggerEvent(this, null);
        }

        /// <summary>
        /// Acts only when enablePupilMonitor is "true". The lab window handle becomes the dialog's
        /// owner through WindowWrapper, and a dialog that is already visible is only moved. When
        /// getLabWindow gives a right edge, the dialog's right edge is aligned to it: a right edge
        /// of 900 and a width of 300 put the dialog at X 600.
        /// </summary>
        public void PMShowLabsDialog()
        {
            if (ConfigurationManager.AppSettings["enablePupilMonitor"] == "true")
            {
                int wPosition = Int32.MaxValue;

                IntPtr pt = getLabWindow(ref wPosition);

                if (selectLabDialog == null)
                    SetupPMParameters();

                if (!selectLabDialog.Visible)
                {
                    // selectLabDialog is created and set up here when parameter setup has not done it.
                    selectLabDialog.Show(new WindowWrapper(pt));
                }

                if (wPosition != Int32.MaxValue)
                {
                    selectLabDialog.Location = new Point(wPosition - selectLabDialog.Width, selectLabDialog.Location.Y);
                }
            }
        }

        /// <summary>
        /// Lets a raw window handle act as the owner passed to Form.Show.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            private IntPtr _hwnd;

            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }
            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        #region Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MFCPatientMonitorControl";
            this.ResumeLayout(false);
            this.PerformLayout();
            this.BackColor = Color.Transparent;
        }

        #endregion
        
        #region GenericUserControl Required designer variable.

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Both panel flags start false, so neither panel is built until enableHeartController or
        /// enableMonitorButtons turns it on.
        /// </summary>
        private bool heartRhythmControllerEnabled = false;
        private readonly heartRhythmController rhythmController = new heartRhythmController();
        /// <summary>
        /// The callback given to the buttons controller ignores its title argument.
        /// </summary>
        private readonly MonitorButtonsController monitorButtons = new MonitorButtonsController(title => { });
        private System.Windows.Forms.Panel hRCP;

        private bool monitorButtonsEnabled = false;
        private System.Windows.Forms.Panel mBCP;

        private ParameterDocEvent mPMLayoutListChanged;
        private ParameterDocEvent mPMLayoutListChangedOnServer;

        private SelectLabTypeForm selectLabDialog = null;

        private static MFCPatientMonitorControl mInstance = null;

        /// <summary>
        /// Get the singleton instance of the MFCPatientMonitorControl.
        /// </summary>
        public static MFCPatientMonitorControl get()
        {
            if (mInstance == null)
            {
                throw (new Exception("The instance of is MFCPatientMonitorControl not created yet."));
            }

            return mInstance;
        }


        #endregion 
    }

}
