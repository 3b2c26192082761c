// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a panel that lays its
// children (panels and panes) side by side or one above the other.
using System.Windows.Controls;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutPanel : LayoutPositionableGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        Orientation orientation;

        public LayoutPanel()
        {
        }

        public LayoutPanel(ILayoutPanelElement firstChild)
        {
            Children.Add(firstChild);
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                if (orientation != value)
                {
                    orientation = value;
                    RaisePropertyChanged("Orientation");
                }
            }
        }
    }
}
