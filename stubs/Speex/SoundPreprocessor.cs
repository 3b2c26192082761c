// Stand-in for Speex.SoundPreprocessor: libspeexdsp noise suppression run in place over frames of
// 16-bit scale samples; without libspeexdsp the samples pass unchanged.
using System;

namespace Speex
{
    public class SoundPreprocessor
    {
        readonly IntPtr state;
        readonly int frameSize;

        public SoundPreprocessor(int frameSize, int sampleRate, int echoSuppress, int noiseSuppress, EchoCanceller echoCanceller, bool agc, bool denoise)
        {
            this.frameSize = frameSize;
            if (!SpeexNative.Available)
                return;
            // The agc argument is never passed on, so the automatic gain control of libspeexdsp
            // stays at its default, which is off.
            state = SpeexNative.speex_preprocess_state_init(frameSize, sampleRate);
            int on = denoise ? 1 : 0;
            SpeexNative.speex_preprocess_ctl(state, SpeexNative.PREPROCESS_SET_DENOISE, ref on);
            SpeexNative.speex_preprocess_ctl(state, SpeexNative.PREPROCESS_SET_NOISE_SUPPRESS, ref noiseSuppress);
            SpeexNative.speex_preprocess_ctl(state, SpeexNative.PREPROCESS_SET_ECHO_SUPPRESS, ref echoSuppress);
            if (echoCanceller != null && echoCanceller.state != IntPtr.Zero)
                SpeexNative.speex_preprocess_ctl(state, SpeexNative.PREPROCESS_SET_ECHO_STATE, echoCanceller.state);
        }

        public void Preprocess(float[] samples)
        {
            if (state == IntPtr.Zero || samples.Length != frameSize)
                return;
            short[] pcm = SpeexNative.ToShorts(samples);
            SpeexNative.speex_preprocess_run(state, pcm);
            for (int i = 0; i < pcm.Length; i++)
                samples[i] = pcm[i];
        }
    }
}
