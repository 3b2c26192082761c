using System;

namespace ElteNoWPF
{
    /// <summary>The moving average of the compression rate, per minute.</summary>
    public class CompressionsAverageEventArgs : EventArgs
    {
        public int rate;
    }
}
