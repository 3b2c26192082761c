/*
 * Hosts the circulation and fluids view and copies its pulse, bleeding and secretion change
 * events, field by field, into the Circulation_FluidsManager singleton. The Simulate methods for
 * those three groups call the same handlers with a null sender, so scripted changes take the same
 * path as user edits. Convulsions, torso motion, muscle tone and fontanelle simulations are handed
 * to the view instead. UpdateGUIFromCapabilities shows or hides control groups according to the
 * features the session's manikin type supports, and pausing disables and dims the view.
 */
using System.Windows.Controls;
using System.Windows;
using Zalrevel.ScenarioFileLib;
using NetClientLib;
using Zalrevel.ManikinCapabilitiesLib;
using ElteNoWPF;
using Zalrevel.ManikinCapabilitiesHelper;
using ObsaVex;

namespace InstructorApplication
{
    class CirculationFluidsPane : PaneBase, IParameterContainer, IPaneContent
    {
        public object Content
        {
            get
            {
                return this.content;
            }
        }
        /// <summary>
        /// Created in the constructor, where its three change events are subscribed once.
        /// </summary>
        private Circulation_Fluids content;
        public CirculationFluidsPane()
        {
            this.content = new Circulation_Fluids();
            this.content.PulsesChanged += cfControl_PulsesChanged;
            this.content.BleedingChanged += cfControl_BleedingChanged;
            this.content.SecretionsChanged += cfControl_SecretionsChanged;

            this.ContentId = "CirculationFluids";
        }

        #region IParameterContainer
        public void ConnectionObtained(INetClient con)
        {

        }

        public void SetupParameters()
        {
            Circulation_FluidsManager.Instance.SetupParameters();
        }

        /// <summary>
        /// Writes all eleven pulse sites on every event, not only the one that changed.
        /// </summary>
        private void cfControl_PulsesChanged(object sender, PulseEventArgs args)
        {
            Circulation_FluidsManager.Instance.PulseCentral = args.PulseCentral;
            Circulation_FluidsManager.Instance.PulseFemoral = args.PulseFemoral;
            Circulation_FluidsManager.Instance.PulseNeck = args.PulseNeck;
            Circulation_FluidsManager.Instance.PulseRightArm = args.PulseRightArm;
            Circulation_FluidsManager.Instance.PulseLeftArm = args.PulseLeftArm;
            Circulation_FluidsManager.Instance.PulseRightHand = args.PulseRightHand;
            Circulation_FluidsManager.Instance.PulseLeftHand = args.PulseLeftHand;
            Circulation_FluidsManager.Instance.PulseRightLeg = args.PulseRightLeg;
            Circulation_FluidsManager.Instance.PulseLeftLeg = args.PulseLeftLeg;
            Circulation_FluidsManager.Instance.PulseRightFoot = args.PulseRightFoot;
            Circulation_FluidsManager.Instance.PulseLeftFoot = args.PulseLeftFoot;
        }

        /// <summary>
        /// Sets both ports' enable flag, value and venous flag together from one event.
        /// </summary>
        private void cfControl_BleedingChanged(object sender, BleedingEventArgs args)
        {
            Circulation_FluidsManager.Instance.LowerPortBleedingEnable = args.LowerPortEnabled;
            Circulation_FluidsManager.Instance.UpperPortBleedingEnable = args.UpperPortEnabled;
            Circulation_FluidsManager.Instance.LowerPortBleedingValue = args.LowerPortValue;
            Circulation_FluidsManager.Instance.UpperPortBleedingValue = args.UpperPortValue;
            Circulation_FluidsManager.Instance.LowerPortIsVenous = args.LowerPortIsVenous;
            Circulation_FluidsManager.Instance.UpperPortIsVenous = args.UpperPortIsVenous;
        }

        /// <summary>
        /// Copies the six secretion flags and the urine flow type.
        /// </summary>
        private void cfControl_SecretionsChanged(object sender, SecretionsEventArgs args)
        {
            Circulation_FluidsManager.Instance.SecretionEyes = args.SecretionEyesEnabled;
            Circulation_FluidsManager.Instance.SecretionSweat = args.SecretionSweatEnabled;
            Circulation_FluidsManager.Instance.SecretionEars = args.SecretionEarsEnabled;
            Circulation_FluidsManager.Instance.SecretionNose = args.SecretionNoseEnabled;
            Circulation_FluidsManager.Instance.SecretionMouth = args.SecretionMouthEnabled;
            Circulation_FluidsManager.Instance.SecretionFroth = args.SecretionFrothEnabled;
            Circulation_FluidsManager.Instance.UrineFlowType = args.UrineFlowType;
        }

        public void SetPaused(bool paused)
        {
            // Pausing disables input and dims the view to 0.3 opacity; resuming restores input and
            // full opacity 1.0.
            this.content.IsEnabled = !paused;
            this.content.Opacity = paused ? 0.3 : 1.0;
        }

        public void PrepareToClose()
        {

        }
        #endregion

        #region IPaneContent

        /// <summary>
        /// Checks the feature against the session's manikin type at call time, so a later manikin
        /// change is picked up on the next capability update.
        /// </summary>
        private bool IsParameterSupported(Enumerations.AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature(responseId, SessionManager.get().ManikinType);
        }

        /// <summary>
        /// The || chain binds tighter than ?:, so the whole OR is the condition: the bleeding group
        /// is shown if either port is supported.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            //SET PARAMETERS GUI
            this.content.BleedingControlsVisibleState   = IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding) || IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseConfigLowerPortBleeding) ?  ControlVisibleState.Visible : ControlVisibleState.Invisible;
            // The secretion group is shown if any one of the seven secretion or urine features is
            // supported, and hidden only when none are.
            this.content.SecretionControlsVisibleState  = IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsFroth) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsMouth) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsNose) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEyes) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEars) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsSweat) ||
                                                           IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsUrine) ?
                                                                   ControlVisibleState.Visible:ControlVisibleState.Invisible;
            // The fontanelle group depends on this single feature.
            this.content.FontanellesControlsVisibleState = IsParameterSupported(Enumerations.AllResponsesEnum.ZalrevelResponseFontanelleIsFull) ? ControlVisibleState.Visible : ControlVisibleState.Invisible;

            // After the group visibility is set, the view applies its own capability changes for
            // the same manikin type.
            this.content.UpdateGUIFromCapabilities(SessionManager.get().ManikinType);
        }

        /// <summary>
        /// Sender is null; the handlers never read it.
        /// </summary>
        public void SimulateUserChangedPulses(PulseEventArgs args)
        {
            cfControl_PulsesChanged(null, args);
        }

        public void SimulateUserChangedBleeding(BleedingEventArgs args)
        {
            cfControl_BleedingChanged(null, args);
        }

        public void SimulateUserChangedSecretions(SecretionsEventArgs args)
        {
            cfControl_SecretionsChanged(null, args);
        }

        public void SimulateUserChangedConvulsions(int index)
        {
            this.content.SimulateUserChangedConvulsions(index);
        }

        public void SimulateUserChangedTorsoMotion(int index)
        {
            this.content.SimulateUserChangedTorsoMotion(index);
        }

        public void SimulateUserChangedMuscleTone(int index)
        {
            this.content.SimulateUserChangedMuscleTone(index);
        }

        public void SimulateUserChangedFontanelle(bool arg)
        {
            this.content.SimulateUserChangedFontanelle(arg);
        }
        #endregion
    }
}
