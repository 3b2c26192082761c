/*
 * Drives a wizard step that finds a reachable IP address for a simulator seen over BLE and, once
 * one is found, moves the wizard forward. ConfigureWiFi runs on a background thread. It reads the
 * simulator's WiFi and LAN addresses over BLE, pings them, stores the chosen address on
 * SelectedSimulator and calls Next on the UI thread; if any step fails it sets VisualState to
 * Failed instead. Setting VisualState raises change notifications for the Show* and
 * AllowLaunchNetSelector flags that the view binds to. Commands either start an external program
 * and step Back, or rerun the address lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using Lleap.Ui.Base.Tools;
using LLEAPGattClient;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ElteNoPublic.Tools;
using Log = ElteNoPublic.Tools.Log;
using System.Diagnostics;
using System.Net;
using NetDataLib;
using ElteNoPublic;
using ElteNoPublic.Startup;
using UnifiedTools;
using System.IO;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace Zalrevel.Startup
{
    public class ConfigureSimulatorViewModel : Zalrevel.Startup.WizardStep
    {

        /// <summary>
        /// UI states of this step; each derived Show* flag tests visualState for one or two of
        /// these values.
        /// </summary>
        private enum VisualStateEnum
        {
            Waiting,
            WiFiNotAvailable,
            WiFiNotReachable,
            WiFiNotConnected,
            GettingPassword,
            Connecting,
            Connected,
            Failed
        };
        /// <summary>
        /// Starts as Waiting, so ShowInProgress is true while the lookup started by the constructor
        /// runs.
        /// </summary>
        VisualStateEnum visualState = VisualStateEnum.Waiting;
        private VisualStateEnum VisualState
        {
            get { return visualState; }
            set
            {
                // The derived flags are announced after the field changes so bound controls
                // re-read them; ShowUserName, ShowLogin and ShowDynamicText are plain
                // auto-properties and are announced here too.
                visualState = value;
                NotifyPropertyChanged(() => ShowInProgress);
                NotifyPropertyChanged(() => ShowHasNoWiFi);
                NotifyPropertyChanged(() => ShowHasNoWiFi);
                NotifyPropertyChanged(() => ShowNotConnectedToWiFi);
                NotifyPropertyChanged(() => ShowNoWiFiSeen);
                NotifyPropertyChanged(() => ShowDynamicText);
                NotifyPropertyChanged(() => AllowLaunchNetSelector);
                NotifyPropertyChanged(() => ShowLogin);

                NotifyPropertyChanged(() => ShowUserName);
                NotifyPropertyChanged(() => ShowFailed);
            }
        }

        /// <summary>
        /// Target of the lookup; ConfigureWiFi writes its IP and IPList once a reachable address is
        /// found.
        /// </summary>
        public Simulator SelectedSimulator;

		public ConfigureSimulatorViewModel(Simulator sim, LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
		{
            SelectedSimulator = sim;

            HasHeader = true;
            CanGoBack = true;
            Title = ElteNo.Startup.Resources.NetworkConfiguration_Header;

            // The lookup starts from the constructor, not from Start, so it is already running
            // when the step is shown.
            ConfigureWiFi();

        }

        private void ConfigureWiFi()
        {
            // The lambda is async, so the thread only runs up to the first await and the rest may
            // continue on another thread; that is why every change to VisualState and the call to
            // Next go through Tools.RunOnUIThread.
            System.Threading.Thread getThread = new System.Threading.Thread(async () =>
            {
                LLEAPGattClient.BLEDevice.AddressInfo ai;
                try
                {
                    // Any exception from the BLE query ends this attempt in the Failed state; a
                    // retry only happens through OnConnectToWiFiCommand.
                    ai = await SelectedSimulator.BLE_Device.GetAddressInfo();
                }
                catch (Exception ex)
                {
                    Log.Info("Could not get address info for simulator " + SelectedSimulator.Name + " over BLE: " + ex.Message);
                    Tools.RunOnUIThread(new Action(() =>
                    {
                        VisualState = VisualStateEnum.Failed;
                    }));
                    return;
                }
                
                IPAddress reachable_ip = null;

                // The WiFi address is added before the LAN address; if neither is set, no ping is
                // made, reachable_ip stays null and the step ends in Failed.
                List<IPAddress> candidates = new List<IPAddress>();
                if (ai.wifiAddress != null)
                {
                    Log.Info("Found simulator "+SelectedSimulator.Name+ " on BLE only (not MDNS). Has WiFi IP address " + ai.wifiAddress?.ToString() + ". Will try to ping it.");
                    candidates.Add(ai.wifiAddress);
                }
                if (ai.lanAddress != null)
                {
                    Log.Info("Found simulator " + SelectedSimulator.Name + " on BLE only (not MDNS). Has WiFi IP address " + ai.lanAddress?.ToString() + ". Will try to ping it.");
                    candidates.Add(ai.lanAddress);
                }   
                if (candidates.Count > 0)
                {
                    // Pings the candidates with a timeout argument of 1000 and picks one; a null
                    // result leads to the Failed branch below.
                    reachable_ip = NetworkTools.PingToFindBestIP(1000, candidates);
                }

                if (reachable_ip != null)
                {
                    Log.Info("Found simulator " + SelectedSimulator.Name + " on BLE only (not MDNS), but has reachable IP address " + reachable_ip?.ToString() + ". Will try to connect.");

                    // IP and IPList both receive the same single address string.
                    SelectedSimulator.IP = SelectedSimulator.IPList = reachable_ip != null ? reachable_ip.ToString() : null;
                    Tools.RunOnUIThread(new Action(() =>
                    {
                        // Next is only reached after the reachable address has been stored on
                        // SelectedSimulator.
                        Next();
                    }));
                }
                else
                {
                    Tools.RunOnUIThread(new Action(() =>
                    {
                        Log.Info("Found simulator " + SelectedSimulator.Name + " on BLE only (not MDNS). Has no reachable IP address so will NOT try to connect.");
                        VisualState = VisualStateEnum.Failed;
                    }));
                }

            });
            getThread.Start();
        }

        /// <summary>
        /// Each get builds a new RelayCommand that calls the matching On...Command method; the
        /// command properties below follow the same pattern.
        /// </summary>
        public ICommand LaunchDCMCommand
        {
            get
            {
                return new RelayCommand(a =>
                {
                    OnLaunchDCMCommand();
                });
            }
        }

        public ICommand LaunchNetSelectorCommand
        {
            get
            {
                return new RelayCommand(a =>
                {
                    OnLaunchNetSelectorCommand();
                });
            }
        }

        public ICommand ConnectToWiFiCommand
        {
            get
            {
                return new RelayCommand(a =>
                {
                    OnConnectToWiFiCommand();
                });
            }
        }

        /// <summary>
        /// True while Waiting or Connecting, which covers the first lookup and any retry started by
        /// OnConnectToWiFiCommand.
        /// </summary>
        public bool ShowInProgress
        {
            get
            {
                return visualState == VisualStateEnum.Waiting
                    || VisualState == VisualStateEnum.Connecting;
            }
        }
        public bool ShowHasNoWiFi
        {
            get
            {
                return visualState == VisualStateEnum.WiFiNotAvailable;
            }
        }

        public bool ShowNotConnectedToWiFi
        {
            get
            {
                return visualState == VisualStateEnum.WiFiNotConnected;
            }
        }

        public bool ShowNoWiFiSeen
        {
            get
            {
                return visualState == VisualStateEnum.WiFiNotReachable;
            }
        }

        public bool ShowFailed
        {
            get
            {
                return visualState == VisualStateEnum.Failed;
            }
        }
        public bool ShowUserName { get; set; }
        public bool ShowLogin { get; set; }
        public string  DynamicText { get; set; }
        public bool ShowDynamicText { get; set; }

        /// <summary>
        /// Lets the view offer the network selector only when the state is WiFiNotConnected or
        /// WiFiNotReachable.
        /// </summary>
        public bool AllowLaunchNetSelector
        {
            get
            {
                return VisualState == VisualStateEnum.WiFiNotConnected || VisualState == VisualStateEnum.WiFiNotReachable;
            }
        }
        public string SSID { get; set; }

        public string UserName { get; set; }
        public string PassWord { get; set; }
        /// <summary>
        /// Intentionally empty: the lookup was already started by the constructor.
        /// </summary>
        public override void Start(CancellationToken cancellationToken)
        {
          
        }


        /// <summary>
        /// Gets the selector path from SelectSimulatorViewModel; a null path returns without any
        /// feedback. Otherwise the program starts with no arguments, in its own directory, and the
        /// wizard steps Back.
        /// </summary>
        public void OnLaunchNetSelectorCommand()
        {
            string path = SelectSimulatorViewModel.GetWifiNetworkSelectorPath();
            if (path == null)
            {
                return;
            }

            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();
            procStartInfo.Arguments = "";
            procStartInfo.FileName = path;
            procStartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(path);
            System.Diagnostics.Process.Start(procStartInfo);

            Back();
        }

        /// <summary>
        /// Resolves the device connection management executable. It first tries a relative layout
        /// next to the entry assembly, reusing the last segment of the assembly's directory as the
        /// folder under bin\x86 and trying three and then five levels up. If that fails, it falls
        /// back to the installed Tds product.
        /// </summary>
        private string GetDCMPath()
        {

            try
            {
                string path = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().CodeBase);
                if (path.Contains("\\"))
                {
                    var dirs = path.Split('\\');

                    // The file:\ prefix left over from the CodeBase URI is removed before the
                    // relative path is combined and checked with File.Exists.
                    string DCMpath = System.IO.Path.Combine(path.Replace("file:\\", ""), "..\\..\\..\\lleap-manikin-update\\DeviceConnectionManagement\\bin\\x86\\" + dirs[dirs.Length - 1] + "\\DeviceConnectionManagement.exe");
                    if (File.Exists(DCMpath))
                        return Path.GetFullPath(DCMpath);
                    else
                    {
                        DCMpath = System.IO.Path.Combine(path.Replace("file:\\", ""), "..\\..\\..\\..\\..\\lleap-manikin-update\\DeviceConnectionManagement\\bin\\x86\\" + dirs[dirs.Length - 1] + "\\DeviceConnectionManagement.exe");
                        if (File.Exists(DCMpath))
                            return Path.GetFullPath(DCMpath);

                    }
                }
            }
            catch { }

            // If the product is not installed, or the exe is missing under
            // InstallPath\DeviceConnectionManagement, the user sees a message box naming the
            // product and null is returned.
            UnifiedTools.InstallationProductInfo info = InstallationManager.Instance.GetInstallation(InstallationManager.InstallationEnum.Tds);
            if (!info.Installed)
            {
                MessageBox.Show(string.Format(ElteNoPublic.Resources.Texts.Format_FeatureInstallationNotFound, info.ProductName));
                return null;
            }

            string devmanpath = System.IO.Path.Combine(System.IO.Path.Combine(info.InstallPath, "DeviceConnectionManagement"), "DeviceConnectionManagement.exe");
            if (!File.Exists(devmanpath))
            {
                MessageBox.Show(string.Format(ElteNoPublic.Resources.Texts.Format_FeatureInstallationNotFound, info.ProductName));
                return null;
            }
            
            return devmanpath;
            
        }
        /// <summary>
        /// Same launch-then-Back pattern as OnLaunchNetSelectorCommand; a null path means
        /// GetDCMPath has either already shown a message or found nothing to show.
        /// </summary>
        public void OnLaunchDCMCommand()
        {
            string path = GetDCMPath();
            if (path == null)
            {
                return;
            }

            System.Diagnostics.ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();
            procStartInfo.Arguments = "";
            procStartInfo.FileName = path;
            procStartInfo.WorkingDirectory = System.IO.Path.GetDirectoryName(path);
            System.Diagnostics.Process.Start(procStartInfo);

            Back();
        }
        /// <summary>
        /// Retry path: hides the login, shows progress through the Connecting state and starts a
        /// new background lookup.
        /// </summary>
        public void OnConnectToWiFiCommand()
        {
            ShowLogin = false;

            VisualState = VisualStateEnum.Connecting;
            ConfigureWiFi();
        }
    }
}
