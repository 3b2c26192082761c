/*
 * Names which of four dialog buttons was pressed; None is value 0.
 */
using System.Windows.Forms;
using NetRpcLib;

namespace ElteNo
{
    public enum CustomDialogResult
    {
        None,
        Button_1_Pressed,
        Button_2_Pressed,
        Button_3_Pressed,
        Button_4_Pressed
    }
}
