/*
 * Keeps one reconnection object for a run. BeginRestoreWirelessConnection loads the saved network
 * list from the settings and starts scanning for it. EndRestoreWirelessConnection stops scanning,
 * writes back the object's current list and disposes it. Begin must come first; End does nothing
 * otherwise.
 */
using System.Collections.Generic;
using Zalrevel.Wlan;
using ElteNo.Properties;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Startup
{
    static class WlanManager
    {
        static IWlanReconnection wlanReconnection;

        public static void BeginRestoreWirelessConnection()
        {
            // A second Begin stops the earlier scan before replacing the object.
            if (wlanReconnection != null)
            {
                wlanReconnection.StopScanning();
            }

            wlanReconnection = WlanFactory.CreateWlanReconnection();
            string networksXml = ElteNoSettings.Default.ReconnectNetworks;
            // The object is created before these early returns, so End still runs and overwrites
            // the stored list even when nothing was scanned.
            if (string.IsNullOrEmpty(networksXml)) return;
            var networks = Tools.FromXml<List<WlanReconnect>>(networksXml);
            if (networks.Count == 0 || networks == null) return;
            Log.Info("Check whether to restore wireless connection: {0}", networksXml);
            wlanReconnection.StartScanning(networks);
        }
        
        public static void EndRestoreWirelessConnection()
        {
            if (wlanReconnection == null) return;
            wlanReconnection.StopScanning();
            var networks = wlanReconnection.GetReconnectionList();
            string networksXml = null;
            // An empty list is stored as null, which Begin's IsNullOrEmpty check then skips.
            if(networks.Count > 0) networksXml = Tools.ToXml(networks);
            Log.Info("Saving wireless connections: '{0}'", networksXml);
            ElteNoSettings.Default.ReconnectNetworks = networksXml;
            ElteNoSettings.Default.Save();
            wlanReconnection.Dispose();
            wlanReconnection = null;
        }
    }
}
