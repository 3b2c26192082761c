// Stand-in for Speex.SoundDecompressor: wideband Speex decoding through libspeex (SpeexNative).
using System;

namespace Speex
{
    public class SoundDecompressor
    {
        readonly IntPtr state, bits;
        readonly int frameSize, speexFrame;

        public SoundDecompressor(int frameSize, bool perceptualEnhancement)
        {
            this.frameSize = frameSize;
            if (!SpeexNative.Available)
                return;
            state = SpeexNative.speex_decoder_init(SpeexNative.speex_lib_get_mode(SpeexNative.MODEID_WB));
            int enh = perceptualEnhancement ? 1 : 0;
            SpeexNative.speex_decoder_ctl(state, SpeexNative.SET_ENH, ref enh);
            SpeexNative.speex_decoder_ctl(state, SpeexNative.GET_FRAME_SIZE, ref speexFrame);
            bits = SpeexNative.NewBits();
        }

        /// <summary>Decodes one packet to frameSize samples on the 16-bit scale.</summary>
        public float[] DecompressSound(byte[] packet)
        {
            float[] result = new float[frameSize];
            // Without libspeex, the packet is read as raw 16-bit PCM, as the stub compressor
            // writes it. Samples beyond the packet stay zero.
            if (state == IntPtr.Zero)
            {
                for (int i = 0; i < result.Length && 2 * i + 1 < packet.Length; i++)
                    result[i] = BitConverter.ToInt16(packet, 2 * i);
                return result;
            }
            SpeexNative.speex_bits_read_from(bits, packet, packet.Length);
            short[] frame = new short[speexFrame];
            for (int i = 0; i + speexFrame <= frameSize; i += speexFrame)
            {
                if (SpeexNative.speex_decode_int(state, bits, frame) != 0)
                    break;
                for (int j = 0; j < speexFrame; j++)
                    result[i + j] = frame[j];
            }
            return result;
        }
    }
}
