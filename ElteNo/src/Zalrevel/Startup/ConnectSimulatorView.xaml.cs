/*
 * Code-behind for the ConnectSimulatorView user control; its constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using ElteNoPublic;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Tools;
using Zalrevel.Startup;

namespace Zalrevel.Startup
{
	/// <summary>
	/// Interaction logic for ConnectSimulatorView.xaml
	/// </summary>
	public partial class ConnectSimulatorView : UserControl
	{
		public ConnectSimulatorView()
		{
			this.InitializeComponent();

		}



	}
}
