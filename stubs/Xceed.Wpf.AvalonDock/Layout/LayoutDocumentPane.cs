// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a pane of documents shown as
// tabs.
using System;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutDocumentPane : LayoutPositionableGroup<LayoutContent>, ILayoutPane
    {
        string id;

        public LayoutDocumentPane()
        {
        }

        public LayoutDocumentPane(LayoutContent content)
        {
            Children.Add(content);
        }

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
