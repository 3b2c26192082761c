/*
 * Returns the signal quality of the current connection on the first wireless interface, or 0 when
 * enumeration or the connection query returns nonzero or no interface is listed. findLanSt opens a
 * WLAN client handle, lists the interfaces, and queries the current connection of interface 0. It
 * then parses the returned native block at fixed byte offsets through WLAN_CONNECTION_ATTRIBUTES,
 * whose constructor writes the quality into a ref parameter. Both return paths call releaseWlan,
 * which frees whatever native buffers and handle were obtained. The nested structs and enums
 * mirror the native types that the P/Invoke declarations exchange.
 */
using System;
using System.Runtime.InteropServices;

namespace ElteNo

{
    public class FindLanStrength
    {

		/// <summary>
		/// signalStrength starts at 0 and is overwritten only when both native calls return 0, so 0
		/// covers every failure as well as a genuine zero reading.
		/// </summary>
		public int findLanSt()
		{
			Guid guidInterface;
			uint dataSize = 0;
			int returnResult;
			IntPtr interfacePtr = System.IntPtr.Zero;
			int signalStrength = 0;
			

			//open wlan handle
			uint version = 1;
			uint negotiatedVersion = 0;
			IntPtr clientHandle = System.IntPtr.Zero;


			// An exception from the open call is reported and not rethrown; clientHandle then
			// stays IntPtr.Zero and the method carries on.
			try
			{
				WlanOpenHandle(version, IntPtr.Zero, out negotiatedVersion, out clientHandle);
			}
			catch (Exception exc)
			{
				NetDataLib.ClientWarningManager.get().reportException(exc, "If running Windows Vista, make sure you do not have wlanapi.dll in the executables folder " +
				"\n(Vista has its own version of wlanapi.dll)");
			}



			//Enumerate wireless interfaces
			IntPtr	interfaceList;

			// interfaceList is native memory held by this method from here on, and releaseWlan
			// frees it.
			returnResult = WlanEnumInterfaces(clientHandle, (IntPtr)0, out interfaceList);

			System.IntPtr scanAndConnectionInformation = System.IntPtr.Zero;

			if (returnResult == 0)
			{
				//parse returned info
				WLAN_INTERFACE_INFO_LIST cfart = new WLAN_INTERFACE_INFO_LIST(interfaceList);
				// Only the first listed interface is queried; any further adapters are ignored.
				if (cfart.dwNumberOfItems > 0)
				{
					guidInterface = cfart.InterfaceInfo[0].InterfaceGuid;
					// The starting value does not matter, because the out parameter is written by
					// the call.
					WLAN_OPCODE_VALUE_TYPE connectionResult = WLAN_OPCODE_VALUE_TYPE.wlan_opcode_value_type_query_only;
					// wlan_intf_opcode_current_connection has the value 7, counting up from
					// wlan_intf_opcode_autoconf_start at 0.
					returnResult = WlanQueryInterface(clientHandle, ref guidInterface, WLAN_INTF_OPCODE.wlan_intf_opcode_current_connection, (IntPtr)0, out dataSize, out	scanAndConnectionInformation, out connectionResult);

					if (returnResult == 0)
					{
						// The struct is built for its write to signalStrength. The native block is
						// freed right after, so nothing may keep pointers into it.
						WLAN_CONNECTION_ATTRIBUTES connectionAttributes = new WLAN_CONNECTION_ATTRIBUTES(scanAndConnectionInformation, ref signalStrength);
						releaseWlan(clientHandle, interfaceList, scanAndConnectionInformation);
						return signalStrength;
					}
				}
			}

			// Reached when a native call returned nonzero or no interface was listed;
			// signalStrength is still 0 here.
			releaseWlan(clientHandle, interfaceList, scanAndConnectionInformation);
			return signalStrength;
		}

		/// <summary>
		/// Frees in reverse order of acquisition and skips any pointer that is still IntPtr.Zero,
		/// so it can run after a partial success.
		/// </summary>
		private static void releaseWlan(IntPtr clientHandle, IntPtr interfaceList, IntPtr connectionData)
		{
			if (connectionData != IntPtr.Zero)
				WlanFreeMemory(connectionData);
			if (interfaceList != IntPtr.Zero)
				WlanFreeMemory(interfaceList);
			if (clientHandle != IntPtr.Zero)
				WlanCloseHandle(clientHandle, IntPtr.Zero);
		}

        [DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanCloseHandle(
            [In] IntPtr hClientHandle,
            IntPtr pReserved);

        [DllImport("wlanapi.dll", SetLastError = true)]
        private static extern void WlanFreeMemory(
            [In] IntPtr pMemory);

        [DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanOpenHandle(
            [In] UInt32 dwClientVersion,
            [In, Out] IntPtr pReserved,
            out UInt32 pdwNegotiatedVersion,
            out IntPtr phClientHandle);

        [DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanEnumInterfaces(
            [In]  IntPtr hClientHandle,
            [In, Out] IntPtr pReserved,
            out IntPtr ppInterfaceList);


        [DllImport("wlanapi.dll", SetLastError = true)]
        private static extern int WlanQueryInterface(
            [In] IntPtr hClientHandle,
            [In] ref Guid pInterfaceGuid,
            [In] WLAN_INTF_OPCODE opCode,
            [In, Out] System.IntPtr pReserved,
            out UInt32 pdwDataSize,
            out IntPtr ppData,
            out WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType);

        /// <summary>
        /// Parsed by hand from the native list: a count and an index in the first eight bytes, then
        /// one record per item read at 284-byte steps.
        /// </summary>
        public struct WLAN_INTERFACE_INFO_LIST
        {
            public Int32 dwNumberOfItems;
            public Int32 dwIndex;
            public WLAN_INTERFACE_INFO[] InterfaceInfo;

            public WLAN_INTERFACE_INFO_LIST(IntPtr pList)
            {
                dwNumberOfItems = Marshal.ReadInt32(pList, 0);             // NumberOfItems is first 4 bytes
                dwIndex = Marshal.ReadInt32(pList, 4);                     // Index is next 4 bytes

                InterfaceInfo = new WLAN_INTERFACE_INFO[dwNumberOfItems];        // Initialize the InterfaceInfo array
                for (int i = 0; i < dwNumberOfItems; i++)
                {
                    // Each record base p is pList plus i × 284, with the GUID read from p + 8 and
                    // the description from p + 24; record 1 therefore has its GUID at pList + 292.
                    IntPtr p = new IntPtr(pList.ToInt64() + i * 284);
                    WLAN_INTERFACE_INFO structure = new WLAN_INTERFACE_INFO();

                    // Copies the 16 GUID bytes one at a time, then hands them to the byte-array
                    // Guid constructor.
                    byte[] temp = new byte[16];
                    for (int k = 0; k < 16; k++)
                    {
                        temp[k] = Marshal.ReadByte(p, k + 8);
                    }
                    structure.InterfaceGuid = new Guid(temp);
                    // Points at the GUID bytes inside the native block, so it is only valid until
                    // the list is freed.
                    structure.InterfacePtr = new IntPtr(p.ToInt64() + 8);
                    // Reads a fixed 256 UTF-16 characters whatever the text length, then strips
                    // the null padding.
                    structure.strInterfaceDescription = Marshal.PtrToStringUni(new IntPtr(p.ToInt64() + 24), 256).Replace("\0", "");
                    InterfaceInfo[i] = structure;
                }
            }
        }

        public struct WLAN_CONNECTION_ATTRIBUTES
        {
            public WLAN_INTERFACE_STATE isState;
            public WLAN_CONNECTION_MODE wlanConnectionMode;
            public String strProfileName;
            public WLAN_ASSOCIATION_ATTRIBUTES wlanAssociationAttributes;
            public IntPtr wlanSecurityAttributes;

            /// <summary>
            /// Reads each field at a fixed byte offset into the native block, and copies the signal
            /// quality into signalStrength on the way.
            /// </summary>
            public WLAN_CONNECTION_ATTRIBUTES(IntPtr pList, ref int signalStrength)
            {
                Marshal.ReadInt32(pList, 0);
                wlanConnectionMode = (WLAN_CONNECTION_MODE)Marshal.ReadInt32(pList, 4);
                // The profile name is read as 256 ANSI characters from offset 8; the SSID length
                // stored at 520 bounds the SSID text read from 524.
                strProfileName = Marshal.PtrToStringAnsi(new IntPtr(pList.ToInt64() + 8), 256);
                wlanAssociationAttributes = new WLAN_ASSOCIATION_ATTRIBUTES();
                wlanAssociationAttributes.dot11Ssid = new DOT11_SSID();
                wlanAssociationAttributes.dot11Ssid.uSSIDLength = Marshal.ReadInt32(pList, 520);
                wlanAssociationAttributes.dot11Ssid.ucSSID = Marshal.PtrToStringAnsi(new IntPtr(pList.ToInt64() + 524), (int)wlanAssociationAttributes.dot11Ssid.uSSIDLength).Replace("\0", "");
                // BSS type at 556, six BSSID bytes from 560 to 565, PHY type at 570, and PHY index
                // at 574, narrowed to 16 bits.
                wlanAssociationAttributes.dot11BssType = (DOT11_BSS_TYPE)Marshal.ReadInt32(pList, 556);
                wlanAssociationAttributes.dot11Bssid = new byte[6];
                for (int i = 0; i < 6; i++)
                {
                    wlanAssociationAttributes.dot11Bssid[i] = Marshal.ReadByte(pList, 560 + i);
                }
                wlanAssociationAttributes.dot11PhyType = (DOT11_PHY_TYPE)Marshal.ReadInt32(pList, 570);
                wlanAssociationAttributes.uDot11PhyIndex = (UInt16)Marshal.ReadInt32(pList, 574);
                // Eight bytes at 576 are read, and the cast to int keeps the low 32 bits, which
                // become findLanSt's result; a stored 75 yields 75.
                wlanAssociationAttributes.wlanSignalQuality = (UInt64)Marshal.ReadInt64(pList, 576);
                signalStrength = (int)(wlanAssociationAttributes.wlanSignalQuality);
                // Both rates are read as 64-bit values and narrowed to their low 16 bits.
                wlanAssociationAttributes.usRxRate = (UInt16)Marshal.ReadInt64(pList, 584);
                wlanAssociationAttributes.usTxRate = (UInt16)Marshal.ReadInt64(pList, 588);
                wlanSecurityAttributes = System.IntPtr.Zero;
            }
        };

        /// <summary>
        /// Values count from 0 in order, so a raw 0 read at offset 556 maps to infrastructure.
        /// </summary>
        public enum DOT11_BSS_TYPE
        {
            dot11_BSS_type_infrastructure,
            dot11_BSS_type_independent,
            dot11_BSS_type_any
        };
        public enum DOT11_PHY_TYPE
        {
            dot11_phy_type_unknown = 0,
            dot11_phy_type_any = 1,
            dot11_phy_type_fhss = 2,
            dot11_phy_type_dsss = 3,
            dot11_phy_type_irbaseband = 4,
            dot11_phy_type_ofdm = 5,
            dot11_phy_type_hrdsss = 6,           // 802.11b
            dot11_phy_type_erp = 7,
            dot11_phy_type_IHV_start = 8,
            dot11_phy_type_IHV_end = 9
        };
        public struct DOT11_SSID
        {
            public long uSSIDLength;
            public string ucSSID;
        };
        public struct WLAN_ASSOCIATION_ATTRIBUTES
        {
            public DOT11_SSID dot11Ssid;
            public DOT11_BSS_TYPE dot11BssType;
            public byte[] dot11Bssid;
            public DOT11_PHY_TYPE dot11PhyType;
            public UInt64 uDot11PhyIndex;
            public UInt64 wlanSignalQuality;
            public ushort usRxRate;
            public ushort usTxRate;
        };

        public enum WLAN_CONNECTION_MODE
        {
            wlan_connection_mode_profile = 0,
            wlan_connection_mode_temporary_profile = 1,
            wlan_connection_mode_discovery_secure = 2,
            wlan_connection_mode_discovery_unsecure = 3,
            wlan_connection_mode_auto = 4,
            wlan_connection_mode_invalid = 5
        };

        /// <summary>
        /// The list parser fills only InterfaceGuid, InterfacePtr and strInterfaceDescription.
        /// </summary>
        public struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;
            public IntPtr InterfacePtr;
            public string strInterfaceDescription;
            public WLAN_INTERFACE_STATE isState;
        }

        /// <summary>
        /// Groups interface state values as int constants rather than as enum members.
        /// </summary>
        public struct WLAN_INTERFACE_STATE
        {
            public const int wlan_interface_state_not_ready = 0;
            public const int wlan_interface_state_connected = 1;
            public const int wlan_interface_state_ad_hoc_network_formed = 2;
            public const int wlan_interface_state_disconnecting = 3;
            public const int wlan_interface_state_disconnected = 4;
            public const int wlan_interface_state_associating = 5;
            public const int wlan_interface_state_discovering = 6;
            public const int wlan_interface_state_authenticating = 6;
        }

        /// <summary>
        /// Members without an explicit value count up from the one before, so
        /// wlan_intf_opcode_statistics is 0x10000101 and wlan_intf_opcode_rssi is 0x10000102.
        /// </summary>
        public enum WLAN_INTF_OPCODE
        {
            wlan_intf_opcode_autoconf_start = 0x000000000,
            wlan_intf_opcode_autoconf_enabled,
            wlan_intf_opcode_background_scan_enabled,
            wlan_intf_opcode_media_streaming_mode,
            wlan_intf_opcode_radio_state,
            wlan_intf_opcode_bss_type,
            wlan_intf_opcode_interface_state,
            wlan_intf_opcode_current_connection,
            wlan_intf_opcode_channel_number,
            wlan_intf_opcode_supported_infrastructure_auth_cipher_pairs,
            wlan_intf_opcode_supported_adhoc_auth_cipher_pairs,
            wlan_intf_opcode_supported_country_or_region_string_list,
            wlan_intf_opcode_current_operation_mode,
            wlan_intf_opcode_autoconf_end = 0x0fffffff,
            wlan_intf_opcode_msm_start = 0x10000100,
            wlan_intf_opcode_statistics,
            wlan_intf_opcode_rssi,
            wlan_intf_opcode_msm_end = 0x1fffffff,
            wlan_intf_opcode_security_start = 0x20010000,
            wlan_intf_opcode_security_end = 0x2fffffff,
            wlan_intf_opcode_ihv_start = 0x30000000,
            wlan_intf_opcode_ihv_end = 0x3fffffff
        };

        /// <summary>
        /// Values run from 0 to 3 in order; the interface query writes one of them back through its
        /// last parameter.
        /// </summary>
        public enum WLAN_OPCODE_VALUE_TYPE
        {
            wlan_opcode_value_type_query_only = 0,
            wlan_opcode_value_type_set_by_group_policy,
            wlan_opcode_value_type_set_by_user,
            wlan_opcode_value_type_invalid
        };
    }
}
