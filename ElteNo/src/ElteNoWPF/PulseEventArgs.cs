using System;

namespace ElteNoWPF
{
    /// <summary>Where the pulse can be felt.</summary>
    public class PulseEventArgs : EventArgs
    {
        public bool PulseCentral { get; set; }
        public bool PulseFemoral { get; set; }
        public bool PulseNeck { get; set; }
        public bool PulseRightArm { get; set; }
        public bool PulseLeftArm { get; set; }
        public bool PulseRightHand { get; set; }
        public bool PulseLeftHand { get; set; }
        public bool PulseRightLeg { get; set; }
        public bool PulseLeftLeg { get; set; }
        public bool PulseRightFoot { get; set; }
        public bool PulseLeftFoot { get; set; }
    }
}
