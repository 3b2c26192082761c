using System;

namespace ElteNoWPF
{
    /// <summary>The secretions switched on, and the urine flow (index of the server's urine flow names).</summary>
    public class SecretionsEventArgs : EventArgs
    {
        public bool SecretionEyesEnabled { get; set; }
        public bool SecretionSweatEnabled { get; set; }
        public bool SecretionEarsEnabled { get; set; }
        public bool SecretionNoseEnabled { get; set; }
        public bool SecretionMouthEnabled { get; set; }
        public bool SecretionFrothEnabled { get; set; }
        public int UrineFlowType { get; set; }
    }
}
