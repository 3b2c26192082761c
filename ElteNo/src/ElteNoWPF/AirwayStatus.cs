using System.Windows;
using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>
    /// The airway status view: the airway drawing ("manikin") beside the resistance and compliance
    /// ("resistance"); the host looks both up by name.
    /// </summary>
    public class AirwayStatus : UserControl
    {
        public AirwayStatus()
        {
            NameScope.SetNameScope(this, new NameScope());
            AirwayManikin manikin = new AirwayManikin();
            AirwayResistanceCompliance resistance = new AirwayResistanceCompliance();
            RegisterName("manikin", manikin);
            RegisterName("resistance", resistance);

            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(manikin);
            panel.Children.Add(resistance);
            Content = panel;
        }
    }
}
