using System.ComponentModel;
using SapsCommonResources;

namespace ElteNoWPF.InstructorInfo
{
    /// <summary>
    /// The scenario's information for the instructor; shown at the start of the session when the
    /// scenario has such a text.
    /// </summary>
    public class InstructorInfo_VM : INotifyPropertyChanged
    {
        private const string InstructorInformationKey = "Scenario_InstructorInformation";
        private string text = "";
        private bool isVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text
        {
            get { return text; }
            private set { text = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Text))); }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisible))); }
        }

        public void SetupParameters()
        {
        }

        /// <summary>Takes the text of the scenario now loaded and shows it if there is one.</summary>
        public void CheckForDisplayAtStart()
        {
            string info;
            Text = SessionResources.Get().TranslatePresentation(InstructorInformationKey, out info) ? info : "";
            IsVisible = Text.Length > 0;
        }
    }
}
