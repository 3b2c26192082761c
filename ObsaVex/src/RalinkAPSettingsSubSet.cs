/*
 * Reads the settings of a wireless adapter from the Windows registry and moves them to and from
 * XML. FindRegistryKeyWithAPSettings scans the adapter subkeys for one that has an SSID value and
 * belongs to a network interface present on the machine, and every registry reader starts from
 * that search. ReadSettingsFromRegistry fills the private fields, ExportCompleteProfile writes
 * them as one element, and ReadSettingsFromXML reads them back in the same order. GetChannel and
 * ReadSubsetFromRegistry query the registry directly instead of using the fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Xml;
using System.Xml.Serialization;
using NetClientLib;
using System.Net.NetworkInformation;
using NetDataLib;

namespace ObsaVex
{
	public class RalinkAPSettingsSubSet
	{
		private string NetworkType;
		private string DeviceDescription;
		private string CountryRegion;
		private string CountryRegionABand;
		private string OpMode;
		private string WirelessMode;
		private string Channel;
		private string SSID;
		private string HideSSID;
		private string Radio;

		private string AuthenType;
		private string Encryption;
		private string SecurityKey;

		private string IPAddress;
		private string DHCPEnabled;
		private string SubnetMask;
		private string DefaultGateway;
		private string NameServer;

		private string adapterId;

		public RalinkAPSettingsSubSet()
		{
		}

		public string GetDeviceDescription()
		{
			return DeviceDescription;
		}

		public bool IsOPMode()
		{
			// OpMode is null until one of the readers has run, so this is false before then.
			return (OpMode == "1");
		}

		/// <summary>
		/// Reads the registry live rather than the Channel field. Example: a stored "11" gives 11;
		/// no adapter, a missing value (read as "0") or text that does not parse gives 0.
		/// </summary>
		public uint GetChannel()
		{
			Dictionary<string, string> values = ReadSubsetFromRegistry(new string[] { "Channel" });
			try
			{
				string channelStr;
				if (values.TryGetValue("Channel", out channelStr))
				{
					return uint.Parse(channelStr);
				}
				return 0;
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Changes only the field, which ExportCompleteProfile writes; the registry is not touched.
		/// </summary>
		public void SetChannel(uint newChannel)
		{
			Channel = newChannel.ToString();
		}

		/// <summary>
		/// ReadSettingsFromXML reads these elements strictly in this order, so any change here must
		/// be mirrored there; DeviceDescription travels as "ActiveDevice".
		/// </summary>
		public void ExportCompleteProfile(XmlWriter xw)
		{
			xw.WriteStartElement("RalinkAPSettings");
			xw.WriteElementString("NetworkType",NetworkType);			
			xw.WriteElementString("ActiveDevice",DeviceDescription);
			xw.WriteElementString("CountryRegion", CountryRegion);
			xw.WriteElementString("CountryRegionABand", CountryRegionABand);
			xw.WriteElementString("OpMode", OpMode);
			xw.WriteElementString("WirelessMode", WirelessMode);
			xw.WriteElementString("Channel", Channel);
			xw.WriteElementString("SSID", SSID);
			xw.WriteElementString("HideSSID", HideSSID);
			xw.WriteElementString("Radio", Radio);
			xw.WriteElementString("AuthenType", AuthenType);
			xw.WriteElementString("Encryption", Encryption);
			xw.WriteElementString("SecurityKey", SecurityKey);
			xw.WriteElementString("IPAddress", IPAddress);
			xw.WriteElementString("DHCPEnabled", DHCPEnabled);
			xw.WriteElementString("SubnetMask", SubnetMask);
			xw.WriteElementString("DefaultGateway", DefaultGateway);
			xw.WriteElementString("NameServer", NameServer);
			xw.WriteEndElement();
		}

		public static string GetDriverDesc()
		{
			RegistryKey ralinkRegKey = FindRegistryKeyWithAPSettings();

			if (ralinkRegKey == null)
			{
				return null;
			}
			return ralinkRegKey.GetValue("DriverDesc") as string;
		}

		private static RegistryKey FindRegistryKeyWithAPSettings()
		{
			RegistryKey NetworkCardRegKeys = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Class\{4D36E972-E325-11CE-BFC1-08002bE10318}");

			NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();

			int i = 0;
			RegistryKey nicKey;

			// Subkeys are named with four digits, "0000", "0001" and so on, and the scan stops at
			// the first missing number. Each one is opened writable.
			while ((nicKey = NetworkCardRegKeys.OpenSubKey(i.ToString("d4"), true)) != null)
			{

				if (nicKey.GetValue("SSID") != null)
				{
					string adapterId = nicKey.GetValue("NetCfgInstanceId") as string;

					foreach (NetworkInterface nic in nics)
					{
						// Only adapters that also appear as a current network interface count; the
						// first match is returned.
						if (nic.Id.ToString() == adapterId)
						{
							return nicKey;
						}
					}
				}
				i++;
			}
			return null;
		}

		public Dictionary<string, string> ReadSubsetFromRegistry(string[] keys)
		{
			RegistryKey ralinkRegKey = FindRegistryKeyWithAPSettings();

			Dictionary<string, string> values = new Dictionary<string, string>();

			if (ralinkRegKey != null)
			{
				foreach (string key in keys)
				{
					// A missing value falls back to 0 and is stored as "0"; with no adapter found
					// the dictionary is empty.
					values.Add(key, ralinkRegKey.GetValue(key, 0).ToString());
				}
			}

			return values;
		}

		private const string DefaultProfileRegistryPath = @"Profile\Station\DEFAULT";

		private RegistryKey GetOrCreateDefaultProfileRegistryKey(RegistryKey rootKey, bool writeable, bool adhoc)
		{
			// Opens the subkey under the adapter key and returns null when it is absent, which
			// ReadSettingsFromRegistry turns into error text.
			return rootKey.OpenSubKey(DefaultProfileRegistryPath, writeable);
		}		

		/// <summary>
		/// Each character becomes its code as lowercase hex with at least two digits; example "AB"
		/// gives "4142".
		/// </summary>
		private string AsciiString2Hex(string str)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char ch in str)
			{
				sb.Append(string.Format("{0:x2}", Convert.ToUInt32(((int)ch).ToString())));
			}
			return sb.ToString();
		}

		/// <summary>
		/// Reads two hex digits at a time; a trailing odd digit is ignored, and any pair that does
		/// not parse makes the whole result null. Example "4142" gives "AB".
		/// </summary>
		private string HexString2Ascii(string str)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i <= str.Length - 2; i += 2)
			{
				int curr_value = 0;
				if (!int.TryParse(str.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out curr_value))
				{
					return null;
				}
				sb.Append(Convert.ToString((char)Convert.ToUInt32(curr_value)));
			}
			return sb.ToString();
		}

		public void ReadSettingsFromRegistry()
		{
			RegistryKey ralinkRegKey = FindRegistryKeyWithAPSettings();
			if (ralinkRegKey == null)
			{
				return;
			}

			NetworkType = ralinkRegKey.GetValue("NetworkType", 0).ToString();
			DeviceDescription = ralinkRegKey.GetValue("DriverDesc", 0).ToString();
			CountryRegion = ralinkRegKey.GetValue("CountryRegion", 0).ToString();
			CountryRegionABand = ralinkRegKey.GetValue("CountryRegionABand", 0).ToString();
			OpMode = ralinkRegKey.GetValue("OpMode", 0).ToString();
			WirelessMode = ralinkRegKey.GetValue("WirelessMode", 0).ToString();
			Channel = ralinkRegKey.GetValue("Channel", 0).ToString();
			SSID = ralinkRegKey.GetValue("SSID", 0).ToString();
			HideSSID = ralinkRegKey.GetValue("HideSSID", 0).ToString();
			Radio = ralinkRegKey.GetValue("Radio", 0).ToString();

			AuthenType = ralinkRegKey.GetValue("AuthenType", 0).ToString();
			Encryption = ralinkRegKey.GetValue("Encryption", 0).ToString();

			// Null when the value is missing, since no default is given here.
			adapterId = ralinkRegKey.GetValue("NetCfgInstanceId") as string;

			if (OpMode == "0") // Infrastructure
			{
				// Get ssid and other settings from default registry.
				RegistryKey defaultProfile = GetOrCreateDefaultProfileRegistryKey(ralinkRegKey, false, false);
				if (defaultProfile != null)
				{
					// An absent SSID defaults to "", so the check below catches it.
					SSID = defaultProfile.GetValue("SSID", "").ToString();
					Encryption = defaultProfile.GetValue("Encryption", 0).ToString();
					AuthenType = defaultProfile.GetValue("AuthenType", 0).ToString();
					NetworkType = defaultProfile.GetValue("NetworkType", 1).ToString();
					// A missing Channel value keeps the adapter-level value.
					Channel = defaultProfile.GetValue("Channel", Channel).ToString();

					// Returns with the error text in SSID; the values already copied from the
					// default profile stay in place.
					if (SSID == null || SSID.Length == 0)
					{
						SSID = "Error: DEFAULT Ralink profile missing on server";
						return;
					}
				}
				else
				{
					// Besides the error text, fixed fallback values replace the security, network
					// type and channel fields.
					SSID = "Error: Unable to create DEFAULT Ralink profile on server";
					Encryption = "0";
					AuthenType = "0";
					SecurityKey = "";
					NetworkType = "1";
					Channel = "6";
				}
			}
		}

		public void ReadSettingsFromXML(XmlReader xr)
		{
			// Expects the reader on the element written by ExportCompleteProfile;
			// ReadElementString throws if a name differs or comes out of order.
			xr.ReadStartElement();
			NetworkType = xr.ReadElementString("NetworkType").ToString();
			DeviceDescription = xr.ReadElementString("ActiveDevice").ToString();
			CountryRegion = xr.ReadElementString("CountryRegion").ToString();
			CountryRegionABand = xr.ReadElementString("CountryRegionABand").ToString();
			OpMode = xr.ReadElementString("OpMode").ToString();
			WirelessMode = xr.ReadElementString("WirelessMode").ToString();
			Channel = xr.ReadElementString("Channel").ToString();
			SSID = xr.ReadElementString("SSID").ToString();
			HideSSID = xr.ReadElementString("HideSSID").ToString();
			Radio = xr.ReadElementString("Radio").ToString();
			AuthenType = xr.ReadElementString("AuthenType").ToString();
			Encryption = xr.ReadElementString("Encryption").ToString();
			SecurityKey = xr.ReadElementString("SecurityKey").ToString();
			IPAddress = xr.ReadElementString("IPAddress").ToString();
			DHCPEnabled = xr.ReadElementString("DHCPEnabled").ToString();
			SubnetMask = xr.ReadElementString("SubnetMask").ToString();
			DefaultGateway = xr.ReadElementString("DefaultGateway").ToString();
			NameServer = xr.ReadElementString("NameServer").ToString();

			xr.ReadEndElement();
		}
	}
}
