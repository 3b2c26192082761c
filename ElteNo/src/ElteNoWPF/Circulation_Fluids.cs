/*
 * Builds the instructor's circulation and fluids pane in code and turns user input into three
 * grouped events: PulsesChanged, BleedingChanged and SecretionsChanged. Each event carries a fresh
 * snapshot of its whole group, read from the controls. The Pulses, Bleeding and Secretions getters
 * are those snapshots and can be read at any time. Fontanelle, convulsions, torso motion and
 * muscle tone raise no event here and are set through the SimulateUserChanged methods. The
 * visible-state setters show or collapse whole groups.
 */
using System.Windows;
using System.Windows.Controls;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ElteNoWPF
{
    /// <summary>
    /// The instructor's circulation and fluids controls: where pulses are felt, the two bleeding
    /// ports, secretions and urine flow, fontanelle, convulsions, torso motion and muscle tone.
    /// Each change by the user raises the event of its group with the whole group.
    /// </summary>
    public class Circulation_Fluids : UserControl
    {
        public delegate void PulseChangeHandler(object sender, PulseEventArgs args);
        public delegate void BleedingChangeHandler(object sender, BleedingEventArgs args);
        public delegate void SecretionsChangeHandler(object sender, SecretionsEventArgs args);

        public event PulseChangeHandler PulsesChanged;
        public event BleedingChangeHandler BleedingChanged;
        public event SecretionsChangeHandler SecretionsChanged;

        /// <summary>
        /// Index i pairs with PulseNames[i] and with the field the Pulses getter fills from
        /// pulses[i]; reordering one of the three without the others reports a check under the
        /// wrong site.
        /// </summary>
        private readonly CheckBox[] pulses = new CheckBox[11];
        private static readonly string[] PulseNames = { "Central", "Femoral", "Neck", "Right arm", "Left arm", "Right hand", "Left hand", "Right leg", "Left leg", "Right foot", "Left foot" };
        private readonly CheckBox lowerEnabled = new CheckBox { Content = "Lower port bleeding" };
        private readonly Slider lowerValue = new Slider { Minimum = 0, Maximum = 100 };
        private readonly CheckBox lowerVenous = new CheckBox { Content = "Venous" };
        private readonly CheckBox upperEnabled = new CheckBox { Content = "Upper port bleeding" };
        private readonly Slider upperValue = new Slider { Minimum = 0, Maximum = 100 };
        private readonly CheckBox upperVenous = new CheckBox { Content = "Venous" };
        /// <summary>
        /// Uses the same index pairing as the pulses: SecretionNames[i], secretions[i] and the
        /// Secretions getter must stay in step.
        /// </summary>
        private readonly CheckBox[] secretions = new CheckBox[6];
        private static readonly string[] SecretionNames = { "Eyes", "Sweat", "Ears", "Nose", "Mouth", "Froth" };
        private readonly ComboBox urineFlow = new ComboBox();
        private readonly CheckBox fontanelle = new CheckBox { Content = "Fontanelle bulging" };
        private readonly ComboBox convulsions = new ComboBox();
        private readonly ComboBox torsoMotion = new ComboBox();
        private readonly ComboBox muscleTone = new ComboBox();
        private readonly StackPanel bleedingGroup = new StackPanel();
        private readonly StackPanel secretionGroup = new StackPanel();
        private readonly StackPanel fontanelleGroup = new StackPanel();

        public Circulation_Fluids()
        {
            StackPanel pulseGroup = new StackPanel();
            for (int i = 0; i < pulses.Length; i++)
            {
                // Every pulse starts checked, so the first snapshot reports all eleven sites as
                // true.
                pulses[i] = new CheckBox { Content = PulseNames[i], IsChecked = true };
                // Click is raised by user clicks and not when IsChecked is set from code, so only
                // user changes reach PulsesChanged.
                pulses[i].Click += (s, e) => PulsesChanged?.Invoke(this, Pulses);
                pulseGroup.Children.Add(pulses[i]);
            }

            // The upper port controls are placed above the lower port ones.
            foreach (UIElement element in new UIElement[] { upperEnabled, upperValue, upperVenous, lowerEnabled, lowerValue, lowerVenous })
                bleedingGroup.Children.Add(element);
            foreach (CheckBox box in new[] { upperEnabled, upperVenous, lowerEnabled, lowerVenous })
                box.Click += (s, e) => BleedingChanged?.Invoke(this, Bleeding);
            // Unlike Click, a slider's ValueChanged fires for changes from code too, so setting
            // LowerPortValue also raises BleedingChanged.
            lowerValue.ValueChanged += (s, e) => BleedingChanged?.Invoke(this, Bleeding);
            upperValue.ValueChanged += (s, e) => BleedingChanged?.Invoke(this, Bleeding);

            for (int i = 0; i < secretions.Length; i++)
            {
                secretions[i] = new CheckBox { Content = SecretionNames[i] };
                secretions[i].Click += (s, e) => SecretionsChanged?.Invoke(this, Secretions);
                secretionGroup.Children.Add(secretions[i]);
            }
            // The item index is the urine flow type: 0 None, 1 Normal, 2 High.
            foreach (string flow in new[] { "None", "Normal", "High" })
                urineFlow.Items.Add(flow);
            // SelectionChanged fires for selections set from code as well as by the user.
            urineFlow.SelectionChanged += (s, e) => SecretionsChanged?.Invoke(this, Secretions);
            secretionGroup.Children.Add(urineFlow);

            fontanelleGroup.Children.Add(fontanelle);
            // All three lists share the levels None, Low, Medium and High, so an index from 0 to 3
            // passed to a SimulateUserChanged method picks the level at that position.
            foreach (ComboBox choice in new[] { convulsions, torsoMotion, muscleTone })
                foreach (string level in new[] { "None", "Low", "Medium", "High" })
                    choice.Items.Add(level);

            StackPanel panel = new StackPanel();
            // The convulsions, torsoMotion and muscleTone lists sit directly in the panel and not
            // in a group, so ConvulsionControlsVisibleState hides only the convulsions list.
            foreach (UIElement element in new UIElement[] { pulseGroup, bleedingGroup, secretionGroup, fontanelleGroup, convulsions, torsoMotion, muscleTone })
                panel.Children.Add(element);
            Content = panel;
        }

        public PulseEventArgs Pulses
        {
            get
            {
                return new PulseEventArgs
                {
                    PulseCentral = pulses[0].IsChecked == true, PulseFemoral = pulses[1].IsChecked == true, PulseNeck = pulses[2].IsChecked == true,
                    PulseRightArm = pulses[3].IsChecked == true, PulseLeftArm = pulses[4].IsChecked == true,
                    PulseRightHand = pulses[5].IsChecked == true, PulseLeftHand = pulses[6].IsChecked == true,
                    PulseRightLeg = pulses[7].IsChecked == true, PulseLeftLeg = pulses[8].IsChecked == true,
                    PulseRightFoot = pulses[9].IsChecked == true, PulseLeftFoot = pulses[10].IsChecked == true
                };
            }
        }

        public BleedingEventArgs Bleeding
        {
            get
            {
                // The (int) casts truncate, so a slider at 42.9 reports 42.
                return new BleedingEventArgs
                {
                    LowerPortEnabled = lowerEnabled.IsChecked == true, UpperPortEnabled = upperEnabled.IsChecked == true,
                    LowerPortValue = (int)lowerValue.Value, UpperPortValue = (int)upperValue.Value,
                    LowerPortIsVenous = lowerVenous.IsChecked == true, UpperPortIsVenous = upperVenous.IsChecked == true
                };
            }
        }

        public SecretionsEventArgs Secretions
        {
            get
            {
                // With nothing selected, SelectedIndex is -1, which is reported as 0, the same as
                // None.
                return new SecretionsEventArgs
                {
                    SecretionEyesEnabled = secretions[0].IsChecked == true, SecretionSweatEnabled = secretions[1].IsChecked == true,
                    SecretionEarsEnabled = secretions[2].IsChecked == true, SecretionNoseEnabled = secretions[3].IsChecked == true,
                    SecretionMouthEnabled = secretions[4].IsChecked == true, SecretionFrothEnabled = secretions[5].IsChecked == true,
                    UrineFlowType = urineFlow.SelectedIndex < 0 ? 0 : urineFlow.SelectedIndex
                };
            }
        }

        /// <summary>
        /// Write-only: each state is applied to its group and not stored.
        /// </summary>
        public ControlVisibleState BleedingControlsVisibleState { set { Show(bleedingGroup, value); } }
        public ControlVisibleState SecretionControlsVisibleState { set { Show(secretionGroup, value); } }
        public ControlVisibleState FontanellesControlsVisibleState { set { Show(fontanelleGroup, value); } }
        public ControlVisibleState ConvulsionControlsVisibleState { set { Show(convulsions, value); } }
        public int LowerPortValue { set { lowerValue.Value = value; } }

        /// <summary>
        /// Any state other than Visible collapses the element, so it also gives up its layout
        /// space.
        /// </summary>
        private static void Show(UIElement group, ControlVisibleState state)
        {
            group.Visibility = state == ControlVisibleState.Visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikin)
        {
        }

        /// <summary>
        /// No event of this class is attached to these lists, so these calls only change what is
        /// shown.
        /// </summary>
        public void SimulateUserChangedConvulsions(int index)
        {
            convulsions.SelectedIndex = index;
        }

        public void SimulateUserChangedTorsoMotion(int index)
        {
            torsoMotion.SelectedIndex = index;
        }

        public void SimulateUserChangedMuscleTone(int index)
        {
            muscleTone.SelectedIndex = index;
        }

        /// <summary>
        /// Setting IsChecked from code raises no Click, and nothing here listens to the fontanelle
        /// box.
        /// </summary>
        public void SimulateUserChangedFontanelle(bool arg)
        {
            fontanelle.IsChecked = arg;
        }
    }
}
