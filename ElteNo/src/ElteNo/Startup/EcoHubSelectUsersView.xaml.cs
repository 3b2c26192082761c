/*
 * Code-behind for the learner selection view; it hides the filter watermark once the filter box
 * takes focus and flips a learner's check state when the row is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElteNo.Startup
{
    /// <summary>
    /// Interaction logic for EcoHubSelectUsersView.xaml
    /// </summary>
    public partial class EcoHubSelectUsersView : Lleap.Ui.Base.Bases.UserControls.LleapBaseSpecialIotUserControl
    {
        public EcoHubSelectUsersView()
        {
            InitializeComponent();
        }

        private void FilterBox_GotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // The watermark is only hidden here; this class never shows it again.
            this.FilterWatermark.Visibility = Visibility.Hidden;
        }
        private void TextBlock_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        
        /// <summary>
        /// Clicking anywhere on the row flips Checked on the learner bound as the row's
        /// DataContext.
        /// </summary>
        private void DockPanel_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ((sender as DockPanel).DataContext as EcohubLearner_ViewModel).Checked = !((sender as DockPanel).DataContext as EcohubLearner_ViewModel).Checked;
        }

    }
}
