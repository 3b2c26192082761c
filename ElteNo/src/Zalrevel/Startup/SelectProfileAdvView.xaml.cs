using System.Windows.Controls;
using Lleap.Ui.Base.Bases.UserControls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// View for selecting profile, complemented with typing free text.
    /// </summary>
    public partial class SelectProfileAdvView : LleapBaseSpecialIotUserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SelectProfileAdvView()=> InitializeComponent();
    }
}
