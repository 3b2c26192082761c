// Stand-in for AvalonDock's DockingManager (Xceed.Wpf.AvalonDock, outside library). It holds the
// layout (LayoutRoot), puts a content into it for each object of AnchorablesSource and
// DocumentsSource (placed by LayoutUpdateStrategy, else in the first pane of that kind), makes a
// LayoutItem for each content (styled by LayoutItemContainerStyle/-Selector) and shows the layout
// plainly: panels as grids with splitters, panes as tab controls (empty panes left out), each
// object through LayoutItemTemplate/-Selector. It does not drag, float or auto-hide panes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Xceed.Wpf.AvalonDock.Themes;

namespace Xceed.Wpf.AvalonDock
{
    /// <summary>
    /// This stub derives from ContentControl and shows the view it builds as its Content, so a
    /// Content set from outside is overwritten by the next Rebuild. AvalonDock's DockingManager is
    /// a Control drawn by its template. This stub also has no ActiveContent property and no
    /// DocumentClosing or DocumentClosed events, which AvalonDock's DockingManager has.
    /// </summary>
    [ContentProperty("Layout")]
    public class DockingManager : ContentControl
    {
        public static readonly DependencyProperty LayoutProperty = DependencyProperty.Register(
            "Layout", typeof(LayoutRoot), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnLayoutChanged((LayoutRoot)e.OldValue, (LayoutRoot)e.NewValue)));

        public static readonly DependencyProperty AnchorablesSourceProperty = DependencyProperty.Register(
            "AnchorablesSource", typeof(IEnumerable), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue, false)));

        public static readonly DependencyProperty DocumentsSourceProperty = DependencyProperty.Register(
            "DocumentsSource", typeof(IEnumerable), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnSourceChanged((IEnumerable)e.OldValue, (IEnumerable)e.NewValue, true)));

        public static readonly DependencyProperty LayoutItemTemplateProperty = DependencyProperty.Register(
            "LayoutItemTemplate", typeof(DataTemplate), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnViewPropertyChanged()));

        public static readonly DependencyProperty LayoutItemTemplateSelectorProperty = DependencyProperty.Register(
            "LayoutItemTemplateSelector", typeof(DataTemplateSelector), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnViewPropertyChanged()));

        public static readonly DependencyProperty LayoutItemContainerStyleProperty = DependencyProperty.Register(
            "LayoutItemContainerStyle", typeof(Style), typeof(DockingManager), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty LayoutItemContainerStyleSelectorProperty = DependencyProperty.Register(
            "LayoutItemContainerStyleSelector", typeof(StyleSelector), typeof(DockingManager), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty LayoutUpdateStrategyProperty = DependencyProperty.Register(
            "LayoutUpdateStrategy", typeof(ILayoutUpdateStrategy), typeof(DockingManager), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register(
            "Theme", typeof(Theme), typeof(DockingManager),
            new FrameworkPropertyMetadata(null, (d, e) => ((DockingManager)d).OnThemeChanged((Theme)e.NewValue)));

        readonly Dictionary<LayoutContent, LayoutItem> items = new Dictionary<LayoutContent, LayoutItem>();
        readonly Dictionary<object, ContentPresenter> presenters = new Dictionary<object, ContentPresenter>();
        List<object> anchorableObjects = new List<object>();
        List<object> documentObjects = new List<object>();
        ResourceDictionary themeResources;
        bool rebuildPending;

        public DockingManager()
        {
            Layout = new LayoutRoot();
        }

        public LayoutRoot Layout
        {
            get { return (LayoutRoot)GetValue(LayoutProperty); }
            set { SetValue(LayoutProperty, value); }
        }

        public IEnumerable AnchorablesSource
        {
            get { return (IEnumerable)GetValue(AnchorablesSourceProperty); }
            set { SetValue(AnchorablesSourceProperty, value); }
        }

        public IEnumerable DocumentsSource
        {
            get { return (IEnumerable)GetValue(DocumentsSourceProperty); }
            set { SetValue(DocumentsSourceProperty, value); }
        }

        public DataTemplate LayoutItemTemplate
        {
            get { return (DataTemplate)GetValue(LayoutItemTemplateProperty); }
            set { SetValue(LayoutItemTemplateProperty, value); }
        }

        public DataTemplateSelector LayoutItemTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(LayoutItemTemplateSelectorProperty); }
            set { SetValue(LayoutItemTemplateSelectorProperty, value); }
        }

        public Style LayoutItemContainerStyle
        {
            get { return (Style)GetValue(LayoutItemContainerStyleProperty); }
            set { SetValue(LayoutItemContainerStyleProperty, value); }
        }

        public StyleSelector LayoutItemContainerStyleSelector
        {
            get { return (StyleSelector)GetValue(LayoutItemContainerStyleSelectorProperty); }
            set { SetValue(LayoutItemContainerStyleSelectorProperty, value); }
        }

        public ILayoutUpdateStrategy LayoutUpdateStrategy
        {
            get { return (ILayoutUpdateStrategy)GetValue(LayoutUpdateStrategyProperty); }
            set { SetValue(LayoutUpdateStrategyProperty, value); }
        }

        public Theme Theme
        {
            get { return (Theme)GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        /// <summary>The item made for a content of the layout, or null.</summary>
        public LayoutItem GetLayoutItemFromModel(LayoutContent content)
        {
            LayoutItem item;
            return content != null && items.TryGetValue(content, out item) ? item : null;
        }

        void OnLayoutChanged(LayoutRoot oldLayout, LayoutRoot newLayout)
        {
            if (oldLayout != null)
            {
                oldLayout.Updated -= OnLayoutUpdated;
            }
            foreach (var item in items.Values)
            {
                item.Detach();
            }
            items.Clear();
            if (newLayout != null)
            {
                newLayout.Updated += OnLayoutUpdated;
                // A loaded layout decides which of its contents are shown; the objects it lacks
                // are then put in, as in a new layout.
                EnsureItems(true);
                SyncSource(AnchorablesSource, false);
                SyncSource(DocumentsSource, true);
            }
            ScheduleRebuild();
        }

        void OnSourceChanged(IEnumerable oldSource, IEnumerable newSource, bool documents)
        {
            var oldNotifying = oldSource as INotifyCollectionChanged;
            if (oldNotifying != null)
            {
                oldNotifying.CollectionChanged -= documents ? (NotifyCollectionChangedEventHandler)OnDocumentsSourceChanged : OnAnchorablesSourceChanged;
            }
            var newNotifying = newSource as INotifyCollectionChanged;
            if (newNotifying != null)
            {
                newNotifying.CollectionChanged += documents ? (NotifyCollectionChangedEventHandler)OnDocumentsSourceChanged : OnAnchorablesSourceChanged;
            }
            SyncSource(newSource, documents);
        }

        void OnAnchorablesSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncSource(AnchorablesSource, false);
        }

        void OnDocumentsSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            SyncSource(DocumentsSource, true);
        }

        /// <summary>
        /// Drops the contents whose object has left the source and puts a content in for each
        /// object the layout lacks.
        /// </summary>
        void SyncSource(IEnumerable source, bool documents)
        {
            var objects = source == null ? new List<object>() : source.Cast<object>().ToList();
            var previous = documents ? documentObjects : anchorableObjects;
            if (documents)
            {
                documentObjects = objects;
            }
            else
            {
                anchorableObjects = objects;
            }
            var layout = Layout;
            if (layout == null)
            {
                return;
            }
            var contents = layout.Descendents().OfType<LayoutContent>().Where(c => (c is LayoutDocument) == documents).ToList();
            foreach (var content in contents)
            {
                if (content.Content != null && previous.Contains(content.Content) && !objects.Contains(content.Content))
                {
                    content.Parent.RemoveChild(content);
                }
            }
            var present = contents.Select(c => c.Content).ToList();
            foreach (var item in objects)
            {
                if (!present.Contains(item))
                {
                    Insert(layout, item, documents);
                }
            }
            EnsureItems(false);
        }

        void Insert(LayoutRoot layout, object item, bool document)
        {
            var strategy = LayoutUpdateStrategy;
            if (document)
            {
                var pane = layout.Descendents().OfType<LayoutDocumentPane>().FirstOrDefault();
                var content = new LayoutDocument { Content = item };
                if (strategy == null || !strategy.BeforeInsertDocument(layout, content, pane))
                {
                    if (pane == null)
                    {
                        pane = new LayoutDocumentPane();
                        RootPanelOf(layout).Children.Add(pane);
                    }
                    pane.Children.Add(content);
                }
                if (strategy != null)
                {
                    strategy.AfterInsertDocument(layout, content);
                }
            }
            else
            {
                var pane = layout.Descendents().OfType<LayoutAnchorablePane>().FirstOrDefault();
                var content = new LayoutAnchorable { Content = item };
                if (strategy == null || !strategy.BeforeInsertAnchorable(layout, content, pane))
                {
                    if (pane == null)
                    {
                        pane = new LayoutAnchorablePane();
                        RootPanelOf(layout).Children.Add(pane);
                    }
                    pane.Children.Add(content);
                }
                if (strategy != null)
                {
                    strategy.AfterInsertAnchorable(layout, content);
                }
            }
        }

        static LayoutPanel RootPanelOf(LayoutRoot layout)
        {
            if (layout.RootPanel == null)
            {
                layout.RootPanel = new LayoutPanel();
            }
            return layout.RootPanel;
        }

        /// <summary>Makes an item for each new content of the layout and drops those of gone ones.</summary>
        void EnsureItems(bool layoutWins)
        {
            var layout = Layout;
            var contents = layout == null ? new List<LayoutContent>() : layout.Descendents().OfType<LayoutContent>().ToList();
            foreach (var gone in items.Keys.Except(contents).ToList())
            {
                items[gone].Detach();
                items.Remove(gone);
            }
            foreach (var content in contents)
            {
                if (items.ContainsKey(content))
                {
                    continue;
                }
                LayoutItem item = content is LayoutAnchorable ? (LayoutItem)new LayoutAnchorableItem() : new LayoutDocumentItem();
                items[content] = item;
                var style = LayoutItemContainerStyle;
                var selector = LayoutItemContainerStyleSelector;
                if (style == null && selector != null)
                {
                    style = selector.SelectStyle(content.Content, item);
                }
                item.Attach(content, style, layoutWins);
            }
        }

        void OnLayoutUpdated(object sender, EventArgs e)
        {
            ScheduleRebuild();
        }

        void OnViewPropertyChanged()
        {
            foreach (var presenter in presenters.Values)
            {
                presenter.ContentTemplate = LayoutItemTemplate;
                presenter.ContentTemplateSelector = LayoutItemTemplateSelector;
            }
        }

        void OnThemeChanged(Theme theme)
        {
            if (themeResources != null)
            {
                Resources.MergedDictionaries.Remove(themeResources);
                themeResources = null;
            }
            if (theme != null)
            {
                themeResources = new ResourceDictionary { Source = theme.GetResourceUri() };
                Resources.MergedDictionaries.Add(themeResources);
            }
        }

        void ScheduleRebuild()
        {
            if (rebuildPending)
            {
                return;
            }
            rebuildPending = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(Rebuild));
        }

        /// <summary>Builds the view of the layout anew; each object keeps its one presenter.</summary>
        void Rebuild()
        {
            rebuildPending = false;
            EnsureItems(true);
            var layout = Layout;
            var objects = layout == null ? new List<object>() : layout.Descendents().OfType<LayoutContent>().Select(c => c.Content).ToList();
            foreach (var pair in presenters.ToList())
            {
                var border = pair.Value.Parent as Border;
                if (border != null)
                {
                    border.Child = null;
                }
                if (!objects.Contains(pair.Key))
                {
                    presenters.Remove(pair.Key);
                }
            }
            Content = layout == null || layout.RootPanel == null ? null : Build(layout.RootPanel);
        }

        UIElement Build(ILayoutElement element)
        {
            var panel = element as LayoutPanel;
            if (panel != null)
            {
                return BuildPanel(panel);
            }
            var anchorablePane = element as LayoutAnchorablePane;
            if (anchorablePane != null)
            {
                return anchorablePane.ChildrenCount == 0 ? null : BuildPane(new LayoutAnchorablePaneControl(anchorablePane), anchorablePane.Children);
            }
            var documentPane = element as LayoutDocumentPane;
            if (documentPane != null)
            {
                return documentPane.ChildrenCount == 0 ? null : BuildPane(new LayoutDocumentPaneControl(documentPane), documentPane.Children);
            }
            return null;
        }

        UIElement BuildPanel(LayoutPanel panel)
        {
            var parts = panel.Children
                .Select(c => new { Model = (ILayoutPositionableElement)c, View = Build(c) })
                .Where(p => p.View != null)
                .ToList();
            if (parts.Count == 0)
            {
                return null;
            }
            var horizontal = panel.Orientation == Orientation.Horizontal;
            var grid = new Grid();
            var definitions = new List<DefinitionBase>();
            for (var i = 0; i < parts.Count; i++)
            {
                if (i > 0)
                {
                    var splitter = new GridSplitter
                    {
                        ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                        ResizeDirection = horizontal ? GridResizeDirection.Columns : GridResizeDirection.Rows,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch,
                    };
                    AddPart(grid, splitter, new GridLength(4), horizontal);
                    splitter.DragCompleted += (s, e) =>
                    {
                        // The splitter changed the sizes of the grid: the layout keeps them.
                        for (var j = 0; j < parts.Count; j++)
                        {
                            var definition = definitions[j];
                            if (horizontal)
                            {
                                parts[j].Model.DockWidth = ((ColumnDefinition)definition).Width;
                            }
                            else
                            {
                                parts[j].Model.DockHeight = ((RowDefinition)definition).Height;
                            }
                        }
                    };
                }
                definitions.Add(AddPart(grid, parts[i].View, horizontal ? parts[i].Model.DockWidth : parts[i].Model.DockHeight, horizontal));
            }
            return grid;
        }

        static DefinitionBase AddPart(Grid grid, UIElement view, GridLength size, bool horizontal)
        {
            DefinitionBase definition;
            if (horizontal)
            {
                var column = new ColumnDefinition { Width = size };
                grid.ColumnDefinitions.Add(column);
                Grid.SetColumn(view, grid.ColumnDefinitions.Count - 1);
                definition = column;
            }
            else
            {
                var row = new RowDefinition { Height = size };
                grid.RowDefinitions.Add(row);
                Grid.SetRow(view, grid.RowDefinitions.Count - 1);
                definition = row;
            }
            grid.Children.Add(view);
            return definition;
        }

        UIElement BuildPane(TabControl control, IEnumerable<LayoutContent> contents)
        {
            foreach (var content in contents)
            {
                var tab = new TabItem { Tag = content };
                var item = GetLayoutItemFromModel(content);
                tab.SetBinding(HeaderedContentControl.HeaderProperty, item != null
                    ? new Binding("Title") { Source = item }
                    : new Binding("Title") { Source = content });
                tab.SetBinding(TabItem.IsSelectedProperty, new Binding("IsSelected") { Source = content, Mode = BindingMode.TwoWay });
                tab.Content = new Border { Child = PresenterFor(content.Content) };
                control.Items.Add(tab);
            }
            control.PreviewMouseDown += (s, e) =>
            {
                var tab = control.SelectedItem as TabItem;
                if (tab != null)
                {
                    ((LayoutContent)tab.Tag).IsActive = true;
                }
            };
            return control;
        }

        ContentPresenter PresenterFor(object content)
        {
            ContentPresenter presenter;
            if (content == null || !presenters.TryGetValue(content, out presenter))
            {
                presenter = new ContentPresenter
                {
                    Content = content,
                    ContentTemplate = LayoutItemTemplate,
                    ContentTemplateSelector = LayoutItemTemplateSelector,
                };
                if (content != null)
                {
                    presenters[content] = presenter;
                }
            }
            var border = presenter.Parent as Border;
            if (border != null)
            {
                // The same object in two contents is shown in the last one built.
                border.Child = null;
            }
            return presenter;
        }
    }
}
