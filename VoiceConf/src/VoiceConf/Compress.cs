/*
 * Compresses one buffer of PCM audio with a Windows ACM codec chosen by its driver short name.
 * compressSound finds the driver, opens it and a stream from the source format to the same format
 * with another format tag, and converts the whole buffer in one pass. It then trims the output to
 * the bytes the codec wrote and releases every handle. Subclasses change only codecname,
 * wFormatTagID and formaterType; MsAdpcmCompress keeps the defaults.
 */
using System;
using System.Runtime.InteropServices;
using CompressLib;
using WaveLib;

namespace VoiceConf
{
    /// <summary>
    /// Compresses 16-bit PCM frames through the ACM driver named codecname; the counterpart of
    /// DeCompress. Subclasses set the codec (GSMCompress); the defaults are MS-ADPCM.
    /// </summary>
    public class Compress
    {
        /// <summary>
        /// Must equal a driver's szShortName exactly, since the driver search compares with ==.
        /// </summary>
        protected string codecname = "MS-ADPCM";
        /// <summary>
        /// Becomes the destination format's wFormatTag; every other field of the destination format
        /// is taken from the source format.
        /// </summary>
        protected UInt16 wFormatTagID = 0x0002;
        public VoiceConfTypes.SoundFormatterType formaterType = VoiceConfTypes.SoundFormatterType.MS_ADPCM;

        public Compress() { }

        public byte[] compressSound(WaveFormatEx wfSrc, byte[] srcData, int srcDataSize)
        {
            IntPtr driver = IntPtr.Zero;
            // The callback returns false on the first driver whose details read and whose short
            // name matches, and this ends the enumeration. Otherwise it returns true and the
            // search goes on.
            AudioManagerNative.acmDriverEnum((id, inst, support) =>
            {
                var details = new AudioManagerNative.ACMDRIVERDETAILS();
                if (AudioManagerNative.acmDriverDetails(id, ref details, 0) == 0 && details.szShortName == codecname)
                {
                    driver = id;
                    return false;
                }
                return true;
            }, IntPtr.Zero, 0);
            // No matching driver throws before any handle is opened, so nothing needs releasing on
            // this path.
            if (driver == IntPtr.Zero)
                throw new ApplicationException("Compress: no ACM driver " + codecname);
            int had = 0, has = 0;
            AudioManagerNative.acmDriverOpen(ref had, driver, 0);
            WaveFormatEx wfDst = wfSrc;
            wfDst.wFormatTag = wFormatTagID;
            byte[] dst = new byte[srcDataSize];
            // Pinning keeps these buffers at fixed addresses while native ACM code reads and
            // writes them through the raw pointers in the stream header.
            GCHandle src = GCHandle.Alloc(srcData, GCHandleType.Pinned), dstH = GCHandle.Alloc(dst, GCHandleType.Pinned);
            GCHandle fmtSrc = GCHandle.Alloc(wfSrc, GCHandleType.Pinned), fmtDst = GCHandle.Alloc(wfDst, GCHandleType.Pinned);
            if (AudioManagerNative.acmStreamOpen(ref has, had, fmtSrc.AddrOfPinnedObject(), fmtDst.AddrOfPinnedObject(), IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 4) != 0)
                throw new ApplicationException("Compress: cannot open an ACM stream to " + codecname);
            try
            {
                var header = new AudioManagerNative.ACMSTREAMHEADER
                {
                    cbStruct = (uint)Marshal.SizeOf(typeof(AudioManagerNative.ACMSTREAMHEADER)),
                    pbSrc = src.AddrOfPinnedObject(), cbSrcLength = (uint)srcDataSize,
                    pbDst = dstH.AddrOfPinnedObject(), cbDstLength = (uint)dst.Length
                };
                // The header is prepared, converted and unprepared in that order in one call. Each
                // buffer is therefore converted on its own, and no codec state carries over to the
                // next call.
                AudioManagerNative.acmStreamPrepareHeader(has, ref header, 0);
                AudioManagerNative.acmStreamConvert(has, ref header, 0);
                AudioManagerNative.acmStreamUnprepareHeader(has, ref header, 0);
                // The result holds only cbDstLengthUsed bytes. For example, a 1280-byte frame that
                // the codec turns into 330 bytes yields a 330-byte array.
                Array.Resize(ref dst, (int)header.cbDstLengthUsed);
            }
            finally
            {
                src.Free();
                dstH.Free();
                fmtSrc.Free();
                fmtDst.Free();
                // The stream is closed before its driver, the reverse of the order in which they
                // were opened.
                AudioManagerNative.acmStreamClose(has, 0);
                AudioManagerNative.acmDriverClose(had, 0);
            }
            return dst;
        }
    }

    /// <summary>Compresses into MS-ADPCM: the defaults of Compress.</summary>
    public class MsAdpcmCompress : Compress
    {
        public MsAdpcmCompress() : base() { }
    }
}
