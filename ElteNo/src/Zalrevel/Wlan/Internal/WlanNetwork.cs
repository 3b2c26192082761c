/*
 * Wraps one connectable network from a Native Wifi scan, together with the interface that saw it
 * and the BSS entries sharing its SSID. The constructor derives the display name, hidden flag, ad
 * hoc flag, network type, password need and default password once. IsConnected and HasProfile read
 * the flags stored at scan time, so they do not change after construction. BeginConnect either
 * reuses the saved profile or builds and stores a new one, then asks the interface to connect;
 * DeleteProfile removes the saved profile by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Zalrevel.Startup;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Wlan.Internal
{
    using NeoSmart.Wlan;
    using Wlan = NeoSmart.Wlan.Wlan;
    class WlanNetwork : IWlanNetwork
    {
        /// <summary>
        /// Matched as lower-case substrings of the network name; these are checked before the
        /// WRN500 names, so a name containing both is typed LinkBox.
        /// </summary>
        static readonly string[] LinkBoxNetworkNames = {"link box", "linkbox", "simpad", "simlink", "simnewb", "simmom", "simjunior", "simbaby"};
        static readonly string[] WRN500NetworkNames = {"simman"};

        /// <summary>
        /// Offered as DefaultPassword only when the type is WRN500.
        /// </summary>
        const string DefaultWRN500Password = "SimMan3G";

        WlanClient.WlanInterface wlanInterface;

        Wlan.WlanAvailableNetwork network;
        bool isAdHoc;
        List<Wlan.WlanBssEntry> bssList;

        public NetworkInterface NetworkInterface
        {
            get
            {
                if(WlanInterface == null) return null;
                return WlanInterface.NetworkInterface;
            }
        }

        public WlanClient.WlanInterface WlanInterface
        {
            get { return wlanInterface; }
        }

        public WlanNetworkType NetworkType { get; private set; }

        public string Name { get; private set; }
        public string DefaultPassword { get; private set; }
        
        public bool NeedsPassword { get; private set; }
        public bool IsHidden { get; private set; }

        public WlanNetwork(Wlan.WlanAvailableNetwork network, WlanClient.WlanInterface wlanIface, List<Wlan.WlanBssEntry> bssList)
        {
            this.network = network;
            this.bssList = bssList;
            this.wlanInterface = wlanIface;
            bool isHidden;
            Name = WlanTools.ToDisplayName(network.dot11Ssid, out isHidden);
            IsHidden = isHidden;
            
            isAdHoc = network.dot11BssType == Wlan.Dot11BssType.Independent;
            NetworkType = GetNetworkType(bssList, isAdHoc, Name);
            // Any algorithm other than open, such as WPA2-PSK, counts as needing a password.
            NeedsPassword = network.dot11DefaultAuthAlgorithm != Wlan.Dot11AuthAlgorithm.IEEE80211_Open;
            DefaultPassword = NetworkType == WlanNetworkType.WRN500 ? DefaultWRN500Password : null;
        }

        /// <summary>
        /// Classifies one BSS entry. A missing or empty BSSID gives Other even when the name
        /// matches; otherwise name matches win. Only then is the BSSID text, formatted like
        /// "AB-CD-EF-01-23-45", checked against fixed prefixes, with the ad hoc flag deciding which
        /// prefixes apply; "40-4A-03-C" is a text prefix, so it covers fourth bytes C0 to CF.
        /// </summary>
        static WlanNetworkType GetNetworkType(byte[] dot11Bssid, bool adhoc, string name)
        {
            if (dot11Bssid == null || dot11Bssid.Length == 0) return WlanNetworkType.Other;
            var simpleName = name.ToLower();
            foreach(var networkName in LinkBoxNetworkNames)
            {
                if(simpleName.Contains(networkName)) return WlanNetworkType.LinkBox;
            }
            foreach(var networkName in WRN500NetworkNames)
            {
                if(simpleName.Contains(networkName)) return WlanNetworkType.WRN500;
            }
            var bssid = BitConverter.ToString(dot11Bssid, 0, 6);
            if(bssid.StartsWith("02") && adhoc) return WlanNetworkType.LinkBox;
            if(!adhoc && (bssid.StartsWith("40-4A-03-C") || bssid.StartsWith("00-12-0E-F") || bssid.StartsWith("EC-F0-0E"))) return WlanNetworkType.WRN500;
            return WlanNetworkType.Other;
        }

        /// <summary>
        /// The first BSS entry that is not Other decides; with no entries the type is Other,
        /// whatever the name.
        /// </summary>
        static WlanNetworkType GetNetworkType(List<Wlan.WlanBssEntry> bssList, bool adhoc, string name)
        {
            foreach (var bss in bssList)
            {
                var networkType = GetNetworkType(bss.dot11Bssid, adhoc, name);
                if (networkType != WlanNetworkType.Other)
                    return networkType;
            }

            return WlanNetworkType.Other;
        }

        public bool IsConnected
        {
            get
            {
                var connected = (network.flags & Wlan.WlanAvailableNetworkFlags.Connected) == Wlan.WlanAvailableNetworkFlags.Connected;
                return connected;
            }
        }
        public bool HasProfile
        {
            get
            {
                return (network.flags & Wlan.WlanAvailableNetworkFlags.HasProfile) == Wlan.WlanAvailableNetworkFlags.HasProfile;
            }
        }
        public void DeleteProfile()
        {
            // Does nothing when the scan reported no profile name.
            var profileName = network.profileName;
            if (string.IsNullOrEmpty(profileName)) return;
            Log.Info("Deleting profile for " + profileName);
            wlanInterface.DeleteProfile(profileName);
        }

        /// <summary>
        /// Builds readable lines: name, connected and profile flags, then one line per BSS entry
        /// with channel, signal quality and BSSID, or the no-name text when the BSSID is empty.
        /// </summary>
        public ICollection<string> GetInfo()
        {
            var info = new List<string>();
            info.Add(ElteNo.Startup.Resources.Wlan_InfoName + " " + Name);
            info.Add(ElteNo.Startup.Resources.Wlan_InfoConnected + " " + IsConnected);
            info.Add(ElteNo.Startup.Resources.Wlan_InfoHasProfile + " " + HasProfile);
            foreach(var bss in bssList)
            {
                var macAddress = bss.dot11Bssid == null || bss.dot11Bssid.Length == 0 ? ElteNo.Startup.Resources.Wlan_NoName : BitConverter.ToString(bss.dot11Bssid);
                int quality = WlanTools.GetSignalQualityFromDbm(bss.rssi);
                // The Native Wifi center frequency is in kilohertz; dividing by 1000 passes
                // megahertz, e.g. 2437000 becomes 2437.
                uint channel = WlanTools.GetChannelFromFrequency(bss.chCenterFrequency/1000);
                info.Add(string.Format(ElteNo.Startup.Resources.Wlan_InfoChannel, channel, quality, macAddress));
            }
            return info;
        }

        /// <summary>
        /// Returns false only when a new profile cannot be created; true means the connect request
        /// was issued, not that it succeeded.
        /// </summary>
        public bool BeginConnect(string password)
        {
            Log.Info("Begin connection to: " + Name);
            Log.Info("Info about network: " + string.Join(Environment.NewLine, GetInfo()));
            string profileName;

            // With a saved profile the password argument is not used at all.
            if (HasProfile)
            {
                Log.Info("Reusing previous profile");
                profileName = network.profileName;
            }
            else
            {
                string profileXml;
                
                var success = WlanTools.CreateProfile(network.dot11Ssid, null, network.dot11BssType, network.dot11DefaultAuthAlgorithm, network.dot11DefaultCipherAlgorithm, password, out profileXml, out profileName);
                if(! success) return false;

                Log.Info("WlanNetwork setting profile: " + profileName);
                // The new profile is stored for all users before connecting, because the Connect
                // call below names the profile to use.
                wlanInterface.SetProfile(Wlan.WlanProfileFlags.AllUser, profileXml,true);
            }

            wlanInterface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, profileName);
            return true;
        }
    }
}
