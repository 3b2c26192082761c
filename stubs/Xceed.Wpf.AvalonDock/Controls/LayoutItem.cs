// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): the item that DockingManager
// makes for each content of the layout. Its DataContext is itself and Model is the content's
// object, so a LayoutItemContainerStyle binds e.g. Title to "{Binding Model.Title}". Its
// properties and the layout content's are kept equal both ways; for an anchorable, Visibility
// Visible shows it and any other value hides it.
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    /// <summary>
    /// This stub has no CloseCommand, FloatCommand, DockAsDocumentCommand or ActivateCommand, which
    /// AvalonDock's LayoutItem offers to its container style, so a style binding to them finds no
    /// such property here.
    /// </summary>
    public abstract class LayoutItem : FrameworkElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(LayoutItem), new FrameworkPropertyMetadata(null, OnItemPropertyChanged));

        public static readonly DependencyProperty ContentIdProperty = DependencyProperty.Register(
            "ContentId", typeof(string), typeof(LayoutItem), new FrameworkPropertyMetadata(null, OnItemPropertyChanged));

        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            "IsSelected", typeof(bool), typeof(LayoutItem), new FrameworkPropertyMetadata(false, OnItemPropertyChanged));

        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            "IsActive", typeof(bool), typeof(LayoutItem), new FrameworkPropertyMetadata(false, OnItemPropertyChanged));

        public static readonly DependencyProperty CanCloseProperty = DependencyProperty.Register(
            "CanClose", typeof(bool), typeof(LayoutItem), new FrameworkPropertyMetadata(true, OnItemPropertyChanged));

        public static readonly DependencyProperty CanFloatProperty = DependencyProperty.Register(
            "CanFloat", typeof(bool), typeof(LayoutItem), new FrameworkPropertyMetadata(true, OnItemPropertyChanged));

        /// <summary>
        /// IconSource has no change callback in this stub, so a value set on the item stays on the
        /// item and never reaches the layout content; in AvalonDock, a change to the item's
        /// IconSource is passed on to LayoutElement.IconSource.
        /// </summary>
        public static readonly DependencyProperty IconSourceProperty = DependencyProperty.Register(
            "IconSource", typeof(ImageSource), typeof(LayoutItem), new FrameworkPropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string ContentId
        {
            get { return (string)GetValue(ContentIdProperty); }
            set { SetValue(ContentIdProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public bool CanClose
        {
            get { return (bool)GetValue(CanCloseProperty); }
            set { SetValue(CanCloseProperty, value); }
        }

        public bool CanFloat
        {
            get { return (bool)GetValue(CanFloatProperty); }
            set { SetValue(CanFloatProperty, value); }
        }

        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        /// <summary>The application's object shown by the content (LayoutContent.Content).</summary>
        public object Model { get; private set; }

        public LayoutContent LayoutElement { get; private set; }

        /// <summary>
        /// Ties the item to its content and applies the style; the style's values name the
        /// content (Title, ContentId) and set its Can* flags. The shown/hidden, selected and
        /// active state then goes from the content to the item (and through two-way bindings to
        /// the object) when layoutWins, so a loaded layout decides what is shown; otherwise (a
        /// content just inserted for an object) from the item to the content.
        /// </summary>
        internal void Attach(LayoutContent content, Style style, bool layoutWins)
        {
            LayoutElement = content;
            Model = content.Content;
            DataContext = this;
            attaching = true;
            SetCurrentValue(TitleProperty, content.Title);
            SetCurrentValue(ContentIdProperty, content.ContentId);
            SetCurrentValue(CanCloseProperty, content.CanClose);
            SetCurrentValue(CanFloatProperty, content.CanFloat);
            SetFlagsFromContent();
            Style = style;
            attaching = false;
            content.Title = Title;
            content.ContentId = ContentId;
            content.CanClose = CanClose;
            content.CanFloat = CanFloat;
            SetFlagsToContent();
            if (layoutWins)
            {
                SetCurrentValue(IsSelectedProperty, content.IsSelected);
                SetCurrentValue(IsActiveProperty, content.IsActive);
                SetStateFromContent();
            }
            else
            {
                content.IsSelected = IsSelected;
                if (IsActive)
                {
                    content.IsActive = true;
                }
                SetStateToContent();
            }
            content.PropertyChanged += OnContentPropertyChanged;
        }

        internal void Detach()
        {
            if (LayoutElement != null)
            {
                LayoutElement.PropertyChanged -= OnContentPropertyChanged;
            }
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
            LayoutElement = null;
        }

        internal bool attaching;

        protected virtual void SetFlagsFromContent()
        {
        }

        protected virtual void SetFlagsToContent()
        {
        }

        protected virtual void SetStateFromContent()
        {
        }

        protected virtual void SetStateToContent()
        {
        }

        protected virtual void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var content = LayoutElement;
            if (content == null)
            {
                return;
            }
            switch (e.PropertyName)
            {
                case "Title": SetCurrentValue(TitleProperty, content.Title); break;
                case "ContentId": SetCurrentValue(ContentIdProperty, content.ContentId); break;
                case "IsSelected": SetCurrentValue(IsSelectedProperty, content.IsSelected); break;
                case "IsActive": SetCurrentValue(IsActiveProperty, content.IsActive); break;
                case "CanClose": SetCurrentValue(CanCloseProperty, content.CanClose); break;
                case "CanFloat": SetCurrentValue(CanFloatProperty, content.CanFloat); break;
            }
        }

        protected virtual void OnItemPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            var content = LayoutElement;
            if (content == null || attaching)
            {
                return;
            }
            if (e.Property == TitleProperty) content.Title = (string)e.NewValue;
            else if (e.Property == ContentIdProperty) content.ContentId = (string)e.NewValue;
            else if (e.Property == IsSelectedProperty) content.IsSelected = (bool)e.NewValue;
            else if (e.Property == IsActiveProperty) content.IsActive = (bool)e.NewValue;
            else if (e.Property == CanCloseProperty) content.CanClose = (bool)e.NewValue;
            else if (e.Property == CanFloatProperty) content.CanFloat = (bool)e.NewValue;
        }

        protected static void OnItemPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LayoutItem)d).OnItemPropertyChanged(e);
        }
    }

    public class LayoutDocumentItem : LayoutItem
    {
    }

    /// <summary>
    /// This stub has no HideCommand, AutoHideCommand or DockCommand, unlike AvalonDock's
    /// LayoutAnchorableItem. Hiding goes only through Visibility and the content's IsVisible.
    /// </summary>
    public class LayoutAnchorableItem : LayoutItem
    {
        public static readonly DependencyProperty CanHideProperty = DependencyProperty.Register(
            "CanHide", typeof(bool), typeof(LayoutAnchorableItem), new FrameworkPropertyMetadata(true, OnItemPropertyChanged));

        public static readonly DependencyProperty CanAutoHideProperty = DependencyProperty.Register(
            "CanAutoHide", typeof(bool), typeof(LayoutAnchorableItem), new FrameworkPropertyMetadata(true, OnItemPropertyChanged));

        static LayoutAnchorableItem()
        {
            VisibilityProperty.OverrideMetadata(typeof(LayoutAnchorableItem), new FrameworkPropertyMetadata(Visibility.Visible, OnItemPropertyChanged));
        }

        public bool CanHide
        {
            get { return (bool)GetValue(CanHideProperty); }
            set { SetValue(CanHideProperty, value); }
        }

        public bool CanAutoHide
        {
            get { return (bool)GetValue(CanAutoHideProperty); }
            set { SetValue(CanAutoHideProperty, value); }
        }

        LayoutAnchorable Anchorable
        {
            get { return LayoutElement as LayoutAnchorable; }
        }

        protected override void SetFlagsFromContent()
        {
            SetCurrentValue(CanHideProperty, Anchorable.CanHide);
            SetCurrentValue(CanAutoHideProperty, Anchorable.CanAutoHide);
        }

        protected override void SetFlagsToContent()
        {
            Anchorable.CanHide = CanHide;
            Anchorable.CanAutoHide = CanAutoHide;
        }

        protected override void SetStateFromContent()
        {
            SetCurrentValue(VisibilityProperty, Anchorable.IsHidden ? Visibility.Hidden : Visibility.Visible);
        }

        protected override void SetStateToContent()
        {
            Anchorable.IsVisible = Visibility == Visibility.Visible;
        }

        protected override void OnContentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnContentPropertyChanged(sender, e);
            var anchorable = Anchorable;
            if (anchorable == null)
            {
                return;
            }
            switch (e.PropertyName)
            {
                case "IsVisible": SetCurrentValue(VisibilityProperty, anchorable.IsVisible ? Visibility.Visible : Visibility.Hidden); break;
                case "CanHide": SetCurrentValue(CanHideProperty, anchorable.CanHide); break;
                case "CanAutoHide": SetCurrentValue(CanAutoHideProperty, anchorable.CanAutoHide); break;
            }
        }

        protected override void OnItemPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnItemPropertyChanged(e);
            var anchorable = Anchorable;
            if (anchorable == null || attaching)
            {
                return;
            }
            if (e.Property == VisibilityProperty) anchorable.IsVisible = (Visibility)e.NewValue == Visibility.Visible;
            else if (e.Property == CanHideProperty) anchorable.CanHide = (bool)e.NewValue;
            else if (e.Property == CanAutoHideProperty) anchorable.CanAutoHide = (bool)e.NewValue;
        }
    }
}
