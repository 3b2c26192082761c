// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): walks of the layout tree.
using System.Collections.Generic;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public static class Extensions
    {
        /// <summary>Every element below the given one, depth first, in document order.</summary>
        public static IEnumerable<ILayoutElement> Descendents(this ILayoutElement element)
        {
            var container = element as ILayoutContainer;
            if (container == null)
            {
                yield break;
            }
            foreach (var child in container.Children)
            {
                yield return child;
                foreach (var below in child.Descendents())
                {
                    yield return below;
                }
            }
        }
    }
}
