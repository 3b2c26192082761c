/*
 * Provides a base WinForms panel that paints a rounded frame around its content, optionally with a
 * gradient and a bevel. It shows a caption strip with a title and dock, undock and hide buttons,
 * and it tracks docked, hidden, paused and link-disconnected states. Property setters drive the
 * visual changes: DisplayStyle and MoveBackIn choose the padding and whether the caption is shown,
 * Paused and LinkboxDisconnected enable or disable child controls and defer to each other, and the
 * appearance properties force a repaint. Caption clicks route to Close, Minimize and
 * UndockControl, which act on an enclosing SplitContainer or on the undocked form. The parameter
 * methods answer with error values until ConnectionObtained has stored a net client.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using NetRpcLib;

using NetClientLib;
using static Zalrevel.ScenarioFileLib.Enumerations;
using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;
using Lleap.Ui.Base.Bases.UserControls;
// ReSharper disable ParameterHidesMember

namespace ElteNo
{
    public partial class GenericUserControl : LleapBaseWinFormsUserControl, IGenericUserControl
    {
        /// <summary>
        /// Container that MoveBackIn adds this control back into when it is re-docked or shown
        /// again; when null, ShowControl falls back to a plain Show().
        /// </summary>
        private Control originalControl = null;
        /// <summary>
        /// When set, every parameter call is routed through this adapter instead of
        /// ParameterManager.sGet().
        /// </summary>
        protected NetClientLib.IMfcComponentAdapter m_MfcComponentAdapter;       
        public bool bAlwaysOnTop = false;
        public bool bAllowMinimize = true;
        public bool bAllowMaximize = true;
        public bool bAllowCustomSize = true;
        /// <summary>
        /// Owning form passed to the second constructor and exposed read-only through OwnerForm.
        /// </summary>
        private Form parent;
        /// <summary>
        /// True only while undocked and visible: UndockControl(false), used for hiding, stores
        /// false here, and MoveBackIn clears it again.
        /// </summary>
        private bool manuallyUndocked = false;
        /// <summary>
        /// Set by ShowControl, and cleared by MyVisibleChanged whenever the control becomes visible
        /// by another route.
        /// </summary>
        private bool hidden = false;
        private bool paused = false;
        private bool linkboxDisconnected = false;
        private bool paintGradient;
        [Category("Appearance")]
        private Color baseColor;
        private Color gradientColorStart;
        private Color gradientColorEnd;
        private DisplayStyleEnum displayStyle;
        private Color outlineColor = Color.FromArgb(103, 103, 104);
        private bool showCaptionBarButtons = false;
        protected string displayName;
        private bool isActiveTab;
        private bool isTabbed;
        /// <summary>
        /// Window that holds the control while it is undocked; ShowControl shows or hides it, and
        /// DockControl disposes it and resets it to null.
        /// </summary>
        private Form f;
        protected INetClient netClient = null;
        public event EventHandler UndockedEvent;
        public event EventHandler DockedEvent;
        public event EventHandler HiddenEvent;
        public event EventHandler ShownEvent;
        public event EventHandler ClickedEvent;
        public event EventHandler PausedEvent;

        /// <summary>
        /// One padding per DisplayStyleEnum value, applied by the DisplayStyle setter and by
        /// MoveBackIn; headerPadding equals the padding the designer sets, and tabPadding keeps 30
        /// pixels free at the top.
        /// </summary>
        private Padding fillPadding = new Padding(0, 0, 0, 0);
        private Padding headerPadding = new Padding(12, 3, 12, 12);
        private Padding noHeaderPadding = new Padding(12, 12, 12, 12);
        private Padding tabPadding = new Padding(12, 30, 12, 12);
        protected bool allowUndock;

        /// <summary>
        /// Splitter distance saved by Minimize so that Restore can put it back; -1 marks "nothing
        /// saved".
        /// </summary>
        private int originalSplitter;

        /// <summary>
        /// Half the diameter of each rounded corner in GenericUserControl_Paint; 0 switches the
        /// bevel to straight-edged strips.
        /// </summary>
        private int cornerRadius = 6;
        private bool paintBevel = true;

        public enum DisplayStyleEnum
        {
            FillStyle = 0,
            HeaderStyle = 1,
            NoHeaderStyle = 2,
            TabStyle = 3,
        }

        /// <summary>
        /// Each Fire method checks for subscribers first, because invoking a null event delegate
        /// would throw.
        /// </summary>
        protected void FireUndockedEvent(Object sender, EventArgs ev)
        {
            if (UndockedEvent != null) UndockedEvent(sender, ev);
        }

        protected void FireDockedEvent(Object sender, EventArgs ev)
        {
            if (DockedEvent != null) DockedEvent(sender, ev);
        }

        protected void FireHiddenEvent(Object sender, EventArgs ev)
        {
            if (HiddenEvent != null) HiddenEvent(sender, ev);
        }

        protected void FireShownEvent(Object sender, EventArgs ev)
        {
            if (ShownEvent != null) ShownEvent(sender, ev);
        }

        protected void FirePausedEvent(Object sender, EventArgs ev)
        {
            if (PausedEvent != null) PausedEvent(sender, ev);
        }

        public Form OwnerForm
        {
            get
            {
                return parent;
            }
        }

        public bool Undocked
        {
            get
            {
                return manuallyUndocked;
            }

            set
            {
                // Setting true undocks and shows; setting false goes through DockControl, which
                // does nothing unless the control is currently undocked and not hidden.
                if (value)
                    UndockControl(true);
                else
                    DockControl();
            }
        }

        public bool Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                // Hidden is the inverse of the visible flag that ShowControl takes; ShowControl
                // updates the stored hidden value itself.
                ShowControl(!value);
            }
        }

        public bool Paused
        {
            get
            {
                return paused;
            }
            set
            {
                // Repeating the current value is ignored, so PausedEvent fires only on a real
                // change.
                if (paused == value)
                    return;

                paused = value;
                FirePausedEvent(this, EventArgs.Empty);

                // A disconnected linkbox takes priority over pause for the enabled state, so the
                // pause is recorded but not applied to the children.
                if (!linkboxDisconnected)
                    OnPausedChanged(paused);

                // If linkbox disconnected and we're no longer paused, then need to update display since
                // it was told to ignore Paused but handle it after
                if (!paused && linkboxDisconnected)
                    OnLinkboxDisconnectedChanged(linkboxDisconnected);
            }
        }

        /// <summary>
        /// Disables every direct child while paused. This includes the caption strip, which is then
        /// re-enabled so its buttons stay usable, while the title label is dimmed.
        /// </summary>
        protected virtual void OnPausedChanged(bool paused)
        {
            foreach(Control c in Controls)
                c.Enabled = !paused;

            TopToolStrip.Enabled = true;
            controlTitle.Enabled = !paused;
        }

        public bool LinkboxDisconnected
        {
            get
            {
                return linkboxDisconnected;
            }

            set
            {
                // Same guard and priority logic as Paused. Example: disconnected and paused, then
                // the link returns: OnLinkboxDisconnectedChanged(false) enables all children, and
                // the pause check below disables them again.
                if (linkboxDisconnected == value)
                    return;

                linkboxDisconnected = value;

                OnLinkboxDisconnectedChanged(linkboxDisconnected);

                // It is possible that we're paused without a linkbox, and that when if/when a linkbox gets connected/disconnected
                // then it needs to update paused state
                if (!linkboxDisconnected && paused)
                    OnPausedChanged(paused);
            }
        }

        /// <summary>
        /// Mirrors OnPausedChanged: the children follow the link state, the caption strip stays
        /// enabled and only the title is greyed out.
        /// </summary>
        protected virtual void OnLinkboxDisconnectedChanged(bool linkboxDisconnected)
        {
            foreach(Control c in Controls)
                c.Enabled = !linkboxDisconnected;

            TopToolStrip.Enabled = true;
            controlTitle.Enabled = !linkboxDisconnected;
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }

            set
            {
                displayName = value;
                // Each '&' is doubled so the label shows a literal ampersand instead of treating
                // it as a mnemonic marker: "A&B" is stored as "A&&B". A null name is passed
                // through unchanged.
                if (displayName != null)
                {
                    controlTitle.Text = displayName.Replace("&", "&&");
                }
                else
                {
                    controlTitle.Text = displayName;
                }

                // Sizes the caption strip to the title plus one 20-pixel button and a 5-pixel
                // margin; a 125-pixel title gives 125 + 20 + 5 = 150.
                TopToolStrip.Width = controlTitle.Width + UndockToolStripButton.Width + 5;
            }
        }

        public int DisplayNameWidth
        {
            get
            {
                return controlTitle.Width;
            }
        }

        public Control OriginalControl
        {
            get
            {
                return originalControl;
            }
            set
            {
                originalControl = value;
            }
        }

        public bool ToolStripEnable
        {
            get
            {
                return TopToolStrip.Enabled;
            }
            set
            {
                TopToolStrip.Enabled = value;
            }
        }

        public int ToolStripHeight
        {
            get
            {
                return TopToolStrip.Height;
            }
        }

        public Orientation TopToolStripOrientation
        {
            get
            {
                return TopToolStrip.Orientation;
            }
        }

        public Panel TopExtensionPanel
        {
            get { return topExtensionPanel; }
        }

        public ToolStrip TitleToolStrip
        {
            get { return TopToolStrip; }
        }

        [Category("Appearance")]
        public bool PaintGradient
        {
            get
            {
                return paintGradient;
            }

            set
            {
                // Each appearance setter calls Refresh so that GenericUserControl_Paint redraws at
                // once with the new value.
                paintGradient = value;
                this.Refresh();
            }
        }

        [Category("Appearance")]
        public int CornerRadius
        {
            get
            {
                return cornerRadius;
            }

            set
            {
                cornerRadius = value;
                this.Refresh();
            }
        }

        public Color BaseColor
        {
            get
            {
                return baseColor;
            }

            set
            {
                // BaseColor is the solid fill used when PaintGradient is off, while the control's
                // own BackColor is forced to White; because BackColorChanged copies BackColor into
                // BaseColor, this assignment re-enters the setter when BackColor was not already
                // White.
                baseColor = value;

                // Set the back color and repaint.
                this.BackColor = Color.White;
                this.Refresh();
            }
        }

        [Category("Appearance")]
        public bool PaintBevel
        {
            get
            {
                return paintBevel;
            }

            set
            {
                paintBevel = value;
                this.Refresh();
            }
        }

        [Category("Appearance")]
        public Color GradientColorStart
        {
            get
            {
                return gradientColorStart;
            }

            set
            {
                gradientColorStart = value;
                this.Refresh();
            }
        }

        [Category("Appearance")]
        public Color GradientColorEnd
        {
            get
            {
                return gradientColorEnd;
            }

            set
            {
                gradientColorEnd = value;
                this.Refresh();
            }
        }

        [Category("Appearance")]
        public DisplayStyleEnum DisplayStyle
        {
            get
            {
                return displayStyle;
            }

            set
            {
                // Only a real change re-runs the switch, so the padding and caption visibility
                // chosen here persist until a different style is set; MoveBackIn repeats the same
                // mapping when the control is re-docked.
                if (displayStyle != value)
                {
                    displayStyle = value;

                    switch (displayStyle)
                    {
                        case DisplayStyleEnum.FillStyle:
                            // Only HeaderStyle shows the caption strip; the other styles hide it
                            // and differ only in padding.
                            Padding = fillPadding;
                            TopToolStrip.Visible = false;
                            break;
                        case DisplayStyleEnum.HeaderStyle:
                            Padding = headerPadding;
                            TopToolStrip.Visible = true;
                            break;
                        case DisplayStyleEnum.NoHeaderStyle:
                            Padding = noHeaderPadding;
                            TopToolStrip.Visible = false;
                            break;
                        case DisplayStyleEnum.TabStyle:
                            Padding = tabPadding;
                            TopToolStrip.Visible = false;
                            break;
                    }

                    Invalidate();
                }
            }
        }

        [Category("Appearance")]
        public bool ShowCaptionBarButtons
        {
            get
            {
                return showCaptionBarButtons;
            }
            set
            {
                // Toggles all three caption buttons together; AllowUndock also writes the undock
                // button's visibility, so whichever setter runs last decides it.
                showCaptionBarButtons = value;
                DockToolStripButton.Visible = value;
                UndockToolStripButton.Visible = value;
                HideToolStripButton.Visible = value;
            }
        }

        /// <summary>
        /// The tab values track the caption strip's position and width, which the DisplayName
        /// setter also changes.
        /// </summary>
        public int TabLeft
        {
            get { return TopToolStrip.Left; }
            set { TopToolStrip.Left = value; }
        }

        public int TabWidth
        {
            get { return TopToolStrip.Width; }
        }

        public int TabRight
        {
            get { return TopToolStrip.Right; }
        }

        public bool IsActiveTab
        {
            get { return isActiveTab; }
            set { isActiveTab = value; }
        }

        public bool IsTabbed
        {
            get { return isTabbed; }
            set { isTabbed = value; }
        }

        /// <summary>
        /// Sets the style field directly rather than through DisplayStyle, because the designer has
        /// already applied the header padding and a visible caption.
        /// </summary>
        public GenericUserControl()
        {
            InitializeComponent();

            // Initial values.
            displayStyle = DisplayStyleEnum.HeaderStyle;

            // Seeds BaseColor from the designer's back color and then forces BackColor to White.
            // Double buffering is turned on so the custom painting does not flicker.
            BaseColor = BackColor;
            BackColor = Color.White;

            VisibleChanged += MyVisibleChanged;

            DoubleBuffered = true;
            
            GenericEventRegister(TopToolStrip);
        }

        /// <summary>
        /// Chains to the default constructor, then records the owner and marks no splitter distance
        /// as saved. It also repaints on every resize, because the rounded frame depends on the
        /// client size.
        /// </summary>
        public GenericUserControl(Form parent)
            : this()
        {
            this.parent = parent;
            originalSplitter = -1;

            Resize += MyResizeHandler;

            TopToolStrip.BackColor = Color.White;
            TopToolStrip.Renderer = new SAPSToolStripRenderer();
            DoubleBuffered = true;
        }

        /// <summary>
        /// Keeps the hidden flag truthful when the control is made visible by code that bypasses
        /// ShowControl.
        /// </summary>
        private void MyVisibleChanged(object sender, EventArgs e)
        {
            if (hidden && Visible)
            {
                hidden = false;
            }
        }

        // Allow a user control to take some action when it's visibility is changed.
        protected void VisibilityChanged(bool isVisible)
        {
        }

        /// <summary>
        /// The frame's geometry comes from ClientRectangle, so each resize simply invalidates the
        /// control to redraw it.
        /// </summary>
        public virtual void MyResizeHandler(object sender, EventArgs args)
        {
            Invalidate();
        }

        /// <summary>
        /// Double-clicking the caption undocks only when AllowUndock has been enabled.
        /// </summary>
        private void toolStrip_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (allowUndock)
                UndockControl();
        }

        protected virtual void UndockControl()
        {
            UndockControl(true);
        }

        /// <summary>
        /// The flag is stored before PUndockWindow runs; ShowControl passes false here when hiding
        /// a docked control, which leaves Undocked reading false.
        /// </summary>
        private void UndockControl(bool visible)
        {
            manuallyUndocked = visible;
            PUndockWindow(visible);
        }

        public Form undockedControlForm
        {
            get
            {
                return f;
            }
        }

        protected virtual Form CreateUndockWindow(bool visible)
        {
            throw new System.NotImplementedException("Must be implemented in base class");
        }

        private void PUndockWindow(bool visible)
        {
        }

        /// <summary>
        /// Undocked controls are hidden or shown by toggling the undock window. Docked controls are
        /// reinserted into OriginalControl (or just shown) when made visible, and go through
        /// UndockControl(false) when hidden. ShownEvent and HiddenEvent receive null event args.
        /// </summary>
        private void ShowControl(bool visible)
        {
            if (Undocked)
            {
                if (visible)
                {
                    f?.Show();
                    if (ShownEvent != null) ShownEvent(this, null);
                }
                else
                {
                    f?.Hide();
                    if (HiddenEvent != null) HiddenEvent(this, null);
                }
            }
            else // docked
            {
                if (visible)
                {
                    if (originalControl != null)
                    {
                        MoveBackIn();
                    }
                    else
                    {
                        Show();
                    }
                    if (ShownEvent != null) ShownEvent(this, null);

                }
                else
                {
                    UndockControl(false);
                    if (HiddenEvent != null) HiddenEvent(this, null);
                }
            }

            // Updated last, so the Undocked and Hidden checks above still see the state from
            // before the call.
            hidden = !visible;
        }

        public ToolTipImproved ToolTip
        {
            get { return toolTipImproved1; }
        }

        /// <summary>
        /// Re-docks only a visible undocked control. The steps are: reinsert it into
        /// OriginalControl, raise DockedEvent, dispose the undock window, then raise a resize so
        /// the layout and the frame are recomputed in the new parent.
        /// </summary>
        protected virtual void DockControl()
        {
            if (Undocked && !Hidden) // no need if already docked or hidden
            {
                MoveBackIn();

                if (DockedEvent != null) DockedEvent(this, null);

                if (f != null)
                {
                    f.Dispose();
                    f = null;
                }

                OnResize(new EventArgs());
            }
        }

        /// <summary>
        /// Reapplies the padding and caption visibility for the current style, clears the undocked
        /// flag and re-adds the control to OriginalControl when one is set.
        /// </summary>
        private void MoveBackIn()
        {
            switch (displayStyle)
            {
                case DisplayStyleEnum.FillStyle:
                    Padding = fillPadding;
                    TopToolStrip.Visible = false;
                    break;
                case DisplayStyleEnum.HeaderStyle:
                    Padding = headerPadding;
                    TopToolStrip.Visible = true;
                    break;
                case DisplayStyleEnum.NoHeaderStyle:
                    Padding = noHeaderPadding;
                    TopToolStrip.Visible = false;
                    break;
                case DisplayStyleEnum.TabStyle:
                    Padding = tabPadding;
                    TopToolStrip.Visible = false;
                    break;
            }

            manuallyUndocked = false;

            if (OriginalControl != null)
                OriginalControl.Controls.Add(this);
        }

        // -----------------------------------------------------------------------------

        public int AddSubscription(string aParameterListName)
        {
            // The parameter methods share one pattern: a missing net client returns the error
            // value, an adapter takes over when present, and ParameterManager.sGet() handles the
            // rest.
            if (netClient == null)
                return -1;

            if (m_MfcComponentAdapter != null)
                return m_MfcComponentAdapter.AddSubscription(aParameterListName);
            
            return NetParamLibCS.ParameterManager.sGet().AddComponentParameterList(aParameterListName);
        }

        public VariantData[] AddLocalParameterToSubscription(string aParameterListName, string aParameterName, int aParameterType, NetDataLib.ByteArrayIndexDelegate aByteArrayIndexDelegate)
        {
            if (netClient == null)
                return null;

            if (m_MfcComponentAdapter != null)
                return m_MfcComponentAdapter.AddParameterToSubscription(aParameterListName, aParameterName, (int)aParameterType, aByteArrayIndexDelegate);
            
            // The int type code is cast straight to NetParamLibCS.ParameterType, so callers must
            // pass values that are valid in that enum.
            return NetParamLibCS.ParameterManager.sGet().AddParameterListParameter(aParameterListName, aParameterName, (NetParamLibCS.ParameterType)aParameterType, aByteArrayIndexDelegate);
        }

        public string GetParameterValue(string aParameterName, int aParameterType)
        {
            if (netClient == null)
                return null;

            if (m_MfcComponentAdapter != null)
                return m_MfcComponentAdapter.GetParameterValue(aParameterName, aParameterType);

            return NetParamLibCS.ParameterManager.sGet().GetParameterValue(aParameterName, (NetParamLibCS.ParameterType)aParameterType);
        }

        public int SetParameterValue(string aParameterName, int aParameterType, string aParameterValue)
        {
            if (netClient == null)
                return -1;

            if (m_MfcComponentAdapter != null)
                return m_MfcComponentAdapter.SetParameterValue(aParameterName, aParameterType, aParameterValue);
           
            return NetParamLibCS.ParameterManager.sGet().SetParameterValue(aParameterName, (NetParamLibCS.ParameterType)aParameterType, aParameterValue);
        }

        public int ResendParameterValue(string aParameterName, int aParameterType)
        {
            if (netClient == null)
                return -1;

            if (m_MfcComponentAdapter != null)
                return m_MfcComponentAdapter.ResendParameterValue(aParameterName, aParameterType);
             
            // Without an adapter there is no resend path, and -2 tells callers this apart from -1,
            // which means no net client.
            return  -2;
        }

    

        private void topToolStrip_MouseClick(object sender, MouseEventArgs e)
        {
            if (ClickedEvent != null) ClickedEvent(this, null);
        }

        /// <summary>
        /// The hide caption button closes the control and removes it from its parent; it does not
        /// use the Hidden property.
        /// </summary>
        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The dock caption button calls Minimize, which shrinks the enclosing splitter panel
        /// rather than re-docking the control.
        /// </summary>
        private void toolStripButton1_Click_1(object sender, EventArgs e)
        {
            Minimize();
        }

        // Undock Button

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            // Ignored while the control is already undocked.
            if (!Undocked)
            {
                UndockControl();
            }
        }

        public void Close()
        {
            Control sC = null;
            try
            {
                // Parent is expected to be a split panel, so Parent.Parent is the SplitContainer
                // whose panel may need collapsing.
                sC = Parent.Parent;
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "GenericUserCoontrol.Close: " + ex.Message);
            }
            // The control is hidden and removed from its parent before the split panels are
            // checked, so the panel that held it now reports zero controls.
            Parent.Visible = false;
            Parent.Controls.Remove(this);

            // Close the splitter panel too, if necessary
            if (sC != null)
            {
                // The exact type is compared, so a subclass of SplitContainer is not matched.
                // Panel1 is checked first; if both panels are empty, only Panel1 collapses.
                if (sC.GetType().Equals(typeof(SplitContainer)))
                {
                    var s = (SplitContainer)sC;

                    if (s.Panel1.Controls.Count == 0)
                        s.Panel1Collapsed = true;
                    else if (s.Panel2.Controls.Count == 0)
                        s.Panel2Collapsed = true;
                }
            }
        }

        /// <summary>
        /// Squeezes the panel that holds this control down to a thin strip and keeps the previous
        /// splitter distance in originalSplitter for Restore.
        /// </summary>
        public void Minimize()
        {
            Control sC = null;
            try
            {
                sC = Parent.Parent;
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "GenericUserControl.Minimize: " + ex.Message);
                return;
            }

            // If necessary, minimize splitter window
            if (sC != null)
            {
                if (sC.GetType().Equals(typeof(SplitContainer)))
                {
                    var s = (SplitContainer)sC;
                    // In a vertical split the caption strip docks to the left edge, so it stays
                    // visible in the narrow strip that remains.
                    originalSplitter = s.SplitterDistance;
                    if (s.Orientation.Equals(Orientation.Vertical))
                        TopToolStrip.Dock = DockStyle.Left;
                    if (s.Panel1.Contains(this))
                    {
                        // Panel1 shrinks toward the left or top edge, leaving 15 pixels in a
                        // vertical split and 20 in a horizontal one.
                        if (s.Orientation.Equals(Orientation.Vertical))
                            s.SplitterDistance = 15;
                        else
                            s.SplitterDistance = 20;
                    }
                    else
                    {
                        // Panel2 shrinks toward the far edge; in a vertical split 600 pixels wide
                        // the splitter moves to 600 - 15 = 585.
                        if (s.Orientation.Equals(Orientation.Vertical))
                            s.SplitterDistance = (s.Size.Width) - 15;
                        else
                            s.SplitterDistance = (s.Size.Height) - 20;
                    }
                }
            }
        }

        public void Restore()
        {
            // Runs only while a distance saved by Minimize is pending. It puts the splitter back,
            // returns the caption to the top and resets the marker to -1.
            if (originalSplitter != -1)
            {
                var sC = Parent.Parent;
                if (sC.GetType().Equals(typeof(SplitContainer)))
                {
                    var s = (SplitContainer)sC;
                    s.SplitterDistance = originalSplitter;
                    if (s.Orientation.Equals(Orientation.Vertical))
                        TopToolStrip.Dock = DockStyle.Top;
                    originalSplitter = -1;
                }
            }
        }

        // Adds the specified user control to the specified NetClientLib.
        public virtual void ConnectionObtained(INetClient initializedNetClient)
        {
            // NB: Must set this until the InitializeMFC function is run.
            initializedNetClient.AddComponent(Name, (IGenericUserControl)this);

            // NB: Reinitialize the actual main thread's net client.
            netClient = initializedNetClient;
            // The component is registered under its Name before the client is stored here, and the
            // same client is then passed to NetClientManager.sSet.
            NetClientManager.sSet(netClient);
        }

        public virtual void SetupParameters()
        {
        }

        /// <summary>
        /// Builds a rounded rectangle one pixel smaller than the client area and fills it. With
        /// PaintBevel on, it overlays translucent light strips on the left and top edges and dark
        /// strips on the right and bottom edges, then draws the outline.
        /// </summary>
        private void GenericUserControl_Paint(object sender, PaintEventArgs e)
        {
            // Paint user control.
            System.Drawing.Rectangle borderRectangle = new System.Drawing.Rectangle(ClientRectangle.Location,
                                            new System.Drawing.Size(ClientRectangle.Size.Width - 1, ClientRectangle.Height - 1));
            GraphicsPath path = new GraphicsPath();

            Brush brush;
            // Each corner arc is drawn in a square of side 2 × cornerRadius; the default radius of
            // 6 gives 12-pixel squares.
            int arcDiameter = cornerRadius * 2;
            int borderThickness = 2;
            int linearGradientAngle = 90;
            Color afterColor = Color.FromArgb(0, 255, 255, 255);
            Color beforeColor = Color.FromArgb(180, 255, 255, 255);
            Color afterColor2 = Color.FromArgb(0, 80, 80, 80);
            Color beforeColor2 = Color.FromArgb(180, 80, 80, 80);

            // A zero-sized client area has nothing to draw, and it would also give a degenerate
            // gradient rectangle.
            if (borderRectangle.Height == 0 || borderRectangle.Width == 0)
                return;

            int left = borderRectangle.Left;
            int right = borderRectangle.Right - 1;
            int top = borderRectangle.Top;
            int bottom = borderRectangle.Bottom;

            // The outline runs clockwise from the top-left corner, drawing each corner arc in turn
            // and joining the arcs with straight edges; when the radius is 0 the arcs are skipped
            // and the lines form a plain rectangle.
            if (arcDiameter > 0)
                path.AddArc(new Rectangle(left, top, arcDiameter, arcDiameter), 180, 90);
            path.AddLine(left + arcDiameter, top, right - arcDiameter, top);
            if (arcDiameter > 0)
                path.AddArc(new Rectangle(right - arcDiameter, top, arcDiameter, arcDiameter), 270, 90);
            path.AddLine(right, top + arcDiameter / 2, right, bottom - arcDiameter / 2);
            if (arcDiameter > 0)
                path.AddArc(new Rectangle(right - arcDiameter, bottom - arcDiameter, arcDiameter, arcDiameter), 0, 90);
            path.AddLine(right - (arcDiameter / 2), bottom, left + (arcDiameter / 2), bottom);
            if (arcDiameter > 0)
                path.AddArc(new Rectangle(left, bottom - arcDiameter, arcDiameter, arcDiameter), 90, 90);
            path.AddLine(left, bottom - (arcDiameter / 2), left, top + (arcDiameter / 2));

            if (paintGradient)
            {
                // At an angle of 90 degrees the gradient runs from gradientColorStart at the top
                // to gradientColorEnd at the bottom of the path's bounds.
                brush = new LinearGradientBrush(path.GetBounds(), gradientColorStart, gradientColorEnd, linearGradientAngle);
            }
            else
            {
                brush = new SolidBrush(BaseColor);
            }

            e.Graphics.FillPath(brush, path);

            if (paintBevel)
            {
                // The fill outline is kept so it can be stroked after the bevel strips have been
                // painted over it.
                GraphicsPath borderPath = path;
                arcDiameter = (int)(cornerRadius * 2.0);

                path = new GraphicsPath();
                path.StartFigure();

                // Each bevel arc sweeps 80 of a corner's 90 degrees, so the side strips taper just
                // short of the top and bottom edges.
                int bevelWidth = 80;
                if (arcDiameter > 0) // Rounded corners
                {
                    path.AddArc(new Rectangle(left, top, arcDiameter, arcDiameter), 180, bevelWidth);
                    path.AddArc(new Rectangle(left, bottom - arcDiameter, arcDiameter, arcDiameter), 180 - bevelWidth, bevelWidth);
                }
                else
                {
                    path.AddLine(left, top, left + borderThickness, top);
                    path.AddLine(left + borderThickness, bottom, left, bottom);

                }
                path.CloseFigure();

                // The left strip fades from white at alpha 180 to fully transparent.
                brush = new LinearGradientBrush(path.GetBounds(), beforeColor, afterColor, LinearGradientMode.Horizontal);
                e.Graphics.FillPath(brush, path);

                path = new GraphicsPath();
                path.StartFigure();
                if (arcDiameter > 0) // Rounded corners
                {
                    path.AddArc(new Rectangle(right - arcDiameter, top, arcDiameter, arcDiameter), 0, -bevelWidth);
                    path.AddArc(new Rectangle(right - arcDiameter, bottom - arcDiameter, arcDiameter, arcDiameter), bevelWidth, -bevelWidth);
                }
                else
                {
                    path.AddLine(right, top, right - borderThickness, top);
                    path.AddLine(right - borderThickness, bottom, right, bottom);
                }
                path.CloseFigure();

                // The right strip uses the dark grey pair in reverse order, so it is darkest at
                // the outer edge.
                brush = new LinearGradientBrush(path.GetBounds(), afterColor2, beforeColor2, LinearGradientMode.Horizontal);
                e.Graphics.FillPath(brush, path);

                path = new GraphicsPath();
                path.StartFigure();
                if (arcDiameter > 0) // Rounded corners
                {
                    // The top strip is the band between the outer corner arcs and inner arcs inset
                    // by borderThickness (2 pixels), faded vertically from the light color.
                    path.AddArc(new Rectangle(left, top, arcDiameter, arcDiameter), 270, -45);
                    path.AddArc(new Rectangle(left + borderThickness, top + borderThickness, arcDiameter - borderThickness, arcDiameter - borderThickness), 225, 45);
                    path.AddArc(new Rectangle(right - arcDiameter, top + borderThickness, arcDiameter - borderThickness, arcDiameter - borderThickness), 270, 45);
                    path.AddArc(new Rectangle(right - arcDiameter, top, arcDiameter, arcDiameter), 315, -45);
                }
                else
                {
                    path.AddLine(left + borderThickness, top, left + borderThickness, top + borderThickness);
                    path.AddLine(right - borderThickness, top + borderThickness, right - borderThickness, top);
                }
                path.CloseFigure();

                brush = new LinearGradientBrush(path.GetBounds(), beforeColor, afterColor, LinearGradientMode.Vertical);
                e.Graphics.FillPath(brush, path);

                path = new GraphicsPath();
                path.StartFigure();
                if (arcDiameter > 0) // Rounded corners
                {
                    // The bottom strip mirrors the top one using the dark colors.
                    path.AddArc(new Rectangle(left, bottom - arcDiameter, arcDiameter, arcDiameter), 90, 45);
                    path.AddArc(new Rectangle(left + borderThickness, bottom - arcDiameter, arcDiameter - borderThickness, arcDiameter - borderThickness), 135, -45);
                    path.AddArc(new Rectangle(right - arcDiameter, bottom - arcDiameter, arcDiameter - borderThickness, arcDiameter - borderThickness), 90, -45);
                    path.AddArc(new Rectangle(right - arcDiameter, bottom - arcDiameter, arcDiameter, arcDiameter), 45, 45);
                }
                else
                {
                    path.AddLine(left + borderThickness, bottom, left + borderThickness, bottom - borderThickness);
                    path.AddLine(right - borderThickness, bottom - borderThickness, right - borderThickness, bottom);
                }
                path.CloseFigure();

                brush = new LinearGradientBrush(path.GetBounds(), afterColor2, beforeColor2, LinearGradientMode.Vertical);
                e.Graphics.FillPath(brush, path);


                // Antialiasing is enabled only after the fills, so only the outline stroke is
                // smoothed.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.DrawPath(new Pen(outlineColor, 1), borderPath);
            }
        }

        /// <summary>
        /// Routes every BackColor change into BaseColor, whose setter resets BackColor to White.
        /// </summary>
        private void GenericUserControl_BackColorChanged(object sender, EventArgs e)
        {
            BaseColor = BackColor;
        }

        public virtual bool AllowUndock
        {
            get
            {
                return allowUndock;
            }

            set
            {
                // Also controls whether the caption double-click undocks, since
                // toolStrip_MouseDoubleClick checks this field.
                allowUndock = value;
                UndockToolStripButton.Visible = allowUndock;
            }
        }

        public delegate void ShowWarningChangedHandler(object sender, EventArgs e);
        public event ShowWarningChangedHandler ShowWarningChanged;
        protected bool showWarning;
        public virtual bool ShowWarning
        {
            get { return showWarning; }
            set
            {
                // Raises ShowWarningChanged on every assignment, even when the value is unchanged;
                // copying the delegate first avoids a race with unsubscribing.
                showWarning = value;
                var handler = ShowWarningChanged;
                handler?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Asks the capabilities model whether the manikin type of the current session supports
        /// this response.
        /// </summary>
        public bool IsParameterSupported(AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature(responseId, SessionManager.get().ManikinType);
        }

        /// <summary>
        /// Overridable hooks: by default each call returns a new empty list.
        /// </summary>
        public virtual List<Control> GetTabSpaceControls()
        {
            return new List<Control>();
        }

        public virtual List<Control> GetContainerSpaceControls()
        {
            return new List<Control>();
        }

        public virtual void UpdateGUIFromCapabilities()
        {
        }

        public virtual void PrepareToClose()
        {
        }

        /// <summary>
        /// Explicit interface members that forward to the control's own Size and Name, so code
        /// holding only IGenericUserControl can read and resize it.
        /// </summary>
        Size NetClientLib.IGenericUserControl.Size
        {
            get { return Size; }
            set { Size = value; }
        }

        string NetClientLib.IGenericUserControl.Name
        {
            get { return Name; }
        }
    }
}
