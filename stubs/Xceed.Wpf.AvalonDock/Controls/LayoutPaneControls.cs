// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): the plain tab controls that
// DockingManager shows for the panes of the layout; a theme may style them by type.
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    public class LayoutAnchorablePaneControl : TabControl
    {
        internal LayoutAnchorablePaneControl(LayoutAnchorablePane model)
        {
            Model = model;
            TabStripPlacement = Dock.Bottom;
        }

        public LayoutAnchorablePane Model { get; private set; }
    }

    public class LayoutDocumentPaneControl : TabControl
    {
        internal LayoutDocumentPaneControl(LayoutDocumentPane model)
        {
            Model = model;
        }

        public LayoutDocumentPane Model { get; private set; }
    }
}
