/*
 * Code-behind for a WPF view that forwards each size change to its view model.
 */
using System.Windows.Controls;


namespace InstructorApplication
{
    public partial class StateView : UserControl
    {
        public StateView()
        {
            InitializeComponent();
        }
        
        private void Resize(object sender, System.Windows.SizeChangedEventArgs e)
        {
            System.Windows.FrameworkElement self = sender as System.Windows.FrameworkElement;
            StateViewModel vm = self.DataContext as StateViewModel;
            // DataContext must be a StateViewModel, and false is always passed as the first
            // argument.
            vm.Resize(false, e.NewSize.Width, e.NewSize.Height);
        }
    }
}
