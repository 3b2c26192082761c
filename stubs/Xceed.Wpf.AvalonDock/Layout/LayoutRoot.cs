// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): the root of a layout: the
// root panel and the hidden anchorables.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Markup;

namespace Xceed.Wpf.AvalonDock.Layout
{
    [ContentProperty("RootPanel")]
    public class LayoutRoot : LayoutElement, ILayoutContainer
    {
        LayoutPanel rootPanel;
        LayoutContent activeContent;
        readonly ObservableCollection<LayoutAnchorable> hidden = new ObservableCollection<LayoutAnchorable>();

        public LayoutRoot()
        {
            hidden.CollectionChanged += OnHiddenChanged;
            RootPanel = new LayoutPanel(new LayoutDocumentPane());
        }

        /// <summary>Raised when an element is added to or removed from anywhere in the layout.</summary>
        public event EventHandler Updated;

        public LayoutPanel RootPanel
        {
            get { return rootPanel; }
            set
            {
                if (rootPanel == value)
                {
                    return;
                }
                if (rootPanel != null && rootPanel.Parent == this)
                {
                    rootPanel.Parent = null;
                }
                rootPanel = value;
                if (rootPanel != null)
                {
                    if (rootPanel.Parent != null && rootPanel.Parent != this)
                    {
                        rootPanel.Parent.RemoveChild(rootPanel);
                    }
                    rootPanel.Parent = this;
                }
                RaisePropertyChanged("RootPanel");
                RaiseUpdated();
            }
        }

        /// <summary>Anchorables hidden by the user; their Parent is this root.</summary>
        public ObservableCollection<LayoutAnchorable> Hidden
        {
            get { return hidden; }
        }

        public LayoutContent ActiveContent
        {
            get { return activeContent; }
            set
            {
                if (activeContent == value)
                {
                    return;
                }
                var previous = activeContent;
                activeContent = value;
                if (previous != null)
                {
                    previous.IsActive = false;
                }
                if (activeContent != null)
                {
                    activeContent.IsActive = true;
                }
                RaisePropertyChanged("ActiveContent");
            }
        }

        /// <summary>
        /// This stub yields only RootPanel and then the hidden anchorables, unlike AvalonDock's
        /// LayoutRoot, whose children also include the four side anchor groups and the floating
        /// windows.
        /// </summary>
        public IEnumerable<ILayoutElement> Children
        {
            get
            {
                if (rootPanel != null)
                {
                    yield return rootPanel;
                }
                foreach (var anchorable in hidden)
                {
                    yield return anchorable;
                }
            }
        }

        /// <summary>
        /// Matches Children: one for a RootPanel plus the hidden count; AvalonDock's count also
        /// takes in the four sides and the floating windows.
        /// </summary>
        public int ChildrenCount
        {
            get { return (rootPanel != null ? 1 : 0) + hidden.Count; }
        }

        public void RemoveChild(ILayoutElement element)
        {
            if (element == rootPanel)
            {
                RootPanel = null;
            }
            else
            {
                hidden.Remove(element as LayoutAnchorable);
            }
        }

        internal void RaiseUpdated()
        {
            var handler = Updated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        void OnHiddenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (LayoutAnchorable anchorable in e.OldItems)
                {
                    if (anchorable.Parent == this)
                    {
                        anchorable.Parent = null;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (LayoutAnchorable anchorable in e.NewItems)
                {
                    if (anchorable.Parent != null && anchorable.Parent != this)
                    {
                        anchorable.Parent.RemoveChild(anchorable);
                    }
                    anchorable.Parent = this;
                }
            }
            RaiseUpdated();
        }
    }
}
