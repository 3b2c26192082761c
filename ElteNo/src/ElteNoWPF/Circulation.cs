/*
 * Shows the heart rate and pulse strengths as plain text, rebuilding the whole text each time a
 * pulse or the heart rate is set; only pulses set at least once are listed.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ElteNoWPF
{
    /// <summary>
    /// The patient's body with the strength of each pulse and the heart rate, as the simulator
    /// reports them.
    /// </summary>
    public class Circulation : UserControl
    {
        public enum PulseType
        {
            PULSE_TYPE_CAROTID_LEFT,
            PULSE_TYPE_CAROTID_RIGHT,
            PULSE_TYPE_FEMORALIS_LEFT,
            PULSE_TYPE_FEMORALIS_RIGHT,
            PULSE_TYPE_DORSALIS_PEDIS_LEFT_FOOT,
            PULSE_TYPE_DORSALIS_PEDIS_RIGHT_FOOT,
            PULSE_TYPE_POSTERIOR_TIBIALIS_LEFT,
            PULSE_TYPE_POSTERIOR_TIBIALIS_RIGHT,
            PULSE_TYPE_POPLITEAL_LEFT,
            PULSE_TYPE_POPLITEAL_RIGHT,
            PULSE_TYPE_RADIALIS_LEFT,
            PULSE_TYPE_RADIALIS_RIGHT,
            PULSE_TYPE_BRACHIALIS
        }

        /// <summary>In the order of the server's pulse enum.</summary>
        public enum PulseStrengthType
        {
            NONE,
            WEAK,
            NORMAL,
            STRONG
        }

        private readonly Dictionary<PulseType, PulseStrengthType> pulses = new Dictionary<PulseType, PulseStrengthType>();
        private readonly TextBlock text = new TextBlock();
        private double heartRate;

        public Circulation()
        {
            Content = text;
        }

        /// <summary>
        /// Reading a pulse that was never set gives NONE without storing it, so that pulse stays
        /// off the display; setting a pulse stores it and redraws.
        /// </summary>
        public PulseStrengthType this[PulseType pulse]
        {
            get { return pulses.TryGetValue(pulse, out PulseStrengthType strength) ? strength : PulseStrengthType.NONE; }
            set { pulses[pulse] = value; Show(); }
        }

        public double HeartRate
        {
            get { return heartRate; }
            set { heartRate = value; Show(); }
        }

        public bool Paused { get; set; }

        /// <summary>
        /// Ignores the manikin and just redraws.
        /// </summary>
        public void UpdateGUIFromCapabilities(ManikinNameEnum manikin)
        {
            Show();
        }

        /// <summary>
        /// Builds, for example, "HR 72" followed by one line per stored pulse, such as
        /// "CAROTID_LEFT: WEAK"; N0 rounds to a whole number, so 71.6 shows as 72, with group
        /// separators from the current culture.
        /// </summary>
        private void Show()
        {
            string s = "HR " + heartRate.ToString("N0");
            foreach (KeyValuePair<PulseType, PulseStrengthType> pulse in pulses)
                s += "\n" + pulse.Key.ToString().Replace("PULSE_TYPE_", "") + ": " + pulse.Value;
            text.Text = s;
        }
    }
}
