/*
 * Checks and repairs the Windows Firewall setup the service needs. CheckFirewall and
 * CheckPMFirewall first ask IsFirewallEnabled, which reads the standard-profile policy from the
 * registry and treats anything unreadable as enabled. When the firewall is on, both look for a
 * named netsh advfirewall rule, and CheckFirewall also requires an HTTP URL ACL entry for port
 * 15020. The two repair methods start a batch script through ApplicationExecuter and turn a failed
 * start into an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ObsaVex
{
    public class FirewallManager
    {
        /// <returns>Result value is false if a service error should be reported.</returns>
        public static bool CheckFirewall()
        {
            // A disabled firewall cannot block the service, so no error is reported.
            if (!IsFirewallEnabled())
            {                
                return true;
            }

            // Is there a HTTP URL ACL on the machine?
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SYSTEM\ControlSet001\services\HTTP\Parameters\UrlAclInfo");
            // When the URL ACL registry key is absent, this returns success without checking the
            // firewall rule at all.
            if (rk == null)
            {
                return true;
            }

            // Is there a rule for the service?
            bool urlACLRuleExists = false;
            bool fwRuleExists = false;
            foreach (string valueName in rk.GetValueNames())
            {
                // The match is a substring test on each value name, so any entry whose name
                // contains this URL counts.
                if (valueName.Contains("http://+:15020/SapsServices"))
                {
                    urlACLRuleExists = true;
                    break;
                }
            }

            // Is there a firewall rule?

            Process firewallProcess = new Process();
            firewallProcess.StartInfo.UseShellExecute = false;
            firewallProcess.StartInfo.RedirectStandardOutput = true;
            firewallProcess.StartInfo.CreateNoWindow = true;
            firewallProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            firewallProcess.StartInfo.FileName = "cmd.exe";
            // cmd /C runs the single netsh query and exits; the output is then searched for the
            // text "SimSWIA" rather than parsed.
            firewallProcess.StartInfo.Arguments = " /C netsh advfirewall firewall show rule name=\"SimSWIAx64Bonjour\"";

            firewallProcess.Start();
            // Standard output is read to the end before WaitForExit, so the child process cannot
            // stall on a full output pipe while this side waits.
            string result = firewallProcess.StandardOutput.ReadToEnd();
            fwRuleExists = result.Contains("SimSWIA");
            firewallProcess.WaitForExit();

            // Success requires both the URL ACL entry and the firewall rule.
            if (urlACLRuleExists && fwRuleExists)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs the same rule query as CheckFirewall but skips the URL ACL check. It returns true
        /// when the firewall is off or when the netsh output contains "SimSWIA".
        /// </summary>
        public static bool CheckPMFirewall()
        {
            if (!IsFirewallEnabled()) {
                return true;
            }

            Process firewallProcess = new Process();
            firewallProcess.StartInfo.UseShellExecute = false;
            firewallProcess.StartInfo.RedirectStandardOutput = true;
            firewallProcess.StartInfo.CreateNoWindow = true;
            firewallProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            firewallProcess.StartInfo.FileName = "cmd.exe";
            firewallProcess.StartInfo.Arguments = " /C netsh advfirewall firewall show rule name=\"SimSWIAx64Bonjour\"";

            firewallProcess.Start();
            string result = firewallProcess.StandardOutput.ReadToEnd();
            firewallProcess.WaitForExit();
            bool fwRuleExists = result.Contains("SimSWIA");
            return fwRuleExists;
        }

        public static void RepairFirewall()
        {
            // A false result from startServiceScript becomes a FileNotFoundException whose message
            // is the auxiliary misc folder path.
            if (!ApplicationExecuter.get().startServiceScript("service.bat", " /T=Firewall /A=Create", true)) {
                throw new System.IO.FileNotFoundException(FolderManager.get().getAuxMiscPath());
            }
        }

        public static void RepairPMFirewall() {
            if (!ApplicationExecuter.get().startServiceScript("service_PM_Firewall.bat", " /A=Create", true)) {
                throw new System.IO.FileNotFoundException(FolderManager.get().getAuxMiscPath());
            }
        }

        public static bool IsFirewallEnabled()
        {
            bool isEnabled;
            try
            {
                using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile"))
                {
                    // Only a readable EnableFirewall value other than 1, such as 0, counts as
                    // disabled; a missing key or missing value means enabled.
                    if ((rk == null) || (rk.GetValue("EnableFirewall") == null) || ((Int32)rk.GetValue("EnableFirewall") == 1)) // Assume enabled when the setting is unknown.
                        isEnabled = true;
                    else
                        isEnabled = false;
                }
            }
            catch
            { 
                // Any failure here also counts as enabled, including a value that is not a 32-bit
                // integer and so fails the cast.
                isEnabled = true;
            }

            return isEnabled;
        }
    }
}
