/*
 * A user control that shows the running and waiting ECG rhythm text and lets the user set shocks
 * to conversion, the energy threshold and the pacing threshold, reading and writing these through
 * a CardiacService. SetupParameters first fills every control from the service and then clears
 * notSetupYet. Until then, the commit and text-changed handlers write nothing back, so filling the
 * controls cannot echo values into the service. The public On... callbacks move service values
 * into the controls, and the event handlers move user changes back out. The two rhythm buttons
 * publish an EventEnum value through Messenger, while swap and extra systole call the service
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;
using Lleap.Ui.Base.Bases.UserControls;
using SimulatorApi;
using SimulatorService;
using AllResponsesEnum = Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum;
using ManikinNameEnum = Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum;

namespace ElteNo
{
    public partial class heartRhythmController : LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Values published through Messenger when the running or waiting rhythm button is clicked.
        /// </summary>
        public enum EventEnum
        {
            SetRunningRhythm,
            SetWaitingRhythm,
        }

        //------------------------------------------------------
        // Instance variables
        //------------------------------------------------------
        protected Font originalFont;
        /// <summary>
        /// Each control creates its own service instance, and every read and write in this class
        /// goes through it.
        /// </summary>
        readonly CardiacService cardiacService = new CardiacService();
        /// <summary>
        /// Set by UpdateGUIFromCapabilities; when false, the energy threshold is never written to
        /// the service.
        /// </summary>
        bool hasEnergyThreshold = true;
        /// <summary>
        /// Joule values indexed by energy slider position 0..Length-1; UpdateGUIFromCapabilities
        /// replaces them with the manikin's choices.
        /// </summary>
        int[] energyThresholdValues = new int[] { 25, 50, 100, 150, 200, 250, 300, 360 };
        /// <summary>
        /// Guards every write to the service; it stays true until MarkSetupComplete.
        /// </summary>
        bool notSetupYet = true;

        /// <summary>
        /// Serves as the first shocks-to-conversion item, the pacing label text at slider maximum,
        /// and the comparison text in shocksToConvUpDown_TextChanged.
        /// </summary>
        string infinityChar = "∞"; // "\u221E",

        //------------------------------------------------------
        // Constructor
        //------------------------------------------------------
        public heartRhythmController()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            this.InitializeComponent();

            GenericEventRegister(this.setWaitingRhythmButton, new Control[] { this.setRunningRhythmButton, this.swapECGButton, this.extraSystoleButton, this.shocksToConvUpDown });
        }

        public void InitializeAdditionalGUIComponents()
        {
            // The list must exist before the next call selects an index; it becomes ∞, 10, 9, ...,
            // 1, which is 11 items.
            this.fillShocksToConvUppDown(1, 10);
            OnShocksToConvModelVariableChange(cardiacService.ShocksToConvModelVariable);

            this.prepareEnergyThresholdSlider();

            pacingThresholdSlider.SmallChange = 10;
            pacingThresholdSlider.LargeChange = 10;
            // Maximum 210 adds one step above 200; setSliderValue shows that top step as ∞, and
            // the commit handler treats it as pacing off.
            pacingThresholdSlider.Maximum = 200 + (int)pacingThresholdSlider.LargeChange;
            pacingThresholdSlider.Minimum = 20;
            pacingThresholdSlider.StepSpeed = 20;
            // (210 - 20) / 10 gives 19 wheel partitions, one per 10 mA step.
            pacingThresholdSlider.MouseWheelBarPartitions = (pacingThresholdSlider.Maximum - pacingThresholdSlider.Minimum) / 10;
            // The range is set before this call because setSliderValue clamps against Minimum and
            // Maximum.
            setSliderValue(pacingThresholdSlider, this.cardiacService.PacingThresholdMilliAmp, pacingThresholdValue);

            OnEcgStatusChanged(cardiacService.RunningEcgText, cardiacService.WaitingEcgText);
        }

        public void SetPaused(bool paused)
        {
            // Only the buttons and sliders are toggled; shocksToConvUpDown stays enabled while
            // paused.
            this.enableGUI(!paused);
        }


        /// <summary>
        /// Turns "key=value;key=value" into translated text joined by ", ". Empty segments, such as
        /// one after a trailing ';', are skipped. For example, "HR=60;BP=120/80;" gives the
        /// translated HR key "=60, " followed by the translated BP key "=120/80".
        /// </summary>
        public string parseEcgText(string text) {
            string parsedText = "";
            string[] splittedText = text.Split(';');
            foreach ( string valuePair in splittedText)  {
                if (valuePair != "") {
                    string[] individualText = valuePair.Split('=');
                    if (parsedText != "") {
                        parsedText += ", ";
                    }
                    // For the rhythm, only the translated value is shown and the key is dropped.
                    if ( individualText[0] == "Rhythm" ) { 
                        parsedText += SapsCommonResources.Translator.responseValueTranslate(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEcgBasicRhythm),individualText[1]); // example: Rhythm=SharpDepressions -> Rhythm=Sharp depressions
                    } else if ( individualText[0] == "ES type") {
                        parsedText += SapsCommonResources.Translator.gettextTranslate(individualText[0],false) + "=" + SapsCommonResources.Translator.responseValueTranslate(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnumToString(AllResponsesEnum.ZalrevelResponseEcgExtrasystole),individualText[1]);

                    } else if ( individualText[0] == "EMD/PEA" ) {
                        // The value is ignored, and only the translated key appears.
                        parsedText += SapsCommonResources.Translator.gettextTranslate(individualText[0],false);
                    } else if ( individualText[0] == "BP" ||  individualText[0] == "HR" ||  individualText[0] == "ES Rate") {
                        // Numeric values are shown as they are, without translation.
                        parsedText += SapsCommonResources.Translator.gettextTranslate(individualText[0],false) + "=" + individualText[1];

                    } else {
                        // For all other keys, both the key and the value go through the
                        // translator.
                        parsedText += SapsCommonResources.Translator.gettextTranslate(individualText[0],false) + "=" + SapsCommonResources.Translator.gettextTranslate(individualText[1],false);
                    }
                }
            }
            return parsedText;
        }

        public void OnEcgStatusChanged(string runningEcgText, string waitingEcgText)
        {
            // If either parameter is null, both labels keep their previous text.
            if (cardiacService.IsParameterNull(ParameterName.RunningText) || cardiacService.IsParameterNull(ParameterName.WaitingText)) {
                return;
            }

            runningRhythm.Text = parseEcgText(runningEcgText); 
            waitingRhythm.Text = parseEcgText(waitingEcgText);
            // Clears old tooltips so that only a label whose current text is clipped keeps one.
            toolTip1.RemoveAll();
            // A preferred width larger than the actual width means the text is cut off with an
            // ellipsis, so the full text goes in the tooltip.
            if (runningRhythm.PreferredWidth > runningRhythm.Width) {
                toolTip1.SetToolTip(runningRhythm, runningRhythm.Text);
            }

            if (waitingRhythm.PreferredWidth > waitingRhythm.Width) {
                toolTip1.SetToolTip(waitingRhythm, waitingRhythm.Text);
            }
        }

        //----------------------------------------------
        // Callback methods

        public void OnShocksToConvModelVariableChange(int shocksToConvModelVariable)
        {
            setShocksToConversion(shocksToConvModelVariable);
        }

        public void OnPacingEnabledChange(bool pacingEnabled, int pacingThreshold)
        {
            if (!pacingEnabled)
            {
                // Disabled pacing is shown as the slider at Maximum, which setSliderValue displays
                // as ∞.
                setSliderValue(pacingThresholdSlider, pacingThresholdSlider.Maximum, pacingThresholdValue);
                return;
            }

            setSliderValue(pacingThresholdSlider, pacingThreshold, pacingThresholdValue);
        }
        
        public void OnPacingThresholdChange(int pacingThreshold)
        {
            setSliderValue(pacingThresholdSlider, pacingThreshold, pacingThresholdValue);
        }

        public void OnEnergyThresholdVariableChange(int energyThresholdVariable)
        {
            // Zero and negative values leave the slider unchanged.
            if (energyThresholdVariable > 0)
                setEnergyThresholdSlider(energyThresholdVariable);
        }
        
        public void MarkSetupComplete()
        {
            // From now on, the commit and text-changed handlers write to the service.
            this.notSetupYet = false; // we are setup and can save changes to the model
        }

        //------------------------------------------------------
        // Properties
        //------------------------------------------------------
        public ToolTipImproved ToolTip {get {return toolTipImproved1;} }

        //------------------------------------------------------
        // Gui handling
        //------------------------------------------------------
        private void enableGUI(bool _enable)
        {
            this.swapECGButton.Enabled = _enable;
            this.setRunningRhythmButton.Enabled = _enable;
            this.setWaitingRhythmButton.Enabled = _enable;
            this.energyTresholdSlider.Enabled = _enable;
            this.pacingThresholdSlider.Enabled = _enable;
            this.extraSystoleButton.Enabled = _enable;
        }
        public void UpdateGUIFromCapabilities()
        {
            ManikinNameEnum ManikinType = SessionManager.get().ManikinType;
            // Pacing controls follow the manikin feature, while the shocks-to-conversion controls
            // are always shown.
            pacingThresholdLabel.Visible = pictureBox1.Visible = pacingTresholdPanel.Visible = ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponsePacingThreshold_mA, ManikinType);
            shocksToConvLabel.Visible = shocksToConvImage.Visible = panel1.Visible = true;

            hasEnergyThreshold = ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.ZalrevelResponseShockThreshold_Joule, ManikinType);
            thresholdLabel.Visible = shocksToConvPanel.Visible = hasEnergyThreshold;

            if (hasEnergyThreshold)
            {
                try
                {
                    // This local shares the field's name; the field is assigned through this
                    // below.
                    List<string> energyThresholdValues = ManikinCapabilitiesModel.get().GetChoices(AllResponsesEnum.ZalrevelResponseShockThreshold_Joule, ManikinType);
                    if (energyThresholdValues != null)
                    {
                        int[] parsedValues = new int[energyThresholdValues.Count];
                        int i = 0;
                        foreach (string s in energyThresholdValues)
                        {
                            // The field is assigned only after every string parses, so a
                            // FormatException leaves the previous list and slider range in place.
                            parsedValues[i++] = int.Parse(s);
                        }
                        this.energyThresholdValues = parsedValues;
                        // Re-ranges the slider to the new count and reapplies the service's
                        // current value.
                        this.prepareEnergyThresholdSlider();
                    }
                }
                catch (Exception)
                {
                    /** changing thresholds, maxvalue may be missing */
                }
            }


        }

        /// <summary>
        /// Clamps value into the slider range, moves the slider and writes the label. For example,
        /// with a range of 20..210, 250 gives slider 210 and the label ∞ in 12pt bold, and 5 gives
        /// slider 20 and the label "20". Every caller in this class passes the pacing label.
        /// </summary>
        private void setSliderValue(SAPSslider slider, int value, Label label)
        {
            // Undoes the bold ∞ font from a previous call before any new text is written.
            if (originalFont != null) {
                label.Font = originalFont;
            }
            // Cleared so the saved font is restored only once for each time it was enlarged.
            originalFont = null;

            // At Maximum, the font is enlarged and the old one is saved for the next call to
            // restore.
            if (value >= slider.Maximum)
            {
                slider.Value = (int)slider.Maximum;
                originalFont = label.Font;
                label.Font = new System.Drawing.Font(label.Font.FontFamily, 12f, System.Drawing.FontStyle.Bold);
                label.Text = infinityChar;
            } 
            else 
            if (value <= slider.Minimum)
             {
                slider.Value = (int)slider.Minimum;
                label.Text = "" + slider.Value;
            }
            else
            {
                slider.Value = value;
                label.Text = "" + slider.Value;
            }
        }

        private void fillShocksToConvUppDown(int minValue, int maxValue)
        {
            this.shocksToConvUpDown.Items.Add(infinityChar);
            // Numbers descend from maxValue, so with 1 and 10 the list reads ∞, 10, ..., 1.
            for (int i = maxValue; i >= minValue; --i)
            {
                this.shocksToConvUpDown.Items.Add(i.ToString());
            }
        }

        /// <summary>
        /// The slider works on indexes into energyThresholdValues rather than on joules; the
        /// default 8 values give a range of 0..7 and 7 wheel partitions.
        /// </summary>
        private void prepareEnergyThresholdSlider()
        {
            energyTresholdSlider.SmallChange = 1;
            energyTresholdSlider.LargeChange = 1;
            energyTresholdSlider.Minimum = 0;
            energyTresholdSlider.StepSpeed = 1;
            int numValues = 0;
            foreach (int i in energyThresholdValues)
            {
                ++numValues;
            }
            // Count minus one, so Maximum is the last valid index.
            --numValues;
            energyTresholdSlider.Maximum = numValues;
            energyTresholdSlider.MouseWheelBarPartitions = energyTresholdSlider.Maximum - energyTresholdSlider.Minimum;
            // Reapplies the service value so the slider position matches the new range.
            this.OnEnergyThresholdVariableChange(cardiacService.EnergyThresholdVariable);
        }

        private void setShocksToConversion(int value)
        {
            // Looks the value up by its string form. The stored infinity value 11 selects the
            // infinity sign; any other value not in the list gives -1.
            int index = value == 11 ? shocksToConvUpDown.Items.IndexOf(infinityChar) : shocksToConvUpDown.Items.IndexOf(value.ToString());
            shocksToConvUpDown.SelectedIndex = index;
        }

        //------------------------------------------------------
        // Event handlers
        //------------------------------------------------------
        private void setRunningRhythmButton_Click(object sender, System.EventArgs e)
        {
            Messenger.Publish(EventEnum.SetRunningRhythm);
        }
        
        private void setWaitingRhythm_Click(object sender, System.EventArgs e)
        {
            Messenger.Publish(EventEnum.SetWaitingRhythm);
        }
        
        private void swapECGButton_Click(object sender, System.EventArgs e)
        {
            cardiacService.SwapECG();
        }
        
        private void extraSystoleButton_Click(object sender, System.EventArgs e)
        {
            this.cardiacService.PerformExtraSystole();
        }

        private void energyTresholdSlider_ValueChanged(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Updates the label live while the slider is dragged; the service is written only on
            // ValueCommit.
            energyTresholdValue.Text = this.mapThresholdSliderToThresholdValues(energyTresholdSlider.Value).ToString();
        }

        private int mapThresholdSliderToThresholdValues (int sliderValue)
        {
            // Index 2 in the default list gives 100 joules.
            return energyThresholdValues[(int)sliderValue];
        }

        /// <summary>
        /// Returns the index of the first listed value at or above jouleValue. With the default
        /// list, 120 gives index 3 (150). A value above every entry, such as 400, returns the
        /// current slider position.
        /// </summary>
        private int mapThresholdValuesToThresholdSlider(int jouleValue)
        {
            int index = energyTresholdSlider.Minimum;
            foreach ( int val in energyThresholdValues) {
                if (val >= jouleValue) {
                    return index;
                }
                index++;
            }
            return energyTresholdSlider.Value;
        }

        private void energyTresholdSlider_ValueCommit(object sender, System.EventArgs e)
        {
            // Nothing is written while the controls are still being filled from the service.
            if (notSetupYet) return;
            if (hasEnergyThreshold)
            {
                cardiacService.EnergyThresholdVariable = this.mapThresholdSliderToThresholdValues((int)energyTresholdSlider.Value);
            }
        }

        /// <summary>
        /// Snaps the slider to the first listed value at or above jouleValue and shows it. After
        /// setup, that snapped value is written back, so 120 is stored as 150 with the default
        /// list.
        /// </summary>
        private void setEnergyThresholdSlider(int jouleValue)
        {

            energyTresholdSlider.Value = this.mapThresholdValuesToThresholdSlider(jouleValue);
            energyTresholdValue.Text = this.mapThresholdSliderToThresholdValues((int)energyTresholdSlider.Value).ToString();
            if (!this.notSetupYet && this.hasEnergyThreshold)
            {
                int mappedValue = this.mapThresholdSliderToThresholdValues((int)energyTresholdSlider.Value);
                cardiacService.EnergyThresholdVariable = mappedValue;
            }
        }

        private void pacingThresholdSlider_ValueChanged(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            // Rerunning setSliderValue during a drag refreshes the label and switches it to or
            // from ∞.
            setSliderValue(pacingThresholdSlider, (int)pacingThresholdSlider.Value, pacingThresholdValue);
        }

        private void pacingThresholdSlider_ValueCommit(object sender, System.EventArgs e)
        {
            if (notSetupYet) return;

            int value = pacingThresholdSlider.Value;
            // Only the top step counts as off: 210 > 210 - 10 stores 210 with pacing disabled,
            // while 200 stores 200 with pacing enabled.
            if (value > (pacingThresholdSlider.Maximum - pacingThresholdSlider.LargeChange))
            {
                cardiacService.PacingThresholdMilliAmp = pacingThresholdSlider.Maximum;
                cardiacService.PacingEnabled = false;
            }
            else
            {
                cardiacService.PacingThresholdMilliAmp = value;
                cardiacService.PacingEnabled = true;
            }

            return;
        }

        private void shocksToConvUpDown_TextChanged(object sender, System.EventArgs e)
        {

            if (!notSetupYet)
            {
                // ∞ is stored as 11 with ShocksForLifeInfinity set to 1; setShocksToConversion
                // maps 11 back to the ∞ item.
                if (shocksToConvUpDown.Text == infinityChar )
                {
                    cardiacService.ShocksForLifeInfinity = 1;
                    cardiacService.ShocksToConvModelVariable = 11;
                }
                else
                {
                    cardiacService.ShocksForLifeInfinity = 0;
                    // Every item other than ∞ is a number string from fillShocksToConvUppDown.
                    cardiacService.ShocksToConvModelVariable = int.Parse(shocksToConvUpDown.Text);
                }
            }


        }

        private void heartRhythmController_VisibleChanged(object sender, EventArgs e)
        {
            // Refreshes the rhythm text each time the control becomes visible.
            if (Visible) {
                OnEcgStatusChanged(cardiacService.RunningEcgText, cardiacService.WaitingEcgText);
            }
        }

        public void SimulateUserChangedPacingThreshold(int level)
        {
             // Sets only the slider position; nothing here calls the service or updates the label.
             pacingThresholdSlider.Value = level;
        }

        public void SimulateUserChangedEnergyThreshold(int level)
        {
             energyTresholdSlider.Value =  level;
        }

        public void SimulateUserChangedShocksToConversion( int value)
        {
            // There is no special case for 11 here, so only 1 to 10 find an item and any other
            // value gives -1. Selecting an item changes the text, which then goes through
            // shocksToConvUpDown_TextChanged.
            int index = shocksToConvUpDown.Items.IndexOf(value.ToString());
            shocksToConvUpDown.SelectedIndex = index;
        }

        private void heartRhythmController_SizeChanged(object sender, EventArgs e)
        {
            // Splits the width to the right of the up-down into two equal columns. For example, a
            // width of 300 and an up-down of 60 give space 120: the threshold label sits at 60
            // with width 120, and the pacing controls start at 180.
            int d = shocksToConvUpDown.Width;
            int space = (ClientSize.Width - d) / 2;
            int shocksToConvSliderLeft = d + space;
            pictureBox1.Left = shocksToConvSliderLeft;
            pacingTresholdPanel.Left = shocksToConvSliderLeft;
            pacingThresholdLabel.Left = shocksToConvSliderLeft + pictureBox1.Width;
            pacingThresholdLabel.Width = (space - pictureBox1.Width);
            thresholdLabel.Left = d;
            thresholdLabel.Width = space;
        }

        /// <summary>Fills the controls from the cardiac service, then lets changes through to it.</summary>
        public void SetupParameters()
        {
            // The controls must be filled before setup is marked complete, or filling them would
            // write their values back to the service.
            InitializeAdditionalGUIComponents();
            MarkSetupComplete();
        }
    }
}
