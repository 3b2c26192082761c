/*
 * A value struct holding three settable strings: interface name, profile and SSID.
 */
using System;
using System.Xml.Serialization;

namespace Zalrevel.Wlan
{
    public struct WlanReconnect
    {
        public String InterfaceName { get; set; }

        public String Profile { get; set; }

        public String SSID { get; set; }
    }
}
