using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace ElteNoWPF
{
    /// <summary>
    /// A view of PerformanceIndicators: its parts, one under another, over a background
    /// ("TheBackground", which the host panel copies) that is green while the learner's action goes on.
    /// </summary>
    public abstract class PerformanceIndicatorView : UserControl
    {
        public event EventHandler ActiveChanged;

        private readonly Path background = new Path { Data = new RectangleGeometry(new Rect(0, 0, 1, 1)), Stretch = Stretch.Fill };
        private bool active = true;

        protected PerformanceIndicatorView()
        {
            NameScope.SetNameScope(this, new NameScope());
            RegisterName("TheBackground", background);
            Grid grid = new Grid();
            grid.Children.Add(background);
            grid.Children.Add(Parts);
            Content = grid;
            Active = false;
        }

        protected StackPanel Parts { get; } = new StackPanel();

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
    }
}
