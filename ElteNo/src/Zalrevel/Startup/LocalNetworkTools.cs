/*
 * Switches a network interface between DHCP and a static address by running a helper executable
 * from an installed utilities folder and waiting for it to finish. The result is true only when
 * the helper exits with code 0. A missing executable or a Win32Exception on start gives false.
 */
using ElteNoPublic.Tools;
using UnifiedTools;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using static UnifiedTools.InstallationManager;

namespace Zalrevel.Startup
{
    static class LocalNetworkTools
    {
        public static bool SetNetworkConfiguration(
            NetworkInterface networkInterface,
            bool dhcp,
            IPAddress address,
            IPAddress mask)
        {
            ProcessStartInfo processArgs = new ProcessStartInfo();
            var installationPath = InstallationManager.Instance.GetInstallation(
                InstallationEnum.Utils41AutoExe
                ).InstallPath;
            string processPath
                = installationPath + Path.DirectorySeparatorChar + "SetAlternateConfiguration.exe";
            if (!File.Exists(processPath))
            {
                Log.Info("SetNetworkConfiguration: Error: Unable to find {0}", processPath);
                return false;
            }
            processArgs.FileName = processPath;
            if (dhcp)
            {
                // The DHCP form passes only the quoted interface name; address and mask are not
                // used.
                processArgs.Arguments = string.Format("SetDHCP \"{0}\"", EscapeQuotes(networkInterface.Name));
            }
            else
            {
                // The static form adds the address and mask after the quoted name, each written in
                // the usual dotted form of IPAddress.ToString.
                processArgs.Arguments = string.Format("SetStatic \"{0}\" {1} {2}",
                    EscapeQuotes(networkInterface.Name), address, mask);
            }

            Log.Info("Executing: {0} {1}", "SetAlternateConfiguration.exe", processArgs.Arguments);
            try
            {
                Process p = Process.Start(processArgs);
                p.WaitForExit();
                int exitCode = p.ExitCode;
                Log.Info("Exit code: " + exitCode);
                return (exitCode == 0);
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Only Win32Exception is caught here; it is raised when the process cannot be
                // started. Other exceptions reach the caller.
                Log.Info(ex, "SetNetworkConfiguration. Did the user cancel the UAC prompt?");
            }
            return false;
        }

        private static string EscapeQuotes(string value)
        {
            // Backslash-escapes embedded quotes, so the interface name stays one quoted argument.
            // Null passes through unchanged.
            return value == null ? value : value.Replace("\"", "\\\"");
        }
    }
}
