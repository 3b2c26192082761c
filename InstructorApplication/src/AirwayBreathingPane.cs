/*
 * Hosts the airway and breathing view and keeps it in step with the shared AirwayStatusManager
 * singleton in both directions. The constructor looks up the named manikin drawing and slider
 * controls inside the view, then subscribes to the manager's change events. Those events push
 * pneumothorax, obstruction, resistance, stomach, intubation, preset and breath-step state onto
 * the drawing and sliders. Edits made on the interactive drawing go the other way and are written
 * back as manager parameters. The Simulate methods replay a user change without the UI, and
 * UpdateGUIFromCapabilities reconfigures for the session's manikin type and re-applies the last
 * preset.
 */
using ObsaVex;
using NetClientLib;
using Zalrevel.ScenarioFileLib;
using System;
using ElteNoWPF;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib;

namespace InstructorApplication
{
    class AirwayBreathingPane : PaneBase, IParameterContainer, IPaneContent
    {
        /// <summary>
        /// Built at field initialisation, so the view already exists when the constructor runs its
        /// FindName lookups on it.
        /// </summary>
        private AirwayBreathing airwayBreathing = new AirwayBreathing();
        private AirwayManikin manikin;
        private SlidersAndControls sliderControls;

        public event Action<string> SoundEvent;

#region IParameterContainer
        public AirwayBreathingPane()
        {
            // The view must contain an element named "manikin" of this type; if the lookup yields
            // null, the member access on the next line throws.
            this.manikin = (AirwayManikin)airwayBreathing.FindName("manikin");
            // Makes the drawing editable; its AirwayIssueChange edits reach the manager through
            // manikin_AirwayIssueChange.
            this.manikin.IsInteractive = true;
            this.manikin.SoundEvent += manikin_SoundEvent;

            this.sliderControls = (SlidersAndControls)airwayBreathing.FindName("sliderControls");

            this.manikin.AirwayIssueChange += manikin_AirwayIssueChange;
            // From here on, manager events drive the drawing and sliders; the handlers below only
            // copy the event values across.
            AirwayStatusManager.Instance.AirwayIssueChange += Instance_AirwayIssueChange;
            AirwayStatusManager.Instance.BreathAnimationStepChange += BreathAnimationStepChange;
            AirwayStatusManager.Instance.ResistanceComplianceChange += Instance_ResistanceComplianceChange;
            AirwayStatusManager.Instance.presetChangedEvent += PresetChanged;
            AirwayStatusManager.Instance.tongueFallbackChangedEvent += tongueFallbackChanged;
            AirwayStatusManager.Instance.StomachInflationDetectedChange += Instance_StomachInflationDetectedChange;
            AirwayStatusManager.Instance.RightStemIntubationDetectedChange += Instance_RightStemIntubationDetectedChange;

            this.ContentId = "AirwayBreathing";
        }

        /// <summary>
        /// Relays the drawing's sound request to this pane's subscribers and does nothing when
        /// there are none.
        /// </summary>
        void manikin_SoundEvent(string obj)
        {
            if (SoundEvent != null)
            {
                SoundEvent(obj);
            }
        }

        public void ConnectionObtained(INetClient con)
        {
            
        }

        public void SetupParameters()
        {
            AirwayStatusManager.Instance.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            this.Paused = paused;
        }

        public void PrepareToClose()
        {

        }
#endregion

        private bool _paused;
        public bool Paused { get { return _paused; } set { _paused = value; } }

        public object Content
        {
            get { return airwayBreathing; }
        }

        /// <summary>
        /// Kept so UpdateGUIFromCapabilities can select the preset again after the controls are
        /// reconfigured; it holds the enum's default value until the first PresetChanged.
        /// </summary>
        protected AirwayStatusManager.AirwayPresetEnum lastAirwayPreset;
        private void PresetChanged(object sender, AirwayStatusManager.AirwayPresetEnum val)
        {
            this.lastAirwayPreset = val;
            sliderControls.selectAirwayPreset(val);
        }
        private void tongueFallbackChanged(object sender, bool val)
        {
            // Skipped when the slider controls expose no tongue-fallback checkbox.
            if (sliderControls.getTongueFallbackCheckbox()!=null)
                sliderControls.getTongueFallbackCheckbox().IsChecked = val;
        }

        private void Instance_RightStemIntubationDetectedChange(object sender, bool intub)
        {
            manikin.HasRightStemIntubation = intub;
        }

        private void Instance_StomachInflationDetectedChange(object sender, bool infl)
        {
            this.manikin.HasStomachDistention = infl;
        }

        private void Instance_ResistanceComplianceChange(object sender, ResistanceComplianceEventArgs args)
        {
            manikin.ResistanceLeftPercent = args.resistanceLeft;
            manikin.ResistanceRightPercent = args.resistanceRight;
        }

        private void Instance_AirwayIssueChange(object handler, AirwayIssueEventArgs args)
        {
            // Pneumothorax values arrive as strings and are compared with the enum's string form;
            // only TENSION shows the marker on that side.
            manikin.PneumoLeftVisible = args.pneumoLeft == Enumerations.PneumothoraxEnumToString(Enumerations.PneumothoraxEnum.TENSION);
            manikin.PneumoRightVisible = args.pneumoRight == Enumerations.PneumothoraxEnumToString(Enumerations.PneumothoraxEnum.TENSION);

            // Any value other than OFF draws that lung as compressed, so TENSION sets both the
            // marker and the compression.
            manikin.LeftLungCompressed = args.pneumoLeft != Enumerations.PneumothoraxEnumToString(Enumerations.PneumothoraxEnum.OFF);
            manikin.RightLungCompressed = args.pneumoRight != Enumerations.PneumothoraxEnumToString(Enumerations.PneumothoraxEnum.OFF);

            manikin.LarynxVisible = args.laryngospasm;

            manikin.PharynxVisible = args.pharyngeal;

            // Tongue edema picks one of three drawings: 0 or below shows neither, 1 to 50 shows
            // the half tongue (for example 30 or 50), and 51 or more shows the full one.
            manikin.TongueVisible = args.tongueEdema > 50;
            manikin.TongueHalfVisible = args.tongueEdema > 0 && !(args.tongueEdema > 50);

            manikin.CervicalVisible = args.cervical;

            manikin.TrismusVisible = args.trismus;
            manikin.FBAOVisible = args.fbao;
            // Any airway change from the manager clears the highlighted preset in the sliders.
            sliderControls.clearPresetSelection();
        }

        public void SimulateUserChangeAirwayIssue(AirwayIssueEventArgs args)
        {
            manikin.SimulateUserChangeAirwayIssue(args);
        }

        public void SimulateUserChangeCheckboxes(bool exhaleCO2, bool tongueFallback)
        {
            sliderControls.SimulateUserChangeCheckboxes(exhaleCO2, tongueFallback);
        }

        public void SimulateUserChangeResistance(ResistanceComplianceEventArgs args)
        {
            // Goes through the local handler with a null sender, so only the drawing's resistance
            // values change and no manager parameter is written.
            this.Instance_ResistanceComplianceChange(null, args); 
        }

        public void SimulateUserChangedBreathing(int chestRiseIndex, int breathingPatternIndex, int enableStomach)
        {
            sliderControls.SimulateUserChangedBreathing(chestRiseIndex, breathingPatternIndex, enableStomach);
        }

        /// <summary>
        /// Copies every field of the user's edit into the matching manager parameter, even if only
        /// one changed, then clears the preset highlight.
        /// </summary>
        private void manikin_AirwayIssueChange(object handler, AirwayIssueEventArgs args)
        {
            AirwayStatusManager.Instance.PneumothoraxLeftParam = args.pneumoLeft;
            AirwayStatusManager.Instance.PneumothoraxRightParam = args.pneumoRight;
            AirwayStatusManager.Instance.LaryngospasmParam = args.laryngospasm;
            AirwayStatusManager.Instance.PharyngObstructParam = args.pharyngeal;
            AirwayStatusManager.Instance.TongueEdemaParam = args.tongueEdema;
            AirwayStatusManager.Instance.CervicalMotionParam = args.cervical;
            AirwayStatusManager.Instance.TrismusParam = args.trismus;
            AirwayStatusManager.Instance.FBAOParam = args.fbao;
            sliderControls.clearPresetSelection();
        }

        private void BreathAnimationStepChange(object handler, int currentStep)
        {
            this.manikin.CurrentStep = currentStep;
        }

        /// <summary>
        /// The local manikin holds the session's manikin type and shadows the field, which is why
        /// the drawing is reached through this.manikin below.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            var manikin = SessionManager.get().ManikinType;

            // Sliders are reconfigured first, then the drawing, and last the remembered preset is
            // selected again, passing a null sender.
            sliderControls.UpdateGUIFromCapabilities(manikin);

            //SET MANIKIN
            this.manikin.UpdateGUIFromCapabilities(manikin);

            //Layout Presets
            this.PresetChanged(null, this.lastAirwayPreset);


        }
    }
}
