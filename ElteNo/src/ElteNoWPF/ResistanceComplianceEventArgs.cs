using System;

namespace ElteNoWPF
{
    /// <summary>Lung resistance per side, in percent of the manikin's range.</summary>
    public class ResistanceComplianceEventArgs : EventArgs
    {
        public int resistanceLeft;
        public int resistanceRight;
    }
}
