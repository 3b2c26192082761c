/*
 * Contract for a message box with OK text, a cancel button switched by EnableCancel, and a
 * save-choice option; ShowDialog returns a nullable bool.
 */
using System;
using System.Drawing;

namespace ElteNo
{
    public interface IDisableableMessage
    {
        bool? LastChoice { get; }
        bool IsDisabled { get; }
        bool EnableCancel { get;set; }
        String Title { get; set; }
        String Message { get; set; }
        String OkText { get; set; }
        String CancelText { get; set; }
        String SaveChoiceText { get; set; }
        Icon Icon { get; set; }
        bool? ShowDialog();
    }
}
