/*
 * Static, stateless helpers around the NeoSmart.Wlan client. They find the SSID on a given
 * adapter, turn Win32 failures from opening a client into a WlanAvailability, and convert
 * frequencies and dBm readings into channel numbers and percentages. They also render SSIDs for
 * display or as hex and build a Windows WLAN profile XML document. CreateWlanClient relies on
 * AnalyseException to classify failures. CreateProfile relies on the private ToProfile and
 * ToKeyType mappers, so an unsupported authentication or cipher surfaces as an
 * ApplicationException from CreateProfile.
 */
using System;
using System.Linq;
using System.Text;
using Zalrevel.Startup;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Net.NetworkInformation;
using NeoSmart.Wlan;
using System.Xml;
using System.IO;
using Log = ElteNoPublic.Tools.Log;

namespace Zalrevel.Wlan.Internal
{
    using NeoSmart.Wlan;
    using Wlan = NeoSmart.Wlan.Wlan;
    internal static class WlanTools
    {
        /// <summary>
        /// Opens a fresh WlanClient on each call and matches the adapter by comparing its Id,
        /// parsed as a Guid, with each WLAN interface GUID. It returns null when no interface
        /// matches or when any exception occurs while parsing the id, opening the client or reading
        /// the current connection.
        /// </summary>
        internal static string GetCurrentlyConnectedSSID(NetworkInterface nif)
        {
            Guid id;
            WlanClient wc;
            Wlan.Dot11Ssid ssid;
            string result;
            try
            {
                id = new Guid(nif.Id);
                wc = new WlanClient();
                foreach (WlanClient.WlanInterface ifce in wc.Interfaces)
                {
                    if (ifce.InterfaceGuid.Equals(id))
                    {
                        Wlan.WlanConnectionAttributes connAttrs = ifce.CurrentConnection;
                        ssid = connAttrs.wlanAssociationAttributes.dot11Ssid;
                        // Decodes only the first SSIDLength bytes as ASCII, unlike ToDisplayName,
                        // which decodes as UTF-8.
                        result = new String(Encoding.ASCII.GetChars(ssid.SSID, 0, (int)ssid.SSIDLength));
                        return result;
                    }
                }
                result = null;
            }
            catch
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Logs both codes in hex. Only an ErrorCode of -2147467259 is examined further, and its
        /// two recognised native codes map to ServiceNotStarted or PoweredDown, as the log text
        /// states. Every other combination returns GeneralError.
        /// </summary>
        internal static WlanAvailability AnalyseException(Win32Exception ex)
        {
            Log.Info(ex, "Win32Exception " + string.Format("ErrorCode={0:x} NativeErrorCode={1:x}", (uint)ex.ErrorCode, (uint)ex.NativeErrorCode));
            if (ex.ErrorCode == -2147467259)
            {
                if (ex.NativeErrorCode == 1062)
                {
                    Log.Info("WLAN AutoConfig service has not been started");
                    return WlanAvailability.ServiceNotStarted;
                }
                else if (ex.NativeErrorCode == -2144067582)
                {
                    Log.Info("The wireless local area network interface is powered down and doesn't support the requested operation");
                    return WlanAvailability.PoweredDown;
                }
            }
            return WlanAvailability.GeneralError;
        }

        /// <summary>
        /// Returns null with a non-Available status when construction throws a Win32Exception. Any
        /// other exception type propagates to the caller. Callers should check availability before
        /// using the client.
        /// </summary>
        internal static WlanClient CreateWlanClient(out WlanAvailability availability)
        {
            availability = WlanAvailability.GeneralError;
            WlanClient wlanClient = null;
            try
            {
                wlanClient = new WlanClient();
                availability = WlanAvailability.Available;
            }
            catch (Win32Exception exception)
            {
                availability = WlanTools.AnalyseException(exception);
            }
            return wlanClient;
        }

        /// <summary>
        /// Takes a frequency in MHz and returns 0 when it falls outside every band. Each guard
        /// keeps f above the value being subtracted, so the unsigned arithmetic cannot wrap.
        /// </summary>
        public static uint GetChannelFromFrequency(uint f)
        {
            if (f > 2400 && f < 2484)
            {
                // Integer division truncates: 2412 gives 1, 2437 gives 6 and 2414 also gives 1.
                // Because the guard is strict, 2400 falls through and returns 0.
                return ((f - 2407) / 5);
            }
            // 4.9 GHz bands
            else if (f >= 4915 && f <= 4980)
            {
                // For example, 4920 gives 184.
                return ((f - 4000) / 5);
            }
            // 5 GHz bands
            else if (f > 5000 && f < 5900)
            {
                // For example, 5180 gives 36.
                return ((f - 5000) / 5);

            }
            // channel 14
            else if (f >= 2484 && f <= 2495)
            {
                // The range starts at 2484, which the first branch excludes, so the branches never
                // overlap and their order does not matter.
                return 14;
            }
            return 0;
        }

        public static Int32 GetSignalQualityFromDbm(Int32 signalStrengthDbm)
        {
            // A linear map from -100 dBm to 0 and from -50 dBm to 100. For example, -75 gives 50
            // and -73 gives 54 after truncation. Adding 100.0 makes the sum a double, so extreme
            // inputs cannot overflow the int.
            int quality = (int)((signalStrengthDbm + 100.0) / 50.0 * 100);
            if (quality < 0)
            {
                quality = 0;
            }
            else if (quality > 100)
            {
                quality = 100;
            }
            return quality;
        }

        /// <summary>
        /// An SSID with zero length or a leading zero byte is reported as hidden and shown with a
        /// localized resource text. Otherwise its bytes are decoded as UTF-8.
        /// </summary>
        public static String ToDisplayName(Wlan.Dot11Ssid ssid, out Boolean hidden)
        {
            hidden = false;
            if (ssid.SSIDLength == 0 || (ssid.SSIDLength > 0 && ssid.SSID[0] == 0))
            {
                hidden = true;
                return ElteNo.Startup.Resources.Wlan_HiddenNetwork;
            }
            return System.Text.Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
        }

        /// <summary>
        /// Converts to profile authentication strings. Any algorithm not listed throws, which
        /// aborts CreateProfile partway through its XML.
        /// </summary>
        private static String ToProfile(Wlan.Dot11AuthAlgorithm auth)
        {
            switch (auth)
            {
                case Wlan.Dot11AuthAlgorithm.IEEE80211_Open:
                    return "open";
                case Wlan.Dot11AuthAlgorithm.IEEE80211_SharedKey:
                    return "shared";
                case Wlan.Dot11AuthAlgorithm.RSNA:
                    return "WPA2";
                case Wlan.Dot11AuthAlgorithm.RSNA_PSK:
                    return "WPA2PSK";
                case Wlan.Dot11AuthAlgorithm.WPA:
                    return "WPA";
                case Wlan.Dot11AuthAlgorithm.WPA_PSK:
                    return "WPAPSK";
                default:
                    throw new ApplicationException(string.Format("Unable to write authentication algorithm to profile: '{0}'", auth.ToString()));
            }
        }

        /// <summary>
        /// All three WEP variants share "WEP" and CCMP is written as "AES". Any other cipher
        /// throws.
        /// </summary>
        private static String ToProfile(Wlan.Dot11CipherAlgorithm cipher)
        {
            switch (cipher)
            {
                case Wlan.Dot11CipherAlgorithm.None:
                    return "none";
                case Wlan.Dot11CipherAlgorithm.WEP40:
                case Wlan.Dot11CipherAlgorithm.WEP104:
                case Wlan.Dot11CipherAlgorithm.WEP:
                    return "WEP";
                case Wlan.Dot11CipherAlgorithm.TKIP:
                    return "TKIP";
                case Wlan.Dot11CipherAlgorithm.CCMP:
                    return "AES";
                default:
                    throw new ApplicationException(string.Format("Unable to write cipher algorithm to profile: '{0}'", cipher.ToString()));
            }
        }

        /// <summary>
        /// Only the WEP member gives networkKey. Every other cipher, including WEP40 and WEP104,
        /// gives passPhrase.
        /// </summary>
        private static string ToKeyType(Wlan.Dot11CipherAlgorithm cipher)
        {
            switch (cipher)
            {
                case Wlan.Dot11CipherAlgorithm.WEP:
                    return "networkKey";
                default:
                    return "passPhrase";
            }
        }

        /// <summary>
        /// Returns uppercase hex with no separators, so the bytes 0x41 0x42 give "4142". Returns
        /// null for a zero-length SSID.
        /// </summary>
        public static String ToProfile(Wlan.Dot11Ssid ssid)
        {
            if (ssid.SSIDLength == 0)
            {
                return null;
            }

            return BitConverter.ToString(ssid.SSID, 0, (int)ssid.SSIDLength).Replace("-", string.Empty);
        }

        /// <summary>
        /// Returns true whenever it completes, and failures surface as exceptions. The profile name
        /// is the SSID decoded as UTF-8, while the SSID element holds the hex form from ToProfile.
        /// </summary>
        internal static Boolean CreateProfile(Wlan.Dot11Ssid ssid, Boolean? autoConnect, Wlan.Dot11BssType type, Wlan.Dot11AuthAlgorithm auth, Wlan.Dot11CipherAlgorithm cipher, String password, out String profileXml, out String profileName)
        {
            profileXml = null;
            profileName = null;

            // A missing autoConnect defaults to true for every BSS type except Independent.
            if (autoConnect == null)
            {
                autoConnect = type != Wlan.Dot11BssType.Independent;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                // Encoding without a byte-order mark keeps the string decoded later free of a
                // leading U+FEFF character.
                settings.Encoding = new UTF8Encoding(false);
                using (XmlWriter writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("WLANProfile", "http://www.microsoft.com/networking/WLAN/profile/v1");
                    String profName = System.Text.Encoding.UTF8.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
                    writer.WriteStartElement("name");
                    writer.WriteCData(profName);
                    writer.WriteEndElement();
                    profileName = profName;
                    
                    String dot11ssid = ToProfile(ssid);
                    writer.WriteStartElement("SSIDConfig");
                    writer.WriteStartElement("SSID");
                    writer.WriteElementString("hex", dot11ssid);
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    // An Independent network is written as IBSS with manual connection mode,
                    // overriding any explicit autoConnect value.
                    writer.WriteElementString("connectionType", type == Wlan.Dot11BssType.Independent ? "IBSS" : "ESS");
                    if (type == Wlan.Dot11BssType.Independent)
                    {
                        autoConnect = false; // Just in case
                    }
                    writer.WriteElementString("connectionMode", autoConnect == true ? "auto" : "manual");

                    // BEGIN MSM
                    writer.WriteStartElement("MSM");
                    writer.WriteStartElement("security");
                    writer.WriteStartElement("authEncryption");
                    writer.WriteElementString("authentication", ToProfile(auth));
                    writer.WriteElementString("encryption", ToProfile(cipher));
                    writer.WriteElementString("useOneX", "false");
                    writer.WriteEndElement();
                    // Key material is written only for non-open authentication, in plain text with
                    // protected set to false. Open authentication gets no sharedKey element,
                    // whatever the cipher.
                    if (auth != Wlan.Dot11AuthAlgorithm.IEEE80211_Open)
                    {
                        writer.WriteStartElement("sharedKey");
                        writer.WriteElementString("keyType", ToKeyType(cipher));
                        writer.WriteElementString("protected", "false");
                        writer.WriteStartElement("keyMaterial");
                        writer.WriteCData(password);
                        writer.WriteEndElement();
                        writer.WriteEndElement();
                    }
                    // Closes security, and the next call closes MSM. WriteEndDocument then closes
                    // the WLANProfile root.
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                    // END MSM

                    writer.WriteEndDocument();
                }
                
                // Runs after the writer's using block has disposed it, so all buffered XML has
                // been flushed into the stream.
                var s = Encoding.UTF8.GetString(stream.ToArray());

                profileXml = s;
                return true;
            }
        }

    }
}
