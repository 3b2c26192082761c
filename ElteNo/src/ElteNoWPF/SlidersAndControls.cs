/*
 * Builds the airway controls in code as one vertical stack, and passes the user's preset choice
 * and tongue fallback clicks to the AirwayStatusManager singleton. The other direction comes
 * through selectAirwayPreset, clearPresetSelection and the Simulate methods, which set the
 * controls from outside without the preset being written back to the manager.
 */
using System.Windows.Controls;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ElteNoWPF
{
    /// <summary>
    /// The airway preset, the tongue fallback and exhaled CO2 switches and the breathing choices
    /// below the airway drawing. A choice made here goes to the AirwayStatusManager.
    /// </summary>
    public class SlidersAndControls : UserControl
    {
        /// <summary>
        /// Holds every value of AirwayPresetEnum as the enum items themselves, so SelectedItem can
        /// be cast straight back to the enum.
        /// </summary>
        private readonly ComboBox presetComboBox = new ComboBox();
        private readonly CheckBox tongueFallback = new CheckBox { Content = "Tongue fallback" };
        private readonly CheckBox exhaleCO2 = new CheckBox { Content = "Exhaled CO2" };
        private readonly ComboBox chestRise = new ComboBox();
        private readonly ComboBox breathingPattern = new ComboBox();
        private readonly CheckBox stomach = new CheckBox { Content = "Stomach distention" };
        /// <summary>
        /// True while code, not the user, changes the preset selection; the SelectionChanged
        /// handler writes nothing to the manager then.
        /// </summary>
        private bool showing;

        public SlidersAndControls()
        {
            foreach (AirwayStatusManager.AirwayPresetEnum preset in System.Enum.GetValues(typeof(AirwayStatusManager.AirwayPresetEnum)))
                presetComboBox.Items.Add(preset);
            foreach (string step in new[] { "None", "Shallow", "Normal", "Deep" })
                chestRise.Items.Add(step);
            foreach (string pattern in new[] { "Normal", "Irregular", "Gasping" })
                breathingPattern.Items.Add(pattern);

            presetComboBox.SelectionChanged += (s, e) =>
            {
                if (!showing && presetComboBox.SelectedItem != null)
                    AirwayStatusManager.Instance.PresetParam = (AirwayStatusManager.AirwayPresetEnum)presetComboBox.SelectedItem;
            };
            // Click fires only on user clicks and not when IsChecked is set in code, so code that
            // changes the box must set TongueFallbackParam itself.
            tongueFallback.Click += (s, e) => AirwayStatusManager.Instance.TongueFallbackParam = tongueFallback.IsChecked == true;

            StackPanel panel = new StackPanel();
            panel.Children.Add(presetComboBox);
            panel.Children.Add(tongueFallback);
            panel.Children.Add(exhaleCO2);
            panel.Children.Add(chestRise);
            panel.Children.Add(breathingPattern);
            panel.Children.Add(stomach);
            Content = panel;
        }

        public ComboBox getPresetComboBox()
        {
            return presetComboBox;
        }

        public CheckBox getTongueFallbackCheckbox()
        {
            return tongueFallback;
        }

        public void selectAirwayPreset(AirwayStatusManager.AirwayPresetEnum preset)
        {
            // Without the flag, showing the manager's preset here would send that same preset back
            // to the manager through SelectionChanged.
            showing = true;
            presetComboBox.SelectedItem = preset;
            showing = false;
        }

        /// <summary>The airway no longer matches a named preset.</summary>
        public void clearPresetSelection()
        {
            showing = true;
            presetComboBox.SelectedIndex = -1;
            showing = false;
        }

        public void SimulateUserChangeCheckboxes(bool exhaleCO2, bool tongueFallback)
        {
            this.exhaleCO2.IsChecked = exhaleCO2;
            this.tongueFallback.IsChecked = tongueFallback;
            // Setting IsChecked raises no Click, so the manager is updated directly here;
            // exhaleCO2 has no handler and reaches no manager value.
            AirwayStatusManager.Instance.TongueFallbackParam = tongueFallback;
        }

        public void SimulateUserChangedBreathing(int chestRiseIndex, int breathingPatternIndex, int enableStomach)
        {
            // Indices follow the lists filled in the constructor: chest rise 0 None to 3 Deep, and
            // pattern 0 Normal to 2 Gasping; any nonzero enableStomach, such as 1, checks the box.
            chestRise.SelectedIndex = chestRiseIndex;
            breathingPattern.SelectedIndex = breathingPatternIndex;
            stomach.IsChecked = enableStomach != 0;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikin)
        {
        }
    }
}
