/*
 * Shows the airway complications as check boxes, with a text of lung, stomach and resistance
 * findings below them, and converts between the boxes and AirwayIssueEventArgs. Property setters
 * change boxes through ShowValue, which raises the showing flag around each change; OnUserChange
 * ignores calls made while the flag is up or while the view is not interactive. Every user click
 * therefore reports the complete set of complications at once, not only the box that changed. The
 * findings text is rebuilt from the stored fields whenever one of them is set.
 */
using System;
using System.Windows.Controls;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using Pneumothorax = Zalrevel.ScenarioFileLib.Enumerations;

namespace ElteNoWPF
{
    /// <summary>
    /// The airway of the patient as a list of complications that can be switched on and off, with
    /// the lung and stomach findings below it. When interactive, a switch raises AirwayIssueChange
    /// with the complications as they now stand; setting the properties only shows them.
    /// </summary>
    public class AirwayManikin : UserControl
    {
        public delegate void AirwayIssueChangeHandler(object handler, AirwayIssueEventArgs args);

        public event AirwayIssueChangeHandler AirwayIssueChange;
        /// <summary>A vocal sound (by name) the drawing asks to be played.</summary>
        public event Action<string> SoundEvent;

        /// <summary>
        /// Checked maps to the TENSION pneumothorax name, and unchecked maps to the OFF name.
        /// </summary>
        private readonly CheckBox pneumoLeft = new CheckBox { Content = "Pneumothorax left (needle)" };
        private readonly CheckBox pneumoRight = new CheckBox { Content = "Pneumothorax right (needle)" };
        private readonly CheckBox larynx = new CheckBox { Content = "Laryngospasm" };
        private readonly CheckBox pharynx = new CheckBox { Content = "Pharyngeal obstruction" };
        /// <summary>
        /// Three states: checked means full edema (100), indeterminate means half (50), unchecked
        /// means none (0).
        /// </summary>
        private readonly CheckBox tongue = new CheckBox { Content = "Tongue edema", IsThreeState = true };
        private readonly CheckBox cervical = new CheckBox { Content = "Decreased cervical motion" };
        private readonly CheckBox trismus = new CheckBox { Content = "Trismus" };
        private readonly CheckBox fbao = new CheckBox { Content = "Foreign body (FBAO)" };
        private readonly TextBlock findings = new TextBlock();
        /// <summary>
        /// True only inside ShowValue while a box is being set from code.
        /// </summary>
        private bool showing;
        private bool isInteractive;
        private bool leftLungCompressed, rightLungCompressed, stomachDistention, rightStemIntubation;
        private int resistanceLeft, resistanceRight;

        public AirwayManikin()
        {
            StackPanel panel = new StackPanel();
            // Every box starts disabled; IsInteractive enables or disables them all together.
            foreach (CheckBox box in new[] { pneumoLeft, pneumoRight, larynx, pharynx, tongue, cervical, trismus, fbao })
            {
                box.IsEnabled = false;
                // All boxes share one handler, which rebuilds the arguments from every box.
                box.Click += (s, e) => OnUserChange();
                panel.Children.Add(box);
            }
            panel.Children.Add(findings);
            Content = panel;
        }

        public bool IsInteractive
        {
            get { return isInteractive; }
            set
            {
                isInteractive = value;
                foreach (CheckBox box in new[] { pneumoLeft, pneumoRight, larynx, pharynx, tongue, cervical, trismus, fbao })
                    box.IsEnabled = value;
            }
        }

        /// <summary>Shows the complications also when the view is not interactive.</summary>
        public bool ShowComplicationsWhenNotInteractive { get; set; }

        public bool PneumoLeftVisible { get { return pneumoLeft.IsChecked == true; } set { Show(pneumoLeft, value); } }
        public bool PneumoRightVisible { get { return pneumoRight.IsChecked == true; } set { Show(pneumoRight, value); } }
        public bool LarynxVisible { get { return larynx.IsChecked == true; } set { Show(larynx, value); } }
        public bool PharynxVisible { get { return pharynx.IsChecked == true; } set { Show(pharynx, value); } }
        public bool CervicalVisible { get { return cervical.IsChecked == true; } set { Show(cervical, value); } }
        public bool TrismusVisible { get { return trismus.IsChecked == true; } set { Show(trismus, value); } }
        public bool FBAOVisible { get { return fbao.IsChecked == true; } set { Show(fbao, value); } }

        /// <summary>Full tongue edema (checked); TongueHalfVisible shows half (indeterminate).</summary>
        public bool TongueVisible
        {
            get { return tongue.IsChecked == true; }
            // False clears the box only when it is fully checked, so a half edema stays. In
            // SimulateUserChangeAirwayIssue, edema 80 first checks the box, and the later
            // TongueHalfVisible = false leaves it checked. Edema 30 leaves the box alone here, and
            // TongueHalfVisible = true then sets it indeterminate.
            set { if (value) Show(tongue, true); else if (tongue.IsChecked == true) Show(tongue, false); }
        }

        public bool TongueHalfVisible
        {
            get { return tongue.IsChecked == null; }
            // Null is the indeterminate state that stands for half edema; false clears the box
            // only when it is in that state.
            set { if (value) ShowValue(tongue, null); else if (tongue.IsChecked == null) Show(tongue, false); }
        }

        public bool LeftLungCompressed { get { return leftLungCompressed; } set { leftLungCompressed = value; ShowFindings(); } }
        public bool RightLungCompressed { get { return rightLungCompressed; } set { rightLungCompressed = value; ShowFindings(); } }
        public bool HasStomachDistention { get { return stomachDistention; } set { stomachDistention = value; ShowFindings(); } }
        public bool HasRightStemIntubation { get { return rightStemIntubation; } set { rightStemIntubation = value; ShowFindings(); } }
        public int ResistanceLeftPercent { get { return resistanceLeft; } set { resistanceLeft = value; ShowFindings(); } }
        public int ResistanceRightPercent { get { return resistanceRight; } set { resistanceRight = value; ShowFindings(); } }

        /// <summary>Step of the breathing animation the simulator reports.</summary>
        public int CurrentStep { get; set; }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikin)
        {
            ShowFindings();
        }

        /// <summary>Takes the complications as if the user had switched them here.</summary>
        public void SimulateUserChangeAirwayIssue(AirwayIssueEventArgs args)
        {
            // Only the TENSION name checks a pneumothorax box; any other name, OFF included,
            // unchecks it.
            PneumoLeftVisible = args.pneumoLeft == Pneumothorax.PneumothoraxEnumToString(Pneumothorax.PneumothoraxEnum.TENSION);
            PneumoRightVisible = args.pneumoRight == Pneumothorax.PneumothoraxEnumToString(Pneumothorax.PneumothoraxEnum.TENSION);
            LarynxVisible = args.laryngospasm;
            PharynxVisible = args.pharyngeal;
            TongueVisible = args.tongueEdema > 50;
            TongueHalfVisible = args.tongueEdema > 0 && args.tongueEdema <= 50;
            CervicalVisible = args.cervical;
            TrismusVisible = args.trismus;
            FBAOVisible = args.fbao;
            // The incoming args are raised unchanged and regardless of IsInteractive, unlike
            // OnUserChange.
            AirwayIssueChange?.Invoke(this, args);
        }

        private void Show(CheckBox box, bool value)
        {
            ShowValue(box, value);
        }

        private void ShowValue(CheckBox box, bool? value)
        {
            showing = true;
            box.IsChecked = value;
            showing = false;
        }

        private void OnUserChange()
        {
            // The showing test keeps changes made from code out of AirwayIssueChange; the
            // interactive test does the same for a view that is not interactive.
            if (showing || !isInteractive)
                return;
            // For example, with only trismus checked and the tongue box indeterminate, both
            // pneumothorax names are OFF, tongueEdema is 50 and trismus is true.
            AirwayIssueEventArgs args = new AirwayIssueEventArgs
            {
                pneumoLeft = Pneumothorax.PneumothoraxEnumToString(PneumoLeftVisible ? Pneumothorax.PneumothoraxEnum.TENSION : Pneumothorax.PneumothoraxEnum.OFF),
                pneumoRight = Pneumothorax.PneumothoraxEnumToString(PneumoRightVisible ? Pneumothorax.PneumothoraxEnum.TENSION : Pneumothorax.PneumothoraxEnum.OFF),
                laryngospasm = LarynxVisible,
                pharyngeal = PharynxVisible,
                tongueEdema = TongueVisible ? 100 : TongueHalfVisible ? 50 : 0,
                cervical = CervicalVisible,
                trismus = TrismusVisible,
                fbao = FBAOVisible
            };
            AirwayIssueChange?.Invoke(this, args);
        }

        private void ShowFindings()
        {
            // With resistances 20 and 35 and the left lung compressed, the text reads "Resistance
            // L/R: 20% / 35%", then a new line with "Left lung compressed".
            string text = "Resistance L/R: " + resistanceLeft + "% / " + resistanceRight + "%";
            if (leftLungCompressed)
                text += "\nLeft lung compressed";
            if (rightLungCompressed)
                text += "\nRight lung compressed";
            if (stomachDistention)
                text += "\nStomach distention";
            if (rightStemIntubation)
                text += "\nRight main stem intubation";
            findings.Text = text;
        }
    }
}
