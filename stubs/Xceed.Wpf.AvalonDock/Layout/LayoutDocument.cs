// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): a document content.
namespace Xceed.Wpf.AvalonDock.Layout
{
    public class LayoutDocument : LayoutContent
    {
    }
}
