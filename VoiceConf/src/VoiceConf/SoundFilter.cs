/*
 * Shapes float sample buffers for one channel with a linear fade in or out that spans several
 * consecutive buffers. It also provides a reusable silent byte buffer and a time-reversed copy of
 * a buffer. A fade starts with initFadeSound and then takes one fadeSound call per buffer. The
 * instance counts the faded buffers and clears fadingSound after numBuffersToFade calls. The gain
 * table is cached between calls, so buffer length, count and direction should stay the same for
 * the whole fade.
 */
namespace VoiceConf
{
    public class SoundFilter
    {
        public enum FadeDirection { In, Out };

        private string channelID;
        private byte[] silentBuffer = new byte[100];
        public bool lastBufferWasSilent = false;
        public bool fadingSound = false;
        /// <summary>
        /// Counts the buffers already faded and selects which slice of the gain table the next
        /// buffer uses. initFadeSound resets it to zero.
        /// </summary>
        private int numFadedBuffers = 0;
        float[] fFadeBuffer;
        FadeDirection fFadeDirection;

        public SoundFilter(string channelID_)
        {
            channelID = channelID_;
        }

        /// <summary>
        /// Returns one shared array that is reallocated only when the requested length differs, so
        /// repeated calls with the same length hand back the same instance.
        /// </summary>
        public byte[] getSilentBuffer(byte[] playBuffer)
        {
            if (playBuffer.Length != silentBuffer.Length)
            {
                silentBuffer = new byte[playBuffer.Length];
            }
            return silentBuffer;
        }

        /// <summary>
        /// Must be called before each fade so the first buffer reads the table from its start.
        /// </summary>
        public void initFadeSound()
        {
            numFadedBuffers = 0;
            fadingSound = true;
        }

        /// <summary>
        /// Get a fade buffer for buffers to be faded
        /// </summary>
        private float[] getFadeBuffer(float[] playBuffer, int numBuffersToFade, FadeDirection direction)
        {
            // The table is rebuilt only when its total length or direction changes. It spans all
            // faded buffers, so each buffer reads its own slice.
            if (fFadeBuffer == null || fFadeBuffer.Length != playBuffer.Length * numBuffersToFade || fFadeDirection != direction)
            {
                fFadeBuffer = new float[playBuffer.Length * numBuffersToFade];
                fFadeDirection = direction;
                // For example, a table of length 4 gives an increment of 0.25. Fade in yields
                // 0.25, 0.5, 0.75, 1.0, and fade out yields 0.75, 0.5, 0.25, 0.0, so a fade out
                // ends at full silence.
                float fIncrement = 1 / (float)fFadeBuffer.Length;

                if (direction == FadeDirection.In)
                {
                    for (int i = 0; i < fFadeBuffer.Length; i++)
                    {
                        float fVal = i * fIncrement + fIncrement;
                        fFadeBuffer[i] = fVal;
                    }
                }
                if (direction == FadeDirection.Out)
                {
                    for (int i = 0; i < fFadeBuffer.Length; i++)
                    {
                        float fVal = i * fIncrement + fIncrement;
                        fFadeBuffer[i] = 1 - fVal;
                    }
                }
            }
            return fFadeBuffer;
        }

        public float[] fadeSound(float[] playBuffer, int numBuffersToFade, FadeDirection direction)
        {
            getFadeBuffer(playBuffer, numBuffersToFade, direction);

             for (int i = 0; i < playBuffer.Length; i++)
            {
                float fNewVal = 0;
                // The offset is buffers already faded times buffer length. With 256-sample
                // buffers, the second call reads table entries 256 to 511.
                int iFadeIndex = numFadedBuffers * playBuffer.Length;
                iFadeIndex += i;
                // Indexes past the table's end write zero, so calls made after the fade's last
                // buffer without re-initializing produce silence.
                if (iFadeIndex < fFadeBuffer.Length)
                {
                    fNewVal = playBuffer[i] * fFadeBuffer[iFadeIndex];
                }
                playBuffer[i] = fNewVal;
            }
            numFadedBuffers++;
            if (numFadedBuffers == numBuffersToFade)
            {
                fadingSound = false;
            }

            return playBuffer;
        }

        /// <summary>
        /// Builds a new array and leaves the input buffer untouched.
        /// </summary>
        public float[] reverseBuffer(float[] playBuffer)
        {
            float[] reversedBuffer = new float[playBuffer.Length];
            for (int i = 0; i < playBuffer.Length; i++)
            {
                reversedBuffer[i] = playBuffer[playBuffer.Length - 1 - i];
            }
            
            return reversedBuffer;
        }
    }
}
