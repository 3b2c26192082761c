using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using NeoSmart.Wlan;
using System.ComponentModel;
using Zalrevel.Startup;

namespace Zalrevel.Wlan
{
    /// <summary>
    /// These are bit flags and can be combined. For example, 1|2 = 3 means an adapter was found and
    /// at least one network was seen.
    /// </summary>
    [Flags]
    public enum WlanNetworkStatusFlags
    {
        HasAdapter = 1,
        HasAnyNetwork = 2,
        HasZalrevelNetwork = 4,
        None = 0
    }

    /// <summary>
    /// Description attributes hold the display names for each kind of network.
    /// </summary>
    public enum WlanNetworkType
    {
        [Description("Link Box")]
        LinkBox,
        [Description("SimMan 3G/Essential")]
        WRN500,
        [Description("Other network")]
        Other
    }

    /// <summary>
    /// Interface for a network list. This presents the available networks in a "modern construct" and handles connection, profile creation, etc.
    /// </summary>
    public interface IWlanNetworkList
    {
        /// <summary>
        /// Returns the networks currently visible and reports through flags what was found.
        /// </summary>
        ICollection<IWlanNetwork> GetAvailableNetworks(out WlanNetworkStatusFlags flags);

        /// <summary>
        /// Reports whether the Wi-Fi service could be used.
        /// </summary>
        WlanAvailability Availability { get; }

        /// <summary>
        /// Enable or disable notification (and automatic refresh).
        /// </summary>
        /// <param name="enable">True to enable notification, otherwise false.</param>
        void EnableNotification(Boolean enable);

        /// <summary>
        /// Raised with the notification code and an accompanying payload object.
        /// </summary>
        event Action<WlanNotificationEnum, Object> Notification;
    }

    /// <summary>
    /// Interface for a single network.
    /// </summary>
    public interface IWlanNetwork
    {
        /// <summary>
        /// The adapter on which this network was seen.
        /// </summary>
        NetworkInterface NetworkInterface { get; }
        WlanNetworkType NetworkType { get; }

        String Name { get; }

        Boolean IsConnected { get; }

        Boolean HasProfile { get; }
        Boolean NeedsPassword { get; }

        String DefaultPassword { get; }

        void DeleteProfile();

        bool IsHidden { get; }

        ICollection<String> GetInfo();

        /// <summary>
        /// Starts a connection attempt with the given password. The result reports whether the
        /// attempt started, not whether the connection succeeded.
        /// </summary>
        bool BeginConnect(string password);
    }
}
