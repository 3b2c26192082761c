using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ElteNoWPF
{
    /// <summary>
    /// The chest compressions the learner gives: in real time the depth and hand position of the
    /// latest compression (-1: none), otherwise the moving average rate. The background
    /// ("TheBackground", which the host panel copies) is green while compressions go on.
    /// </summary>
    public class Compressions : UserControl
    {
        public event EventHandler ActiveChanged;

        private readonly Path background = new Path { Data = new RectangleGeometry(new Rect(0, 0, 1, 1)), Stretch = Stretch.Fill };
        private readonly TextBlock latest = new TextBlock();
        private readonly TextBlock rateText = new TextBlock();
        private bool active = true;
        private int depth = -1;
        private int handPosition = -1;
        private int rate = -1;

        public Compressions()
        {
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("TheBackground", background);
            StackPanel panel = new StackPanel();
            panel.Children.Add(latest);
            panel.Children.Add(rateText);
            Grid grid = new Grid();
            grid.Children.Add(background);
            grid.Children.Add(panel);
            Content = grid;
            Active = false;
            RealTime = true;
            Show();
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
