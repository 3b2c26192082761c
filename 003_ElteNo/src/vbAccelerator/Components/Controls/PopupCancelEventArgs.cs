using vbAccelerator.Components.Controls;

namespace vbAccelerator.Components.Controls
{
	/// <summary>
	/// Handler for a popup close that can be cancelled, through the event args.
	/// </summary>
	public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);
}
