using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ElteNoWPF
{
    /// <summary>
    /// The ventilations the learner gives: in real time the airway drawing follows each breath,
    /// otherwise the moving average rate is shown. The background ("TheBackground", which the host
    /// panel copies) is green while ventilations go on.
    /// </summary>
    public class Ventilations : UserControl
    {
        public event EventHandler ActiveChanged;

        private readonly Path background = new Path { Data = new RectangleGeometry(new Rect(0, 0, 1, 1)), Stretch = Stretch.Fill };
        private readonly VentilationsRealTime realTime = new VentilationsRealTime();
        private readonly TextBlock rate = new TextBlock { Text = "Ventilations: -" };
        private bool active = true;

        public Ventilations()
        {
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("TheBackground", background);
            StackPanel panel = new StackPanel();
            panel.Children.Add(realTime);
            panel.Children.Add(rate);
            Grid grid = new Grid();
            grid.Children.Add(background);
            grid.Children.Add(panel);
            Content = grid;
            Active = false;
            RealTime = true;
            PerformanceManager.Instance.VentAvgChange += (s, args) => rate.Text = "Ventilations: " + args.rate + " /min";
        }

        public bool Active
        {
            get { return active; }
            set
            {
                if (active == value)
                    return;
                active = value;
                background.Fill = new SolidColorBrush(active ? Color.FromRgb(204, 232, 204) : Color.FromRgb(230, 230, 230));
                ActiveChanged?.Invoke(this, EventArgs.Empty);
            }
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
