// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): the interfaces of the
// layout model. The model files under Layout/ use no WPF type but GridLength and Orientation.
using System.Collections.Generic;
using System.Windows;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public interface ILayoutElement
    {
        ILayoutContainer Parent { get; }
        LayoutRoot Root { get; }
    }

    public interface ILayoutContainer : ILayoutElement
    {
        IEnumerable<ILayoutElement> Children { get; }
        int ChildrenCount { get; }
        void RemoveChild(ILayoutElement element);
    }

    /// <summary>An element that can stand in a LayoutPanel: a panel or a pane.</summary>
    public interface ILayoutPanelElement : ILayoutElement
    {
    }

    /// <summary>An element with a size inside the panel that holds it.</summary>
    public interface ILayoutPositionableElement : ILayoutElement
    {
        GridLength DockWidth { get; set; }
        GridLength DockHeight { get; set; }
    }

    /// <summary>A pane holding contents shown as tabs.</summary>
    public interface ILayoutPane : ILayoutPanelElement, ILayoutContainer
    {
    }
}
