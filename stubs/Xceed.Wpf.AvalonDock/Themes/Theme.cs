// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a theme names a resource
// dictionary that DockingManager merges into its resources.
using System;

namespace Xceed.Wpf.AvalonDock.Themes
{
    public abstract class Theme
    {
        public abstract Uri GetResourceUri();
    }
}
