/*
 * Code-behind for the instructions view; its constructor only loads the XAML-defined component.
 */
using Lleap.Ui.Base.Bases.UserControls;
using System.Windows;

namespace Zalrevel.Startup
{
    public partial class InstructionsView : LleapBaseSpecialIotUserControl
    {
        public InstructionsView()
        {
            InitializeComponent();
        }
    }
}
