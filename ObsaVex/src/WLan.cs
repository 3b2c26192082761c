/*
 * Turns off background scanning and turns on media streaming mode on the first wireless interface
 * through the native Windows WLAN API, as two application settings request. configureWLAN drives
 * the sequence: initWLan opens a client handle into the shared clientHandle field, then the
 * setters and getters each enumerate interfaces, decode the native list with
 * WLAN_INTERFACE_INFO_LIST and act on entry 0, and closeWLan releases the handle. Every call
 * between open and close needs that handle, so initWLan must run first. The setters report 1 for
 * success and 0 for a failure, an exception or no wireless interface.
 */
using System;
using System.Runtime.InteropServices;

namespace ObsaVex
{
    /// <summary>
    /// Each instance owns one client handle, so open it with initWLan, use it, then close it with
    /// closeWLan on the same instance.
    /// </summary>
    public class WLan
    {
        /// <summary>
        /// Zero until initWLan stores the handle that WlanOpenHandle returns; every enumerate,
        /// query and set call passes it along.
        /// </summary>
        private IntPtr clientHandle = IntPtr.Zero;

        /// <summary>
        /// Decoded by hand in its constructor from the pointer WlanEnumInterfaces returns, instead
        /// of by automatic marshalling, because the native list ends in a variable-length array of
        /// entries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_INTERFACE_INFO_LIST
        {
            public Int32 dwNumberOfItems;
            public Int32 dwIndex;
            public WLAN_INTERFACE_INFO[] InterfaceInfo;
            
            public WLAN_INTERFACE_INFO_LIST(IntPtr pList)
            {
                // The native header is two 32-bit integers: the entry count at offset 0 and the
                // index at offset 4; the entries follow from offset 8.
                dwNumberOfItems = Marshal.ReadInt32(pList, 0);
                dwIndex = Marshal.ReadInt32(pList, 4);
                // A count of 0 gives an empty array, and callers test dwNumberOfItems before
                // reading entry 0.
                InterfaceInfo = new WLAN_INTERFACE_INFO[dwNumberOfItems];
                for (int i = 0; i < dwNumberOfItems; i++)
                {
                    // Each entry is 284 bytes: a 16-byte GUID, a 256-byte description of 128
                    // UTF-16 characters and a 4-byte state. Entry i starts at pList + i*284, and
                    // the 8-byte header is added on the reads below. For example, entry 1's GUID
                    // is read at pList + 292. ToInt64 keeps pointers whole in a 64-bit process.
                    IntPtr tmpPtr = new IntPtr(pList.ToInt64() + (i * 284));
                    WLAN_INTERFACE_INFO tmp = new WLAN_INTERFACE_INFO();
                    byte[] guidBytes = new byte[16];
                    for (int j = 0; j < 16; j++)
                    {
                        // Copies the 16 GUID bytes one at a time from entry offset 8 onward, the 8
                        // being the list header.
                        guidBytes[j] = Marshal.ReadByte(tmpPtr, 8 + j);
                    }
                    // new Guid(byte[]) reads the first three fields little-endian, which matches
                    // how a native GUID sits in memory on Windows.
                    tmp.InterfaceGuid = new Guid(guidBytes);
                    // Points into the native list memory at this entry's GUID, so it means
                    // something only while that memory stays allocated.
                    tmp.InterfacePtr = new IntPtr(tmpPtr.ToInt64() + 8);
                    // The description is a fixed-length buffer, so the trailing null characters
                    // that pad it are removed from the string.
                    tmp.strInterfaceDescription = Marshal.PtrToStringUni(new IntPtr(tmpPtr.ToInt64() + 24), 256).Replace("\0", "");
                    InterfaceInfo[i] = tmp;
                }
            }
		};


        /// <summary>
        /// Filled field by field by the list constructor, so its layout attribute plays no part in
        /// how it is read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;
            public IntPtr InterfacePtr;
            public string strInterfaceDescription;
            public WLAN_INTERFACE_STATE isState;
        };

        /// <summary>
        /// Holds only constants and no instance data; the values are the native interface-state
        /// numbers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct WLAN_INTERFACE_STATE
        {
            public const Int32 wlan_interface_state_not_ready = 0;
            public const Int32 wlan_interface_state_connected = 1;
            public const Int32 wlan_interface_state_ad_hoc_network_formed = 2;
            public const Int32 wlan_interface_state_disconnecting = 3;
            public const Int32 wlan_interface_state_disconnected = 4;
            public const Int32 wlan_interface_state_associating = 5;
            public const Int32 wlan_interface_state_discovering = 6;
            public const Int32 wlan_interface_state_authenticating = 6;
        };

        /// <summary>
        /// Receives, through WlanQueryInterface's last out parameter, how the queried setting was
        /// made; members count up from 0 to 3.
        /// </summary>
        public enum WLAN_OPCODE_VALUE_TYPE
        {
            wlan_opcode_value_type_query_only = 0,
            wlan_opcode_value_type_set_by_group_policy,
            wlan_opcode_value_type_set_by_user,
            wlan_opcode_value_type_invalid
        }

        /// <summary>
        /// Members without a value count up from the one before, so background_scan_enabled is 2,
        /// media_streaming_mode is 3, and statistics is 0x10000101.
        /// </summary>
        public enum WLAN_INTF_OPCODE
        {
            wlan_intf_opcode_autoconf_start = 0x00000000,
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
        /// Opens a client session; the negotiated version and the handle come back through the out
        /// parameters, and 0 means success.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanOpenHandle(
                            [In] UInt32 dwClientVersion,
                            [In, Out] IntPtr pReserved,
                            out UInt32 pdwNegotiatedVersion,
                            out IntPtr phClientHandle);


        /// <summary>
        /// Releases a handle from WlanOpenHandle.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanCloseHandle(
                            [In] IntPtr clientHandle,
                            [In, Out] IntPtr pReserved);


        /// <summary>
        /// On success, ppInterfaceList points to API-allocated memory laid out as
        /// WLAN_INTERFACE_INFO_LIST expects.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanEnumInterfaces(
                            [In] IntPtr hClientHandle,
                            [In, Out] IntPtr pReserved,
                            out IntPtr ppInterfaceList);


        /// <summary>
        /// The buffer returned in ppData is allocated by the API, so callers release it with
        /// WlanFreeMemory after reading it.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanQueryInterface(
                            [In] IntPtr hClientHandle,
                            [In] ref Guid pInterfaceGuid,
                            [In] WLAN_INTF_OPCODE opCode,
                            [In, Out] IntPtr pReserved,
                            out UInt32 pdwDataSize,
                            out IntPtr ppData,
                            out WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType);


        /// <summary>
        /// pData points to a caller-owned buffer of dataSize bytes that holds the new value.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        public static extern int WlanSetInterface(
                            [In] IntPtr clientHandle,
                            [In] ref Guid pInterfaceGuid,
                            [In] WLAN_INTF_OPCODE opCode,
                            [In] UInt32 dataSize,
                            [In] IntPtr pData,
                            [In, Out] IntPtr pReserved);

        /// <summary>
        /// Releases memory that the WLAN API allocated.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern void WlanFreeMemory(IntPtr pMemory);


        /// <summary>
        /// Returns 0 only when the native call throws, for example when wlanapi.dll cannot be
        /// loaded, and 1 otherwise; clientHandle receives the handle through the out parameter.
        /// </summary>
        public int initWLan()
        {
            UInt32 clientVersion = 1;
            UInt32 negotiatedVersion = 0;
            int result;

            try
            {
                result = WlanOpenHandle(clientVersion, IntPtr.Zero, out negotiatedVersion, out clientHandle);
            }
            catch (Exception)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Releases the handle opened by initWLan on this instance; configureWLAN calls it last.
        /// </summary>
        public void closeWLan()
        {
            WlanCloseHandle(clientHandle, IntPtr.Zero);
        }

        /// <summary>
        /// Sets background scanning on the first enumerated interface only, writing the flag as a
        /// 32-bit value of 1 or 0. Returns 1 when WlanSetInterface reports 0 (success) and 0 for a
        /// failed enumeration, no interfaces, a failed set or an exception.
        /// </summary>
        public int setBackgroundScanEnabled(bool scanEnabled)
        {
            int result;
            IntPtr interfaceList = IntPtr.Zero;
            Guid interfaceGuid;
            IntPtr guidPtr = new IntPtr();
            WLAN_INTERFACE_INFO_LIST interfaceInfoList;

            try
            {
                result = WlanEnumInterfaces(clientHandle, IntPtr.Zero, out interfaceList);

                if (result == 0)
                {
                    interfaceInfoList = new WLAN_INTERFACE_INFO_LIST(interfaceList);
                    // With no interfaces, control falls through to the final return 0.
                    if (interfaceInfoList.dwNumberOfItems > 0)
                    {
                        interfaceGuid = interfaceInfoList.InterfaceInfo[0].InterfaceGuid;

                        int boolValue = 0;
                        if (scanEnabled)
                            boolValue = 1;

                        try
                        {
                            // The API takes the setting as a 4-byte integer in unmanaged memory,
                            // matching the dataSize of 4 passed below.
                            guidPtr = Marshal.AllocHGlobal(4);
                            Marshal.WriteInt32(guidPtr, boolValue);
                            result = WlanSetInterface(clientHandle, ref interfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled, 4, guidPtr, IntPtr.Zero);
                        }
                        finally
                        {
                            // Runs even if the set call throws; guidPtr starts as zero, and
                            // FreeHGlobal does nothing on zero, so a failed allocation is covered
                            // too.
                            Marshal.FreeHGlobal(guidPtr);
                        }

                        // The native functions return 0 for success; here that becomes 1.
                        if(result == 0)
                            return 1;
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as setBackgroundScanEnabled but with the media_streaming_mode opcode; the
        /// scanEnabled argument writes 1 to turn streaming mode on and 0 to turn it off.
        /// </summary>
        public int setStreamingMediaModeEnabled(bool scanEnabled)
        {
            int result;
            IntPtr interfaceList = IntPtr.Zero;
            Guid interfaceGuid;
            IntPtr guidPtr = IntPtr.Zero;
            WLAN_INTERFACE_INFO_LIST interfaceInfoList;

            try
            {
                result = WlanEnumInterfaces(clientHandle, IntPtr.Zero, out interfaceList);

                if (result == 0)
                {
                    interfaceInfoList = new WLan.WLAN_INTERFACE_INFO_LIST(interfaceList);
                    if (interfaceInfoList.dwNumberOfItems > 0)
                    {
                        interfaceGuid = interfaceInfoList.InterfaceInfo[0].InterfaceGuid;

                        int boolValue = 0;
                        if (scanEnabled)
                            boolValue = 1;

                        try
                        {
                            guidPtr = Marshal.AllocHGlobal(4);
                            Marshal.WriteInt32(guidPtr, boolValue);
                            result = WlanSetInterface(clientHandle, ref interfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode, 4, guidPtr, IntPtr.Zero);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(guidPtr);
                        }

                        if (result == 0)
                            return 1;
                        return 0;
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }




        /// <summary>
        /// Returns the 32-bit value the API reports for background scanning on the first interface.
        /// Any failure also returns 0, so a 0 cannot tell "disabled" apart from "query failed".
        /// </summary>
        public int GetBackgroundScanEnabled()
        {
            int result;
            IntPtr pData = IntPtr.Zero;
            IntPtr interfaceList = IntPtr.Zero;

            try
            {
                WLan.WLAN_INTERFACE_INFO_LIST interfaceInfoList;
                result = WlanEnumInterfaces(clientHandle, IntPtr.Zero, out interfaceList);

                if (result == 0)
                {
                    interfaceInfoList = new WLAN_INTERFACE_INFO_LIST(interfaceList);
                    if (interfaceInfoList.dwNumberOfItems > 0)
                    {
                        Guid interfaceGuid = interfaceInfoList.InterfaceInfo[0].InterfaceGuid;
                        UInt32 dataSize;
                        WLan.WLAN_OPCODE_VALUE_TYPE opCodeValueType = new WLan.WLAN_OPCODE_VALUE_TYPE();
                        if (WlanQueryInterface(clientHandle, ref interfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled, IntPtr.Zero, out dataSize, out pData, out opCodeValueType) == 0)
                        {
                            try
                            {
                                // The return value is read before the finally block frees the
                                // buffer, so the freed memory is never read.
                                return Marshal.ReadInt32(pData);
                            }
                            finally
                            {
                                // Memory from WlanQueryInterface belongs to the API and must go
                                // back through WlanFreeMemory, not Marshal.FreeHGlobal.
                                WlanFreeMemory(pData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Same as GetBackgroundScanEnabled for the media streaming mode opcode; 0 means off or a
        /// failed query.
        /// </summary>
        public int GetStreamingModeEnabled()
        {
            int result;
            IntPtr pData = IntPtr.Zero;
            IntPtr interfaceList = IntPtr.Zero;

            try
            {
                WLan.WLAN_INTERFACE_INFO_LIST interfaceInfoList;
                result = WlanEnumInterfaces(clientHandle, IntPtr.Zero, out interfaceList);

                if (result == 0)
                {
                    interfaceInfoList = new WLAN_INTERFACE_INFO_LIST(interfaceList);
                    if (interfaceInfoList.dwNumberOfItems > 0)
                    {
                        Guid interfaceGuid = interfaceInfoList.InterfaceInfo[0].InterfaceGuid;
                        UInt32 dataSize;
                        WLan.WLAN_OPCODE_VALUE_TYPE opCodeValueType = new WLan.WLAN_OPCODE_VALUE_TYPE();
                        if (WlanQueryInterface(clientHandle, ref interfaceGuid, WLan.WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode, IntPtr.Zero, out dataSize, out pData, out opCodeValueType) == 0)
                        {
                            try
                            {
                                return Marshal.ReadInt32(pData);
                            }
                            finally
                            {
                                WlanFreeMemory(pData);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Static entry point: opens a handle, applies the two optional settings, reads both values
        /// back to log unexpected states, and closes the handle. If opening fails, it only logs.
        /// </summary>
        public static void configureWLAN()
        {
            WLan wlan = new WLan();

            if (wlan.initWLan() == 1)
            {
                // A missing key leaves background scanning alone; bool.Parse accepts "true" or
                // "false" in any case and throws on other text.
                string wlan_DisableBackgroundScan = System.Configuration.ConfigurationManager.AppSettings["WLAN_DisableBackgroundScan"];
                if (wlan_DisableBackgroundScan != null)
                {
                    // Only a true value acts, and only by disabling scanning; false leaves the
                    // current interface setting unchanged.
                    if (bool.Parse(wlan_DisableBackgroundScan))
                    {
                        wlan.setBackgroundScanEnabled(false);
                    }
                }

                string wlan_EnableMultimediaStreaming = System.Configuration.ConfigurationManager.AppSettings["WLAN_EnableMultimediaStreaming"];
                if (wlan_EnableMultimediaStreaming != null)
                {
                    if (bool.Parse(wlan_EnableMultimediaStreaming))
                    {
                        // Only a true value acts, enabling streaming mode; false leaves the
                        // current setting unchanged.
                        wlan.setStreamingMediaModeEnabled(true);
                    }
                }

                // These read-backs run whether or not either setting was present, and log when
                // scanning reads as on or streaming mode reads 0.
                if (wlan.GetBackgroundScanEnabled() == 1)
                {
                    NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): GetBackgroundScanEnabled returned true");
                }
                if (wlan.GetStreamingModeEnabled() == 0)
                {
                    NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): GetStreamingModeEnabled returned false");
                }

                // Closed only on the path where initWLan returned 1.
                wlan.closeWLan();
            }
            else
            {
                NetDataLib.ClientWarningManager.get().addDataToLocalLog("WLan.configureWLAN(): Could not initialize WLanApi");
            }
        }

    }
}
