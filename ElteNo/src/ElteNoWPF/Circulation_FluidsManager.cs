/*
 * Keeps one shared instance that mirrors the pulse, bleeding, secretion and urine flow parameters
 * of the client's parameter list and exposes each one as a plain property. SetupParameters must
 * run once before any property is used, because every field is null until then and any read or
 * write would throw NullReferenceException. It attaches no listeners and raises no events, so
 * server-side changes are seen only by reading a property. Secretions are stored as integers and
 * given to callers as booleans.
 */
using NetClientLib;
using NetParamLibCS;
using ObsaVex;

namespace ElteNoWPF
{
    /// <summary>
    /// Sends the instructor's pulses, bleeding and secretions to the simulator: each property
    /// stands for one server parameter (the pulse and bleeding responses, and the secretion and
    /// urine parameters the circulation status pane shows).
    /// </summary>
    public class Circulation_FluidsManager
    {
        /// <summary>
        /// Created with the class; the private constructor keeps it the only instance.
        /// </summary>
        public static Circulation_FluidsManager Instance { get; } = new Circulation_FluidsManager();

        /// <summary>
        /// One field per pulse site; the eleven sites match the eleven properties below and the
        /// eleven checkboxes of the circulation pane.
        /// </summary>
        private ParameterDocValue<bool> pulseCentral, pulseFemoral, pulseNeck, pulseRightArm, pulseLeftArm, pulseRightHand,
            pulseLeftHand, pulseRightLeg, pulseLeftLeg, pulseRightFoot, pulseLeftFoot;
        private ParameterDocValue<bool> lowerPortEnabled, upperPortEnabled, lowerPortIsVenous, upperPortIsVenous;
        private ParameterDocValue<int> lowerPortRate, upperPortRate;
        /// <summary>
        /// These are integer-valued parameters that the Secretion properties read as on or off.
        /// </summary>
        private ParameterVariableInteger secretionEyes, secretionSweat, secretionEars, secretionNose, secretionMouth, secretionFroth;
        /// <summary>
        /// Holds the urine flow as an enumerated parameter, read and written as an int.
        /// </summary>
        private ParameterVariableEnum urineFlowType;

        private Circulation_FluidsManager()
        {
        }

        /// <summary>
        /// Each created parameter is cast to its field's type; a cast throws InvalidCastException
        /// if the library returns another type, which stops setup at that parameter and leaves the
        /// later fields null.
        /// </summary>
        public void SetupParameters()
        {
            string list = SessionManager.GetApplicationParameterListName("CL");
            ParameterMaker pm = ParameterMaker.sGet();

            // Every pulse name shares the Zalrevel.Response.Pulses. prefix, written out in full
            // rather than joined from a constant.
            pulseCentral = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.Central", ParameterType.INT);
            pulseFemoral = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.Femoral", ParameterType.INT);
            pulseNeck = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.Neck", ParameterType.INT);
            pulseRightArm = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.RightArm", ParameterType.INT);
            pulseLeftArm = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.LeftArm", ParameterType.INT);
            pulseRightHand = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.RightHand", ParameterType.INT);
            pulseLeftHand = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.LeftHand", ParameterType.INT);
            pulseRightLeg = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.RightLeg", ParameterType.INT);
            pulseLeftLeg = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.LeftLeg", ParameterType.INT);
            pulseRightFoot = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.RightFoot", ParameterType.INT);
            pulseLeftFoot = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Pulses.LeftFoot", ParameterType.INT);

            // Only the two enable flags pass a send behaviour; the rates and venous flags use the
            // overload without one.
            lowerPortEnabled = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.LowerPortEnabled", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER);
            upperPortEnabled = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.UpperPortEnabled", ParameterType.INT, SendBehavior.MULTIPLE_VIEWER);
            lowerPortRate = (ParameterDocValue<int>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.LowerPortRate_Percent", ParameterType.important);
            upperPortRate = (ParameterDocValue<int>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.UpperPortRate_Percent", ParameterType.important);
            lowerPortIsVenous = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.LowerPortIsVenous", ParameterType.INT);
            upperPortIsVenous = (ParameterDocValue<bool>)pm.createServerMirrorParameter(list, "Zalrevel.Response.Bleeding.UpperPortIsVenous", ParameterType.INT);

            // Unlike the pulse and bleeding names, these names carry no Zalrevel.Response prefix,
            // so they address parameters by their bare names in the same list.
            secretionEyes = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionEyes", ParameterType.PNT_DOUBLE);
            secretionSweat = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionSweat", ParameterType.PNT_DOUBLE);
            secretionEars = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionEars", ParameterType.PNT_DOUBLE);
            secretionNose = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionNose", ParameterType.PNT_DOUBLE);
            secretionMouth = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionMouth", ParameterType.PNT_DOUBLE);
            secretionFroth = (ParameterVariableInteger)pm.createServerMirrorParameter(list, "secretionFroth", ParameterType.PNT_DOUBLE);
            urineFlowType = (ParameterVariableEnum)pm.createServerMirrorParameter(list, "urineFlowType", ParameterType.PNT_DOUBLE);
        }

        /// <summary>
        /// Every property reads or writes the mirrored value directly, with no range check and no
        /// test for an unchanged value.
        /// </summary>
        public bool PulseCentral { get { return pulseCentral.paramValue; } set { pulseCentral.paramValue = value; } }
        public bool PulseFemoral { get { return pulseFemoral.paramValue; } set { pulseFemoral.paramValue = value; } }
        public bool PulseNeck { get { return pulseNeck.paramValue; } set { pulseNeck.paramValue = value; } }
        public bool PulseRightArm { get { return pulseRightArm.paramValue; } set { pulseRightArm.paramValue = value; } }
        public bool PulseLeftArm { get { return pulseLeftArm.paramValue; } set { pulseLeftArm.paramValue = value; } }
        public bool PulseRightHand { get { return pulseRightHand.paramValue; } set { pulseRightHand.paramValue = value; } }
        public bool PulseLeftHand { get { return pulseLeftHand.paramValue; } set { pulseLeftHand.paramValue = value; } }
        public bool PulseRightLeg { get { return pulseRightLeg.paramValue; } set { pulseRightLeg.paramValue = value; } }
        public bool PulseLeftLeg { get { return pulseLeftLeg.paramValue; } set { pulseLeftLeg.paramValue = value; } }
        public bool PulseRightFoot { get { return pulseRightFoot.paramValue; } set { pulseRightFoot.paramValue = value; } }
        public bool PulseLeftFoot { get { return pulseLeftFoot.paramValue; } set { pulseLeftFoot.paramValue = value; } }

        public bool LowerPortBleedingEnable { get { return lowerPortEnabled.paramValue; } set { lowerPortEnabled.paramValue = value; } }
        public bool UpperPortBleedingEnable { get { return upperPortEnabled.paramValue; } set { upperPortEnabled.paramValue = value; } }
        /// <summary>
        /// Written as given; the pane's sliders produce 0 to 100 after truncation, but values
        /// outside that range pass through unchanged.
        /// </summary>
        public int LowerPortBleedingValue { get { return lowerPortRate.paramValue; } set { lowerPortRate.paramValue = value; } }
        public int UpperPortBleedingValue { get { return upperPortRate.paramValue; } set { upperPortRate.paramValue = value; } }
        /// <summary>
        /// True marks a port as venous and false as arterial, as the pane's Venous boxes set it.
        /// </summary>
        public bool LowerPortIsVenous { get { return lowerPortIsVenous.paramValue; } set { lowerPortIsVenous.paramValue = value; } }
        public bool UpperPortIsVenous { get { return upperPortIsVenous.paramValue; } set { upperPortIsVenous.paramValue = value; } }

        /// <summary>
        /// Only exactly 1 reads as true, so a stored 2 or -1 reads as false. A write stores 1 for
        /// true and 0 for false, so a value written here reads back as written.
        /// </summary>
        public bool SecretionEyes { get { return secretionEyes.paramValue == 1; } set { secretionEyes.paramValue = value ? 1 : 0; } }
        public bool SecretionSweat { get { return secretionSweat.paramValue == 1; } set { secretionSweat.paramValue = value ? 1 : 0; } }
        public bool SecretionEars { get { return secretionEars.paramValue == 1; } set { secretionEars.paramValue = value ? 1 : 0; } }
        public bool SecretionNose { get { return secretionNose.paramValue == 1; } set { secretionNose.paramValue = value ? 1 : 0; } }
        public bool SecretionMouth { get { return secretionMouth.paramValue == 1; } set { secretionMouth.paramValue = value ? 1 : 0; } }
        public bool SecretionFroth { get { return secretionFroth.paramValue == 1; } set { secretionFroth.paramValue = value ? 1 : 0; } }
        /// <summary>
        /// Passed through as an int; the pane's Secretions snapshot gives 0 for None, 1 for Normal
        /// and 2 for High.
        /// </summary>
        public int UrineFlowType { get { return urineFlowType.paramValue; } set { urineFlowType.paramValue = value; } }
    }
}
