/*
 * Records ad hoc profile connections and later reconnects them. GetReconnectionList records the
 * interface name, profile and SSID of each connected interface that uses a profile on an
 * independent BSS. StartScanning takes such a list, pairs each entry with a matching interface
 * that is not connected, attaches a notification handler and scans, and a timer then rescans every
 * monitored interface every five seconds. When a network-available notification shows the wanted
 * SSID, WlanNotification connects with the stored profile and drops the entry. The timer and
 * notification callbacks share the monitored list, so each access to it is locked.
 */
using Zalrevel.Wlan;
using System;
using System.Collections.Generic;
using System.Timers;

namespace Zalrevel.Wlan.Internal
{
    using NeoSmart.Wlan;
    using Wlan = NeoSmart.Wlan.Wlan;
    internal class WlanReconnection : IWlanReconnection, IDisposable
    {
        /// <summary>
        /// Milliseconds, as the Timer constructor expects: one rescan every five seconds.
        /// </summary>
        const double ScanningInterval = 5000;
        Timer scanningTimer = new Timer(ScanningInterval);
        WlanClient client = null;
        /// <summary>
        /// Pairs each watched interface with the entry to restore on it; one interface appears once
        /// per entry that names it.
        /// </summary>
        private List<Tuple<WlanClient.WlanInterface, WlanReconnect>> monitoredReconnectList = new List<Tuple<WlanClient.WlanInterface, WlanReconnect>>();

        /// <summary>
        /// Creates the client only on the first call and reuses it; returns false when no client
        /// results, the service is not available or a Win32 error is raised.
        /// </summary>
        private bool SetupClient()
        {
            try
            {
                if (client == null)
                {
                    // The starting value is always replaced by the out argument.
                    var availability = WlanAvailability.GeneralError;
                    client = WlanTools.CreateWlanClient(out availability);
                    ElteNoPublic.Tools.Log.Info("Setup reconnection client: {0}", availability);

                    if (client == null)
                        return false;

                    if (availability != WlanAvailability.Available)
                        return false;
                }

                return true;
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                var availability = WlanTools.AnalyseException(e);
                ElteNoPublic.Tools.Log.Info(e, string.Format("WlanReconnection.SetupClient: {0}", availability));
                return false;
            }
        }

        public void StartScanning(List<WlanReconnect> reconnectList)
        {
            try
            {
                // With nothing to watch, returns before StopScanning, so any current monitoring
                // goes on.
                if (reconnectList == null || reconnectList.Count==0)
                    return;

                if (!SetupClient())
                    return;

                // Drops earlier pairs and detaches their handlers, so only the new list is
                // watched.
                StopScanning();

                bool found = false;

                foreach (var wlanInterface in client.Interfaces)
                {
                    // A connected interface needs no reconnection and is not watched.
                    if (wlanInterface.InterfaceState == Wlan.WlanInterfaceState.Connected)
                    {
                        ElteNoPublic.Tools.Log.Info("Already connected to wireless network on interface '{0}'", wlanInterface.InterfaceName);
                        continue;
                    }

                    lock (monitoredReconnectList)
                    {
                        foreach (var wlanReconnect in reconnectList)
                        {
                            if (wlanInterface.InterfaceName != wlanReconnect.InterfaceName)
                                continue;

                            // Runs once per entry naming this interface, so two such entries add
                            // two pairs and attach the handler twice.
                            monitoredReconnectList.Add(new Tuple<WlanClient.WlanInterface, WlanReconnect>(wlanInterface, wlanReconnect));
                            wlanInterface.WlanNotification += WlanNotification;
                            wlanInterface.Scan();
                            found = true;
                        }
                    }
                }

                if (found)
                {
                    // Removing before adding keeps a single Elapsed subscription across repeated
                    // StartScanning calls.
                    scanningTimer.Elapsed -= ScanningTimerElapsed;
                    scanningTimer.Elapsed += ScanningTimerElapsed;
                    scanningTimer.Start();
                }
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                var availability = WlanTools.AnalyseException(e);
                ElteNoPublic.Tools.Log.Info(e, string.Format("WlanReconnection.StartScanning: {0}", availability));
            }
        }

        void ScanningTimerElapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // Stops before rescanning and restarts only while pairs remain, so once
                // reconnection has removed them all the timer stays off.
                scanningTimer.Stop();

                if (client == null)
                    return;

                lock (monitoredReconnectList)
                {
                    var found = false;

                    foreach (var tuple in monitoredReconnectList)
                    {
                        found = true;
                        var wlanInterface = tuple.Item1;
                        wlanInterface.Scan();
                    }

                    if (found)
                        scanningTimer.Start();
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                var availability = WlanTools.AnalyseException(ex);
                ElteNoPublic.Tools.Log.Info(ex, string.Format("WlanReconnection.ScanningTimerElapsed: {0}", availability));
            }
        }

        void WlanNotification(Wlan.WlanNotificationData notifyData)
        {
            try
            {
                if (client == null)
                    return;

                ElteNoPublic.Tools.Log.Info("WlanReconnection.WlanNotification: {0} {1}", notifyData.notificationSource, notifyData.NotificationCode);
                var code = WlanNetworkList.GetNotification(notifyData);
                // Only network-available notifications can trigger a reconnect.
                if (code != WlanNotificationEnum.Acm_NetworkAvailable)
                    return;

                lock (monitoredReconnectList)
                {
                    // Iterates a copy so pairs can be removed during the loop; each removal is
                    // followed by return, so at most one pair is handled per notification.
                    foreach (var tuple in new List<Tuple<WlanClient.WlanInterface, WlanReconnect>>(monitoredReconnectList))
                    {
                        var wlanInterface = tuple.Item1;
                        var wlanReconnect = tuple.Item2;

                        if (wlanInterface.InterfaceGuid != notifyData.interfaceGuid)
                            continue;

                        // An interface that connected in the meantime is just dropped from the
                        // watch list.
                        if (wlanInterface.InterfaceState == Wlan.WlanInterfaceState.Connected)
                        {
                            ElteNoPublic.Tools.Log.Info("Removing network connection because its connected now: {0}", wlanInterface.InterfaceName);
                            monitoredReconnectList.Remove(tuple);
                            return;
                        }
                            
                        var requestedSSID = tuple.Item2.SSID;

                        var networks = wlanInterface.GetAvailableNetworkList(0);
                        foreach (var n in networks)
                        {
                            var ssid = WlanTools.ToProfile(n.dot11Ssid);
                            // SSIDs are compared as converted strings: a stored "Lab" matches only
                            // a visible network whose SSID converts to exactly "Lab".
                            if (ssid != requestedSSID)
                                continue;

                            try
                            {
                                ElteNoPublic.Tools.Log.Info("Connecting to wireless network profile '{0}' on interface '{1}", wlanReconnect.Profile, wlanReconnect.InterfaceName);
                                // Connects in profile mode with any BSS type, using the stored
                                // profile name.
                                wlanInterface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, wlanReconnect.Profile);
                            }
                            catch (System.ComponentModel.Win32Exception e)
                            {
                                ElteNoPublic.Tools.Log.Info(e, string.Format("Failed to connect to wireless network profile '{0}' on interface '{1}'", wlanReconnect.Profile, wlanReconnect.InterfaceName));
                            }

                            // Removed whether or not Connect threw, so each pair gets one connect
                            // attempt.
                            monitoredReconnectList.Remove(tuple);
                            return;
                        }
                    }
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                var availability = WlanTools.AnalyseException(ex);
                ElteNoPublic.Tools.Log.Info(ex, string.Format("WlanReconnection.WlanNotification: {0}", availability));
            }
        }

        public void StopScanning()
        {
            lock (monitoredReconnectList)
            {
                // Detaches the handler once per stored pair, as many times as StartScanning
                // attached it.
                foreach (var tuple in monitoredReconnectList)
                {
                    var wlanInterface = tuple.Item1;
                    wlanInterface.WlanNotification -= WlanNotification;
                }

                monitoredReconnectList.Clear();
            }

            // Dispose sets the timer to null after its own StopScanning call, so this check lets
            // StopScanning run after Dispose.
            if (scanningTimer != null)
                scanningTimer.Stop();
        }

        public void Dispose()
        {
            StopScanning();
            if (scanningTimer != null)
            {
                scanningTimer.Dispose();
                scanningTimer = null;
            }
            // With the client gone, timer and notification callbacks that still fire return early,
            // and the next SetupClient call creates a new client.
            client = null;
        }

        public List<WlanReconnect> GetReconnectionList()
        {
            var result = new List<WlanReconnect>();

            if (!SetupClient())
                return result;

            try
            {
                foreach (var wlanInterface in client.Interfaces)
                {
                    // Interfaces reporting infrastructure BSS type are skipped; the checks below
                    // also require profile mode, an independent BSS and a profile name.
                    if (wlanInterface.BssType == Wlan.Dot11BssType.Infrastructure)
                        continue;

                    if (wlanInterface.InterfaceState != Wlan.WlanInterfaceState.Connected)
                        continue;

                    var connection = wlanInterface.CurrentConnection;

                    if (connection.wlanConnectionMode != Wlan.WlanConnectionMode.Profile)
                        continue;

                    if (connection.wlanAssociationAttributes.dot11BssType != Wlan.Dot11BssType.Independent)
                        continue;

                    if (string.IsNullOrEmpty(connection.profileName))
                        continue;

                    string ssid = WlanTools.ToProfile(connection.wlanAssociationAttributes.dot11Ssid);
                    result.Add(new WlanReconnect { InterfaceName = wlanInterface.InterfaceName, Profile = connection.profileName, SSID = ssid });
                }
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                var availability = WlanTools.AnalyseException(ex);
                ElteNoPublic.Tools.Log.Info(ex, string.Format("WlanReconnection.GetReconnectionList: {0}", availability));
                // A Win32 error discards partial results, so callers get either every qualifying
                // interface or none.
                result.Clear();
            }

            return result;
        }

    }
}
