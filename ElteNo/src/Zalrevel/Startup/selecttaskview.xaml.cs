/*
 * Code-behind for the select task view; it only loads the layout defined in XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Lleap.Ui.Base.Bases.UserControls;

namespace Zalrevel.Startup
{
    public partial class SelectTaskView : LleapBaseSpecialIotUserControl
    {
        public SelectTaskView()
        {
            InitializeComponent();
        }
    }
}
