// Stand-in for Speex.EchoCanceller: a libspeexdsp echo canceller state for the preprocessor.
using System;

namespace Speex
{
    public class EchoCanceller
    {
        internal readonly IntPtr state;

        public EchoCanceller(int frameSize, int filterLength)
        {
            if (SpeexNative.Available)
                state = SpeexNative.speex_echo_state_init(frameSize, filterLength);
        }
    }
}
