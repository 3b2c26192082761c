// Stand-in for POpusCodec.OpusEncoder: hands on to the served Concentus package (managed Opus).
using System;
using Concentus;
using Concentus.Enums;
using POpusCodec.Enums;

namespace POpusCodec
{
    public class OpusEncoder
    {
        readonly IOpusEncoder encoder;
        readonly int channels;

        /// <summary>
        /// The delay argument is ignored in this stub, so Encode takes whatever frame length it is
        /// given, unlike POpusCodec, which sets its frame length from the delay.
        /// </summary>
        public OpusEncoder(SamplingRate rate, Channels channels, int bitrate, OpusApplicationType application, Delay delay)
        {
            this.channels = (int)channels;
            encoder = OpusCodecFactory.CreateEncoder((int)rate, this.channels, (OpusApplication)(int)application);
            encoder.Bitrate = bitrate;
        }

        public int Complexity { get { return encoder.Complexity; } set { encoder.Complexity = value; } }
        public bool DtxEnabled { get { return encoder.UseDTX; } set { encoder.UseDTX = value; } }
        public bool UseInbandFEC { get { return encoder.UseInbandFEC; } set { encoder.UseInbandFEC = value; } }
        public bool UseUnconstrainedVBR { get { return !encoder.UseConstrainedVBR; } set { encoder.UseConstrainedVBR = !value; } }
        public int ExpectedPacketLossPercentage { get { return encoder.PacketLossPercent; } set { encoder.PacketLossPercent = value; } }

        /// <summary>Encodes one frame of interleaved samples into one packet.</summary>
        public byte[] Encode(short[] pcm)
        {
            byte[] packet = new byte[4000];
            int n = encoder.Encode(pcm, pcm.Length / channels, packet, packet.Length);
            byte[] result = new byte[n];
            Array.Copy(packet, result, n);
            return result;
        }
    }
}
