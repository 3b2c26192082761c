/*
 * Lists the wireless networks seen by each Native Wifi interface and relays that client's
 * notifications. GetAvailableNetworks builds one WlanNetwork per connectable, non-hidden network
 * and attaches the BSS entries that share its SSID. It keeps one entry per name, sets status flags
 * and sorts the result by type, then by name. EnableNotification attaches or detaches the handler
 * on each interface, and WlanNotification converts each raw notification into a
 * WlanNotificationEnum before raising Notification. A Win32Exception in either place is not passed
 * on; it is recorded in Availability instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Zalrevel.Wlan.Internal
{
    using NeoSmart.Wlan;
    using Wlan = NeoSmart.Wlan.Wlan;
    class WlanNetworkList : IWlanNetworkList
    {
        WlanClient client;
        WlanAvailability availability;

        public WlanAvailability Availability
        {
            get { return availability; }
        }

        internal WlanNetworkList()
        {
            client = WlanTools.CreateWlanClient(out availability);
        }

        public void EnableNotification(bool enable)
        {
            try
            {
                // Removing before adding keeps the handler attached once per interface even if
                // enable is requested twice.
                if(enable)
                {
                    foreach(var iface in client.Interfaces)
                    {
                        iface.WlanNotification -= WlanNotification;
                        iface.WlanNotification += WlanNotification;
                    }
                }
                else
                {
                    foreach(var iface in client.Interfaces)
                    {
                        iface.WlanNotification -= WlanNotification;
                    }
                }
            }
            catch(Win32Exception e)
            {
                availability = WlanTools.AnalyseException(e);
            }
        }
        public event Action<WlanNotificationEnum, object> Notification;

        /// <summary>
        /// Offsets the raw code by source so ACM and MSM codes don't collide: ACM code 1 becomes
        /// 100 and MSM code 1 becomes 200; other sources pass the code through.
        /// </summary>
        internal static WlanNotificationEnum GetNotification(Wlan.WlanNotificationData notifyData)
        {
            switch (notifyData.notificationSource)
            {
                case Wlan.WlanNotificationSource.ACM:
                    return (WlanNotificationEnum)(notifyData.notificationCode + 100 - 1);
                case Wlan.WlanNotificationSource.MSM:
                    return (WlanNotificationEnum)(notifyData.notificationCode + 200 - 1);
                default:
                    return (WlanNotificationEnum)notifyData.notificationCode;
            }
        }

        /// <summary>
        /// Passes the raw notification data as the second argument; WlanConnectViewModel casts it
        /// back to WlanNotificationData.
        /// </summary>
        private void WlanNotification(Wlan.WlanNotificationData notifyData)
        {
            if (Notification != null)
            {
                Notification(GetNotification(notifyData), notifyData);
            }
        }


        /// <summary>
        /// Compares SSIDs byte by byte over the stated length; bytes beyond SSIDLength are ignored.
        /// </summary>
        static bool Equals(Wlan.Dot11Ssid a, Wlan.Dot11Ssid b)
        {
            if(a.SSIDLength != b.SSIDLength) return false;
            for(int i = 0; i < a.SSIDLength; i++)
            {
            	if(a.SSID[i] != b.SSID[i])
            	{
					return false;
            	}
            }
            return true;
        }

        /// <summary>
        /// The interface's BSS list covers every network in range, so it is filtered to entries
        /// whose SSID equals this network's.
        /// </summary>
        static List<Wlan.WlanBssEntry> GetBssList(Wlan.WlanBssEntry[] list, Wlan.WlanAvailableNetwork network)
        {
            var result = new List<Wlan.WlanBssEntry>();

            foreach (var x in list)
            {
                if (Equals(network.dot11Ssid, x.dot11Ssid))
                {
                    result.Add(x);
                }
            }
            return result;
        }

        public ICollection<IWlanNetwork> GetAvailableNetworks(out WlanNetworkStatusFlags flags)
        {
            flags = WlanNetworkStatusFlags.None;
            var networks = new List<IWlanNetwork>();
            try
            {
                foreach(var iface in client.Interfaces)
                {
                    // Set for each interface even if it reports no networks.
                    flags |= WlanNetworkStatusFlags.HasAdapter;
                    var list = iface.GetAvailableNetworkList(0);
                    var bssList = iface.GetNetworkBssList();
                    foreach(var network in list)
                    {
                        if(network.networkConnectable)
                        {
                            var wlan = new WlanNetwork(network, iface, GetBssList(bssList,network));
                            if (!wlan.IsHidden)
                            {
                                flags |= WlanNetworkStatusFlags.HasAnyNetwork;
                                if (wlan.NetworkType != WlanNetworkType.Other)
                                {
                                    flags |= WlanNetworkStatusFlags.HasZalrevelNetwork;
                                }
                                // ignored stays true unless an entry with the same name already
                                // has a profile, and only the first name match counts. If "Lab"
                                // without a profile is listed and another "Lab" arrives, the new
                                // one replaces it; if the first "Lab" had a profile, the new one
                                // is dropped.
                                bool ignored = true;
                                IWlanNetwork existingToReplace = null;
                                foreach (var existing in networks)
                                {
                                    if (wlan.Name == existing.Name)
                                    {
                                        if (existing.HasProfile)
                                        {
                                            ignored = false;
                                            break;
                                        }
                                        else
                                        {
                                            existingToReplace = existing;
                                            break;
                                        }
                                    }
                                }
                                if (ignored)
                                {
                                    if(existingToReplace != null)
                                    {
                                        networks.Remove(existingToReplace);
                                    }
                                    networks.Add(wlan);
                                }
                            }
                        }
                    }
                }
            
                // Null entries go last; otherwise lower NetworkType values come first, and ties
                // are ordered by the culture-sensitive string.CompareTo of Name.
                networks.Sort((IWlanNetwork a, IWlanNetwork b) => ReferenceEquals(a,b) ? 0 : a == null || b == null ? a == null ? 1 : -1 : a.NetworkType != b.NetworkType ? (int) a.NetworkType - (int) b.NetworkType : a.Name.CompareTo(b.Name));

                return networks;
            }
            catch(Win32Exception e)
            {
                // The list gathered before the exception is returned unsorted.
                availability = WlanTools.AnalyseException(e);
            }
            return networks;
        }
    }
}
