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
        /// <summary>True when a touch screen is attached; false where the WPF input stack is absent (Mono).</summary>
        public static bool HasTouchInput
        {
            get
            {
                try
                {
                    return TouchDevicePresent();
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
            }
        }

        private static bool TouchDevicePresent()
        {
            return Tablet.TabletDevices.Cast<TabletDevice>().Any(d => d.Type == TabletDeviceType.Touch);
        }

        /// <summary>Focuses the text box given as parameter and starts the on-screen keyboard, where there is one.</summary>
        public static ICommand OpenKeyboardCommand
        {
            get { return Keyboard.Command; }
        }

        /// <summary>Made on first use, so the handler's other members work without the WPF input stack.</summary>
        private static class Keyboard
        {
            public static readonly ICommand Command = new RelayCommand(target =>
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
}
