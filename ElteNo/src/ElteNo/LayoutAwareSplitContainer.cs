/*
 * Keeps a SplitContainer's Panel1MinSize and Panel2MinSize in step with nested containers of the
 * same type that sit directly in its panels, so that collapsing or expanding content anywhere in a
 * tree of splitters resizes every level. Child containers are tracked as they are added to or
 * removed from the panels. The parent subscribes to each child's CollapseToggle and
 * ChildMinSizeChanged events, so a change travels upward: each level recomputes its limits from
 * LayoutManager measurements plus panel padding, then raises its own event. A splitter drag runs
 * MouseDown (save limits, pin child panes), then SplitterMoving (recompute limits), then
 * SplitterMoved (unpin), then MouseUp (restore saved limits unless flagged as changed). Callers
 * start a collapse or expand chain with MarkPanelContainingControlAsCollapsed or
 * MarkPanelContainingControlAsExpanded.
 */
using System;
using System.Windows.Forms;

namespace ElteNo
{
    #region Delegates and classes

    /// <summary>
    /// Signature of CollapseToggle; the args carry a Collapsed flag and an ActivePanel telling the
    /// receiver which part of the sender the change concerns.
    /// </summary>
    public delegate void CollapseToggleEventHandler(object sender, CollapseToggleEventArgs e);

    /// <summary>
    /// Takes no arguments because the receiver, a parent's UpdateMinSize, re-reads everything it
    /// needs from its own Childs.
    /// </summary>
    public delegate void ChildMinSizeChangedEventHandler();
    #endregion

    /// <summary>
    /// A parent reads firstPanelCollapsed and secondPanelCollapsed on its children, separate from
    /// SplitContainer's own Panel1Collapsed and Panel2Collapsed, to decide how much space each
    /// nested pane still needs.
    /// </summary>
    public class LayoutAwareSplitContainer : SplitContainer
    {
        /// <summary>
        /// Every width and height measurement below comes from this shared instance obtained
        /// through LayoutManager.get().
        /// </summary>
        private LayoutManager LayoutManager = LayoutManager.get();
        /// <summary>
        /// Slot 0 holds the container placed in Panel1 and slot 1 the one in Panel2; a slot is null
        /// while that panel holds none. If two containers are added to the same panel, only the
        /// most recent one is kept in the slot.
        /// </summary>
        private LayoutAwareSplitContainer[] Childs = new LayoutAwareSplitContainer[2];

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Handlers are attached here so that child tracking and drag handling are active from
        /// construction on; InitializeComponent runs first so the components container exists for
        /// Dispose.
        /// </summary>
        public LayoutAwareSplitContainer()
        {
            InitializeComponent();

            this.SplitterMoving += new SplitterCancelEventHandler(AnotherSplitContainer_SplitterMoving);
            this.SplitterMoved += new SplitterEventHandler(AnotherSplitContainer_SplitterMoved);
            this.MouseDown += new MouseEventHandler(AnotherSplitContainer_MouseDown);
            this.MouseUp += new MouseEventHandler(AnotherSplitContainer_MouseUp);
            this.Panel1.ControlAdded += new ControlEventHandler(Panel_ControlAdded);
            this.Panel2.ControlAdded += new ControlEventHandler(Panel_ControlAdded);
            this.Panel1.ControlRemoved += new ControlEventHandler(Panel_ControlRemoved);
            this.Panel2.ControlRemoved += new ControlEventHandler(Panel_ControlRemoved);
        }

        /// <summary>
        /// Sender is the panel whose collection changed; anything that is not Panel1 is treated as
        /// Panel2, since only the two panels are subscribed. Subscribing UpdateMinSize to the
        /// child's ChildMinSizeChanged is what lets a size change deep in the tree reach this
        /// level.
        /// </summary>
        private void Panel_ControlAdded(object sender, ControlEventArgs e)
        {
            if (e.Control is LayoutAwareSplitContainer)
            {
                if (sender.Equals(this.Panel1))
                {
                    Childs[0] = (LayoutAwareSplitContainer)e.Control;
                    Childs[0].CollapseToggle += new CollapseToggleEventHandler(ChildContainer_CollapseToggle);
                    Childs[0].ChildMinSizeChanged += new ChildMinSizeChangedEventHandler(UpdateMinSize);
                }
                else
                {
                    Childs[1] = (LayoutAwareSplitContainer)e.Control;
                    Childs[1].CollapseToggle += new CollapseToggleEventHandler(ChildContainer_CollapseToggle);
                    Childs[1].ChildMinSizeChanged += new ChildMinSizeChangedEventHandler(UpdateMinSize);
                }
            }
        }

        /// <summary>
        /// Clears every slot that refers to the removed container, so later min-size code treats
        /// that panel as holding ordinary controls; the handlers attached in Panel_ControlAdded are
        /// not detached here.
        /// </summary>
        private void Panel_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control is LayoutAwareSplitContainer)
            {
                for (int i = 0; i < Childs.Length; i++)
                {
                    if (Childs[i] != null && Childs[i].Equals(e.Control))
                    {
                        Childs[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container made in InitializeComponent before the base
        /// SplitContainer releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Auto Expand Panels
        /// <summary>
        /// Set when everything in Panel1 is marked collapsed, either by
        /// MarkPanelContainingControlAsCollapsed or by a child collapsing Both; a parent reads it
        /// to skip this pane's width or height.
        /// </summary>
        public bool firstPanelCollapsed = false;
        public bool secondPanelCollapsed = false;

        #region Event

        /// <summary>
        /// Raised with this container as sender; the parent tells Panel1 from Panel2 origin by
        /// comparing the sender to its Childs slots.
        /// </summary>
        public event CollapseToggleEventHandler CollapseToggle;

        /// <summary>
        /// Raised when a child's partial collapse changed one of this container's minimum sizes, so
        /// the parent's UpdateMinSize can recompute.
        /// </summary>
        public event ChildMinSizeChangedEventHandler ChildMinSizeChanged;
        #endregion
        /// <summary>
        /// Recomputes both minimums along the split axis: widths when Vertical, heights when
        /// Horizontal. For a same-orientation child, its visible panes plus its splitter are
        /// summed; otherwise the panel is measured as a whole. Padding is then added. Example:
        /// child panes needing 120 and 80, splitter 4, padding 3 on each side gives 120+4+80+6 =
        /// 210.
        /// </summary>
        public void UpdateMinSize()
        {
            int minSize;

            if (this.Orientation == Orientation.Vertical)
            {
                // Update first panel's minimum size
                if (Childs[0] != null)
                {
                    if (Childs[0].Orientation == Orientation.Vertical)
                    {
                        // A child with both panes collapsed needs no space; minSize stays 0 apart
                        // from padding, and a result of 0 is never applied.
                        if (Childs[0].BothPanelsCollapsed())
                        {
                            minSize = 0;
                        }
                        else if (Childs[0].firstPanelCollapsed)
                        {
                            // Child's first pane is collapsed, so only its second pane's width
                            // counts, and no splitter width is added.
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                        }
                        else
                            if (Childs[0].secondPanelCollapsed)
                            {
                                minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1);
                            }
                            else
                            {
                                minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1) + Childs[0].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                            }
                    }
                    else
                    {
                        // A child split the other way stacks its panes across this axis, so the
                        // panel's own overall width is the measure.
                        minSize = this.LayoutManager.MinimumWidthReached(Panel1);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumWidthReached(Panel1);
                }
                // Padding.Horizontal is left plus right padding, the room the panel adds around
                // its content.
                minSize += Panel1.Padding.Horizontal;

                // Panel1MinSize can only grow in this method; a smaller result leaves the current
                // limit in place.
                if (minSize > 0 && minSize > Panel1MinSize)
                {
                    this.Panel1MinSize = minSize;
                }

                // Update second panels minimum size
                if (Childs[1] != null)
                {
                    if (Childs[1].Orientation == Orientation.Vertical)
                    {
                        if (Childs[1].BothPanelsCollapsed())
                        {
                            minSize = 0;
                        }
                        else if (Childs[1].firstPanelCollapsed)
                        {
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel2);
                        }
                        else
                            if (Childs[1].secondPanelCollapsed)
                            {
                                minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1);
                            }
                            else
                            {
                                minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1) + Childs[1].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[1].Panel2);
                            }
                    }
                    else
                    {
                        minSize = this.LayoutManager.MinimumWidthReached(Panel2);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumWidthReached(Panel2);
                }
                // Unlike Panel1 above, this Vertical branch assigns Panel2MinSize whenever the
                // result is positive, so here it can also shrink.
                minSize += Panel2.Padding.Horizontal;
                if (minSize > 0)
                {
                    this.Panel2MinSize = minSize;
                }
            }
            else
            {
                // Update first panel's minimum size
                if (Childs[0] != null)
                {
                    // In Horizontal orientation the panes sit top and bottom, so heights are
                    // summed; SplitterWidth is the splitter thickness in either orientation.
                    if (Childs[0].Orientation == Orientation.Horizontal)
                    {
                        if (Childs[0].BothPanelsCollapsed())
                        {
                            minSize = 0;
                        }
                        else if (Childs[0].firstPanelCollapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                        }
                        else
                            if (Childs[0].secondPanelCollapsed)
                            {
                                minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1);
                            }
                            else
                            {
                                minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1) + Childs[0].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                            }
                    }
                    else
                    {
                        minSize = this.LayoutManager.MinimumHeightReached(Panel1);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumHeightReached(Panel1);
                }
                // Padding.Vertical is top plus bottom padding.
                minSize += Panel1.Padding.Vertical;

                if (minSize > 0 && minSize > Panel1MinSize)
                {
                    this.Panel1MinSize = minSize;
                }

                // Update second panels minimum size
                if (Childs[1] != null)
                {
                    if (Childs[1].Orientation == Orientation.Horizontal)
                    {
                        if (Childs[1].BothPanelsCollapsed())
                        {
                            minSize = 0;
                        }
                        else if (Childs[1].firstPanelCollapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                        }
                        else
                            if (Childs[1].secondPanelCollapsed)
                            {
                                minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1);
                            }
                            else
                            {
                                minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1) + Childs[1].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                            }
                    }
                    else
                    {
                        minSize = this.LayoutManager.MinimumHeightReached(Panel2);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumHeightReached(Panel2);
                }
                minSize += Panel2.Padding.Vertical;

                // In this Horizontal branch Panel2MinSize, like Panel1MinSize, only grows.
                if (minSize > 0 && minSize > Panel2MinSize)
                {
                    this.Panel2MinSize = minSize;
                }

            }
        }

        /// <summary>
        /// Handles a child's CollapseToggle. When collapsing, ActivePanel names the child part that
        /// collapsed, so the opposite part is measured. When expanding, it names the part now
        /// visible. Any sender that is not Childs[0] is handled as Childs[1].
        /// </summary>
        private void ChildContainer_CollapseToggle(object sender, CollapseToggleEventArgs e)
        {
            int minSize;

            // This event can either be raised from a child container in Panel1 or a child container in Panel2.
            // We need to understand which one we are dealing with.

            if (sender.Equals(Childs[0]))
            {
                // A single child pane collapsing shrinks this panel's limit and only notifies the
                // parent via ChildMinSizeChanged. Only Both marks this panel collapsed and
                // forwards CollapseToggle upward.
                if (e.Collapsed)
                {

                    if (Orientation == Orientation.Vertical)
                    {
                        switch (e.ActivePanel)
                        {
                            case PanelSelection.Panel1:
                                // Child's Panel1 collapsed, so only its Panel2 plus padding is
                                // required; the assignment may lower the limit.
                                this.Panel1MinSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel2) + Panel1.Padding.Horizontal;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Panel2:
                                this.Panel1MinSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1) + Panel1.Padding.Horizontal;
                                OnChildMinSizeChanged();
                                break;
                            // The whole child is collapsed, so this panel needs no space. The
                            // upward event says Both only when Panel2 here is already collapsed
                            // too, otherwise just Panel1.
                            case PanelSelection.Both:
                                this.Panel1MinSize = 0;
                                this.firstPanelCollapsed = true;
                                if (secondPanelCollapsed)
                                {
                                    OnCollapseToggle(true, PanelSelection.Both);
                                }
                                else
                                {
                                    OnCollapseToggle(true, PanelSelection.Panel1);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Same three cases as above, measured by height for a Horizontal
                        // container.
                        switch (e.ActivePanel)
                        {
                            case PanelSelection.Panel1:
                                this.Panel1MinSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel2) + Panel1.Padding.Vertical;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Panel2:
                                this.Panel1MinSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1) + Panel1.Padding.Vertical;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Both:
                                this.Panel1MinSize = 0;
                                this.firstPanelCollapsed = true;
                                if (secondPanelCollapsed)
                                {
                                    OnCollapseToggle(true, PanelSelection.Both);
                                }
                                else
                                {
                                    OnCollapseToggle(true, PanelSelection.Panel1);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Expansion clears both this class's flag and SplitContainer's own
                    // Panel1Collapsed, so the pane is shown again. The parent is told Panel1 when
                    // Panel2 is still collapsed, since only Panel1 is visible, and Both otherwise.
                    this.firstPanelCollapsed = false;
                    this.Panel1Collapsed = false;
                    if (secondPanelCollapsed)
                    {
                        OnCollapseToggle(false, PanelSelection.Panel1);
                    }
                    else
                    {
                        OnCollapseToggle(false, PanelSelection.Both);
                    }

                    // Only a child split the same way adds its pane sizes along this axis; a
                    // crosswise child is measured as a whole further below.
                    if (this.Orientation == Childs[0].Orientation)
                    { // Panel1 is a container with the same orientation.  Action needed.

                        if (Orientation == Orientation.Vertical)
                        { // Panel1 was a container with a vertical listing of its controls, and the collapsed one was in
                            // Panel1
                            minSize = 0;
                            // ActivePanel names which child panes are now visible: one of them
                            // alone, or both plus the child's splitter.
                            switch (e.ActivePanel)
                            {
                                case PanelSelection.Panel1:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1);
                                    break;
                                case PanelSelection.Panel2:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                                    break;
                                case PanelSelection.Both:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1) + Childs[0].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                                    break;
                            }


                            minSize += Panel1.Padding.Horizontal;

                            // If the panel is narrower than its new minimum, the splitter moves
                            // right by the shortfall first; a zero width means there is no layout
                            // yet and the move is skipped. Example: minimum 200, width 150 moves
                            // SplitterDistance by 50.
                            if (minSize > Panel1.Width && Panel1.Width != 0)
                            {
                                this.SplitterDistance += minSize - Panel1.Width;
                            }

                            this.Panel1MinSize = minSize;
                        }
                        else // Orientation == Horizontal
                        { // Panel1 was a container with a horizontal listing of its controls, and the collapsed one was in Panel1
                            minSize = 0;
                            switch (e.ActivePanel)
                            {
                                case PanelSelection.Panel1:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1);
                                    break;
                                case PanelSelection.Panel2:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                                    break;
                                case PanelSelection.Both:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1) + Childs[0].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                                    break;
                            }
                            // Padding.Vertical is top plus bottom padding; the check below mirrors
                            // the width case using height.
                            minSize += Panel1.Padding.Vertical;

                            if (minSize > Panel1.Height && Panel1.Height != 0)
                            {
                                this.SplitterDistance += minSize - Panel1.Height;
                            }

                            this.Panel1MinSize = minSize;

                        }
                    }
                    else
                    {// this.Orientation != Childs[0].Orientation
                     // Panel1 is a container with the opposite orientation.  Use MinimumSize.

                        if (Orientation == Orientation.Vertical)
                        { // Panel1 contains controls in a horizontal configuration
                            // Crosswise child: the whole child container is measured rather than
                            // its panes.
                            this.Panel1MinSize = this.LayoutManager.MinimumWidthReached(Childs[0]) + Panel1.Padding.Horizontal;
                        }
                        else
                        { // Panel1 contains controls in a vertical configuration
                            this.Panel1MinSize = this.LayoutManager.MinimumHeightReached(Childs[0]) + Panel1.Padding.Vertical;
                        }

                        // Tells MouseUp not to put back the Panel1MinSize saved at MouseDown,
                        // since this recomputation replaces it.
                        originalPanel1Changed = true;
                    }
                }
            }
            else
            { // The sender is Childs[1]
                // Mirror of the Childs[0] branch for the container in Panel2, changing
                // Panel2MinSize and secondPanelCollapsed.
                if (e.Collapsed)
                {
                    if (Orientation == Orientation.Vertical)
                    {
                        switch (e.ActivePanel)
                        {
                            case PanelSelection.Panel1:
                                this.Panel2MinSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel2) + Panel2.Padding.Horizontal;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Panel2:
                                this.Panel2MinSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1) + Panel2.Padding.Horizontal;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Both:
                                this.Panel2MinSize = 0;
                                secondPanelCollapsed = true;
                                if (firstPanelCollapsed)
                                {
                                    OnCollapseToggle(true, PanelSelection.Both);
                                }
                                else
                                {
                                    OnCollapseToggle(true, PanelSelection.Panel2);
                                }

                                break;
                        }
                    }
                    else
                    {
                        switch (e.ActivePanel)
                        {
                            case PanelSelection.Panel1:
                                this.Panel2MinSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel2) + Panel2.Padding.Vertical;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Panel2:
                                this.Panel2MinSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1) + Panel2.Padding.Vertical;
                                OnChildMinSizeChanged();
                                break;
                            case PanelSelection.Both:
                                this.Panel2MinSize = 0;
                                secondPanelCollapsed = true;
                                if (firstPanelCollapsed)
                                {
                                    OnCollapseToggle(true, PanelSelection.Both);
                                }
                                else
                                {
                                    OnCollapseToggle(true, PanelSelection.Panel2);
                                }
                                break;
                        }
                    }
                }
                else
                {
                    // Clears secondPanelCollapsed and SplitContainer's Panel2Collapsed. Reports
                    // Panel2 upward if Panel1 is still collapsed, else Both.
                    secondPanelCollapsed = false;
                    this.Panel2Collapsed = false;
                    if (firstPanelCollapsed)
                    {
                        OnCollapseToggle(false, PanelSelection.Panel2);
                    }
                    else
                    {
                        OnCollapseToggle(false, PanelSelection.Both);
                    }

                    if (this.Orientation == Childs[1].Orientation)
                    { // Panel2 is a container with the same orientation.  Action needed.

                        if (Orientation == Orientation.Vertical)
                        { // Panel2 was a container with a vertical listing of its controls, and the collapsed one was in
                            // Panel1

                            minSize = 0;
                            switch (e.ActivePanel)
                            {
                                case PanelSelection.Panel1:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1);
                                    break;
                                case PanelSelection.Panel2:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel2);
                                    break;
                                case PanelSelection.Both:
                                    minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1) + Childs[1].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[1].Panel2);
                                    break;
                            }

                            minSize += Panel2.Padding.Horizontal;

                            // Panel2 grows when the splitter moves left, hence the subtraction.
                            // The move is skipped while Panel1 is collapsed. Example: minimum 180,
                            // width 130 lowers SplitterDistance by 50.
                            if (minSize > Panel2.Width && Panel2.Width != 0 && firstPanelCollapsed == false)
                            {
                                this.SplitterDistance -= minSize - Panel2.Width;
                            }
                            this.Panel2MinSize = minSize;
                        }
                        else
                        { // Panel2 was a container with a horizontal listing of its controls, and the collapsed one was in
                            // Panel1

                            minSize = 0;
                            switch (e.ActivePanel)
                            {
                                case PanelSelection.Panel1:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1);
                                    break;
                                case PanelSelection.Panel2:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                                    break;
                                case PanelSelection.Both:
                                    minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1) + Childs[1].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                                    break;
                            }

                            minSize += Panel2.Padding.Vertical;

                            // Here the splitter only moves when the new minimum also exceeds the
                            // current Panel2MinSize.
                            if (minSize > Panel2MinSize && minSize > Panel2.Height && Panel2.Height != 0 && firstPanelCollapsed == false)
                            {
                                this.SplitterDistance -= minSize - Panel2.Height;
                            }
                            this.Panel2MinSize = minSize;
                        }
                    }// this.Orientation == Childs[1].Orientation
                    else
                    {// this.Orientation != Childs[1].Orientation
                     // Panel2 is a container with the opposite orientation.  Use MinimumSize.

                        if (Orientation == Orientation.Vertical)
                        { // Panel2 contains controls in a horizontal configuration

                            // Crosswise child in a Vertical container: the whole child's width is
                            // measured, and the splitter shifts left only if Panel2 is too narrow
                            // and Panel1 is not collapsed.
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[1]);
                            minSize += Panel2.Padding.Horizontal;

                            if (minSize > Panel2MinSize && Panel2.Width < minSize && Panel2.Width != 0 && firstPanelCollapsed == false)
                            {
                                this.SplitterDistance -= minSize - Panel2.Width;
                            }
                        }
                        else
                        { // Panel2 contains controls in a vertical configuration

                            // Horizontal container: only the child's height plus padding is
                            // computed, and no splitter move is made before assigning.
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[1]);

                            minSize += Panel2.Padding.Vertical;
                        }

                        // If assigning the minimum throws, the exception is reported with this
                        // method's name and execution continues, so the flag below is still set.
                        try
                        {
                            this.Panel2MinSize = minSize;
                        }
                        catch (Exception ex)
                        {
                            NetDataLib.ClientWarningManager.get().reportException(ex, "LayoutAwareSplitContainer.ChildContainer_CollapseToggle");
                        }

                        originalPanel2Changed = true;
                    }
                }
            }
        }
        /// <summary>
        /// Set when a collapse, expand or drag recomputed a panel's minimum, so MouseUp does not
        /// restore that panel's saved value. Nothing in this class sets them back to false.
        /// </summary>
        bool originalPanel1Changed = false;
        bool originalPanel2Changed = false;
        /// <summary>
        /// Recomputes both limits while a drag is in progress. For a same-orientation child with
        /// both panes shown, the child's current pane size nearest the outside is used rather than
        /// its minimum, so the drag can squeeze only the child's inner pane. Example: 150 +
        /// splitter 4 + inner minimum 60 = 214.
        /// </summary>
        private void AnotherSplitContainer_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            int minSize;

            // Update Panel1MinSize
            if (Orientation == Orientation.Vertical)
            {
                if (Childs[0] != null)
                {
                    if (Childs[0].Orientation == Orientation.Vertical)
                    {
                        // Panel1 was a container with a vertical listing of its controls, and the collapsed one was in
                        // Panel1
                        if (Childs[0].Panel1Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                            originalPanel1Changed = true;
                        }
                        else if (Childs[0].Panel2Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[0].Panel1);
                            originalPanel1Changed = true;
                        }
                        else
                        {
                            // Childs[0].Panel1 is pinned by FixedPanel at MouseDown, so its
                            // current width is kept as part of the limit.
                            minSize = Childs[0].Panel1.Width + Childs[0].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[0].Panel2);
                        }
                    }
                    else // Orientation == Horizontal
                    {
                        minSize = this.LayoutManager.MinimumWidthReached(Panel1);
                        originalPanel1Changed = true;
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumWidthReached(Panel1);
                }
                // Padding is added before the positive check, so a panel with padding always
                // receives a limit.
                minSize += Panel1.Padding.Horizontal;

                if (minSize > 0)
                {
                    this.Panel1MinSize = minSize;
                }
            }
            else
            {
                if (Childs[0] != null)
                {
                    // Horizontal counterpart using heights; unlike the Vertical branch, this one
                    // leaves originalPanel1Changed untouched.
                    if (Childs[0].Orientation == Orientation.Horizontal) // Panel1 is a container with the same orientation
                    {
                        // Panel1 was a container with a horizontal listing of its controls, and the collapsed one was in
                        // Panel1
                        if (Childs[0].Panel1Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                        }
                        else if (Childs[0].Panel2Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[0].Panel1);
                        }
                        else
                        {
                            minSize = Childs[0].Panel1.Height + Childs[0].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[0].Panel2);
                        }
                    }
                    else
                    {
                        minSize = this.LayoutManager.MinimumHeightReached(Panel1);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumHeightReached(Panel1);
                }
                minSize += Panel1.Padding.Vertical;

                if (minSize > 0)
                {
                    this.Panel1MinSize = minSize;
                }
            }

            // Update Panel2MinSize
            if (Orientation == Orientation.Vertical)
            {
                if (Childs[1] != null)
                {
                    if (Childs[1].Orientation == Orientation.Vertical) // Panel2 is a container with the same orientation
                    {
                        // Panel2 was a container with a vertical listing of its controls, and the collapsed one was in
                        // Panel1
                        if (Childs[1].Panel1Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel2);
                            originalPanel2Changed = true;
                        }
                        else if (Childs[1].Panel2Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumWidthReached(Childs[1].Panel1);
                            originalPanel2Changed = true;
                        }
                        else
                        {
                            // For the container in Panel2 the outer pane is its Panel2, pinned at
                            // MouseDown, so its current width is counted and the inner Panel1 at
                            // its minimum.
                            minSize = Childs[1].Panel2.Width + Childs[1].SplitterWidth + this.LayoutManager.MinimumWidthReached(Childs[1].Panel1);
                            originalPanel2Changed = true; // Don't want to call back children
                        }
                    }
                    else // Orientation == Horizontal
                    {
                        minSize = this.LayoutManager.MinimumWidthReached(Panel2);
                        originalPanel2Changed = true; // Don't want to call back children

                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumWidthReached(Panel2);
                }

                minSize += Panel2.Padding.Horizontal;

                if (minSize > 0)
                {
                    this.Panel2MinSize = minSize;
                }
            }
            else // Orientation == Orientation.Horizontal
            {
                if (Childs[1] != null)
                {
                    if (Childs[1].Orientation == Orientation.Horizontal)
                    {
                        // Panel2 was a container with a horizontal listing of its controls, and the collapsed one was in
                        // Panel1
                        if (Childs[1].Panel1Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                        }
                        else if (Childs[1].Panel2Collapsed)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1);
                        }
                        else
                        {
                            minSize = Childs[1].Panel2.Height + Childs[1].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[1].Panel1);
                        }


                        // If the combined requirement is taller than this whole container, both
                        // child panes fall back to their minimums and the child's fixed pane is
                        // released so both can shrink. Example: 300 needed in a 250-high
                        // container.
                        if (minSize > this.Size.Height)
                        {
                            minSize = this.LayoutManager.MinimumHeightReached(Childs[1].Panel1) + Childs[1].SplitterWidth + this.LayoutManager.MinimumHeightReached(Childs[1].Panel2);
                            Childs[1].FixedPanel = FixedPanel.None;
                        }
                    }
                    else
                    {
                        minSize = this.LayoutManager.MinimumHeightReached(Panel2);
                    }
                }
                else
                {
                    minSize = this.LayoutManager.MinimumHeightReached(Panel2);
                }

                minSize += Panel2.Padding.Vertical;

                if (minSize > 0)
                {
                    this.Panel2MinSize = minSize;
                }
            }
        }

        /// <summary>
        /// Ends the drag's pinning: every child's panes resize proportionally again instead of one
        /// pane holding its size.
        /// </summary>
        private void AnotherSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (Childs[0] != null)
            {
                Childs[0].FixedPanel = FixedPanel.None;
            }
            if (Childs[1] != null)
            {
                Childs[1].FixedPanel = FixedPanel.None;
            }
        }

        /// <summary>
        /// Limits captured at MouseDown and restored at MouseUp unless the matching
        /// originalPanelChanged flag was set.
        /// </summary>
        int OriginalPanel1MinSize = 0;
        int OriginalPanel2MinSize = 0;
        /// <summary>
        /// Saves the current limits and pins each child's outer pane: Childs[0]'s Panel1 and
        /// Childs[1]'s Panel2. When orientations match, these are the panes farther from this
        /// splitter.
        /// </summary>
        private void AnotherSplitContainer_MouseDown(object sender, MouseEventArgs e)
        {
            OriginalPanel1MinSize = Panel1MinSize;
            OriginalPanel2MinSize = Panel2MinSize;

            if (Childs[0] != null)
            {
                Childs[0].FixedPanel = FixedPanel.Panel1;
            }
            if (Childs[1] != null)
            {
                Childs[1].FixedPanel = FixedPanel.Panel2;
            }
        }

        /// <summary>
        /// Restores the pre-drag limits, dropping those SplitterMoving applied, except for a panel
        /// whose flag marks its minimum as deliberately changed.
        /// </summary>
        private void AnotherSplitContainer_MouseUp(object sender, MouseEventArgs e)
        {
            if (!originalPanel1Changed)
            {
                Panel1MinSize = OriginalPanel1MinSize;
            }
            if (!originalPanel2Changed)
            {
                Panel2MinSize = OriginalPanel2MinSize;
            }
        }

        /// <summary>
        /// Limits saved at collapse time so expansion can restore them; 0 until a collapse has
        /// happened.
        /// </summary>
        int BasePanel1MinSize = 0;
        int BasePanel2MinSize = 0;
        /// <summary>
        /// Marks whichever panel LayoutManager reports as containing ctl as collapsed. Its minimum
        /// is saved and zeroed, and the parent is told either that panel or Both. The two checks
        /// are independent, so a control found in both panels runs both. SplitContainer's own
        /// Panel1Collapsed is not set here.
        /// </summary>
        public void MarkPanelContainingControlAsCollapsed(Control ctl)
        {
            if (this.LayoutManager.ControlExistsInSet(ctl, Panel1))
            {
                BasePanel1MinSize = Panel1MinSize;
                this.Panel1MinSize = 0;
                this.firstPanelCollapsed = true;
                if (secondPanelCollapsed)
                {
                    // Both is reported when the other panel was already marked collapsed, which
                    // makes the parent treat this whole container as collapsed.
                    OnCollapseToggle(true, PanelSelection.Both);
                }
                else
                {
                    OnCollapseToggle(true, PanelSelection.Panel1);
                }
            }
            if (this.LayoutManager.ControlExistsInSet(ctl, Panel2))
            {
                BasePanel2MinSize = Panel2MinSize;
                this.Panel2MinSize = 0;
                secondPanelCollapsed = true;
                if (firstPanelCollapsed)
                {
                    OnCollapseToggle(true, PanelSelection.Both);
                }
                else
                {
                    OnCollapseToggle(true, PanelSelection.Panel2);
                }
            }
        }

        /// <summary>
        /// Reverses MarkPanelContainingControlAsCollapsed. The flag is cleared and the parent
        /// notified first, then SplitContainer's collapse properties are synced to the flags. The
        /// saved minimum is put back, moving the splitter first if the panel is smaller than it.
        /// </summary>
        public void MarkPanelContainingControlAsExpanded(Control ctl)
        {
            if (this.LayoutManager.ControlExistsInSet(ctl, Panel1))
            {

                this.firstPanelCollapsed = false;

                if (secondPanelCollapsed)
                {
                    OnCollapseToggle(false, PanelSelection.Panel1);
                }
                else
                {
                    OnCollapseToggle(false, PanelSelection.Both);
                }
                Panel1Collapsed = false;
                // Keeps Panel2's visible state in line with its flag while Panel1 is shown again.
                Panel2Collapsed = secondPanelCollapsed;

                // Restores only when the limit is still the 0 set at collapse; a value set since
                // then, such as by a child event, is kept.
                if (Panel1MinSize == 0)
                {
                    if (this.Orientation == Orientation.Horizontal)
                    {
                        if (BasePanel1MinSize > Panel1.Height && Panel1.Height != 0)
                        {
                            // Panel1 grows as the splitter moves down or right. Example: saved
                            // 160, current height 100 adds 60 to SplitterDistance.
                            this.SplitterDistance += BasePanel1MinSize - Panel1.Height;
                        }
                    }
                    else
                    {
                        if (BasePanel1MinSize > Panel1.Width && Panel1.Width != 0)
                        {
                            this.SplitterDistance += BasePanel1MinSize - Panel1.Width;
                        }
                    }

                    Panel1MinSize = BasePanel1MinSize;

                }
            }
            if (this.LayoutManager.ControlExistsInSet(ctl, Panel2))
            {
                secondPanelCollapsed = false;

                if (firstPanelCollapsed)
                {
                    OnCollapseToggle(false, PanelSelection.Panel2);
                }
                else
                {
                    OnCollapseToggle(false, PanelSelection.Both);
                }

                Panel2Collapsed = false;

                // Keeps Panel1's visible state in line with firstPanelCollapsed while Panel2 is
                // shown again.
                Panel1Collapsed = firstPanelCollapsed;

                if (Panel2MinSize == 0)
                {

                    if (this.Orientation == Orientation.Horizontal)
                    {
                        if (BasePanel2MinSize > Panel2.Height && Panel2.Height != 0)
                        {
                            // Panel2 grows as the splitter moves up or left, hence the subtraction
                            // of the shortfall.
                            this.SplitterDistance -= BasePanel2MinSize - Panel2.Height;
                        }
                    }
                    else
                    {
                        if (BasePanel2MinSize > Panel2.Width && Panel2.Width != 0)
                        {
                            this.SplitterDistance -= BasePanel2MinSize - Panel2.Width;
                        }
                    }

                    Panel2MinSize = BasePanel2MinSize;
                }
            }
        }

        /// <summary>
        /// True only when both this class's flags are set; a parent's UpdateMinSize then gives this
        /// container zero space.
        /// </summary>
        public bool BothPanelsCollapsed()
        {
            return firstPanelCollapsed && secondPanelCollapsed;
        }

        /// <summary>
        /// Raises CollapseToggle with this container as sender; with no subscriber, such as at the
        /// top of the tree, nothing happens.
        /// </summary>
        private void OnCollapseToggle(bool collapsed, PanelSelection panelSelection)
        {
            if (this.CollapseToggle != null)
                this.CollapseToggle(this, new CollapseToggleEventArgs(collapsed, panelSelection));
        }

        /// <summary>
        /// Notifies the subscribed parent UpdateMinSize; with no subscriber the call does nothing.
        /// </summary>
        private void OnChildMinSizeChanged()
        {
            if (this.ChildMinSizeChanged != null)
            {
                this.ChildMinSizeChanged();
            }
        }
        #endregion
        /// <summary>
        /// Creates the components container that Dispose releases, and scales the control by font.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

    }
}
