using System.Windows;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>
    /// The chest compressions the learner gives: in real time the depth and hand position of the
    /// latest compression (-1: none), otherwise the moving average rate.
    /// </summary>
    public class Compressions : PerformanceIndicatorView
    {
        private readonly TextBlock latest = new TextBlock();
        private readonly TextBlock rateText = new TextBlock();
        private int depth = -1;
        private int handPosition = -1;
        private int rate = -1;

        public Compressions()
        {
            Parts.Children.Add(latest);
            Parts.Children.Add(rateText);
            RealTime = true;
            Show();
        }

        public bool RealTime
        {
            get { return latest.Visibility == Visibility.Visible; }
            set { latest.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>Depth of the latest compression in mm.</summary>
        public int Depth { get { return depth; } set { depth = value; Show(); } }

        /// <summary>1: the hands of the latest compression were placed right, 0: not.</summary>
        public int CorrectHandPosition { get { return handPosition; } set { handPosition = value; Show(); } }

        /// <summary>Compressions per minute (moving average).</summary>
        public int Rate { get { return rate; } set { rate = value; Show(); } }

        private void Show()
        {
            latest.Text = "Depth: " + (depth < 0 ? "-" : depth + " mm") +
                "\nHand position: " + (handPosition < 0 ? "-" : handPosition > 0 ? "correct" : "incorrect");
            rateText.Text = "Rate: " + (rate < 0 ? "-" : rate + " /min");
        }
    }
}
