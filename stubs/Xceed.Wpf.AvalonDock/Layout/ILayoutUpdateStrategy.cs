// Stand-in for AvalonDock (Xceed.Wpf.AvalonDock, outside library): lets the application place a
// content that the DockingManager inserts from AnchorablesSource/DocumentsSource. A Before method
// returns true when it has placed the content itself.
namespace Xceed.Wpf.AvalonDock.Layout
{
    public interface ILayoutUpdateStrategy
    {
        bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer);

        void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown);

        bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer);

        void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown);
    }
}
