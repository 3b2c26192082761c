/*
 * Declares the WLAN status enums: connection progress states, and notification codes split into an
 * Acm block starting at 100 and an Msm block starting at 200. It also declares an internal enum
 * recording where each block starts, and the availability results that WlanTools produces when it
 * opens a client.
 */
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using NeoSmart.Wlan;

namespace Zalrevel.Wlan
{
    public enum WlanConnectionState
    {
        NotStarted,
        Started,
        Failed,
        Succeeded
    }

    /// <summary>
    /// Internal enum range. The others below have their own.
    /// </summary>
    internal enum WlanNotificationStartRangeEnum
    {
        /// <summary>
        /// Each start is taken from the first member of its region, so it follows that member if it
        /// is renumbered. For example, Msm_Connected (203) lies 3 past MsmStart.
        /// </summary>
        AcmStart = (int)WlanNotificationEnum.Acm_AutoconfEnabled,
        MsmStart = (int)WlanNotificationEnum.Msm_Associating
    }

    public enum WlanNotificationEnum
    {
        #region Acm
        /// <summary>
        /// Acm codes run contiguously from 100 to 121, and Msm codes run from 200 to 213.
        /// </summary>
        Acm_AutoconfEnabled = 100,
        Acm_AutoconfDisabled = 101,
        Acm_BackgroundScanEnabled = 102,
        Acm_BackgroundScanDisabled = 103,
        Acm_BssTypeChange = 104,
        Acm_PowerSettingChange = 105,
        Acm_ScanComplete = 106,
        Acm_ScanFail = 107,
        Acm_ConnectionStart = 108,
        Acm_ConnectionComplete = 109,
        Acm_ConnectionAttemptFail = 110,
        Acm_FilterListChange = 111,
        Acm_InterfaceArrival = 112,
        Acm_InterfaceRemoval = 113,
        Acm_ProfileChange = 114,
        Acm_ProfileNameChange = 115,
        Acm_ProfilesExhausted = 116,
        Acm_NetworkNotAvailable = 117,
        Acm_NetworkAvailable = 118,
        Acm_Disconnecting = 119,
        Acm_Disconnected = 120,
        Acm_AdhocNetworkStateChange = 121,
        #endregion
        #region Msm
        Msm_Associating = 200,
        Msm_Associated = 201,
        Msm_Authenticating = 202,
        Msm_Connected = 203,
        Msm_RoamingStart = 204,
        Msm_RoamingEnd = 205,
        Msm_RadioStateChange = 206,
        Msm_SignalQualityChange = 207,
        Msm_Disassociating = 208,
        Msm_Disconnected = 209,
        Msm_PeerJoin = 210,
        Msm_PeerLeave = 211,
        Msm_AdapterRemoval = 212,
        Msm_AdapterOperationModeChange = 213,
        #endregion
    }

    /// <summary>
    /// WlanTools sets Available only when a client is created. AnalyseException returns one of the
    /// other three values.
    /// </summary>
    public enum WlanAvailability
    {
        Available,
        ServiceNotStarted,
        PoweredDown,
        GeneralError
    }
}
