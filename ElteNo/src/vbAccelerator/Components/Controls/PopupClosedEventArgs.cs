namespace vbAccelerator.Components.Controls
{
	/// <summary>
	/// Handler raised after a popup has closed.
	/// </summary>
	public delegate void PopupClosedEventHandler(object sender, PopupClosedEventArgs e);

	/// <summary>
	/// Data of a popup that has closed.
	/// </summary>
	public class PopupClosedEventArgs : System.EventArgs
	{
	}
}
