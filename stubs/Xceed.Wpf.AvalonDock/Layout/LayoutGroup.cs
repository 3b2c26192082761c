// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): groups of layout elements
// (panels and panes). A child added to a group leaves the group it was in.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace Xceed.Wpf.AvalonDock.Layout
{
    [ContentProperty("Children")]
    public abstract class LayoutGroup<T> : LayoutElement, ILayoutContainer where T : class, ILayoutElement
    {
        readonly ObservableCollection<T> children = new ObservableCollection<T>();

        protected LayoutGroup()
        {
            children.CollectionChanged += OnChildrenChanged;
        }

        public ObservableCollection<T> Children
        {
            get { return children; }
        }

        IEnumerable<ILayoutElement> ILayoutContainer.Children
        {
            get { return children.Cast<ILayoutElement>(); }
        }

        public int ChildrenCount
        {
            get { return children.Count; }
        }

        public int IndexOfChild(ILayoutElement element)
        {
            return children.IndexOf(element as T);
        }

        public void RemoveChild(ILayoutElement element)
        {
            children.Remove(element as T);
        }

        void OnChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (LayoutElement child in e.OldItems)
                {
                    if (child.Parent == this)
                    {
                        child.Parent = null;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (LayoutElement child in e.NewItems)
                {
                    if (child.Parent != null && child.Parent != this)
                    {
                        child.Parent.RemoveChild(child);
                    }
                    child.Parent = this;
                }
            }
            // Unlike AvalonDock's LayoutGroup, no PropertyChanged for ChildrenCount is raised and
            // no visibility is recomputed when the children change; only the hook and the root's
            // update run.
            OnChildrenCollectionChanged();
            var root = Root;
            if (root != null)
            {
                root.RaiseUpdated();
            }
        }

        protected virtual void OnChildrenCollectionChanged()
        {
        }
    }

    /// <summary>A group with a size inside the panel that holds it (pixels, star share or Auto).</summary>
    public abstract class LayoutPositionableGroup<T> : LayoutGroup<T>, ILayoutPositionableElement where T : class, ILayoutElement
    {
        GridLength dockWidth = new GridLength(1.0, GridUnitType.Star);
        GridLength dockHeight = new GridLength(1.0, GridUnitType.Star);

        public GridLength DockWidth
        {
            get { return dockWidth; }
            set
            {
                if (dockWidth != value)
                {
                    dockWidth = value;
                    RaisePropertyChanged("DockWidth");
                }
            }
        }

        public GridLength DockHeight
        {
            get { return dockHeight; }
            set
            {
                if (dockHeight != value)
                {
                    dockHeight = value;
                    RaisePropertyChanged("DockHeight");
                }
            }
        }
    }
}
