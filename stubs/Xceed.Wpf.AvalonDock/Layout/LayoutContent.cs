// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a content of the layout (an
// anchorable or a document) that wraps the application's object (Content), found again in a
// layout file by its ContentId.
using System.Windows.Markup;

namespace Xceed.Wpf.AvalonDock.Layout
{
    [ContentProperty("Content")]
    public abstract class LayoutContent : LayoutElement
    {
        string title;
        string contentId;
        object content;
        bool isSelected;
        bool isActive;
        bool isFloating;
        bool canClose = true;
        bool canFloat = true;

        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public string ContentId
        {
            get { return contentId; }
            set
            {
                if (contentId != value)
                {
                    contentId = value;
                    RaisePropertyChanged("ContentId");
                }
            }
        }

        public object Content
        {
            get { return content; }
            set
            {
                if (content != value)
                {
                    content = value;
                    RaisePropertyChanged("Content");
                }
            }
        }

        /// <summary>The tab shown in its pane; selecting one content deselects its siblings.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                if (isSelected && Parent is ILayoutPane)
                {
                    foreach (var sibling in Parent.Children)
                    {
                        var other = sibling as LayoutContent;
                        if (other != null && other != this)
                        {
                            other.IsSelected = false;
                        }
                    }
                }
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>The one content of the layout that has the focus (LayoutRoot.ActiveContent).</summary>
        public bool IsActive
        {
            get { return isActive; }
            set
            {
                if (isActive == value)
                {
                    return;
                }
                isActive = value;
                var root = Root;
                if (root != null)
                {
                    if (isActive)
                    {
                        root.ActiveContent = this;
                    }
                    else if (root.ActiveContent == this)
                    {
                        root.ActiveContent = null;
                    }
                }
                if (isActive)
                {
                    IsSelected = true;
                }
                RaisePropertyChanged("IsActive");
            }
        }

        public bool IsFloating
        {
            get { return isFloating; }
            internal set
            {
                if (isFloating != value)
                {
                    isFloating = value;
                    RaisePropertyChanged("IsFloating");
                }
            }
        }

        public bool CanClose
        {
            get { return canClose; }
            set
            {
                if (canClose != value)
                {
                    canClose = value;
                    RaisePropertyChanged("CanClose");
                }
            }
        }

        public bool CanFloat
        {
            get { return canFloat; }
            set
            {
                if (canFloat != value)
                {
                    canFloat = value;
                    RaisePropertyChanged("CanFloat");
                }
            }
        }

        /// <summary>Marks the content floating; the stand-in keeps showing it in its pane.</summary>
        public void Float()
        {
            // Unlike AvalonDock, where Float opens the content in a floating window, this stub
            // only sets IsFloating and leaves the content in its pane.
            if (CanFloat)
            {
                IsFloating = true;
            }
        }

        public void Dock()
        {
            IsFloating = false;
        }
    }
}
