using System.Windows;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>
    /// The ventilations the learner gives: in real time the airway drawing follows each breath,
    /// otherwise the moving average rate is shown.
    /// </summary>
    public class Ventilations : PerformanceIndicatorView
    {
        private readonly VentilationsRealTime realTime = new VentilationsRealTime();
        private readonly TextBlock rate = new TextBlock { Text = "Ventilations: -" };

        public Ventilations()
        {
            Parts.Children.Add(realTime);
            Parts.Children.Add(rate);
            RealTime = true;
            PerformanceManager.Instance.VentAvgChange += (s, args) => rate.Text = "Ventilations: " + args.rate + " /min";
        }

        public bool RealTime
        {
            get { return realTime.Visibility == Visibility.Visible; }
            set
            {
                realTime.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                rate.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        /// <summary>Step of the breath animation the drawing shows.</summary>
        public int ManikinAnimationStep
        {
            get { return realTime.getManikinControl().CurrentStep; }
            set { realTime.getManikinControl().CurrentStep = value; }
        }

        public VentilationsRealTime getRealTimeControl()
        {
            return realTime;
        }
    }
}
