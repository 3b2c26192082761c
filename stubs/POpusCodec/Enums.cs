// Stand-in for POpusCodec's enums (POpusCodec, a wrapper of the native opus library).
namespace POpusCodec.Enums
{
    public enum SamplingRate { Sampling08000 = 8000, Sampling12000 = 12000, Sampling16000 = 16000, Sampling24000 = 24000, Sampling48000 = 48000 }

    public enum Channels { Mono = 1, Stereo = 2 }

    public enum OpusApplicationType { Voip = 2048, Audio = 2049, RestrictedLowDelay = 2051 }

    /// <summary>Frame duration, in units of 2.5 ms.</summary>
    public enum Delay { Delay2dot5ms = 1, Delay5ms = 2, Delay10ms = 4, Delay20ms = 8, Delay40ms = 16, Delay60ms = 24 }
}
