// Stand-in for OpenSource.POpus.BiQuadFilter: a second-order high-pass filter (80 Hz, Q 0.707 at
// 16 kHz) run in place over 16-bit little-endian PCM, keeping its state between calls.
using System;

namespace OpenSource.POpus
{
    public class BiQuadFilter
    {
        readonly double b0, b1, b2, a1, a2;
        double x1, x2, y1, y2;

        public BiQuadFilter() : this(80, 16000, 0.7071) { }

        public BiQuadFilter(double cutOff, double sampleRate, double q)
        {
            double w = 2 * Math.PI * cutOff / sampleRate, alpha = Math.Sin(w) / (2 * q), cos = Math.Cos(w);
            double a0 = 1 + alpha;
            b0 = (1 + cos) / 2 / a0; b1 = -(1 + cos) / a0; b2 = b0;
            a1 = -2 * cos / a0; a2 = (1 - alpha) / a0;
        }

        public void process(byte[] pcm)
        {
            for (int i = 0; i + 1 < pcm.Length; i += 2)
            {
                double x = (short)(pcm[i] | pcm[i + 1] << 8);
                double y = b0 * x + b1 * x1 + b2 * x2 - a1 * y1 - a2 * y2;
                x2 = x1; x1 = x; y2 = y1; y1 = y;
                short s = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(y)));
                pcm[i] = (byte)s;
                pcm[i + 1] = (byte)(s >> 8);
            }
        }
    }
}
