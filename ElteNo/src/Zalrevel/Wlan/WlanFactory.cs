/*
 * Gives callers outside the internal namespace the reconnection and network-list implementations
 * through their interfaces.
 */
namespace Zalrevel.Wlan
{
    public static class WlanFactory
    {
        public static IWlanReconnection CreateWlanReconnection()
        {
            return new Internal.WlanReconnection();
        }
        public static IWlanNetworkList CreateWlanNetworkList()
        {
            return new Internal.WlanNetworkList();
        }
    }
}
