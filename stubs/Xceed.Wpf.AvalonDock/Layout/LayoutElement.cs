// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): base of every layout element.
using System.ComponentModel;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public abstract class LayoutElement : ILayoutElement, INotifyPropertyChanged
    {
        ILayoutContainer parent;

        public event PropertyChangedEventHandler PropertyChanged;

        public ILayoutContainer Parent
        {
            get { return parent; }
            // Only PropertyChanged is raised here; AvalonDock's LayoutElement also raises
            // PropertyChanging before it sets a new parent.
            internal set
            {
                if (parent != value)
                {
                    parent = value;
                    RaisePropertyChanged("Parent");
                }
            }
        }

        public LayoutRoot Root
        {
            get
            {
                ILayoutElement element = this;
                while (element.Parent != null)
                {
                    element = element.Parent;
                }
                return element as LayoutRoot;
            }
        }

        protected void RaisePropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
