using System.Windows.Controls;

namespace InstructorApplication
{
	/// <summary>
	/// Interaction logic for StatusBar.xaml
	/// </summary>
	public partial class StatusBar : UserControl
	{
		/// <summary>
		/// The status bar is an empty grid.
		/// </summary>
		public StatusBar()
		{
			InitializeComponent();
		}
	}
}
