// Stand-in for the Speex wrapper's native side: Debian's libspeex1 (codec) and libspeexdsp1
// (preprocessor, echo canceller) through P/Invoke. Without them the wrapper passes PCM through.
using System;
using System.Runtime.InteropServices;

namespace Speex
{
    internal static class SpeexNative
    {
        const string Lib = "libspeex.so.1", Dsp = "libspeexdsp.so.1";
        public const int SET_ENH = 0, GET_FRAME_SIZE = 3, SET_QUALITY = 4, MODEID_WB = 1;
        public const int PREPROCESS_SET_DENOISE = 0, PREPROCESS_SET_NOISE_SUPPRESS = 18,
            PREPROCESS_SET_ECHO_SUPPRESS = 20, PREPROCESS_SET_ECHO_STATE = 24;

        [DllImport(Lib)] public static extern IntPtr speex_lib_get_mode(int mode);
        [DllImport(Lib)] public static extern IntPtr speex_encoder_init(IntPtr mode);
        [DllImport(Lib)] public static extern int speex_encoder_ctl(IntPtr state, int request, ref int value);
        [DllImport(Lib)] public static extern int speex_encode_int(IntPtr state, short[] input, IntPtr bits);
        [DllImport(Lib)] public static extern IntPtr speex_decoder_init(IntPtr mode);
        [DllImport(Lib)] public static extern int speex_decoder_ctl(IntPtr state, int request, ref int value);
        [DllImport(Lib)] public static extern int speex_decode_int(IntPtr state, IntPtr bits, short[] output);
        [DllImport(Lib)] public static extern void speex_bits_init(IntPtr bits);
        [DllImport(Lib)] public static extern void speex_bits_reset(IntPtr bits);
        [DllImport(Lib)] public static extern int speex_bits_write(IntPtr bits, byte[] bytes, int max);
        [DllImport(Lib)] public static extern void speex_bits_read_from(IntPtr bits, byte[] bytes, int len);
        [DllImport(Dsp)] public static extern IntPtr speex_preprocess_state_init(int frameSize, int samplingRate);
        [DllImport(Dsp)] public static extern int speex_preprocess_ctl(IntPtr state, int request, ref int value);
        [DllImport(Dsp)] public static extern int speex_preprocess_ctl(IntPtr state, int request, IntPtr value);
        [DllImport(Dsp)] public static extern int speex_preprocess_run(IntPtr state, short[] x);
        [DllImport(Dsp)] public static extern IntPtr speex_echo_state_init(int frameSize, int filterLength);

        /// <summary>A SpeexBits structure (opaque, under 64 bytes), initialised.</summary>
        public static IntPtr NewBits()
        {
            IntPtr bits = Marshal.AllocHGlobal(64);
            speex_bits_init(bits);
            return bits;
        }

        /// <summary>True where the Debian libraries load; else the wrapper passes PCM through.</summary>
        public static readonly bool Available = Probe();

        static bool Probe()
        {
            try { return speex_lib_get_mode(MODEID_WB) != IntPtr.Zero; }
            catch (DllNotFoundException) { return false; }
            catch (EntryPointNotFoundException) { return false; }
        }

        public static short[] ToShorts(float[] samples)
        {
            short[] s = new short[samples.Length];
            for (int i = 0; i < s.Length; i++)
                s[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(samples[i])));
            return s;
        }
    }
}
