// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a pane of anchorables (tool
// panes) shown as tabs.
using System;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutAnchorablePane : LayoutPositionableGroup<LayoutAnchorable>, ILayoutPane
    {
        string id;

        public LayoutAnchorablePane()
        {
        }

        public LayoutAnchorablePane(LayoutAnchorable anchorable)
        {
            Children.Add(anchorable);
        }

        /// <summary>Names the pane in a layout file, so hidden anchorables find their way back.</summary>
        public string Id
        {
            get
            {
                if (id == null)
                {
                    id = Guid.NewGuid().ToString();
                }
                return id;
            }
            set { id = value; }
        }

        public string Name { get; set; }
    }
}
