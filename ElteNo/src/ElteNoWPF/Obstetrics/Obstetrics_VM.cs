using System.ComponentModel;

namespace ElteNoWPF.Obstetrics
{
    /// <summary>The obstetrics pane's content; enabled while the session runs.</summary>
    public class Obstetrics_VM : INotifyPropertyChanged
    {
        private bool isEnabled = true;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                isEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }

        public void SetupParameters()
        {
        }

        public void PrepareToClose()
        {
        }

        public void LanguageUpdated()
        {
        }
    }
}
