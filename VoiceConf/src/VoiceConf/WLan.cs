/*
 * Turns Wi-Fi background scanning and media streaming mode on or off, and reads them back, through
 * the Native Wifi API. initWLan opens a client handle and stores it in clientHandle, which every
 * later call shares, so it has to run before the set and get methods and before closeWLan. Each
 * set or get method enumerates the interfaces, turns the returned native buffer into a
 * WLAN_INTERFACE_INFO_LIST and takes the GUID of entry 0. It then passes that GUID with an opcode
 * to WlanSetInterface or WlanQueryInterface. The two setters differ only in the opcode they send,
 * and so do the two getters.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Management;


namespace VoiceConf
{
    /// <summary>
    /// Thin wrapper over the Native Wifi API. Every setting acts only on the first enumerated
    /// interface. Methods return 1 for success and 0 for failure or no interface, without keeping
    /// the error code.
    /// </summary>
    public class WLan
    {
        /// <summary>
        /// Receives from WlanQueryInterface how the queried value was set; the get methods read it
        /// into opCode but base their result only on the data buffer.
        /// </summary>
        public enum WLAN_OPCODE_VALUE_TYPE
        {
            /// <summary>
            /// The members after this one count up by one, so invalid is 3.
            /// </summary>
            wlan_opcode_value_type_query_only = 0,
            wlan_opcode_value_type_set_by_group_policy,
            wlan_opcode_value_type_set_by_user,
            wlan_opcode_value_type_invalid
        }

        /// <summary>
        /// Values must match the native numbering. Unlisted members count up from the previous one,
        /// so background_scan_enabled is 2 and media_streaming_mode is 3.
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
            /// <summary>
            /// The explicit values break the automatic count; the members from autoconf_start up to
            /// current_operation_mode run 0 to 12.
            /// </summary>
            wlan_intf_opcode_autoconf_end = 0x0fffffff,
            /// <summary>
            /// statistics and rssi follow as 0x10000101 and 0x10000102.
            /// </summary>
            wlan_intf_opcode_msm_start = 0x10000100,
            wlan_intf_opcode_statistics,
            wlan_intf_opcode_rssi,
            wlan_intf_opcode_msm_end = 0x1fffffff,
            wlan_intf_opcode_security_start = 0x20010000,
            wlan_intf_opcode_security_end = 0x2fffffff,
            wlan_intf_opcode_ihv_start = 0x30000000,
            wlan_intf_opcode_ihv_end = 0x3fffffff
        }

        /// <summary>
        /// Built by hand from native memory: count at offset 0, index at 4. Each entry is read
        /// relative to pList + 284 * i, with the GUID at +8 and the description at +24.
        /// </summary>
        public struct WLAN_INTERFACE_INFO_LIST
        {
            /// <summary>
            /// Read from offset 0 of the native list and used to size InterfaceInfo, so a count of
            /// zero gives an empty array and the callers fall through to their failure return.
            /// </summary>
            public Int32 dwNumberOfItems;
            public Int32 dwIndex;
            public WLAN_INTERFACE_INFO[] InterfaceInfo;

            /// <summary>
            /// pList must point to a list returned by WlanEnumInterfaces, because every field is
            /// copied out of it with Marshal reads and nothing keeps a reference to it.
            /// </summary>
            public WLAN_INTERFACE_INFO_LIST(IntPtr pList)
            {
                this.dwNumberOfItems = Marshal.ReadInt32(pList, 0);
                this.dwIndex = Marshal.ReadInt32(pList, 4);
                // The array holds exactly dwNumberOfItems entries, and the loop fills each one.
                this.InterfaceInfo = new WLAN_INTERFACE_INFO[this.dwNumberOfItems];

                for (Int32 i = 0; i < dwNumberOfItems; i++)
                {
                    // Entry i is taken 284 * i bytes past pList; for i = 1 that is pList + 284, so
                    // its GUID bytes are read from pList + 292.
                    IntPtr pItemList = new IntPtr(pList.ToInt64() + (284 * i));
                    WLAN_INTERFACE_INFO wii = new WLAN_INTERFACE_INFO();
                    byte[] bGuid = new byte[0x10];
                    // The 16 bytes are copied one at a time and handed to the Guid(byte[])
                    // constructor in the order they sit in memory.
                    for (int j = 0; j < 0x10; j++)
                        bGuid[j] = Marshal.ReadByte(pItemList, 8 + j);
                    wii.InterfaceGuid = new Guid(bGuid);
                    // InterfacePtr points at the first GUID byte just read, 8 bytes into the
                    // entry.
                    wii.InterfacePtr = new IntPtr(pItemList.ToInt64() + 0x8);
                    // The description is a fixed 256-character UTF-16 buffer; the padding NULs are
                    // removed.
                    wii.strInterfaceDescription = Marshal.PtrToStringUni(new IntPtr(pItemList.ToInt64() + 24), 256).Replace("\0","");
                    InterfaceInfo[i] = wii;
                }
            }
        }

        /// <summary>
        /// The native functions report the outcome in their int return value, which the methods
        /// here test against 0.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanOpenHandle([In] UInt32 dwClientVersion, [In] [Out] IntPtr pReserved, out UInt32 pdwNegotiatedVersion, out IntPtr phClientHandle);
        
        /// <summary>
        /// Public, so callers can close any handle directly; closeWLan calls it with the stored
        /// handle.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern int WlanCloseHandle([In] IntPtr clientHandle, [In] [Out] IntPtr pReserved);
        
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanEnumInterfaces([In] IntPtr hClientHandle, [In] [Out] IntPtr pReserved, out IntPtr ppInterfaceList);

        /// <summary>
        /// ppData receives a buffer that the API allocates; the get methods read it and give it
        /// back through WlanFreeMemory.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        static extern int WlanQueryInterface(
          [In] IntPtr hClientHandle,
          [In] ref Guid pInterfaceGuid,
          [In] WLAN_INTF_OPCODE opCode,
          [In, Out] IntPtr pReserved,
          out UInt32 pdwDataSize,
          out IntPtr ppData,
          out WLAN_OPCODE_VALUE_TYPE pWlanOpcodeValueType
        );

        /// <summary>
        /// pData must point to dataSize bytes; both setters pass a 4-byte AllocHGlobal buffer
        /// holding 0 or 1.
        /// </summary>
        [DllImport("wlanapi.dll", SetLastError = true)]
        public static extern int WlanSetInterface(
          [In] IntPtr clientHandle,
          [In] ref Guid pInterfaceGuid,
          [In] WLAN_INTF_OPCODE opCode,
          [In] UInt32 dataSize,
          [In] IntPtr pData,
          [In, Out] IntPtr pReserved
        );

        /// <summary>
        /// Releases buffers that the API allocates, such as ppData from WlanQueryInterface; memory
        /// from AllocHGlobal is released with FreeHGlobal instead.
        /// </summary>
        [DllImport("wlanapi.dll")]
        public static extern void WlanFreeMemory(IntPtr pMemory);

        /// <summary>
        /// Zero until initWLan writes the opened handle through the out parameter; every other
        /// method passes whatever value this field holds at the time.
        /// </summary>
        private IntPtr clientHandle = IntPtr.Zero;

        public WLan() // constructor
        {
        }

        /// <summary>
        /// Returns 0 only when the call throws, for example when wlanapi.dll cannot be loaded. The
        /// native result code is not examined.
        /// </summary>
        public int initWLan()
        {
            // Client version 1. The negotiated version is written into dwPrevNotif.
            UInt32 negotiatedVersion = 1; // using client version = 1
            UInt32 dwPrevNotif = 0;

            try
            {
                WlanOpenHandle(negotiatedVersion, IntPtr.Zero, out dwPrevNotif, out clientHandle);
            }

            catch (Exception ex)
            {
                // The exception is only written to debug output and is not passed on.
                System.Diagnostics.Debug.WriteLine("Exception: " + ex.ToString());
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Needs a handle from initWLan. clientHandle keeps its value after closing.
        /// </summary>
        public void closeWLan()
        {
           // The returned code is dropped, so closeWLan gives the caller no sign of failure.
           WlanCloseHandle(clientHandle, IntPtr.Zero);
        }

        /// <summary>
        /// Writes a 4-byte value, 1 or 0, for the background scan opcode. Returns 1 only when
        /// WlanSetInterface returns 0.
        /// </summary>
        public int setBackgroundScanEnabled(bool scanEnabled)
        {
            IntPtr pData = IntPtr.Zero;

            WLAN_INTERFACE_INFO_LIST interfaceList;
            IntPtr pIntfList;

            try
            {
                int returnValue;
                // The reserved parameter gets (IntPtr)0; a nonzero return skips to the final
                // return 0.
                returnValue = WlanEnumInterfaces(clientHandle, (IntPtr)0, out pIntfList);
                if (returnValue == 0)
                {
                    interfaceList = new WLan.WLAN_INTERFACE_INFO_LIST(pIntfList);
                    // With no wireless interface the method also ends at return 0, the same value
                    // as a failed call.
                    if (interfaceList.dwNumberOfItems > 0) 
                    {
                        Guid[] WlanInterfaces = new Guid[interfaceList.dwNumberOfItems];
                        Guid WlanInterfaceGuid;
                        WlanInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                        IntPtr IntPtrSSID = IntPtr.Zero;

                        // convert to int value
                        int bgScanEnabled = 0;
                        // true is written as 1 and false as 0.
                        if (scanEnabled) bgScanEnabled = 1;

                        // call wlanSetInterface
                        int result = 1;
                      
                        try
                        {
                            // Allocated inside the try so that the finally block releases it
                            // whether the native call returns or throws.
                            pData = Marshal.AllocHGlobal(4);
                            Marshal.WriteInt32(pData, bgScanEnabled);
                            // A return of 0 means the driver took the value; any other code makes
                            // the method return 0.
                            result = WlanSetInterface(clientHandle, ref WlanInterfaceGuid,
                                WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled,
                                4, pData, IntPtr.Zero);
                        }
                        finally
                        {
                            // This also runs when WlanSetInterface throws, so the buffer is
                            // released before the outer catch logs the exception.
                            Marshal.FreeHGlobal(pData);
                        }

                        if (result == 0) return 1;
                        else return 0;
                    } // win did get interface
                } // win enum interfaces successful
            }  // try
           
            catch (Exception ex)
            {
                // A throw from enumeration, list parsing or the set call ends here, and the method
                // then returns 0.
                System.Diagnostics.Debug.WriteLine("Exception: " + ex.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Same as setBackgroundScanEnabled, but for media streaming mode; the parameter
        /// scanEnabled controls that mode.
        /// </summary>
        public int setStreamingMediaModeEnabled(bool scanEnabled)
        {
            IntPtr pData = IntPtr.Zero;

            WLAN_INTERFACE_INFO_LIST interfaceList;
            IntPtr pIntfList;

            try
            {
                int returnValue;
                // The same enumeration as in setBackgroundScanEnabled, with the same handling of a
                // nonzero code.
                returnValue = WlanEnumInterfaces(clientHandle, (IntPtr)0, out pIntfList);
                if (returnValue == 0)
                {
                    interfaceList = new WLan.WLAN_INTERFACE_INFO_LIST(pIntfList);
                    if (interfaceList.dwNumberOfItems > 0) 
                    {
                        Guid[] WlanInterfaces = new Guid[interfaceList.dwNumberOfItems];
                        Guid WlanInterfaceGuid;
                        WlanInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;
                        IntPtr IntPtrSSID = new IntPtr();

                        // convert to int value
                        int mediaModeEnabled = 0;
                        // true is written as 1 and false as 0.
                        if (scanEnabled) mediaModeEnabled = 1;

                        // call wlanSetInterface
                        int result = 1;
                       
                        try
                        {
                            pData = Marshal.AllocHGlobal(4);
                            Marshal.WriteInt32(pData, mediaModeEnabled);
                            // Sends the media streaming opcode, value 3, with the same 4-byte
                            // buffer layout as the background scan setter.
                            result = WlanSetInterface(clientHandle, ref WlanInterfaceGuid,
                                WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode,
                                4, pData, IntPtr.Zero);
                        }
                        finally
                        {
                            Marshal.FreeHGlobal(pData);
                        }

                        if (result == 0) return 1; // success
                        else return 0;
                    } // win did get interface
                } // win enum interfaces successful
            }  // try

            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception: " + ex.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Returns the 4-byte value the driver reports. It also returns 0 on any failure, so 0 does
        /// not distinguish "disabled" from "unknown". The buffer is freed after reading.
        /// </summary>
        public int GetBackgroundScanEnabled()
        {
            IntPtr ptr = IntPtr.Zero;

            WLAN_INTERFACE_INFO_LIST interfaceList;
            IntPtr pIntfList;

            try
            {
                int returnValue;
                WLAN_OPCODE_VALUE_TYPE opCode;
                uint iSize;
                returnValue = WlanEnumInterfaces(clientHandle, (IntPtr)0, out pIntfList);
                if (returnValue == 0)
                {
                    interfaceList = new WLan.WLAN_INTERFACE_INFO_LIST(pIntfList);
                    if (interfaceList.dwNumberOfItems > 0)
                    {
                        Guid[] WlanInterfaces = new Guid[interfaceList.dwNumberOfItems];
                        Guid WlanInterfaceGuid;
                        WlanInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;

                        int result;
                        // On success ptr holds an API-owned buffer; iSize and opCode are filled in
                        // but never read.
                        result = WlanQueryInterface(clientHandle, ref WlanInterfaceGuid,
                           WLAN_INTF_OPCODE.wlan_intf_opcode_background_scan_enabled,
                           (IntPtr)0, out iSize, out ptr, out opCode);
                        if (result == 0)
                        {
                            try
                            {
                                // Only the first 4 bytes are read, whatever size iSize reports; a
                                // driver value of 1 comes back as 1.
                                return Marshal.ReadInt32(ptr);
                            }
                            finally
                            {
                                WlanFreeMemory(ptr);
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Exceptions from enumeration, list parsing or the query end here, and the method
                // then returns 0.
                System.Diagnostics.Debug.WriteLine("Exception: " + ex.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Same as GetBackgroundScanEnabled, but for media streaming mode.
        /// </summary>
        public int GetStreamingModeEnabled()
        {
            IntPtr ptr = IntPtr.Zero;

            WLAN_INTERFACE_INFO_LIST interfaceList;
            IntPtr pIntfList;

            try
            {
                int returnValue;
                WLAN_OPCODE_VALUE_TYPE opCode;
                uint iSize;
                returnValue = WlanEnumInterfaces(clientHandle, (IntPtr)0, out pIntfList);
                if (returnValue == 0)
                {
                    interfaceList = new WLan.WLAN_INTERFACE_INFO_LIST(pIntfList);
                    if (interfaceList.dwNumberOfItems > 0)
                    {
                        Guid[] WlanInterfaces = new Guid[interfaceList.dwNumberOfItems];
                        Guid WlanInterfaceGuid;
                        WlanInterfaceGuid = interfaceList.InterfaceInfo[0].InterfaceGuid;

                        int result;
                        // The same query as GetBackgroundScanEnabled, but with the media streaming
                        // opcode.
                        result = WlanQueryInterface(clientHandle, ref WlanInterfaceGuid,
                           WLAN_INTF_OPCODE.wlan_intf_opcode_media_streaming_mode,
                           (IntPtr)0, out iSize, out ptr, out opCode);
                        if (result == 0)
                        {
                            try
                            {
                                // Reads the first 4 bytes as an int; the finally block frees the
                                // buffer before the value reaches the caller.
                                return Marshal.ReadInt32(ptr);
                            }
                            finally
                            {
                                WlanFreeMemory(ptr);
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Exception: " + ex.ToString());
            }

            return 0;
        }

        /// <summary>
        /// Plain int constants rather than an enum.
        /// </summary>
        public struct WLAN_INTERFACE_STATE
        {
            /// <summary>
            /// Declared as constants, so they are used by name, as
            /// WLAN_INTERFACE_STATE.wlan_interface_state_connected, without an instance of the
            /// struct.
            /// </summary>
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
        /// isState is not filled in by WLAN_INTERFACE_INFO_LIST.
        /// </summary>
        public struct WLAN_INTERFACE_INFO
        {
            /// <summary>
            /// Copied from the 16 bytes at offset 8 of the native entry.
            /// </summary>
            public Guid InterfaceGuid;
            public IntPtr InterfacePtr;
            public string strInterfaceDescription;
            public WLAN_INTERFACE_STATE isState; // current state of the interface

        }

}
}
