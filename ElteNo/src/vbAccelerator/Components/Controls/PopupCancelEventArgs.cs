using vbAccelerator.Components.Controls;

namespace vbAccelerator.Components.Controls
{
	/// <summary>
	/// Handler for a popup close that can be cancelled, through the event args.
	/// </summary>
	public delegate void PopupCancelEventHandler(object sender, PopupCancelEventArgs e);

	/// <summary>
	/// Data of a popup close that the handler can cancel (Cancel).
	/// </summary>
	public class PopupCancelEventArgs : System.ComponentModel.CancelEventArgs
	{
	}
}
