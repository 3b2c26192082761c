// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a tool pane content. Hiding
// moves it to LayoutRoot.Hidden and remembers its pane and place; showing puts it back there.
using System.Linq;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutAnchorable : LayoutContent
    {
        bool canHide = true;
        bool canAutoHide = true;

        public LayoutAnchorable()
        {
            CanClose = false;
        }

        public bool CanHide
        {
            get { return canHide; }
            set
            {
                if (canHide != value)
                {
                    canHide = value;
                    RaisePropertyChanged("CanHide");
                }
            }
        }

        public bool CanAutoHide
        {
            get { return canAutoHide; }
            set
            {
                if (canAutoHide != value)
                {
                    canAutoHide = value;
                    RaisePropertyChanged("CanAutoHide");
                }
            }
        }

        public bool IsHidden
        {
            get { return Parent is LayoutRoot; }
        }

        /// <summary>True when the anchorable stands in a pane of the layout.</summary>
        public bool IsVisible
        {
            get { return Parent != null && !(Parent is LayoutRoot); }
            set
            {
                if (value)
                {
                    Show();
                }
                else
                {
                    Hide();
                }
            }
        }

        /// <summary>The pane it stood in before it was hidden.</summary>
        public ILayoutContainer PreviousContainer { get; set; }

        public int PreviousContainerIndex { get; set; } = -1;

        /// <summary>Id of the previous pane as read from a layout file, until the layout is joined.</summary>
        internal string PreviousContainerId { get; set; }

        /// <summary>
        /// Unlike AvalonDock, whose Hide raises a cancellable Hiding event first, this stub raises
        /// no such event, so a handler can never stop the content from being hidden.
        /// </summary>
        public void Hide()
        {
            var root = Root;
            if (root == null || IsHidden)
            {
                return;
            }
            var pane = Parent as LayoutAnchorablePane;
            PreviousContainer = Parent;
            PreviousContainerIndex = pane != null ? pane.IndexOfChild(this) : -1;
            root.Hidden.Add(this);
            RaisePropertyChanged("IsVisible");
            RaisePropertyChanged("IsHidden");
        }

        public void Show()
        {
            var root = Root;
            if (root == null || !IsHidden)
            {
                return;
            }
            var pane = PreviousContainer as LayoutAnchorablePane;
            if (pane == null || pane.Root != root)
            {
                pane = root.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
            }
            if (pane == null)
            {
                pane = new LayoutAnchorablePane();
                if (root.RootPanel == null)
                {
                    root.RootPanel = new LayoutPanel();
                }
                root.RootPanel.Children.Add(pane);
            }
            var index = PreviousContainerIndex;
            if (index < 0 || index > pane.ChildrenCount)
            {
                index = pane.ChildrenCount;
            }
            root.Hidden.Remove(this);
            pane.Children.Insert(index, this);
            RaisePropertyChanged("IsVisible");
            RaisePropertyChanged("IsHidden");
        }
    }
}
