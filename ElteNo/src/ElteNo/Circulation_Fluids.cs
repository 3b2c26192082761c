/*
 * Hosts a WPF circulation-and-fluids control inside a WinForms panel and relays its edits to the
 * shared Circulation_FluidsManager instance. The constructor builds the ElementHost, subscribes to
 * the control's pulse, bleeding and secretion events, hooks Load and sets which sections are
 * visible. On Load the manager's parameters are set up; after that, each WPF event copies its
 * whole argument set into the manager. Pausing disables and dims the control and re-evaluates
 * section visibility from the supported parameters.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElteNoWPF;

namespace ElteNo
{
	public partial class Circulation_Fluids : GenericUserControl
	{
		private System.Windows.Forms.Integration.ElementHost WPFHost;
		private ElteNoWPF.Circulation_Fluids cfControl;

		public Circulation_Fluids(Control parent, Form mainForm) : base(mainForm)
		{
			this.Parent = parent;

			InitializeComponent();

			// The WPF control must exist before its events are subscribed and before
			// UpdateGUIFromCapabilities writes its visibility properties; DockStyle.Fill lets the
			// host cover the whole top extension panel.
			cfControl = new ElteNoWPF.Circulation_Fluids();
			WPFHost = new System.Windows.Forms.Integration.ElementHost();
			WPFHost.Child = cfControl;
			WPFHost.Dock = DockStyle.Fill;
			TopExtensionPanel.Controls.Add(WPFHost);

			// register events from wpf user control
			cfControl.PulsesChanged += new ElteNoWPF.Circulation_Fluids.PulseChangeHandler(cfControl_PulsesChanged);
			cfControl.BleedingChanged += new ElteNoWPF.Circulation_Fluids.BleedingChangeHandler(cfControl_BleedingChanged);
			cfControl.SecretionsChanged += new ElteNoWPF.Circulation_Fluids.SecretionsChangeHandler(cfControl_SecretionsChanged);

			// Parameter setup waits for Load, which a UserControl raises when it is first shown,
			// rather than running during construction.
			Load += new EventHandler(Circulation_Fluids_Load);

			// Visibility is computed once here and computed again on every pause change in
			// OnPausedChanged.
			UpdateGUIFromCapabilities();
		}

		private void Circulation_Fluids_Load(object sender, EventArgs e)
		{
			SetupParameters();
		}

		public override void SetupParameters()
		{
			// Delegates to the manager instance; this control keeps no parameter values of its
			// own.
			ElteNoWPF.Circulation_FluidsManager.Instance.SetupParameters();
		}

        void cfControl_PulsesChanged(object sender, ElteNoWPF.PulseEventArgs args)
		{
			// All eleven pulse sites are copied on every event, whichever one actually changed, so
			// the manager always mirrors the full set from the WPF control.
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseCentral = args.PulseCentral;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseFemoral = args.PulseFemoral;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseNeck = args.PulseNeck;

			ElteNoWPF.Circulation_FluidsManager.Instance.PulseRightArm = args.PulseRightArm;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseLeftArm = args.PulseLeftArm;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseRightHand = args.PulseRightHand;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseLeftHand = args.PulseLeftHand;

			ElteNoWPF.Circulation_FluidsManager.Instance.PulseRightLeg = args.PulseRightLeg;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseLeftLeg = args.PulseLeftLeg;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseRightFoot = args.PulseRightFoot;
			ElteNoWPF.Circulation_FluidsManager.Instance.PulseLeftFoot = args.PulseLeftFoot;
		}

		/// <summary>
		/// Enable, value and venous flag are copied for both ports on every event, even when only
		/// one of them changed.
		/// </summary>
		void cfControl_BleedingChanged(object sender, ElteNoWPF.BleedingEventArgs args)
		{
			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingEnable = args.LowerPortEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortBleedingEnable = args.UpperPortEnabled;

			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingValue = args.LowerPortValue;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortBleedingValue = args.UpperPortValue;

			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortIsVenous = args.LowerPortIsVenous;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortIsVenous = args.UpperPortIsVenous;
		}

		void cfControl_SecretionsChanged(object sender, ElteNoWPF.SecretionsEventArgs args)
		{
			// The six secretion flags and the urine flow type are copied together on each event,
			// in the same all-at-once way as pulses and bleeding.
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionEyes = args.SecretionEyesEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionSweat = args.SecretionSweatEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionEars = args.SecretionEarsEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionNose = args.SecretionNoseEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionMouth = args.SecretionMouthEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.SecretionFroth = args.SecretionFrothEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.UrineFlowType = args.UrineFlowType;
		}

		private void canFeelPulse_ParameterPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
		}

		private void leftPortBleedingValue_ParameterPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			// Runs in the opposite direction to cfControl_BleedingChanged: the manager's
			// lower-port bleeding value is pushed back into the WPF control so the display follows
			// the manager.
			cfControl.LowerPortValue = ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingValue;
		}

		protected override void OnPausedChanged(bool paused)
		{
			// While paused the control ignores input and is drawn at 30% opacity; unpausing
			// restores input and full opacity.
			cfControl.IsEnabled = !paused;
			cfControl.Opacity = paused ? 0.3 : 1.0;

			UpdateGUIFromCapabilities();
		}

        private void UpdateGUIFromCapabilities()
        {
            // The bleeding section stays visible if either bleeding port is supported. It is hidden
            // only when both are unsupported.
            cfControl.BleedingControlsVisibleState =
                IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseConfigUpperPortBleeding) ||
                    IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseConfigLowerPortBleeding)
                        ? ControlVisibleState.Visible
                        : ControlVisibleState.Invisible;

			// The secretions section appears if any one of the seven responses is supported; for
			// example, support for urine alone is enough to make it visible.
			cfControl.SecretionControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEyes) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsNose) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsEars) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsMouth) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsFroth) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsSweat) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseSecretionsUrine)
					? ControlVisibleState.Visible
					: ControlVisibleState.Invisible;

			// Fontanelles and convulsions each depend on a single response, so their sections are
			// hidden as soon as that one response is unsupported.
			cfControl.FontanellesControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseFontanelleIsFull)
					? ControlVisibleState.Visible
					: ControlVisibleState.Invisible;

			cfControl.ConvulsionControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.ZalrevelResponseConvulsionsType)
					? ControlVisibleState.Visible
					: ControlVisibleState.Invisible;
		}
	}
}
