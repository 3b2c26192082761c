using System;
using System.ComponentModel;
using NetClientLib;
using NetParamLibCS;

namespace ObsaVex
{
    /// <summary>
    /// Singleton that keeps the active oxygen therapy (mask type and flow) in step with the
    /// simulator: a registered therapy is sent to the server, and changes from the server (another
    /// instructor, an RFID-detected mask) raise the events.
    /// </summary>
    public sealed class VentilationAndOxygenTherapyManager
    {
        private static readonly VentilationAndOxygenTherapyManager instance = new VentilationAndOxygenTherapyManager();
        private ParameterDocValue<int> maskTypeDoc;
        private ParameterDocValue<double> flowDoc;

        public const string ParameterListName = "CL";

        public EventHandler<VentilationAndOxygenTherapyEventArgs> ventilationAndOxygenTherapyEventHandler;
        public EventHandler<OxygenFlowEventArgs> oxygenFlowEventHandler;

        private VentilationAndOxygenTherapyManager()
        {
        }

        public static VentilationAndOxygenTherapyManager get()
        {
            return instance;
        }

        public void SetupParameters()
        {
            ParameterMaker pm = ParameterMaker.sGet();
            maskTypeDoc = (ParameterDocValue<int>)pm.createServerMirrorParameter(ParameterListName, "SAPS_oxygenTherapyMask", ParameterType.INT, SendBehavior.ON_CHANGE);
            maskTypeDoc.AddValueListener(new PropertyChangedEventHandler(OnMaskChanged));
            flowDoc = (ParameterDocValue<double>)pm.createServerMirrorParameter(ParameterListName, "SAPS_oxygenTherapyFlow", ParameterType.DOUBLE, SendBehavior.ON_CHANGE);
            flowDoc.AddValueListener(new PropertyChangedEventHandler(OnFlowChanged));
        }

        /// <summary>The therapy now active; no mask and no flow before SetupParameters.</summary>
        public OxygenTherapyComposite getActiveOxygenTherapyComposite()
        {
            if (maskTypeDoc == null)
                return new OxygenTherapyComposite();
            return new OxygenTherapyComposite((OxygenTherapy)maskTypeDoc.paramValue, flowDoc.paramValue);
        }

        /// <summary>Makes the therapy the active one on the simulator (MaskNoMask stops it).</summary>
        public void registerOxygenTherapyComposite(OxygenTherapyComposite composite)
        {
            flowDoc.paramValue = composite.MaskType == OxygenTherapy.MaskNoMask ? 0 : composite.Flow;
            maskTypeDoc.paramValue = (int)composite.MaskType;
        }

        private void OnMaskChanged(object sender, PropertyChangedEventArgs e)
        {
            ventilationAndOxygenTherapyEventHandler?.Invoke(this, new VentilationAndOxygenTherapyEventArgs(getActiveOxygenTherapyComposite()));
        }

        private void OnFlowChanged(object sender, PropertyChangedEventArgs e)
        {
            oxygenFlowEventHandler?.Invoke(this, new OxygenFlowEventArgs(flowDoc.paramValue));
        }
    }
}
