/*
 * Counters and running figures of playback with no behaviour of their own; every member is a
 * public field that the code keeping the statistics reads and writes directly. Counts are int, the
 * packet id is long, and jitter, frame rate and jitter-buffer length averages are double.
 */
namespace VoiceConf
{
    /// <summary>
    /// Playback counters, kept by PlaySnd for all senders together and by each SoundBuffer for
    /// its sender (jitter buffer figures).
    /// </summary>
    public class PlayStatisticsInfo
    {
        public int playedFrames;
        public int silenceFrames;
        public int underruns;
        public int overruns;
        public int fadeSound;
        public int playLastFrameAgain;
        public int dataReceived;
        public int plackbackDriverCount;
        public int queueLengthRead;
        public int queueLengthWrite;
        /// <summary>
        /// A long, unlike the int counters, matching the packet ids handed to the player with each
        /// buffer.
        /// </summary>
        public long packetId;
        public int unknownId;
        /// <summary>
        /// Starts as an empty string instead of null.
        /// </summary>
        public string uknownIdWasThis = "";
        public int sequenceError;
        public int skippedPackage;
        public int packageRepeated;
        public int packetLoss;
        public int writeDataToPlayBuffer_Exception_Counter;
        public int writeDataToPlayBuffer_Length_Error;
        public int audioRoutePlayUnderrunsCounter;
        public int prefetchSize;
        public int prefetchStarted;
        public int shrinkJbStarted;
        public int shrinkFrameDeleted;
        public int lastCalcPrefetch;
        public int maxJbLenLastInt;
        public int minJbLenLastInt;
        public double avgJbLen;
        public double jitter;
        public double newJitter;
        public double lastJitter;
        public double maxJitterLastInt;
        public double avgFramesPerSec;
        public double newFramesPerSec;
    }
}
