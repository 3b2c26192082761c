// Stand-in for WaveLib's wave format types (the maker's winmm/ACM helper library).
using System;
using System.Runtime.InteropServices;

namespace WaveLib
{
    public enum WaveFormats
    {
        Pcm = 1
    }

    /// <summary>WAVEFORMATEX, laid out as in mmreg.h.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct WaveFormatEx
    {
        public UInt16 wFormatTag;
        public short nCHannels;
        public uint nSamplesPerSec;
        public uint nAvgBytesPerSec;
        public short nBlockAlign;
        public short wBitsPerSample;
        public short cbSize;
    }
}
