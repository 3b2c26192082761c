// Stands in for NetClientLib.Global (outside library): tells whether code runs inside a forms
// designer (then no connection is made).
using System.ComponentModel;
using System.Diagnostics;

namespace NetClientLib
{
    public static class Global
    {
        public static bool IsDesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime || Process.GetCurrentProcess().ProcessName == "devenv"; }
        }
    }
}
