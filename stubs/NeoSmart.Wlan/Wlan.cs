// Stands in for NeoSmart.Wlan's Wlan type (managed wrapper of the Windows Native Wi-Fi API,
// outside library): the API's structures and enumerations that the program reads.
using System;

namespace NeoSmart.Wlan
{
    public static class Wlan
    {
        public enum Dot11BssType { Infrastructure = 1, Independent = 2, Any = 3 }

        public enum Dot11AuthAlgorithm { IEEE80211_Open = 1, IEEE80211_SharedKey = 2, WPA = 3, WPA_PSK = 4, WPA_None = 5, RSNA = 6, RSNA_PSK = 7 }

        /// <summary>
        /// Unlike the Native Wi-Fi API's cipher enumeration, this one lacks the use-group member
        /// and the newer ciphers.
        /// </summary>
        public enum Dot11CipherAlgorithm { None = 0x00, WEP40 = 0x01, TKIP = 0x02, CCMP = 0x04, WEP104 = 0x05, WEP = 0x101 }

        [Flags]
        public enum WlanAvailableNetworkFlags { Connected = 1, HasProfile = 2 }

        [Flags]
        public enum WlanProfileFlags { AllUser = 0, GroupPolicy = 1, User = 2 }

        public enum WlanConnectionMode { Profile, TemporaryProfile, DiscoverySecure, DiscoveryUnsecure, Auto, Invalid }

        public enum WlanInterfaceState { NotReady, Connected, AdHocNetworkFormed, Disconnecting, Disconnected, Associating, Discovering, Authenticating }

        /// <summary>
        /// Lacks the API's All source, which selects every notification source.
        /// </summary>
        [Flags]
        public enum WlanNotificationSource { None = 0, OneX = 4, ACM = 8, MSM = 16, Security = 32, IHV = 64 }

        public struct Dot11Ssid
        {
            public uint SSIDLength;
            public byte[] SSID;
        }

        /// <summary>
        /// Has fewer fields than the Native Wi-Fi API's WLAN_AVAILABLE_NETWORK, which also reports
        /// the BSS count, PHY types, signal quality and whether security is enabled.
        /// </summary>
        public struct WlanAvailableNetwork
        {
            public string profileName;
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
            public bool networkConnectable;
            public Dot11AuthAlgorithm dot11DefaultAuthAlgorithm;
            public Dot11CipherAlgorithm dot11DefaultCipherAlgorithm;
            public WlanAvailableNetworkFlags flags;
        }

        public struct WlanBssEntry
        {
            public Dot11Ssid dot11Ssid;
            public byte[] dot11Bssid;
            public Dot11BssType dot11BssType;
            public int rssi;
            public uint chCenterFrequency;
        }

        public struct WlanAssociationAttributes
        {
            public Dot11Ssid dot11Ssid;
            public Dot11BssType dot11BssType;
        }

        public struct WlanConnectionAttributes
        {
            public WlanInterfaceState isState;
            public WlanConnectionMode wlanConnectionMode;
            public string profileName;
            public WlanAssociationAttributes wlanAssociationAttributes;
        }

        public struct WlanNotificationData
        {
            public WlanNotificationSource notificationSource;
            public int notificationCode;
            public Guid interfaceGuid;

            public int NotificationCode => notificationCode;
        }
    }
}
