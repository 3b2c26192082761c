/*
 * Decompresses one block of audio through the Windows Audio Compression Manager, using the
 * installed driver whose short name equals codecname. Each DeCompSound call enumerates drivers to
 * find that driver and asks it for its first format with tag wFormatTagID, written into an
 * unmanaged buffer. It then opens a stream from that format to the caller's destination format,
 * converts the block and closes everything again. Static native callbacks reach the object through
 * a GCHandle passed as the enumeration instance value, and subclasses change only codecname,
 * wFormatTagID and formaterType.
 */
using System;
using WaveLib;
using System.Runtime.InteropServices;
using CompressLib;


namespace VoiceConf
{
    public class DeCompress: IDisposable
    {
        /// <summary>
        /// Driver id written by DriverEnumProcCallback; IntPtr.Zero when no driver name matched.
        /// </summary>
        private IntPtr hdriverID;
        protected string codecname;
        /// <summary>
        /// GCHandle to this object, as an IntPtr, handed to acmDriverEnum so the static callback
        /// can find the instance it searches for.
        /// </summary>
        private IntPtr myInstance;
        private IntPtr pwf;
        protected UInt16 wFormatTagID;
        private AudioManagerNative.ACMSTREAMHEADER strhdr;
        private byte[] dstData;
        public VoiceConfTypes.SoundFormatterType formaterType;

        private ConfigManager CM;
        public DeCompress()
        {
            CM = ConfigManager.sGet();
            hdriverID = IntPtr.Zero;
            codecname = "MS-ADPCM";
            myInstance = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(this); 
            pwf =IntPtr.Zero;
            wFormatTagID = 0x0002;
            formaterType = VoiceConfTypes.SoundFormatterType.MS_ADPCM;
            dEnumDel = new AudioManagerNative.DriverEnumDelegate(DriverEnumProcCallback);
            dFormatDel = new AudioManagerNative.FormatEnumDelegate(FormatEnumProcCallback);
        }

        ~DeCompress()
        {
            Dispose();
        }

        public void Dispose()
        {           
            // Each resource is reset to IntPtr.Zero after release, so a second Dispose call, such
            // as from the finalizer, frees nothing twice.
            if (myInstance != IntPtr.Zero)
            {
                System.Runtime.InteropServices.GCHandle temp =
                    (System.Runtime.InteropServices.GCHandle)myInstance;
                if (temp.IsAllocated)
                    ((System.Runtime.InteropServices.GCHandle)myInstance).Free();
                myInstance = IntPtr.Zero;
            }

            if (pwf != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(pwf);
                pwf = IntPtr.Zero;
            }

        }



        private void GetCodec()
        {
            find_driver();
            // A missing driver is only logged here; the zero id then reaches GetFormatDetails and
            // the driver calls that follow.
            if (hdriverID == IntPtr.Zero)
                Console.WriteLine("DEBUG::GetCodec:Driver not found");
        }

        private void find_driver()
        {
            // A nonzero result means the enumeration call itself failed; finding no matching
            // driver is not an error here and leaves hdriverID at zero.
            if (AudioManagerNative.acmDriverEnum(dEnumDel,
                    myInstance, 0) != 0)
            {
                throw (new ApplicationException(
                    "DeCompress::find_driver() : Failed to find driver"));
            }
        }
            /// <summary>
            /// Callback for acmDriverEnum: looks for the driver whose short name matches the codec name.
            /// </summary>
            /// <param name="hadid"></param>
            /// <param name="dwInstance"></param>
            /// <param name="fdwSupport"></param>
            /// <returns>false when the driver is found, which stops the enumeration</returns>
        private static bool DriverEnumProcCallback(
             IntPtr hadid, IntPtr dwInstance, int fdwSupport)
        {
            AudioManagerNative.ACMDRIVERDETAILS drvDetails = new AudioManagerNative.ACMDRIVERDETAILS();
            drvDetails.cbStruct = (uint)System.Runtime.InteropServices.Marshal.SizeOf(
                typeof(AudioManagerNative.ACMDRIVERDETAILS));

            if (AudioManagerNative.acmDriverDetails( hadid, ref drvDetails, 0) != 0)
            {
                throw (new ApplicationException(
                    "DeCompress::DriverEnumProcCallback :  Failed to do DriverEnumProc"));
            }
 
            // dwInstance is the myInstance handle, so converting it back to a GCHandle and reading
            // Target yields the DeCompress being searched for.
            System.Runtime.InteropServices.GCHandle temp =
                (System.Runtime.InteropServices.GCHandle)dwInstance;
            DeCompress TheInstance = (DeCompress)temp.Target;
            if (TheInstance.codecname == drvDetails.szShortName)
            {
                TheInstance.hdriverID = hadid;
                return false;
            }
            else
            {
                // Every non-matching driver clears the id, so a full pass without a match leaves
                // it zero, while a match stops the enumeration and keeps its id.
                TheInstance.hdriverID = IntPtr.Zero;
                return true;
            }
        }



        private void GetFormatDetails()
        {
            GetDriverFormat(hdriverID, wFormatTagID);
            if (pwf == IntPtr.Zero)
                throw (new ApplicationException(
                    "DeCompress::GetFormatDetails : ERROR getting format info"));

        }
        private void GetDriverFormat(IntPtr pId, UInt16 fTag)
        {
            UInt32 fSizeMax = 0;
            int stream = 0;

            if (AudioManagerNative.acmDriverOpen(ref stream, pId, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::GetDriverFormat : Error open Driver"));
            }

            // Fills fSizeMax with the size the driver reports for the requested metric; that value
            // sizes the format buffer below.
            if (AudioManagerNative.acmMetrics(stream, 50u, ref fSizeMax) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::GetDriverFormat : Could not perform acmMetric"));

            }

            // The buffer is never smaller than the managed WaveFormatEx, which keeps the cbSize
            // subtraction below from going negative.
            if (fSizeMax < Marshal.SizeOf(typeof(WaveFormatEx)))
                fSizeMax = (uint)Marshal.SizeOf(typeof(WaveFormatEx));

            // DeCompSound calls this on every conversion, so the previous buffer is released
            // before a new one replaces it.
            if (pwf != IntPtr.Zero) // free pwf?
            {
                Marshal.FreeHGlobal(pwf);
                pwf = IntPtr.Zero;
            }

            pwf = Marshal.AllocHGlobal((int)fSizeMax);
            Marshal.WriteInt16(pwf, 0, (Int16)fTag);
            // Eight Int16s in, byte offset 16, lies the cbSize field of the WAVEFORMATEX layout,
            // the count of bytes after the base header; e.g. a size of 50 against an 18-byte
            // header writes 32.
            Marshal.WriteInt16(pwf, 8 * Marshal.SizeOf(typeof(Int16)),
                    (Int16)(fSizeMax - Marshal.SizeOf(typeof(WaveFormatEx))));

            // The details request carries the tag to look for and points at pwf, so the
            // enumeration writes the found format straight into that buffer.
            AudioManagerNative.ACMFORMATDETAILS pfd = new AudioManagerNative.ACMFORMATDETAILS();
            pfd.cbStruct = (UInt32)Marshal.SizeOf(typeof(AudioManagerNative.ACMFORMATDETAILS));
            pfd.pwfx = pwf;
            pfd.cbwfx = fSizeMax;
            pfd.dwFormatTag = (UInt32)fTag;

            if (AudioManagerNative.acmFormatEnum(stream, ref pfd, dFormatDel, 0, 0x00010000u) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::GetDriverFormat : could not perform acmFormatEnum"));
            }

            if (AudioManagerNative.acmDriverClose((IntPtr)stream, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::GetDriverFormat : could not perform acmDriverClose"));
            }
        }

        private static bool FormatEnumProcCallback(IntPtr hadid, IntPtr pafd,
            uint dwInstance, uint fdwSupport)
        {
            // Returning false ends the enumeration after the first format reported, so pwf holds
            // that first format.
            return false;
        }


        /// <summary>
        /// Kept in fields so the delegates handed to native enumeration functions stay referenced
        /// by this object while those functions call them.
        /// </summary>
        AudioManagerNative.DriverEnumDelegate dEnumDel;
        AudioManagerNative.FormatEnumDelegate dFormatDel;


        public byte[] DeCompSound( WaveLib.WaveFormatEx wfDstOut, byte[] srcData,int srcDataSize)
        {
            int hStream = 0;
            int compStatus = 0;
            uint dstSize;
            byte[] outputData = null;

            // Both buffers are pinned so their addresses stay fixed while native code reads them
            // through the stream open call and the stream header.
            GCHandle prfDstOut = GCHandle.Alloc(wfDstOut,
                GCHandleType.Pinned);

            GCHandle pdataSrc = GCHandle.Alloc(srcData,
                GCHandleType.Pinned);


            GetCodec();
            GetFormatDetails();

            // open the driver
            if (AudioManagerNative.acmDriverOpen(ref hStream, hdriverID, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound : Failed to open driver"));
            }


            // open the stream
            AudioManagerNative.acmStreamOpen(ref compStatus, hStream, pwf,
                prfDstOut.AddrOfPinnedObject(), System.IntPtr.Zero, System.IntPtr.Zero,
                System.IntPtr.Zero, 4);

            // figure out buffer size for destination buffer	
            dstSize = (uint)(ConfigManager.BufferSize * 2);
            
           
            // The destination buffer holds twice ConfigManager.BufferSize bytes; e.g. a BufferSize
            // of 1024 gives 2048 bytes, the most one conversion can write.
            if (outputData == null)
                outputData = new byte[dstSize];

                GCHandle pdataDst = GCHandle.Alloc(outputData,
                    GCHandleType.Pinned);
	
            strhdr = new AudioManagerNative.ACMSTREAMHEADER();
            strhdr.cbStruct = (UInt32)Marshal.SizeOf(
                typeof(AudioManagerNative.ACMSTREAMHEADER));

            strhdr.pbSrc = pdataSrc.AddrOfPinnedObject();
            // Only the first srcDataSize bytes of srcData are converted, so the array may be
            // larger than the data it holds.
            strhdr.cbSrcLength = (UInt32)(srcDataSize);
            strhdr.pbDst = pdataDst.AddrOfPinnedObject();
            strhdr.cbDstLength = dstSize;

            // A header must be prepared before conversion and unprepared afterwards, against the
            // same stream handle.
            if (AudioManagerNative.acmStreamPrepareHeader(compStatus, ref strhdr, 0) != 0) // !0 is error
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound : Failed to do PrepareHeader"));
            }

            /* This command is what does the decompression */
            if (AudioManagerNative.acmStreamConvert(compStatus, ref strhdr, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound : Failed to do compression"));
            }

            // cache last converted info:
            dstData = new byte[strhdr.cbDstLengthUsed];
            // cbDstLengthUsed is the byte count the codec actually wrote, so the result may be
            // shorter than the destination buffer.
            Marshal.Copy(strhdr.pbDst, dstData, 0, (int)strhdr.cbDstLengthUsed);


            if (AudioManagerNative.acmStreamUnprepareHeader(compStatus, ref strhdr, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound :ailed to do acmStreamUnprepareHeader compression"));
            }


            // The stream is closed before the driver it was opened on.
            if (AudioManagerNative.acmStreamClose(compStatus, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound : Failed to do close stream"));
            }
            if (AudioManagerNative.acmDriverClose(hStream, 0) != 0)
            {
                throw (new System.ApplicationException(
                    "DeCompress::ConvertSound : Failed to do close driver"));
            }

            // Unpinning lets the collector move or reclaim the three buffers; dstData is a
            // separate copy and stays valid.
            if(prfDstOut.IsAllocated)
                prfDstOut.Free();
            
            if(pdataSrc.IsAllocated)
                pdataSrc.Free();

            if (pdataDst.IsAllocated)
                pdataDst.Free();

            return dstData;
        }

    }


}
