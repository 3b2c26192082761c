using System;

namespace ElteNoWPF
{
    /// <summary>
    /// A request for attention; SetPropertyEvenIfSelected false leaves a pane alone while the user
    /// has it selected; ClearAttention withdraws an earlier request.
    /// </summary>
    public class NeedAttentionArgs : EventArgs
    {
        public bool SetPropertyEvenIfSelected { get; set; } = true;
        public bool ClearAttention { get; set; }
    }
}
