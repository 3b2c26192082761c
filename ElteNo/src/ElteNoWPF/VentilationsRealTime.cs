using System.Windows.Controls;

namespace ElteNoWPF
{
    /// <summary>The airway drawing of the ventilations view, following each breath as it is given.</summary>
    public class VentilationsRealTime : UserControl
    {
        private readonly AirwayManikin manikin = new AirwayManikin();

        public VentilationsRealTime()
        {
            Content = manikin;
        }

        public AirwayManikin getManikinControl()
        {
            return manikin;
        }
    }
}
