using System;
using System.Linq;
using System.Windows.Forms;
using ZalrevelWidgets;
using ZalrevelWidgetsWPF;

namespace ElteNo
{
	public partial class Circulation_Fluids : GenericUserControl
	{
		private System.Windows.Forms.Integration.ElementHost WPFHost;
		private ElteNoWPF.Circulation_Fluids cfControl;

		/// <summary>
		/// Hosts the WPF circulation and fluids control inside a WinForms panel and forwards its
		/// change events to the shared Circulation_FluidsManager.
		/// </summary>
		public Circulation_Fluids(Control parent, Form mainForm) : base(mainForm)
		{
			// Parent is assigned before InitializeComponent, so it is already set while the
			// designer code runs.
			this.Parent = parent;

			InitializeComponent();

			cfControl = new ElteNoWPF.Circulation_Fluids();
			WPFHost = new System.Windows.Forms.Integration.ElementHost();
			WPFHost.Child = cfControl;
			WPFHost.Dock = DockStyle.Fill;
			// The host fills TopExtensionPanel, so the WPF control takes that panel's size.
			TopExtensionPanel.Controls.Add(WPFHost);

			// register events from wpf user control
			cfControl.PulsesChanged += new ElteNoWPF.Circulation_Fluids.PulseChangeHandler(cfControl_PulsesChanged);
			cfControl.BleedingChanged += new ElteNoWPF.Circulation_Fluids.BleedingChangeHandler(cfControl_BleedingChanged);
			cfControl.SecretionsChanged += new ElteNoWPF.Circulation_Fluids.SecretionsChangeHandler(cfControl_SecretionsChanged);

			Load += new EventHandler(Circulation_Fluids_Load);

			// Sections are hidden from the manikin's capabilities at construction time and again
			// whenever the pause state changes.
			UpdateGUIFromCapabilities();
		}

		private void Circulation_Fluids_Load(object sender, EventArgs e)
		{
			// Manager parameters are set up on Load rather than in the constructor, after the
			// control has been placed in its parent.
			SetupParameters();
		}

		public override void SetupParameters()
		{
			ElteNoWPF.Circulation_FluidsManager.Instance.SetupParameters();
		}

        /// <summary>
        /// One checkbox drives several pulse sites: central feeds neck and femoral, left radial
        /// also feeds brachial, and each foot also feeds the popliteal pulse on its own side. The
        /// right brachial pulse is never set here.
        /// </summary>
        void cfControl_PulsesChanged(object sender, ElteNoWPF.PulseEventArgs args)
		{
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseNeck = args.PulseCentral;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseFemoralis = args.PulseCentral;

			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseBrachialis = args.PulseRadialisLeft;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseRadialisLeft = args.PulseRadialisLeft;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseRadialisRight = args.PulseRadialisRight;

			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulsePoplieteaLeft = args.PulseFootLeft;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseFootLeft = args.PulseFootLeft;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulsePoplieteaRight = args.PulseFootRight;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideCanFeelPulseFootRight = args.PulseFootRight;
		}

		/// <summary>
		/// Enable, value and type are copied for both ports on every event, even when only one of
		/// them changed.
		/// </summary>
		void cfControl_BleedingChanged(object sender, ElteNoWPF.BleedingEventArgs args)
		{
			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingEnable = args.LowerPortEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortBleedingEnable = args.UpperPortEnabled;

			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingValue = args.LowerPortValue;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortBleedingValue = args.UpperPortValue;

			ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingType = args.LowerPortType;
			ElteNoWPF.Circulation_FluidsManager.Instance.UpperPortBleedingType = args.UpperPortType;
		}

		void cfControl_SecretionsChanged(object sender, ElteNoWPF.SecretionsEventArgs args)
		{
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionEyes = args.SecretionEyesEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionSweat = args.SecretionSweatEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionEars = args.SecretionEarsEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionNose = args.SecretionNoseEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionMouth = args.SecretionMouthEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideSecretionFroth = args.SecretionFrothEnabled;
			ElteNoWPF.Circulation_FluidsManager.Instance.OverrideUrineFlowType = args.UrineFlowType;
		}

		private void canFeelPulse_ParameterPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
		}

		private void leftPortBleedingValue_ParameterPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
		{
			cfControl.LowerPortValue = ElteNoWPF.Circulation_FluidsManager.Instance.LowerPortBleedingValue;
		}

		protected override void OnPausedChanged(bool paused)
		{
			// Pausing disables input and dims the control to 30% opacity. Resuming restores full
			// opacity.
			cfControl.IsEnabled = !paused;
			cfControl.Opacity = paused ? 0.3 : 1.0;

			UpdateGUIFromCapabilities();
		}

        private void UpdateGUIFromCapabilities()
        {
            // The bleeding section stays visible if either the rate or the volume response is
            // supported. It is hidden only when both are unsupported.
            cfControl.BleedingControlsVisibleState =
                IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Bleeding__numerator___oz___minute) ||
                    IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Bleeding__volume___oz)
                        ? ControlVisibleState.Visible
                        : ControlVisibleState.Hidden;

			// Secretions stay visible while any one of the listed responses is supported.
			cfControl.SecretionControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__tears_active) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__blood_from_nose) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__conjuntivitis) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__drooling_from_nose) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__struma) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__sweat) ||
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Secretions__urine)
					? ControlVisibleState.Visible
					: ControlVisibleState.Hidden;

			cfControl.FontanellesControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Fontanelles__tension)
					? ControlVisibleState.Visible
					: ControlVisibleState.Hidden;

			cfControl.ConvulsionControlsVisibleState =
				IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.Convulsion__convulsion_intensity)
					? ControlVisibleState.Visible
					: ControlVisibleState.Hidden;
		}
	}
}
