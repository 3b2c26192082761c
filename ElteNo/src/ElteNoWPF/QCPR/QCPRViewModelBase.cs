using System.ComponentModel;

namespace ElteNoWPF.QCPR
{
    /// <summary>
    /// What the CPR panes share: whether the connected manikin measures CPR at all (the pane then
    /// says so instead of showing figures).
    /// </summary>
    public abstract class QCPRViewModelBase : INotifyPropertyChanged
    {
        private bool isComponentUnavailable;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsComponentUnavailable
        {
            get { return isComponentUnavailable; }
            set
            {
                isComponentUnavailable = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsComponentUnavailable)));
            }
        }
    }
}
