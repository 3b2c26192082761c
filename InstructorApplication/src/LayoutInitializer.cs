using Xceed.Wpf.AvalonDock.Layout;

namespace InstructorApplication
{
	/// <summary>
	/// Code interpretation for how new controls should be shown
	/// </summary>
	class LayoutInitializer : ILayoutUpdateStrategy
	{

		public bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer)
		{
			// Every anchorable can be hidden, closed or floated, but it cannot be auto-hidden.
			anchorableToShow.CanAutoHide = false;
			anchorableToShow.CanHide = true;
			anchorableToShow.CanClose = true;
			anchorableToShow.CanFloat = true;

			return false; // false == not changed
		}

		public void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown)
		{
		}

		public bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer)
		{
			return false; // false == not changed
		}

		public void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown)
		{
		}
	}
}
