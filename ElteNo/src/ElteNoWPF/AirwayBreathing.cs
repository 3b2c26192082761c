using System.Windows;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>
    /// The airway and breathing view: the airway drawing ("manikin") above its controls
    /// ("sliderControls"); the hosts look both up by name.
    /// </summary>
    public class AirwayBreathing : UserControl
    {
        public AirwayBreathing()
        {
            NameScope.SetNameScope(this, new NameScope());
            AirwayManikin manikin = new AirwayManikin();
            SlidersAndControls sliderControls = new SlidersAndControls();
            RegisterName("manikin", manikin);
            RegisterName("sliderControls", sliderControls);

            StackPanel panel = new StackPanel();
            panel.Children.Add(manikin);
            panel.Children.Add(sliderControls);
            Content = panel;
        }
    }
}
