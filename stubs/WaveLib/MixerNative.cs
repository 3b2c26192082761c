// Stand-in for WaveLib.MixerLib.MixerNative (winmm mixer API). The mixer is a device: this
// machine has none, so there are no mixer devices and every call on a mixer fails as winmm does
// without a driver.
using System;
using System.Runtime.InteropServices;

namespace WaveLib.MixerLib
{
    public enum MIXERLINE_COMPONENTTYPE : uint
    {
        MIXERLINE_COMPONENTTYPE_DST_SPEAKERS = 4,
        MIXERLINE_COMPONENTTYPE_SRC_LINE = 0x1002,
        MIXERLINE_COMPONENTTYPE_SRC_MICROPHONE = 0x1003
    }

    public enum MIXERCONTROL_CONTROLTYPE : uint
    {
        VOLUME = 0x50030001,
        MUX = 0x70010001
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MIXERCAPS
    {
        public ushort wMid, wPid;
        public uint vDriverVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szPname;
        public uint fdwSupport, cDestinations;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct MIXERLINE
    {
        public uint cbStruct, dwDestination, dwSource, dwLineID, fdwLine;
        public IntPtr dwUser;
        public uint dwComponentType, cChannels, cConnections, cControls;
        public fixed char szShortName[16];
        public fixed char szName[64];
        public uint dwType, dwDeviceID;
        public ushort wMid, wPid;
        public uint vDriverVersion;
        public fixed char szPname[32];
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERLINECONTROLS
    {
        public uint cbStruct, dwLineID;
        public MIXERCONTROL_CONTROLTYPE dwControlType;
        public uint cControls, cbmxctrl;
        public IntPtr pamxctrl;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLBOUNDS
    {
        public uint dwMinimum, dwMaximum, dwReserved2, dwReserved3, dwReserved4, dwReserved5;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MIXERCONTROL
    {
        public uint cbStruct, dwControlID, dwControlType, fdwControl, cMultipleItems;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string szShortName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szName;
        public MIXERCONTROLBOUNDS Bounds;
        public uint cSteps, dwReserved1, dwReserved2, dwReserved3, dwReserved4, dwReserved5;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS
    {
        public uint cbStruct, dwControlID, cChannels, cMultipleItems, cbDetails;
        public IntPtr paDetails;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS_UNSIGNED { public uint dwValue; }

    [StructLayout(LayoutKind.Sequential)]
    public struct MIXERCONTROLDETAILS_BOOLEAN { public int fValue; }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct MIXERCONTROLDETAILS_LISTTEXT
    {
        public uint dwParam1, dwParam2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] public string szName;
    }

    public static class MixerNative
    {
        public const uint MIXER_OBJECTF_HMIXER = 0x80000000;
        public const uint MIXER_GETLINEINFOF_SOURCE = 1, MIXER_GETLINEINFOF_LINEID = 2, MIXER_GETLINEINFOF_COMPONENTTYPE = 3;
        public const uint MIXER_GETLINECONTROLSF_ONEBYTYPE = 2;
        public const uint MIXER_GETCONTROLDETAILSF_VALUE = 0, MIXER_GETCONTROLDETAILSF_LIST = 1;
        public const uint MIXER_SETCONTROLDETAILSF_VALUE = 0;
        const int MMSYSERR_INVALHANDLE = 5, MMSYSERR_NODRIVER = 6, MMSYSERR_BADDEVICEID = 2;

        public static int mixerGetNumDevs() { return 0; }

        public static int mixerGetDevCaps(int id, ref MIXERCAPS caps, int size) { return MMSYSERR_BADDEVICEID; }

        public static int mixerOpen(out IntPtr handle, int id, IntPtr callback, IntPtr instance, uint flags)
        {
            handle = IntPtr.Zero;
            return MMSYSERR_NODRIVER;
        }

        /// <summary>
        /// Any nonzero handle closes with 0 here, whether it was opened or not; winmm's mixerClose
        /// returns MMSYSERR_INVALHANDLE for a handle that is not an open mixer.
        /// </summary>
        public static int mixerClose(IntPtr handle) { return handle == IntPtr.Zero ? MMSYSERR_INVALHANDLE : 0; }

        public static int mixerGetLineInfo(IntPtr handle, ref MIXERLINE line, uint flags) { return MMSYSERR_INVALHANDLE; }

        public static int mixerGetLineControls(IntPtr handle, ref MIXERLINECONTROLS controls, uint flags) { return MMSYSERR_INVALHANDLE; }

        public static int mixerGetControlDetails(IntPtr handle, ref MIXERCONTROLDETAILS details, uint flags) { return MMSYSERR_INVALHANDLE; }

        public static int mixerSetControlDetails(IntPtr handle, ref MIXERCONTROLDETAILS details, uint flags) { return MMSYSERR_INVALHANDLE; }
    }
}
