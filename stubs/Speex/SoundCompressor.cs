// Stand-in for Speex.SoundCompressor: wideband Speex encoding through libspeex (SpeexNative).
using System;

namespace Speex
{
    public class SoundCompressor
    {
        readonly IntPtr state, bits;
        readonly int speexFrame;

        public SoundCompressor(int frameSize, int quality)
        {
            if (!SpeexNative.Available)
                return;
            state = SpeexNative.speex_encoder_init(SpeexNative.speex_lib_get_mode(SpeexNative.MODEID_WB));
            SpeexNative.speex_encoder_ctl(state, SpeexNative.SET_QUALITY, ref quality);
            SpeexNative.speex_encoder_ctl(state, SpeexNative.GET_FRAME_SIZE, ref speexFrame);
            bits = SpeexNative.NewBits();
        }

        /// <summary>Encodes samples (16-bit scale) as whole Speex frames in one packet.</summary>
        public byte[] CompressSound(float[] samples)
        {
            short[] pcm = SpeexNative.ToShorts(samples);
            // Without libspeex, this stub returns the samples as raw 16-bit PCM bytes instead of
            // Speex data. The stub decompressor's fallback reads that form back.
            if (state == IntPtr.Zero)
            {
                byte[] raw = new byte[pcm.Length * 2];
                Buffer.BlockCopy(pcm, 0, raw, 0, raw.Length);
                return raw;
            }
            SpeexNative.speex_bits_reset(bits);
            short[] frame = new short[speexFrame];
            for (int i = 0; i + speexFrame <= pcm.Length; i += speexFrame)
            {
                Array.Copy(pcm, i, frame, 0, speexFrame);
                SpeexNative.speex_encode_int(state, frame, bits);
            }
            byte[] buffer = new byte[pcm.Length * 2];
            int n = SpeexNative.speex_bits_write(bits, buffer, buffer.Length);
            Array.Resize(ref buffer, n);
            return buffer;
        }
    }
}
