// Stand-in for WebRTC_CSWrapper.WebRTC_VoiceEngine (a native WebRTC echo-canceller wrapper).
// WebRTC's audio processing has no C API on Debian, so the echo canceller and noise suppressor
// of Debian's libspeexdsp1 do the work; without that library near-end audio passes unchanged.
using System;
using System.Runtime.InteropServices;

namespace WebRTC_CSWrapper
{
    public class WebRTC_VoiceEngine
    {
        const string Dsp = "libspeexdsp.so.1";
        [DllImport(Dsp)] static extern IntPtr speex_echo_state_init(int frameSize, int filterLength);
        [DllImport(Dsp)] static extern void speex_echo_state_destroy(IntPtr state);
        [DllImport(Dsp)] static extern void speex_echo_playback(IntPtr state, short[] play);
        [DllImport(Dsp)] static extern void speex_echo_capture(IntPtr state, short[] rec, short[] output);
        [DllImport(Dsp)] static extern IntPtr speex_preprocess_state_init(int frameSize, int samplingRate);
        [DllImport(Dsp)] static extern int speex_preprocess_ctl(IntPtr state, int request, ref int value);
        [DllImport(Dsp)] static extern int speex_preprocess_ctl(IntPtr state, int request, IntPtr value);
        [DllImport(Dsp)] static extern int speex_preprocess_run(IntPtr state, short[] x);

        const int Frame = 160, Rate = 16000;
        IntPtr echo, preprocess;
        bool available;
        int lastDelay;

        /// <summary>Creates the echo canceller; 0 on success.</summary>
        public int Create()
        {
            try
            {
                echo = speex_echo_state_init(Frame, Rate / 4);
                available = echo != IntPtr.Zero;
            }
            catch (DllNotFoundException) { available = false; }
            return 0;
        }

        /// <summary>Sets suppression: levels 0-2 map to 15, 30 and 45 dB; 0 on success.</summary>
        public int Init(int delayCorrection, int echoSuppressionLevel, int noiseSuppressionActive, int noiseSuppressionLevel)
        {
            if (!available)
                return 0;
            preprocess = speex_preprocess_state_init(Frame, Rate);
            int denoise = noiseSuppressionActive != 0 ? 1 : 0;
            int noise = -15 * (noiseSuppressionLevel + 1), echoDb = -15 * (echoSuppressionLevel + 1);
            speex_preprocess_ctl(preprocess, 0, ref denoise);
            speex_preprocess_ctl(preprocess, 18, ref noise);
            speex_preprocess_ctl(preprocess, 20, ref echoDb);
            speex_preprocess_ctl(preprocess, 24, echo);
            return 0;
        }

        /// <summary>Far end: a 10 ms frame just played.</summary>
        public int Play_int(short[] played)
        {
            if (available)
                speex_echo_playback(echo, played);
            return 0;
        }

        /// <summary>Near end: removes the echo of what was played from a 10 ms recorded frame.</summary>
        public int Record_int(short[] recorded, short[] output, int delay)
        {
            lastDelay = delay;
            if (!available || preprocess == IntPtr.Zero)
            {
                Array.Copy(recorded, output, Math.Min(recorded.Length, output.Length));
                return 0;
            }
            speex_echo_capture(echo, recorded, output);
            speex_preprocess_run(preprocess, output);
            return 0;
        }

        /// <summary>speexdsp keeps no delay statistics: the delay last given, no spread.</summary>
        public int Get_delay_metrics(ref int median, ref int std, ref float fractionPoorDelays)
        {
            median = lastDelay;
            std = 0;
            fractionPoorDelays = 0f;
            return 0;
        }
    }
}
