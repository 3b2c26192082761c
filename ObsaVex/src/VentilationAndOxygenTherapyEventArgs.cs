using System;

namespace ObsaVex
{
    /// <summary>The oxygen therapy now active on the simulator.</summary>
    public class VentilationAndOxygenTherapyEventArgs : EventArgs
    {
        public VentilationAndOxygenTherapyEventArgs(OxygenTherapyComposite composite)
        {
            OxygenTherapyComposite = composite;
        }

        public OxygenTherapyComposite OxygenTherapyComposite { get; }
    }
}
