// Stand-in for CompressLib.AudioManagerNative (the msacm32 Audio Compression Manager). ACM and
// its MS-ADPCM / GSM 6.10 drivers are Windows parts: this stand-in lists those two drivers and
// its streams pass PCM through unchanged (cbDstLengthUsed = bytes copied).
using System;
using System.Runtime.InteropServices;

namespace CompressLib
{
    public static class AudioManagerNative
    {
        public delegate bool DriverEnumDelegate(IntPtr hadid, IntPtr dwInstance, int fdwSupport);
        public delegate bool FormatEnumDelegate(IntPtr hadid, IntPtr pafd, uint dwInstance, uint fdwSupport);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct ACMDRIVERDETAILS
        {
            public uint cbStruct, fccType, fccComp;
            public ushort wMid, wPid;
            public uint vdwACM, vdwDriver, fdwSupport, cFormatTags, cFilterTags;
            public IntPtr hicon;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)] public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] public string szLongName;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ACMFORMATDETAILS
        {
            public uint cbStruct, dwFormatIndex, dwFormatTag, fdwSupport;
            public IntPtr pwfx;
            public uint cbwfx;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct ACMSTREAMHEADER
        {
            public uint cbStruct, fdwStatus;
            public IntPtr dwUser, pbSrc;
            public uint cbSrcLength, cbSrcLengthUsed;
            public IntPtr dwSrcUser, pbDst;
            public uint cbDstLength, cbDstLengthUsed;
        }

        static readonly string[] drivers = { "MS-ADPCM", "Microsoft GSM 6.10" };
        const int MMSYSERR_INVALHANDLE = 5;

        public static int acmDriverEnum(DriverEnumDelegate callback, IntPtr instance, int flags)
        {
            // Driver handles are just 1 and 2; the support flags passed are always 0, where ACM
            // passes the driver's support bits, and the flags argument is ignored.
            for (int i = 1; i <= drivers.Length; i++)
                if (!callback((IntPtr)i, instance, 0))
                    break;
            return 0;
        }

        public static int acmDriverDetails(IntPtr hadid, ref ACMDRIVERDETAILS details, int flags)
        {
            int i = (int)hadid;
            if (i < 1 || i > drivers.Length)
                return MMSYSERR_INVALHANDLE;
            // Only the two names are filled in; ACM fills every field of the structure.
            details.szShortName = drivers[i - 1];
            details.szLongName = drivers[i - 1] + " (pass-through)";
            return 0;
        }

        public static int acmDriverOpen(ref int had, IntPtr hadid, int flags)
        {
            had = (int)hadid;
            return had >= 1 && had <= drivers.Length ? 0 : MMSYSERR_INVALHANDLE;
        }

        public static int acmDriverClose(IntPtr had, int flags) { return 0; }
        public static int acmDriverClose(int had, int flags) { return 0; }

        /// <summary>ACM_METRIC_MAX_SIZE_FORMAT (50): a WAVEFORMATEX with 32 extra bytes.</summary>
        public static int acmMetrics(int obj, uint metric, ref uint value)
        {
            // Both obj and metric are ignored, so every query gives 50, where ACM answers each
            // metric in its own way.
            value = 18 + 32;
            return 0;
        }

        public static int acmFormatEnum(int had, ref ACMFORMATDETAILS details, FormatEnumDelegate callback, int instance, uint flags)
        {
            // The callback runs once with a null details pointer, where ACM calls it once per
            // format with the details filled in.
            callback((IntPtr)had, IntPtr.Zero, (uint)instance, 0);
            return 0;
        }

        public static int acmStreamOpen(ref int has, int had, IntPtr pwfxSrc, IntPtr pwfxDst, IntPtr filter, IntPtr callback, IntPtr instance, int flags)
        {
            has = had;
            return 0;
        }

        public static int acmStreamPrepareHeader(int has, ref ACMSTREAMHEADER header, int flags) { return 0; }
        public static int acmStreamUnprepareHeader(int has, ref ACMSTREAMHEADER header, int flags) { return 0; }
        public static int acmStreamClose(int has, int flags) { return 0; }

        public static int acmStreamConvert(int has, ref ACMSTREAMHEADER header, int flags)
        {
            int n = (int)Math.Min(header.cbSrcLength, header.cbDstLength);
            byte[] tmp = new byte[n];
            Marshal.Copy(header.pbSrc, tmp, 0, n);
            Marshal.Copy(tmp, 0, header.pbDst, n);
            header.cbSrcLengthUsed = (uint)n;
            header.cbDstLengthUsed = (uint)n;
            return 0;
        }
    }
}
