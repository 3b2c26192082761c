// Stands in for Lleap.Ui.Base.Presentation's SoftKeyboardHandler (outside library): on a touch
// screen, opens the system's on-screen keyboard for a text box.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Lleap.Ui.Base.Tools;

namespace Lleap.Ui.Base.Presentation
{
    public static class SoftKeyboardHandler
    {
        public static bool HasTouchInput
        {
            get { return Tablet.TabletDevices.Cast<TabletDevice>().Any(d => d.Type == TabletDeviceType.Touch); }
        }

        /// <summary>Focuses the text box given as parameter and starts the on-screen keyboard, where there is one.</summary>
        public static ICommand OpenKeyboardCommand { get; } = new RelayCommand(target =>
        {
            (target as System.Windows.Forms.Control)?.Focus();
            (target as System.Windows.IInputElement)?.Focus();
            string osk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "osk.exe");
            if (File.Exists(osk))
            {
                Process.Start(osk);
            }
        });
    }
}
