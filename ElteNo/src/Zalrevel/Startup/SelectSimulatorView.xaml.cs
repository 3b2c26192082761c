using System.Windows.Controls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for SelectSimulatorView.xaml
    /// </summary>
    public partial class SelectSimulatorView : UserControl
    {
        public SelectSimulatorView()
        {
            // Loads the XAML layout for the simulator selection step.
            InitializeComponent();
        }
    }
}
