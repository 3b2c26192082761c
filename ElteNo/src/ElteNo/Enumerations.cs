/*
 * Gives each help dialog a fixed numeric id, from zero through four.
 */
using System.Reflection.Emit;
using System.Windows.Forms;
using ObsaVex;
using NetDataLib;

namespace ElteNo
{
    public enum HelpDialogId
    {
        HelpAutoMode = 0,
        HelpInstructorMode = 1,
        HelpOffline = 2,
        HelpMonitorClient = 3,
        HelpWlanSetup = 4
    }
}
