using UnifiedTools_CS;
using Zalrevel.Startup;

namespace ElteNo.Startup
{
    /// <summary>
    /// One learner of the EcoHub course in the list to choose from.
    /// </summary>
    public class EcohubLearner_ViewModel : NotifyPropertyChangedBase
    {
        private bool isChecked;

        public EcohubLearner_ViewModel(SimulationCourseUser learner)
        {
            EcohubLearner = learner;
        }

        public SimulationCourseUser EcohubLearner { get; private set; }

        public string Name
        {
            get { return EcohubLearner.name; }
        }

        /// <summary>Chosen by the user; tells the change.</summary>
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                NotifyPropertyChanged(() => Checked);
            }
        }

        /// <summary>Chosen by the program (a choice restored): not told as a change of the user's.</summary>
        public void SetChecked(bool value)
        {
            isChecked = value;
        }
    }
}
