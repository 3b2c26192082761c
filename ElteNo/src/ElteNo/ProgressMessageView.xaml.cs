/*
 * Progress window whose content comes entirely from its XAML.
 */
using System.Windows;

using ElteNoPublic.Tools;

using Tools = Zalrevel.Startup.Tools;

namespace ElteNo
{
	public partial class ProgressMessageView : Window
	{
		public ProgressMessageView()
		{
			InitializeComponent();
		}
	}
}
