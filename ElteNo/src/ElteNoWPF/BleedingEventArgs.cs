using System;

namespace ElteNoWPF
{
    /// <summary>The two bleeding ports: on/off, rate in percent, venous or arterial.</summary>
    public class BleedingEventArgs : EventArgs
    {
        public bool LowerPortEnabled { get; set; }
        public bool UpperPortEnabled { get; set; }
        public int LowerPortValue { get; set; }
        public int UpperPortValue { get; set; }
        public bool LowerPortIsVenous { get; set; }
        public bool UpperPortIsVenous { get; set; }
    }
}
