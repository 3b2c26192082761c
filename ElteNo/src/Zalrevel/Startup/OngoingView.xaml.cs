using Lleap.Ui.Base.Bases.UserControls;
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// View for resending pressings/importing a scenario file.
    /// </summary>
    public partial class OngoingView : LleapBaseSpecialIotUserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public OngoingView()=> InitializeComponent();
    }
}
