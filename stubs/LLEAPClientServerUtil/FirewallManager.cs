// Stands in for LLEAP.ClientServer.Util's FirewallManager (outside library; the Windows firewall
// is a host facility). The check reads the inbound allow rules through "netsh advfirewall" and
// reports this program as missing when none names it; where there is no Windows firewall nothing
// is missing. Repairing rules is not available in this stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace LLEAP.ClientServer.Util
{
    public static class FirewallManager
    {
        /// <summary>(rules could be read, programs lacking an inbound allow rule).</summary>
        public static (bool, List<string>) CheckClientFirewall(bool isPatientMonitor)
        {
            var missing = new List<string>();
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return (true, missing);
            }
            string program = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            try
            {
                var start = new ProcessStartInfo("netsh", "advfirewall firewall show rule name=all dir=in verbose")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true
                };
                string rules;
                using (Process netsh = Process.Start(start))
                {
                    rules = netsh.StandardOutput.ReadToEnd();
                    netsh.WaitForExit();
                }
                if (rules.IndexOf(program, StringComparison.OrdinalIgnoreCase) < 0)
                {
                    missing.Add(program);
                }
                return (true, missing);
            }
            catch (Exception)
            {
                return (false, missing);
            }
        }

        public static void RepairClientFirewall(bool isPatientMonitor, List<string> missing)
        {
            throw new NotSupportedException("Repairing the firewall is not available");
        }
    }
}
