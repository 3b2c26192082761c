/*
 * Code-behind for the dialog window; it only loads the window's markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
    public partial class TextInputDialogView : Window
    {
        public TextInputDialogView()
        {
            InitializeComponent();
        }
    }
}
