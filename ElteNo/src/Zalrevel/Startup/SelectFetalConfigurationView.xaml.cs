using System.Windows.Controls;
using Lleap.Ui.Base.Bases.UserControls;
using SapsCommonResources;

namespace Zalrevel.Startup
{
    /// <summary>
    /// View for selecting configuration.
    /// </summary>
    public partial class SelectFetalConfigurationView : LleapBaseSpecialIotUserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SelectFetalConfigurationView()=> InitializeComponent();
    }
}
