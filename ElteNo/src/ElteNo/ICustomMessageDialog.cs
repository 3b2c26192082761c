/*
 * Contract for a message dialog with up to four buttons, each with text and tooltip. ShowDialog
 * returns a nullable bool, and Show reports a CustomDialogResult through its callback instead.
 */
using System;
using System.Drawing;

namespace ElteNo
{
    public interface ICustomMessageDialog
    {
        CustomDialogResult DialogResult { get; set; }
        bool? LastChoice { get; }
        bool EnableSaveLastChoice { get; set; }
        bool IsDisabled { get; }
        String Title { get; set; }
        String Message { get; set; }
        string SaveChoiceText { get; set; }
        Icon Icon { get; set; }
        /// <summary>
        /// Title and message are required, and every button text and tooltip defaults to an empty
        /// string.
        /// </summary>
        void SetupButtons(string title, string message, string button_01_Text = "", string button_01_Tooltip = "", string button_02_Text = "", string button_02_Tooltip = "", string button_03_Text = "", string button_03_Tooltip = "", string button_04_Text = "", string button_04_Tooltip = "");
        bool? ShowDialog();

        void Show(Action<CustomDialogResult> closeCallback);
        void Close();
    }
}
