/*
 * Code-behind for the scheduled-session selection view; the constructor only loads the
 * XAML-defined content through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalrevel.Startup
{
    /// <summary>
    /// Interaction logic for SelectSimManagerSelectScheduledSessionView.xaml
    /// </summary>
    public partial class SelectSimManagerSelectScheduledSessionView : ElteNoPublic.Base.UserControls.LleapBaseSpecialIotUserControl
    {
        public SelectSimManagerSelectScheduledSessionView()
        {
            InitializeComponent();
        }
    }
}
