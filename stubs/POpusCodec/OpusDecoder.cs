// Stand-in for POpusCodec.OpusDecoder: hands on to the served Concentus package (managed Opus).
using System;
using Concentus;
using POpusCodec.Enums;

namespace POpusCodec
{
    public class OpusDecoder
    {
        readonly IOpusDecoder decoder;
        readonly int channels;
        readonly int maxFrame;

        public OpusDecoder(SamplingRate rate, Channels channels)
        {
            this.channels = (int)channels;
            maxFrame = (int)rate * 120 / 1000;
            decoder = OpusCodecFactory.CreateDecoder((int)rate, this.channels);
        }

        /// <summary>Decodes one packet to interleaved 16-bit samples.</summary>
        public short[] DecodePacket(byte[] packet)
        {
            short[] pcm = new short[maxFrame * channels];
            int n = decoder.Decode(packet, pcm, maxFrame, false);
            short[] result = new short[n * channels];
            Array.Copy(pcm, result, result.Length);
            return result;
        }

        /// <summary>Decodes one packet to samples on the 16-bit scale, as its callers mix them.</summary>
        public float[] DecodePacketFloat(byte[] packet)
        {
            short[] pcm = DecodePacket(packet);
            float[] result = new float[pcm.Length];
            for (int i = 0; i < pcm.Length; i++)
                result[i] = pcm[i];
            return result;
        }
    }
}
