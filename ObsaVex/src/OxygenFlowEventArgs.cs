using System;

namespace ObsaVex
{
    /// <summary>The oxygen flow (l/min) now set on the simulator.</summary>
    public class OxygenFlowEventArgs : EventArgs
    {
        public OxygenFlowEventArgs(double flow)
        {
            Flow = flow;
        }

        public double Flow { get; }
    }
}
