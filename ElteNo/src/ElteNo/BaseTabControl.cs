/*
 * A tab host that keeps a list of CustomTab headers, each paired with a GenericUserControl, and
 * places both in TopExtensionPanel. Only the active tab's control is shown inside the host. addTab
 * builds the header, subscribes to the control's undock, dock, hide, show and click events, lays
 * the control out under the header strip and activates it. The event handlers change each tab's
 * IsDocked and ManuallyUndocked flags, move activation to a neighbouring tab and re-flow the strip
 * through UpdateTabs. They tell LayoutManager when the last docked tab leaves or when a tab comes
 * back. Every member shares tabCollection and ActiveTabControl.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ElteNo
{
    public class BaseTabControl : GenericUserControl
    {
        public delegate void ReattachTabDelegate(CustomTab closedTab);
        public ReattachTabDelegate ReattachTab;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// The tab whose control is currently shown. It is null before the first activation and is
        /// reset to null when the undock or hide handlers find no docked tab left.
        /// </summary>
        CustomTab ActiveTabControl;
        /// <summary>
        /// Tabs in insertion order, which is also their left-to-right order in UpdateTabs. It is
        /// created in InitializeBaseTab, and the color setters iterate it, so it must exist before
        /// they run.
        /// </summary>
        protected List<CustomTab> tabCollection;
        /// <summary>
        /// Header height given to every new tab. Content is placed at tabHeight - 2, so it overlaps
        /// the bottom 2 pixels of the header: for example, the control's top is at y = 23.
        /// </summary>
        private const int tabHeight = 25;
        LinearGradientMode GradientMode = LinearGradientMode.Vertical;
        /// <summary>
        /// Active and passive colors are forwarded to every tab; the gradient pair is read only
        /// when the client area is painted.
        /// </summary>
        Color activeColor = Color.White;
        Color passiveColor = Color.White;
        Color startGradientColor = Color.White;
        Color endGradientColor = Color.White;
        /// <summary>
        /// Added to this control's Controls in InitializeBaseTab, hidden by default and exposed
        /// through TopRightButton for callers to configure.
        /// </summary>
        private Button topRightButton = new Button();
        private const int ClientAreaPadding = 12;
        /// <summary>
        /// Horizontal gap in pixels between tab headers, and between consecutive controls'
        /// TabLeft/TabRight values in UpdateTabs.
        /// </summary>
        private const int TabSpace = 5;

        public BaseTabControl()
        {
            InitializeBaseTab();
            this.Load += new EventHandler(BaseTabControl_Load);
        }

        public BaseTabControl(Form parent)
            : base(parent)
        {
            InitializeBaseTab();
            this.Load += new EventHandler(BaseTabControl_Load);
        }

        /// <summary>
        /// Reuses the active and passive colors as the gradient start and end colors, and takes the
        /// gradient direction from CommonStyles.DialogGradientMode.
        /// </summary>
        public BaseTabControl(Color ActiveColor, Color PassiveColor, Form parent)
            : this(ActiveColor, PassiveColor, ActiveColor, PassiveColor, CommonStyles.DialogGradientMode, parent)
        {
            this.Load += new EventHandler(BaseTabControl_Load);
        }

        public BaseTabControl(Color ActiveColor, Color PassiveColor, Color StartGradientColor, Color EndGradientColor, LinearGradientMode GradientMode, Form parent)
            : base(parent)
        {
            // This must run before the color properties below, because their setters loop over
            // tabCollection, which InitializeBaseTab creates; reversing the order would throw a
            // NullReferenceException.
            InitializeBaseTab();

            this.ActiveColor = ActiveColor;
            this.PassiveColor = PassiveColor;
            this.StartGradientColor = StartGradientColor;
            this.EndGradientColor = EndGradientColor;
            this.GradientMode = GradientMode;

            this.DisplayStyle = DisplayStyleEnum.FillStyle;

            this.Load += new EventHandler(BaseTabControl_Load);
        }

        /// <summary>
        /// Activates every tab in turn, so each control except the last one activated gets hidden
        /// (unless it is undocked), and then re-activates the tab that was active before. If none
        /// was active, the last tab in the list stays active.
        /// </summary>
        private void BaseTabControl_Load(object sender, EventArgs e)
        {
            CustomTab current = ActiveTabControl;
            foreach (CustomTab tab in tabCollection)
            {
                ActivateTab(tab);
            }
            if (current != null)
            {
                ActivateTab(current);
            }
        }

        public Color ActiveColor
        {
            get { return activeColor; }
            // Pushes the new color to every existing tab; tabs added later receive it through the
            // CustomTab constructor in addTab.
            set
            {
                activeColor = value;
                foreach (CustomTab tab in tabCollection)
                {
                    tab.ActiveColor = activeColor;
                }
            }
        }

        public Color PassiveColor
        {
            get { return passiveColor; }
            set
            {
                passiveColor = value;
                foreach (CustomTab tab in tabCollection)
                {
                    tab.PassiveColor = passiveColor;
                }
            }
        }
        public Color StartGradientColor
        {
            get { return startGradientColor; }
            // Setting a gradient color does not repaint; it takes effect on the next OnPaint.
            set { startGradientColor = value; }
        }

        public Color EndGradientColor
        {
            get { return endGradientColor; }
            set { endGradientColor = value; }
        }

        /// <summary>
        /// A manually undocked tab counts as zero height. CreateControlLayout then puts its control
        /// at y = -2 and makes it 2 pixels taller than the host.
        /// </summary>
        public int GetTabHeight(CustomTab tab)
        {
            if (tab.ManuallyUndocked)
            {
                return 0;
            }
            return tabHeight;
        }

        public Button TopRightButton
        {
            get { return topRightButton; }
        }

        /// <summary>
        /// Shared setup for every constructor. It adds the hidden, auto-sized button anchored
        /// top-right, and creates the empty tab list last.
        /// </summary>
        private void InitializeBaseTab()
        {
            InitializeComponent();

            this.Controls.Add(topRightButton);
            topRightButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            topRightButton.BringToFront();
            topRightButton.Visible = false;
            topRightButton.AutoSize = true;
            topRightButton.Dock = DockStyle.None;

            topRightButton.TextChanged += new EventHandler(topRightButton_TextChanged);

            this.tabCollection = new List<CustomTab>();
        }

        /// <summary>
        /// Keeps the button flush with the right edge, because AutoSize can change its width when
        /// the text changes. Example: host width 300 and button width 60 give x = 240.
        /// </summary>
        private void topRightButton_TextChanged(object sender, EventArgs e)
        {
            topRightButton.Location = new Point(this.Width - topRightButton.Width, 0);
        }

        /// <summary>
        /// Call parent method plus adjust tab size
        /// </summary>
        public override void SetupParameters()
        {
            base.SetupParameters();
            // Resizes the active control after the base parameters change.
            VerifyTabSize();
        }

        /// <summary>
        /// Subscribes to the five control events; RemoveControlEventHandlers mirrors this list
        /// exactly. Unsubscribing with new delegate instances works because delegates compare equal
        /// by target and method.
        /// </summary>
        private void AddControlEventHandlers(GenericUserControl ctrl)
        {
            ctrl.UndockedEvent += new EventHandler(ctrl_UndockedEvent);
            ctrl.DockedEvent += new EventHandler(ctrl_DockedEvent);
            ctrl.HiddenEvent += new EventHandler(ctrl_HiddenEvent);
            ctrl.ShownEvent += new EventHandler(ctrl_ShownEvent);
            ctrl.ClickedEvent += new EventHandler(ctrl_ClickedEvent);
        }

        private void RemoveControlEventHandlers(GenericUserControl ctrl)
        {
            ctrl.UndockedEvent -= new EventHandler(ctrl_UndockedEvent);
            ctrl.DockedEvent -= new EventHandler(ctrl_DockedEvent);
            ctrl.HiddenEvent -= new EventHandler(ctrl_HiddenEvent);
            ctrl.ShownEvent -= new EventHandler(ctrl_ShownEvent);
            ctrl.ClickedEvent -= new EventHandler(ctrl_ClickedEvent);
        }

        /// <summary>
        /// A tab is matched to the sender by comparing the tab's Name with the control's
        /// DisplayName; addTab gives both the same name string.
        /// </summary>
        private void ctrl_UndockedEvent(object sender, EventArgs ev)
        {
            GenericUserControl ctrl = sender as GenericUserControl;
            if (ctrl != null)
            {
                string name = ctrl.DisplayName;

                // Update the tab of the undocked control
                foreach (CustomTab tabControl in this.tabCollection)
                {
                    if (tabControl.Name == name)
                    {
                        // Runs while the tab is still docked, so that GetListOfDockedTabs contains
                        // it and IndexOf finds its neighbour. Running it after IsDocked = false
                        // would return false and leave activation unchanged.
                        ActivateNextTab(tabControl);
                        tabControl.IsDocked = false;
                        tabControl.ManuallyUndocked = true;

                        UpdateTabs();
                        this.Refresh();
                        break;
                    }
                }

                ctrl.Visible = true; // The control must be visible in order to get visible in undocked state
            }

            // Once no docked, non-hidden tab remains, the host has nothing to show. It drops its
            // active tab and reports itself to LayoutManager as undocked. The undocked event is
            // raised in every case.
            if (GetListOfDockedTabs().Count == 0)
            {
                ActiveTabControl = null;
                LayoutManager.get().ControlWasUndocked(this);
            }

            FireUndockedEvent(sender, ev);
        }

        /// <summary>
        /// Reverses an undock for the matching tab, then reports the host's parent to LayoutManager
        /// if any docked tab exists afterwards.
        /// </summary>
        private void ctrl_DockedEvent(object sender, EventArgs ev)
        {
            GenericUserControl ctrl = sender as GenericUserControl;
            if (ctrl != null)
            {
                string name = ctrl.DisplayName;

                // Update the tab of the docked control
                foreach (CustomTab tabControl in tabCollection)
                {
                    if (tabControl.Name == name)
                    {
                        // ManuallyUndocked is cleared before CreateControlLayout, so GetTabHeight
                        // returns 25 and the control lands at y = 23 instead of y = -2.
                        tabControl.ManuallyUndocked = false;
                        CreateControlLayout(tabControl);
                        // IsDocked is set before UpdateTabs, so the header is made visible and
                        // given a slot in the strip.
                        tabControl.IsDocked = true;
                        UpdateTabs();
                        ActivateTab(tabControl);
                        break;
                    }
                }
            }
            if (GetListOfDockedTabs().Count > 0)
            {
                LayoutManager.get().ControlIsDocked(this.Parent);
            }

            FireDockedEvent(sender, ev);
        }

        /// <summary>
        /// Treated like an undock for the matching tab. The hidden event is raised only when no
        /// docked tab remains, not for each hidden control.
        /// </summary>
        private void ctrl_HiddenEvent(object sender, EventArgs ev)
        {
            GenericUserControl ctrl = sender as GenericUserControl;
            if (ctrl != null)
            {
                string name = ctrl.DisplayName;

                // Update the tab of the undocked control
                foreach (CustomTab tabControl in this.tabCollection)
                {
                    if (tabControl.Name == name)
                    {
                        ActivateNextTab(tabControl);
                        tabControl.ManuallyUndocked = true;
                        tabControl.IsDocked = false;

                        UpdateTabs();
                        this.Refresh();
                        break;
                    }
                }
            }

            if (GetListOfDockedTabs().Count == 0)
            {
                ActiveTabControl = null;
                LayoutManager.get().ControlWasUndocked(this);
                FireHiddenEvent(sender, ev);
            }
        }

        /// <summary>
        /// Same steps as the docked handler, but no event is raised afterwards.
        /// </summary>
        private void ctrl_ShownEvent(object sender, EventArgs ev)
        {
            GenericUserControl ctrl = sender as GenericUserControl;
            if (ctrl != null)
            {
                string name = ctrl.DisplayName;

                // Update the tab of the docked control
                foreach (CustomTab tabControl in tabCollection)
                {
                    if (tabControl.Name == name)
                    {
                        tabControl.ManuallyUndocked = false;
                        CreateControlLayout(tabControl);
                        tabControl.IsDocked = true;
                        UpdateTabs();
                        ActivateTab(tabControl);
                        break;
                    }
                }
            }

            if (GetListOfDockedTabs().Count > 0)
            {
                LayoutManager.get().ControlIsDocked(this.Parent);
            }
        }

        /// <summary>
        /// Detaches this host from every tab's control before dropping the list, then removes all
        /// child controls of TopExtensionPanel.
        /// </summary>
        public void ClearTabs()
        {
            foreach (CustomTab tab in tabCollection)
            {
                RemoveControlEventHandlers(tab.TabSpecificControl);
            }
            tabCollection.Clear();
            this.TopExtensionPanel.Controls.Clear();
        }

        /// <summary>
        /// The new tab becomes active, and the previously active docked control is hidden. Example:
        /// in a 400x200 host the control is placed at (0,23) with size 400x177.
        /// </summary>
        public CustomTab addTab(string name, GenericUserControl ctrl, ToolTipImproved toolTip)
        {
            CustomTab newTab = new CustomTab(ActiveColor, PassiveColor, toolTip);
            newTab.Height = tabHeight;
            newTab.SetName(name);
            newTab.IsActiveTab = false;
            newTab.TabClicked += new CustomTab.TabClickedDelegate(OnTabClicked);
            newTab.UndockClicked += new CustomTab.UndockClickedDelegate(UndockClicked);
            newTab.TabStop = true;
            newTab.TabSpecificControl = ctrl;
            newTab.ParentTabControl = this;
            newTab.AllowUndock = this.AllowUndock;
            tabCollection.Add(newTab);
            if (ctrl != null)
            {
                ctrl.PaintBevel = false;
                ctrl.DisplayName = name;
                ctrl.DisplayStyle = DisplayStyleEnum.NoHeaderStyle;
                // Fill is only temporary: CreateControlLayout below switches the control to
                // DockStyle.None with anchors on all four sides.
                ctrl.Dock = DockStyle.Fill;
                ctrl.IsActiveTab = false;
                ctrl.IsTabbed = true;
                AddControlEventHandlers(ctrl);
            }
            this.TopExtensionPanel.Controls.Add(newTab);
            this.TopExtensionPanel.Controls.Add(ctrl);
            CreateControlLayout(newTab);
            UpdateTabs();
            ActivateTab(newTab);

            return newTab;
        }

        public void removeTab(GenericUserControl ctrl)
        {
        }

        /// <summary>
        /// Event handler to headle "Clicked event" when it comes from tab's child control. Do not know why but Click over tabs do not cause activation
        /// This workaround helps. This event appears in two instances - one when user clicks a button on tab (btommost part), second - when mouse enter
        /// some area tat already belongs to deeper then tab's box control. For our workardonf they are equivalent
        /// </summary>
        private void ctrl_ClickedEvent(object sender, EventArgs e)
        {
            // Routes a click from inside a tab's control to activation by its DisplayName.
            GenericUserControl clickedControl = sender as GenericUserControl;
            if (clickedControl != null)
            {
                SetActiveTab(clickedControl.DisplayName);
            }
        }

        /// <summary>
        /// Activates every tab whose Name matches, so with duplicate names the last match ends up
        /// active. An unknown name changes nothing.
        /// </summary>
        public void SetActiveTab(string name)
        {
            foreach (CustomTab tabControl in tabCollection)
            {
                if (tabControl.Name == name)
                {
                    ActivateTab(tabControl);
                }
            }
        }

        /// <summary>
        /// Set tab as an active one. Hide old active taband set visible new
        /// </summary>
        private void ActivateTab(CustomTab tab)
        {
            // The tab argument must be non-null because its TabSpecificControl is read.
            // Re-activating the current tab hides its control and then shows it again.
            GenericUserControl ctrl = null;

            if (ActiveTabControl != null)
            {
                ctrl = ActiveTabControl.TabSpecificControl;

                if (ctrl != null)
                {
                    ActiveTabControl.IsActiveTab = false;
                    ctrl.IsActiveTab = false;
                    // An undocked control is left visible, since it is not shown inside this host.
                    if (!ctrl.Undocked)
                    {
                        ctrl.Visible = false;
                    }
                }
            }

            ActiveTabControl = tab;
            ctrl = ActiveTabControl.TabSpecificControl;

            // A tab without a control is still stored as active but never marked IsActiveTab.
            if (ctrl != null)
            {
                ActiveTabControl.IsActiveTab = true;
                // Mark used control as active
                ctrl.Visible = true;
                ctrl.IsActiveTab = true;
            }

            UpdateTabs();

            this.Refresh();
            VerifyTabSize();
        }

        /// <summary>
        /// Sizes the control against the whole host rather than the panel. Example: host 400x200
        /// with a docked tab gives location (0,23) and size 400x177.
        /// </summary>
        private void CreateControlLayout(CustomTab tab)
        {
            Control ctrl = tab.TabSpecificControl;
            ctrl.Location = new Point(0, GetTabHeight(tab) - 2);
            // Create control layout
            Size ctrlSize = this.Size;
            ctrlSize.Height -= (GetTabHeight(tab) - 2);
            ctrl.Size = ctrlSize;
            ctrl.Dock = DockStyle.None;
            ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        }

        /// <summary>
        /// Recomputes the active control's height from the panel. For example, a panel height of
        /// 200 gives 200 - 25 - 2 = 173. It refreshes only when the height actually changes, which
        /// avoids a repaint on every call.
        /// </summary>
        private void VerifyTabSize()
        {
            if ((ActiveTabControl != null) && (ActiveTabControl.TabSpecificControl != null))
            {
                int height = this.topExtensionPanel.Height - GetTabHeight(ActiveTabControl) - 2;
                if (ActiveTabControl.TabSpecificControl.Height != height)
                {
                    ActiveTabControl.TabSpecificControl.Height = height;
                    ActiveTabControl.TabSpecificControl.Width = this.topExtensionPanel.Width;
                    this.Refresh();
                }
            }
            // IMPORTANT ! got same size issues with taps after resolution changes, this is workaround.
            if (tabCollection != null)
            {
                // All tab headers are invalidated unconditionally, whether or not the height
                // changed.
                foreach (CustomTab tab in tabCollection)
                {
                    if (tab != null)
                    {
                        tab.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// The temporary path is disposed right after drawing; FillRoundRect does the same.
        /// </summary>
        private void DrawRoundRect(Graphics g, Pen p, RectangleF rect, float radius)
        {
            GraphicsPath path = CreatePath(rect, radius);

            g.DrawPath(p, path);
            path.Dispose();
        }

        private void FillRoundRect(Graphics g, Brush brush, RectangleF rect, float radius)
        {
            GraphicsPath path = CreatePath(rect, radius);
            g.FillPath(brush, path);
            path.Dispose();
        }

        /// <summary>
        /// Builds a rounded rectangle clockwise, starting on the top edge. Each corner is an arc
        /// with diameter 2*radius, at start angles 270, 0, 90 and 180. CloseFigure joins the last
        /// arc back to the first line.
        /// </summary>
        private GraphicsPath CreatePath(RectangleF rect, float radius)
        {
            GraphicsPath path = new GraphicsPath();

            path.AddLine(rect.X + radius, rect.Y, rect.X + rect.Width - (radius * 2), rect.Y);
            path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y, radius * 2, radius * 2, 270, 90);
            path.AddLine(rect.X + rect.Width, rect.Y + radius, rect.X + rect.Width, rect.Y + rect.Height - (radius * 2));
            path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 0, 90);
            path.AddLine(rect.X + rect.Width - (radius * 2), rect.Y + rect.Height, rect.X + radius, rect.Y + rect.Height);
            path.AddArc(rect.X, rect.Y + rect.Height - (radius * 2), radius * 2, radius * 2, 90, 90);
            path.AddLine(rect.X, rect.Y + rect.Height - (radius * 2), rect.X, rect.Y + radius);
            path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
            path.CloseFigure();

            return path;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paint client area
            RepaintControl(e);
            // Paint tabs themselves
            base.OnPaint(e);
        }

        /// <summary>
        /// Nothing is painted when no docked tab is visible. Otherwise it draws a black-outlined
        /// gradient box under the strip. Example: radius 4 and size 400x200 give x = 1, y = 1 + 23
        /// = 24, width 398 and height 198 - 23 = 175.
        /// </summary>
        private void RepaintControl(PaintEventArgs e)
        {
            if (GetListOfDockedTabs().Count == 0)
            {
                return;
            }
            float radius = 4;             // radius of the round corners

            PointF point = new PointF(0, 0);
            RectangleF viewSize = new RectangleF(point, this.Size);
            viewSize.X += radius / 4;
            viewSize.Y += radius / 4;
            viewSize.Width -= radius / 2;
            viewSize.Height -= radius / 2;
            viewSize.Y += tabHeight - 2;
            viewSize.Height -= tabHeight - 2;

            // The gradient spans the whole control, not just the rounded box, so the color range
            // stays the same whatever the strip height.
            Rectangle GradientRect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Brush brush = new LinearGradientBrush(GradientRect, StartGradientColor, EndGradientColor, GradientMode);
            FillRoundRect(e.Graphics, brush, viewSize, radius);
            DrawRoundRect(e.Graphics, new Pen(Color.Black), viewSize, radius);
        }

        /// <summary>
        /// Fits the active control to the new size before the base resize runs, then repaints.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            VerifyTabSize();
            base.OnResize(e);
            this.Refresh();
        }

        /// <summary>
        /// Set tap as active one when it is clicked
        /// </summary>
        /// <param name="clickedTab"></param>
        private void OnTabClicked(CustomTab clickedTab)
        {
            // Clicking the already active tab does nothing, which avoids a hide, show and refresh
            // cycle.
            if (clickedTab == ActiveTabControl)
            {
                return;
            }

            ActivateTab(clickedTab);
        }

        /// <summary>
        /// Set "undoKClick" flag in response to undock button click from outside
        /// </summary>
        /// <param name="clickedTab"></param>
        private void UndockClicked(CustomTab clickedTab)
        {
            // Raise flag which activates undoking in next LayoutManageer.Update call. We are not 
            //  doing undocking here directly because layout have to be closed for all tabs to have proper
            //  controls 
            if (clickedTab.TabSpecificControl != null)
            {
                clickedTab.TabSpecificControl.Undocked = true;
            }
        }
        /// <summary>
        /// Get Undocked window of the control identified by provided name
        /// </summary>
        /// <param name="name">name of the control</param>
        /// <returns>Undocked window</returns>
        public UndockedControlForm GetUndockedWindow(string name)
        {
            foreach (CustomTab tabControl in tabCollection)
            {
                GenericUserControl ctrl = tabControl.TabSpecificControl;
                if ((ctrl != null) && (ctrl.DisplayName == name))
                {
                    return ctrl.undockedControlForm as UndockedControlForm;
                }
            }
            return null;
        }

        /// <summary>
        /// Close the undocked window provided by name
        /// </summary>
        /// <param name="name">name of the control</param>
        public void DockWindow(string name)
        {
            // Only the first matching control that is currently undocked is changed; already
            // docked matches are skipped.
            foreach (CustomTab tabControl in tabCollection)
            {
                GenericUserControl ctrl = tabControl.TabSpecificControl;
                if ((ctrl.DisplayName == name) && (ctrl.Undocked))
                {
                    ctrl.Undocked = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Force repaint of tabs after one has been changed
        /// </summary>
        public void UpdateTabs()
        {
            // Set tab's location        
            Point tabLocation = new Point(0 + TabSpace * 0 + 2, 0);
            int TabControlLeftPos = this.Padding.Left;
            GenericUserControl ctrl = null;
            // Update panel for every tab           
            foreach (CustomTab tabControl in tabCollection)
            {
                // Copies the host's AllowUndock to every tab, including invisible ones, so it is
                // already current when they reappear.
                tabControl.AllowUndock = this.AllowUndock;
                if ((!tabControl.IsDocked) || (tabControl.IsHidden))
                {
                    tabControl.Visible = false;
                    continue;
                }
                tabControl.Visible = true;
                // Set tab's location
                tabControl.Location = tabLocation;
                tabLocation.X += tabControl.Width + TabSpace;
                ctrl = tabControl.TabSpecificControl;
                if (ctrl != null)
                {
                    ctrl.TabLeft = TabControlLeftPos;
                    // Chains the controls' TabLeft values: each docked control's TabLeft is the
                    // previous control's TabRight plus TabSpace, starting from Padding.Left.
                    TabControlLeftPos = ctrl.TabRight + TabSpace;
                }
            }
            this.Refresh();
        }

        /// <summary>
        /// Makes next tab after provided one active. If there are no next one make the first active
        /// </summary>
        /// <param name="tab">Tab after which next shoudl be activated</param>
        /// <returns>True on succsess</returns>
        protected bool ActivateNextTab(CustomTab tab)
        {
            // Get list of docked tabs
            List<CustomTab> dockedTabs = GetListOfDockedTabs();
            // Get idex of provided tab
            int index = dockedTabs.IndexOf(tab);
            if (index < 0)
            {
                return false;
            }
            // If the only one tab is there - activate it
            if (dockedTabs.Count == 1)
            {
                ActivateTab(tab);
                return true;
            }
            // If this is not last one - activate next, if last - activate previous
            if (index + 1 <= dockedTabs.Count - 1)
            {
                ActivateTab(dockedTabs[index + 1]);
            }
            else if (index - 1 >= 0)
            {
                ActivateTab(dockedTabs[index - 1]);
            }
            return true;
        }

        /// <summary>
        /// Get list of tabs which manually don't undocked
        /// </summary>
        /// <returns>List of tabs</returns>
        private List<CustomTab> GetListOfDockedTabs()
        {
            List<CustomTab> tabList = new List<CustomTab>();
            foreach (CustomTab tab in tabCollection)
            {
                if (tab.IsDocked && !tab.IsHidden)
                {
                    tabList.Add(tab);
                }
            }
            return tabList;
        }

        /// <summary>
        /// Lists tabs flagged as manually undocked that are not hidden, in collection order.
        /// </summary>
        public List<CustomTab> GetListOfUndockedTabs()
        {
            List<CustomTab> tabList = new List<CustomTab>();
            foreach (CustomTab tab in tabCollection)
            {
                if (tab.ManuallyUndocked && !tab.IsHidden)
                {
                    tabList.Add(tab);
                }
            }
            return tabList;
        }

        /// <summary>
        /// Clears Undocked on every tab's control, then asks LayoutManager to collapse empty panels
        /// under the top-level control.
        /// </summary>
        public void DockAllWindows()
        {
            foreach (CustomTab tabControl in tabCollection)
            {
                GenericUserControl ctrl = tabControl.TabSpecificControl;
                if (ctrl.Undocked)
                {
                    ctrl.Undocked = false;
                }
            }
            // Trigger layout recalculation which should undocked - because last control hast been undocked - it should actually close
            LayoutManager.get().CollapseEmptyPanels(this.TopLevelControl);
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException if two tabs' controls share a DisplayName, or if
        /// the dictionary already holds one of the names.
        /// </summary>
        public void GetCtrlHideStatus(Dictionary<string, bool> tmpDict)
        {
            foreach (CustomTab tabControl in tabCollection)
            {
                tmpDict.Add(tabControl.TabSpecificControl.DisplayName, tabControl.TabSpecificControl.Hidden);
            }
        }

        /// <summary>
        /// Returns one entry per tab in collection order, including null for a tab added without a
        /// control.
        /// </summary>
        public List<GenericUserControl> GetControls()
        {
            List<GenericUserControl> controls = new List<GenericUserControl>();
            foreach (CustomTab tabControl in tabCollection)
            {
                controls.Add(tabControl.TabSpecificControl);
            }
            return controls;
        }


        #region Control overrides and events

        /// <summary>
        /// Check hether all this tabs have been hidden
        /// </summary>
        /// <returns></returns>
        protected bool AllTabsHidden()
        {
            foreach (CustomTab tabControl in tabCollection)
            {
                if (!tabControl.IsHidden)
                {
                    return false;
                }
            }
            return true;
        }

        public override bool AllowUndock
        {
            get
            {
                return base.AllowUndock;
            }
            // Re-runs UpdateTabs so the new value reaches every tab immediately.
            set
            {
                base.AllowUndock = value;
                UpdateTabs();
            }
        }

        /// <summary>
        /// Forwards the paused state to each tab's control, skipping tabs without one, then
        /// re-checks the active control's size.
        /// </summary>
        protected override void OnPausedChanged(bool paused)
        {
            // Dispatch changes by tabs
            foreach (CustomTab tab in tabCollection)
            {
                GenericUserControl ctrl = tab.TabSpecificControl;
                if (ctrl != null)
                {
                    ctrl.Paused = paused;
                }
            }
            VerifyTabSize();
        }

        #endregion

        /// <summary>
        /// Applies the stored resources to the panel and to this control. ResumeLayout(false)
        /// resumes layout without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseTabControl));
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // BaseTabControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DisplayName = "BaseTabControl";
            this.DisplayStyle = ElteNo.GenericUserControl.DisplayStyleEnum.FillStyle;
            this.Name = "BaseTabControl";
            this.PaintBevel = false;
            this.TabLeft = 0;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the component container only when called with disposing true, then lets the
        /// base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
