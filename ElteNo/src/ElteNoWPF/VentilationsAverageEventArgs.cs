using System;

namespace ElteNoWPF
{
    /// <summary>The moving average of the ventilation rate, per minute.</summary>
    public class VentilationsAverageEventArgs : EventArgs
    {
        public int rate;
    }
}
