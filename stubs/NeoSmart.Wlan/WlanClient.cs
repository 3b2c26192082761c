// Stands in for NeoSmart.Wlan's WlanClient (managed wrapper of the Windows Native Wi-Fi API,
// outside library). The Native Wi-Fi API is not available here: opening a client fails as when
// the WLAN AutoConfig service is not running (Win32 error 1062), so no interface is ever handed out.
using System;
using System.ComponentModel;

namespace NeoSmart.Wlan
{
    public class WlanClient
    {
        private const int ERROR_SERVICE_NOT_ACTIVE = 1062;

        public WlanClient()
        {
            throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE, "The Native Wi-Fi API is not available");
        }

        public WlanInterface[] Interfaces => new WlanInterface[0];

        public class WlanInterface
        {
            private WlanInterface()
            {
            }

            public event Action<Wlan.WlanNotificationData> WlanNotification;

            public Guid InterfaceGuid => Guid.Empty;
            public System.Net.NetworkInformation.NetworkInterface NetworkInterface => null;
            public string InterfaceName => string.Empty;
            public Wlan.WlanInterfaceState InterfaceState => Wlan.WlanInterfaceState.NotReady;
            public Wlan.Dot11BssType BssType => Wlan.Dot11BssType.Any;
            public Wlan.WlanConnectionAttributes CurrentConnection => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);

            public void Scan() => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
            public Wlan.WlanAvailableNetwork[] GetAvailableNetworkList(int flags) => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
            public Wlan.WlanBssEntry[] GetNetworkBssList() => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
            public void SetProfile(Wlan.WlanProfileFlags flags, string profileXml, bool overwrite) => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
            public void DeleteProfile(string profileName) => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
            public void Connect(Wlan.WlanConnectionMode mode, Wlan.Dot11BssType bssType, string profile) => throw new Win32Exception(ERROR_SERVICE_NOT_ACTIVE);
        }
    }
}
