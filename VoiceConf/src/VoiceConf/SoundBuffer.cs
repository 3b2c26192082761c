/*
 * Runs the jitter buffer for one sender's received voice frames. addDataToBuff files each frame by
 * sequence number into a sorted list, drops duplicates and late frames, and derives jitter, loss
 * and arrival rate from a sliding window of arrival times. getDataFromBuff hands frames out in
 * sequence order, fills small gaps by repeating the last frame or returning zeros, and can decode
 * Speex, Opus or other formats, fade in and apply silence. Both sides share the playout cursor,
 * the prefetch size and the shrink state under soundBufferLock, while dynPrefetchHandling adapts
 * the prefetch size from jitter or from empty reads. Frames returned during a remote recording on
 * a LINKBOX channel type are also queued for a later read through getDataFromFifoBuff.
 */
using NetDataLib;
using System;
using System.Collections.Generic;
using System.Linq;
using Speex;
using POpusCodec;

namespace VoiceConf
{
    /// <summary>
    /// Created with the PlaySnd that owns it and a sender id; the owner supplies the sound filters,
    /// decoders and sample conversions used at playout.
    /// </summary>
    class SoundBuffer
    {
        /// <summary>
        /// addDataToBuff and getDataFromBuff hold this lock for their whole work on jBuf, the
        /// cursor, the prefetch state and the statistics.
        /// </summary>
        public object soundBufferLock = new object();

        /// <summary>
        /// Frames waiting for playout, keyed by sequence number; because the list is sorted, index
        /// 0 is the oldest frame, and both playout and overflow eviction take from there.
        /// </summary>
        private SortedList<long, SoundData> jBuf;
        /// <summary>
        /// Arriving frames numbered below it are discarded as too late, and loss concealment counts
        /// expected numbers up from it; a new talkspurt resets it to that spurt's first number.
        /// </summary>
        private long lastSeqNoFetchFromJBuf; //newest frame, already taken out from JB

        /// <summary>
        /// Set when a read empties jBuf with jbPrefetch on and reported in traces; nothing in this
        /// class clears it, only setBuffering can.
        /// </summary>
        private bool isbuffering;

        /// <summary>
        /// Sender id given at construction, used to fetch per-sender decoders and filters and
        /// tagged onto every trace.
        /// </summary>
        private string m_senderId;

        /// <summary>
        /// Owner that provides getSoundFilter, decompArrayList, compressWaveFormat, the
        /// float/byte/short converters and, through vm, the per-sender Speex and Opus decoders.
        /// </summary>
        private PlaySnd buffOwner;

        /// <summary>
        /// Time of the last successful read; the gap between reads is written into the RX60 trace.
        /// </summary>
        private DateTime getDataFromBufTime = DateTime.Now;
        private DateTime addDataToBufTime = DateTime.Now;

        /// <summary>
        /// Sliding window of recently received sequence numbers with their arrival time since
        /// application start, capped at recSeqNosListMaxSize. It is used to spot duplicates and, as
        /// entries leave it in sequence order, to compute jitter and frame rate.
        /// </summary>
        private SortedList<long, TimeSpan> recSeqNosList;

        /// <summary>
        /// While set, frames are dropped (silent ones, or the oldest at an interval) until jBuf
        /// holds no more than currentPrefetchSize frames; starting and ending happen in
        /// addDataToBuff, getDataFromBuff and dynPrefetchHandling.
        /// </summary>
        private bool shrinkToPrefetchOngoing;
        /// <summary>
        /// Counts frames taken during an oldest-frame shrink; each time it reaches
        /// shrinkToPrefetchDelOldestInterval, one frame is dropped and it restarts at zero.
        /// </summary>
        private int  shrinkToPrefetchDelOldestIntervalCounter;
        /// <summary>
        /// Start time of the current shrink, used only to report its duration in SHRINK traces.
        /// </summary>
        private DateTime shrinkToPrefetchTime = DateTime.Now;

        /// <summary>
        /// Prefetch size in frames. Without a dynamic mode it follows jbPrefetchSize; otherwise
        /// dynPrefetchHandling steps it by one, growing only while below maxDynJbPrefetchSize and
        /// shrinking only while above minDynJbPrefetchSize.
        /// </summary>
        public int currentPrefetchSize = ConfigManager.jbPrefetchSize;
        /// <summary>
        /// Counts dynPrefetchHandling calls in the current evaluation window; the window closes
        /// after more than dynPrefetchDownInt calls or when the size grows.
        /// </summary>
        private int dynPrefetchFrameCount = 0; //uses a sliding window counter
        /// <summary>
        /// Smallest jBuf length seen in the current window; a minimum above the prefetch size means
        /// surplus delay, while a minimum of zero means the buffer ran dry.
        /// </summary>
        private int minJbSizeLastInterval = ConfigManager.BufferAmount;
        /// <summary>
        /// Pending votes for a larger prefetch size; one vote decays every dynPrefetchUpInt calls,
        /// and a decrease is only allowed when none are pending.
        /// </summary>
        private int dynPrefetchUpCount = 0;
        /// <summary>
        /// Set when addDataToBuff sees a missing sequence number; while set, jitter samples and
        /// empty reads cast no growth vote.
        /// </summary>
        private bool dynPrefetchPacketLoss = false;
		
        /// <summary>
        /// Arrival time of the entry that last left recSeqNosList; the next consecutive departure
        /// is timed against it.
        /// </summary>
        private TimeSpan lastTs = (DateTime.Now - VoiceManager.appStartTime);
        /// <summary>
        /// Sequence number that last left recSeqNosList; the next departing entry must be exactly
        /// one higher to count as in sequence.
        /// </summary>
        private long lastSeqNoRemovedFromRecSeqNosList = 0;
        /// <summary>
        /// Smoothed absolute jitter in milliseconds, an exponential average of newAbsJitter;
        /// newJitter holds the signed latest sample and newAbsJitter its magnitude.
        /// </summary>
        private double jitter = 0;
        private double newJitter = 0;
        private double newAbsJitter;
        /// <summary>
        /// Smoothed and latest arrival rate in frames per second, measured across the recSeqNosList
        /// window.
        /// </summary>
        private double avgFramesPerSec;
        private double newFramesPerSec;
        
		/// <summary>
		/// Exponential average of the jBuf length, updated for each frame that passes the duplicate
		/// and lateness checks; it drives the prefetch decrease in jitter mode.
		/// </summary>
		private double avgJbLen;
        /// <summary>
        /// Cleared on every addDataToBuff call; nothing in this class sets it to true.
        /// </summary>
        public bool rxNoFramePacketsReceived = false;

        public bool removeWhenEmpty = false;

        /// <summary>
        /// Time of the last frame stored in jBuf, or of a talkspurt reset; a pause longer than
        /// talksproutEndDetectionTime seconds starts a new talkspurt.
        /// </summary>
        public DateTime lastPacketIntoJbTime = DateTime.Now;

        /// <summary>
        /// Number of filler frames already produced for the gap in front of the current head frame;
        /// reset to zero whenever a real frame is taken.
        /// </summary>
        private int lastPacketGap;
        /// <summary>
        /// Copy of the last real frame returned, replayed to conceal a lost frame; null until the
        /// first successful read.
        /// </summary>
        private byte[] lastData = null;

        //only used in Linkbox logging
        private string cachedChannelName;
        /// <summary>
        /// Frames returned during a remote recording, read back one at a time by
        /// getDataFromFifoBuff; 10 is only the initial capacity, and the queue grows as needed.
        /// </summary>
        private Queue<byte[]> cachedAudioData = new Queue<byte[]>(10);

        public PlayStatisticsInfo getPlayStats
        {
            get { return playStats; }
        }
        /// <summary>
        /// Counters and gauges written by both sides of the buffer and by dynPrefetchHandling;
        /// exposed as a public field and through getPlayStats.
        /// </summary>
        public PlayStatisticsInfo playStats = new PlayStatisticsInfo();

        /// <summary>
        /// Starts with an empty buffer and a cursor of zero, so any positive sequence number is
        /// accepted until frames have been played.
        /// </summary>
        public SoundBuffer(PlaySnd owner, string id)  // Constructor
        {
            m_senderId = id;

            jBuf = new SortedList<long, SoundData>();
            recSeqNosList = new SortedList<long, TimeSpan>();

            this.buffOwner = owner;
        }

        /// <summary>
        /// Returns the count of frames waiting in jBuf; this getter does not take soundBufferLock.
        /// </summary>
        public int getWaitingChunks()
        {
            return jBuf.Count;
        }

        public string senderId
        {
            get { return m_senderId; }
        }

        public bool getBuffering() { return isbuffering; }
        public void setBuffering(bool var) { isbuffering = var; }

        /// <summary>
        /// Builds a trace suffix that lists the waiting sequence numbers in ascending order, e.g.
        /// keys 5, 6 and 8 give " jBuf: 5 6 8"; with logJbContent off the suffix is empty.
        /// </summary>
        public string getSeqNosInJBuf()
        {
            string ret = "";
            if (ConfigManager.logJbContent == true)
            {
                ret = " jBuf:";
                for (int i = 0; i < jBuf.Count; i++)
                {
                    ret += " " + jBuf.Keys[i];
                }
            }
            return ret;
        }

        /// <summary>
        /// Called when new frames have been received and are to be put into JB
        /// </summary>
        public void addDataToBuff(byte[] data, long packetId, string channel, VoiceConfTypes.SoundFormatterType fType, bool playSilence)
        {
            // The order of steps matters: talkspurt reset, duplicate check, window update with
            // jitter, lateness check, shrink handling, then insertion with overflow eviction. Any
            // exception is reported and the frame is lost.
            try
            {
                //JBuffering
                lock (soundBufferLock)
                {
                    //base-adjust prefetchSize value on start
                    if ((!ConfigManager.dynJbPrefetchFromJitter) && (!ConfigManager.dynJbPrefetchFromEmptyBuf))
                    {
                        // Without a dynamic mode, the prefetch size is re-read from configuration
                        // on every arriving frame.
                        currentPrefetchSize = ConfigManager.jbPrefetchSize;
                    }

                    playStats.packetId = packetId;
                    // Snapshot of the buffer length before this frame is handled.
                    playStats.queueLengthWrite = jBuf.Count;
                    rxNoFramePacketsReceived = false;

                    // Arrival time measured from application start; it is stored in recSeqNosList
                    // and used for jitter and frame rate.
                    TimeSpan currentTs = (DateTime.Now - VoiceManager.appStartTime);
                    TimeSpan diff = DateTime.Now - lastPacketIntoJbTime;


                    // A pause longer than talksproutEndDetectionTime seconds begins a new
                    // talkspurt. The window is emptied so old numbers no longer count as
                    // duplicates or feed jitter, and the cursor jumps to this packet so it is not
                    // rejected as late. Example: with the cursor at 900, a sender restarting at 40
                    // after the pause would otherwise lose frame 40.
                    if (diff.TotalSeconds > ConfigManager.talksproutEndDetectionTime)
                    {
                        if (ConfigManager.logRxAddDataToBuf == true)
                        {
                            ClientWarningManager.get().reportTrace("RX40 addBuf LONG_TIME_SINCE_LAST_FRAME_CLEAN_UP sn " + packetId + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        recSeqNosList.Clear();
                        lastPacketIntoJbTime = DateTime.Now;
                        lastSeqNoFetchFromJBuf = packetId;  // for taking next frame out from buffer
                    }

                    // Duplicates are detected only within the recSeqNosList window; a repeated
                    // number is counted and dropped before it touches any statistic.
                    if (recSeqNosList.ContainsKey(packetId))
                    {
                        //skip frame, already there
                        if (ConfigManager.logRxAddDataToBuf == true)
                        {
                            ClientWarningManager.get().reportTrace("RX41 addBuf SKIP_DUPL_FR sn " + packetId + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        playStats.packageRepeated++;
                        return;
                    }

                    // When the window is full, its oldest entry (lowest sequence number, since the
                    // list is sorted) is retired. Timing it against the previously retired entry
                    // yields one jitter sample.
                    if (recSeqNosList.Count >= ConfigManager.recSeqNosListMaxSize)
                    {
                        // calc jitter value before removing oldest item from recSeqNosList
                        TimeSpan oldestRecTs = recSeqNosList.Values[0];
                        long oldestSeqNo = recSeqNosList.Keys[0];

                        // Only consecutive retirements are timed. If a number was skipped, that
                        // frame never entered the window, so it counts as loss and sets the flag
                        // that blocks prefetch growth.
                        if (oldestSeqNo != lastSeqNoRemovedFromRecSeqNosList + 1)
                        {
                            //packet was lost, can't calc jitter
                            playStats.packetLoss++;
                            dynPrefetchPacketLoss = true;
                        }
                        else
                        {
                            // The jitter sample is the spacing between the two arrivals minus the
                            // nominal frame interval. Example: lastTs 1000 ms, oldest 1025 ms and
                            // frameInterval 20 give +5; a smoothed jitter of 2 with
                            // calcJitterFactor 16 becomes 2 + (5 - 2)/16 = 2.1875.
                            newJitter = oldestRecTs.TotalMilliseconds - lastTs.TotalMilliseconds - ConfigManager.frameInterval;
                            playStats.newJitter = newJitter;

                            newAbsJitter = Math.Abs(newJitter);
                            jitter = jitter + ( (newAbsJitter - jitter) / ConfigManager.calcJitterFactor );
                            playStats.jitter = jitter;
                            playStats.lastJitter = newAbsJitter;
                            playStats.maxJitterLastInt = (newAbsJitter > playStats.maxJitterLastInt ? newAbsJitter : playStats.maxJitterLastInt);
                            
                            // do dynamic prefetch size handling based on newly updated jitter value
                            if (ConfigManager.dynJbPrefetchFromJitter == true)
                            {
                                // In jitter mode the prefetch size is re-evaluated here, once per
                                // in-sequence jitter sample, so windows with loss skip the
                                // evaluation.
                                dynPrefetchHandling(channel);
                            }

							// Frame rate over the window is the sequence numbers spanned divided
							// by the elapsed time. Example: packet 150 at 2000 ms and oldest 100
							// at 1000 ms give 50 * 1000 / 1000 = 50 frames/s; a non-positive time
							// span yields 0 instead of a division.
							newFramesPerSec = (currentTs.TotalMilliseconds > oldestRecTs.TotalMilliseconds ? ((double)(packetId - oldestSeqNo) * 1000) / ((double)currentTs.TotalMilliseconds - (double)oldestRecTs.TotalMilliseconds) : (double)0);
                            avgFramesPerSec = avgFramesPerSec + ((newFramesPerSec - avgFramesPerSec) / ConfigManager.calcAvgFramesPerSecFactor);
                            playStats.newFramesPerSec = newFramesPerSec;
                            playStats.avgFramesPerSec = avgFramesPerSec;
                        }
                        // The retired entry becomes the reference for the next sample, whether or
                        // not this one was in sequence.
                        lastTs = oldestRecTs;
                        lastSeqNoRemovedFromRecSeqNosList = oldestSeqNo;
                        recSeqNosList.RemoveAt(0);
                    }
                    // The frame is recorded before the lateness check, so late frames still count
                    // in the window for duplicate, loss and timing purposes.
                    recSeqNosList.Add(packetId, currentTs);

                    // Only numbers strictly below the cursor are rejected. An equal number passes,
                    // which lets the first frame of a new talkspurt in, since the cursor was set
                    // to its own number above.
                    if (packetId < lastSeqNoFetchFromJBuf)
                    {
                        // Frame too late to be usefull, skip adding it.
                        if (ConfigManager.logRxAddDataToBuf == true)
                        {
                            ClientWarningManager.get().reportTrace("RX42 addBuf SKIP_TOO_LATE_FR sn " + packetId + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        // Counts frames that arrived after their slot had already been played or
                        // skipped.
                        playStats.skippedPackage++;
                        return;
                    }

                    //start Dynamic prefetch with level shrink-to-prefetch
                    if (!shrinkToPrefetchOngoing && (jBuf.Count >= ConfigManager.shrinkToPrefetchBorder))
                    {
                        if (ConfigManager.shrinkToPrefetchDelSilence || ConfigManager.shrinkToPrefetchDelOldest)
                        {
                            shrinkToPrefetchOngoing = true;
                            TimeSpan diffTs = DateTime.Now - shrinkToPrefetchTime;
                            if ((ConfigManager.logRxAddDataToBuf == true) && ConfigManager.shrinkToPrefetchDelOldest)
                            {
                                ClientWarningManager.get().reportTrace("RX50 addBuf SHRINK_START " + diffTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " prefetchSize " + currentPrefetchSize + " jBufMaxSize " + ConfigManager.jBufMaxSize + " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + " shrinkDelOldest " + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                            }
                            else if ((ConfigManager.logRxAddDataToBuf == true)  && ConfigManager.shrinkToPrefetchDelSilence)
                            {
                                ClientWarningManager.get().reportTrace("RX50 addBuf SHRINK_START " + diffTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " prefetchSize " + currentPrefetchSize + " jBufMaxSize " + ConfigManager.jBufMaxSize + " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + " shrinkOnSilence " + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                            }
                            shrinkToPrefetchTime = DateTime.Now;
                            playStats.shrinkJbStarted++;
                        }
                    }
                    // Exponential average of the length before insertion. Example: avgJbLen 4, 6
                    // frames waiting and avgJbLenFactor 8 give 4 + 2/8 = 4.25.
                    avgJbLen += (jBuf.Count - avgJbLen) / ConfigManager.avgJbLenFactor;
                    playStats.avgJbLen = avgJbLen;
                    if (ConfigManager.logRxDynPrefetchJitter == true)
                    {
                        ClientWarningManager.get().reportTrace("RX97 DYN_PREFETCH " + currentTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " sn " + packetId + " jbLen " + jBuf.Count + " avgJbLen " + avgJbLen.ToString("F3") + " jitter " + newJitter.ToString("F3") + " absJitter " + newAbsJitter.ToString("F3") + " avgJitter " + jitter.ToString("F3") + " prefetchSize " + currentPrefetchSize + " prefetchOngoing " + (isbuffering ? 1 : 0) + " shrinkStarted " + (shrinkToPrefetchOngoing ? 1 : 0) + " packetLoss " + (dynPrefetchPacketLoss ? 1 : 0) + " frPrSec " + newFramesPerSec.ToString("F3") + " avgFrPrSec " + avgFramesPerSec.ToString("F3"));
                    }

                    //AdaptiveShrink-to-Prefetch started, deciding if this frame will be saved in buffer or thrown

                    if ((!ConfigManager.reorderCompressedFrames) && (shrinkToPrefetchOngoing == true) && ConfigManager.shrinkToPrefetchDelSilence)
                    {
                        // Frames are candidates for dropping only while more than
                        // currentPrefetchSize frames wait; otherwise the shrink ends.
                        if(jBuf.Count > currentPrefetchSize)
                        {
                            int calcVal = 0;

                            //Self-made calculation using max-value
                            int tmpPcmVal = 0; //_pcmData[pos + 0] | (_pcmData[pos + 1] << 8)
                            int maxVal = 0;
                            for (int x = 0; x < data.Length; x += 2)
                            {
                                // Each sample is a little-endian signed 16-bit value, e.g. bytes
                                // 0xF0, 0xFF give (short)0xFFF0 = -16, magnitude 16. Math.Abs on
                                // the int cannot overflow, since -32768 becomes 32768.
                                tmpPcmVal = (short)((data[x + 1] << 8) | data[x]);
                                int absTmpPcmVal = Math.Abs(tmpPcmVal);
                                if (absTmpPcmVal > maxVal)
                                {
                                    maxVal = absTmpPcmVal;
                                }
                            }

                            //Self-made calculation using mean-value
                            int meanVal = 0;
                            int sumMeanVal = 0;
                            for (int x = 0; x < data.Length; x += 2)
                            {
                                tmpPcmVal = (short)((data[x + 1] << 8) | data[x]);
                                int absTmpPcmVal = Math.Abs(tmpPcmVal);
                                sumMeanVal += absTmpPcmVal;
                            }
                            //calculating the mean, meanVal / (rxData.Length / 2) number of elements in the array
                            meanVal = sumMeanVal / (data.Length / 2);

                            // calcAvgPcmSampleValue compares the mean with pcmSilenceLevel;
                            // otherwise the peak is used, which keeps a frame with one loud
                            // sample.
                            if (ConfigManager.calcAvgPcmSampleValue)
                                calcVal = meanVal;
                            else
                                calcVal = maxVal;

                            if ((ConfigManager.logRxAddDataToBuf == true))
                            {
                                ClientWarningManager.get().reportTrace("RX54 addBuf SHRINK_calcVal " + calcVal + " ( meanVal " + meanVal + " maxVal " + maxVal + " border " + ConfigManager.pcmSilenceLevel + " ) snd " + m_senderId + " ch " + channel);
                            }

                            // A frame below the level is discarded instead of stored, taking one
                            // frame of delay out of the buffer; louder frames fall through to
                            // normal insertion.
                            if (calcVal < ConfigManager.pcmSilenceLevel)
                            {
                                if ((ConfigManager.logRxAddDataToBuf == true))
                                {
                                    ClientWarningManager.get().reportTrace("RX51 addBuf SHRINK_SKIP_SILENCE  sn " + packetId + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                }
                                playStats.shrinkFrameDeleted++;
                                return;
                            }
                        }
                        else
                        {
                            // The buffer is back at the prefetch size, so shrinking stops and this
                            // frame is stored normally.
                            shrinkToPrefetchOngoing = false;
                            TimeSpan diffTs = DateTime.Now - shrinkToPrefetchTime;
                            if ((ConfigManager.logRxAddDataToBuf == true))
                            {
                                ClientWarningManager.get().reportTrace("RX52 addBuf SHRINK_END " + diffTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                            }
                        }
                    }


                    //New, the code that actually puts the frame into JB
                    if (jBuf.Count >= ConfigManager.jBufMaxSize)
                    {
                        //remove oldest
                        long removedSn = jBuf.Keys[0];
                        jBuf.RemoveAt(0);

                        if (ConfigManager.logRxAddDataToBuf == true)
                        {
                            ClientWarningManager.get().reportTrace("RX43 addBuf REMOVE_OLDEST sn " + packetId + " snd " + m_senderId + " ch " + channel + " removedSn " + removedSn + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        // Counts frames lost to eviction from a full buffer.
                        playStats.overruns++;
                    }


                    // SoundData copies the bytes, so the caller may reuse its array after this
                    // call returns.
                    SoundData newSoundData = new SoundData(data, channel, fType, playSilence);
                    jBuf.Add(packetId, newSoundData);

                    if (ConfigManager.logRxAddDataToBufOk == true)
                    {
                        ClientWarningManager.get().reportTrace("RX44 addBuf OK " + diff.TotalMilliseconds + " sn " + packetId + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                    }

                    // Updated only after a successful insertion, so dropped duplicates, late or
                    // silent frames do not postpone talkspurt-end detection.
                    lastPacketIntoJbTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // The exception is reported and swallowed; the lock statement has already released
                // soundBufferLock, and the frame is not stored.
                ClientWarningManager.get().reportException(ex, "PlaySnd addDataToBuff exception: ");
            }
        }

        /// <summary>
        /// Called when the PrefetchSize in reached and the playout of buffer starts
        /// </summary>
        public bool getDataFromBuff(out byte[] data, out string channel)
        {
            // Returns true with data set when a real, repeated or zero-filled frame is available.
            // It returns false when the buffer was empty, the format had no decoder, or shrinking
            // dropped frames until none remained.
            bool ret = false;
            data = null;
            channel = null;
            VoiceConfTypes.SoundFormatterType fType;
            bool playSilence = false;
            byte[] rxData;
            bool getNext;

            try
            {

                //JBuffering
                lock (soundBufferLock)
                {
                    playStats.queueLengthRead = jBuf.Count;
                    getNext = true;
                    // The loop repeats only when shrinking drops the frame just taken, so one call
                    // may consume several frames but returns at most one.
                    while (getNext == true)
                    {
                        getNext = false;

                        // In empty-buffer mode the prefetch size is evaluated on every read
                        // attempt, before the buffer is inspected. If dynJbPrefetchFromJitter is
                        // also set, the jitter branch of dynPrefetchHandling runs here instead.
                        if (ConfigManager.dynJbPrefetchFromEmptyBuf == true)
                        {
                            dynPrefetchHandling(channel);
                        }

                        if (jBuf.Count > 0)
                        {
                            // Peeks at the oldest frame without removing it; the frame is removed
                            // only when no filler frame is produced for it.
                            SoundData soundData = jBuf.Values[0];
                            long seqNo = jBuf.Keys[0];

                            channel = soundData.channel;
                            rxData = soundData.getSoundDataFromBuff();

                            // Loss concealment: expectedSeqNo is the number this read should
                            // deliver. If the head frame is ahead of it, up to
                            // ceil(currentPrefetchSize / 2) numbers past the cursor are filled
                            // while the head stays in place. Example: cursor 10, head 13, prefetch
                            // 4: two reads fill 11 and 12 (gap 1, then 2), then 13 is taken; with
                            // head 15, the limit of 12 is reached after two fills and 15 is taken
                            // directly.
                            long expectedSeqNo = lastSeqNoFetchFromJBuf + lastPacketGap + 1;
                            if ((ConfigManager.compensateLostFrames == true) && (expectedSeqNo < seqNo) && (expectedSeqNo <= lastSeqNoFetchFromJBuf + (int)Math.Ceiling(currentPrefetchSize / 2d)))
                            {
                                lastPacketGap++;
                                // Within compensateByRepeatNos numbers of the cursor the last real
                                // frame is replayed; beyond that, or before any frame was played,
                                // a zero-filled array of the head frame's length is returned.
                                // Example: compensateByRepeatNos 1 and cursor 10 repeat for 11 and
                                // give zeros for 12.
                                if ((expectedSeqNo <= lastSeqNoFetchFromJBuf + ConfigManager.compensateByRepeatNos) && (lastData != null))
                                {
                                    data = lastData;
                                    playStats.playLastFrameAgain++;
                                    if (ConfigManager.logRxGetDataFromBuff == true)
                                    {
                                        ClientWarningManager.get().reportTrace("RX63 getBuf LossRepeatLast " + " sn " + expectedSeqNo + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                    }
                                }
                                else
                                {
                                    data = new byte[rxData.Length];
                                    playStats.silenceFrames++;
                                    if (ConfigManager.logRxGetDataFromBuff == true)
                                    {
                                        ClientWarningManager.get().reportTrace("RX64 getBuf LossSilence " + " sn " + expectedSeqNo + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                    }
                                }

                                // Filler frames skip decoding, fading and the lastData update, so
                                // a run of repeats keeps replaying the same last real frame.
                                ret = true;
                            }
                            else
                            { 
                                // A real frame is taken: the gap counter resets and the cursor
                                // moves to its number even if numbers were skipped, e.g. from 12
                                // straight to 15.
                                lastPacketGap = 0;

                                jBuf.RemoveAt(0);
                                lastSeqNoFetchFromJBuf = seqNo;

                                fType = soundData.FType;
                                playSilence = soundData.PlaySilence;

                                // Taking the last waiting frame switches back to prefetching,
                                // which is marked through setBuffering(true).
                                if (jBuf.Count == 0 && ConfigManager.jbPrefetch == true)
                                {
                                    setBuffering(true);
                                    if (ConfigManager.logPrefetchStartStop)
                                    {
                                        ClientWarningManager.get().reportTrace("RX61 StartPrefetch snd " + m_senderId + " ch " + channel + " prefetchSize " + currentPrefetchSize + " jBufMaxSize " + ConfigManager.jBufMaxSize + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                    }
                                    playStats.prefetchStarted++;
                                }

                                // With reorderCompressedFrames on, jBuf holds encoded frames that
                                // are decoded here after sorting, so each sender's decoder
                                // receives frames in ascending sequence order; otherwise the frame
                                // is returned as stored.
                                if (ConfigManager.reorderCompressedFrames)
                                {                                
                                    float[] tmpsnd = new float[1];

                                    // Filter fetched for this channel and sender; it carries fade
                                    // and silence state from one call to the next.
                                    SoundFilter soundFilter = buffOwner.getSoundFilter(channel,senderId);

                                    // Decoder choice: the first entry of buffOwner.decompArrayList
                                    // whose formaterType matches is used. Only if none matches are
                                    // the per-sender Speex or Opus decoders from buffOwner.vm
                                    // used; any other format leaves ret false, and the frame is
                                    // consumed without output.
                                    if (fType != VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED)
                                    {
                                        DeCompress[] decompArrayList = buffOwner.decompArrayList;
                                        int i = 0;
                                        for (; i < decompArrayList.Length; i++)
                                        {
                                            if (decompArrayList[i].formaterType == fType)
                                            {
                                                break;
                                            }
                                        }
                                        if (i < decompArrayList.Length)
                                        {
                                            data = decompArrayList[i].DeCompSound(buffOwner.compressWaveFormat, rxData, rxData.Length);
                                            ret = true;
                                        }
                                        else if (fType == VoiceConfTypes.SoundFormatterType.SPEEX)
                                        {
                                            // Speex output arrives as floats and is converted to
                                            // bytes; tmpsnd keeps the floats for a possible
                                            // fade-in below.
                                            SoundDecompressor specdecomp = buffOwner.vm.getSpeexDecompressor(senderId);
                                            tmpsnd = specdecomp.DecompressSound(rxData);
                                            data = buffOwner.ConvertFloatArrayToByteArray(tmpsnd);
                                            ret = true;
                                        }
                                        else if (fType == VoiceConfTypes.SoundFormatterType.OPUS)
                                        {
                                            // Opus decodes to 16-bit samples, which are converted
                                            // through floats to bytes, again leaving the floats in
                                            // tmpsnd.
                                            OpusDecoder opusdecomp = buffOwner.vm.getOpusDecompressor(senderId);
                                            short[] shortData = opusdecomp.DecodePacket(rxData);
                                            tmpsnd = buffOwner.ConvertShortArrayToFloatArray(shortData);
                                            data = buffOwner.ConvertFloatArrayToByteArray(tmpsnd);
                                            ret = true;
                                        }
                                        else
                                        {
                                            ret = false;
                                        }
                                    }
                                    else
                                    {
                                        // Uncompressed PCM is returned as stored.
                                        data = rxData;
                                        ret = true;
                                    }

                                    //shrink-to-prefetch will delete the oldest frame at packetInterval when jbLen == dynPrefetch
                                    if (shrinkToPrefetchOngoing && ConfigManager.shrinkToPrefetchDelOldest)
                                    {
                                        shrinkToPrefetchDelOldestIntervalCounter++;
                                        if (shrinkToPrefetchDelOldestIntervalCounter >= ConfigManager.shrinkToPrefetchDelOldestInterval)
                                        {
                                            shrinkToPrefetchDelOldestIntervalCounter = 0;
                                            if (jBuf.Count > currentPrefetchSize)
                                            {
                                                getNext = true;

                                                ret = false;
                                                playStats.shrinkFrameDeleted += 1;
                                            }
                                            else
                                            {
                                                shrinkToPrefetchOngoing = false;
                                                TimeSpan diffTs = DateTime.Now - shrinkToPrefetchTime;
                                                if (ConfigManager.logRxGetDataFromBuff == true)
                                                {
                                                    ClientWarningManager.get().reportTrace("RX52 getBuf SHRINK_END " + diffTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                                }
                                            }
                                        }
                                    }
                                    else if (shrinkToPrefetchOngoing && ConfigManager.shrinkToPrefetchDelSilence)
                                    {
                                        if (jBuf.Count > currentPrefetchSize)
                                        {
                                            int calcVal = 0;

                                            //Self-made calculation using max-value
                                            int tmpPcmVal = 0; //_pcmData[pos + 0] | (_pcmData[pos + 1] << 8)
                                            int maxVal = 0;
                                            for (int x = 0; x < data.Length; x += 2)
                                            {
                                                tmpPcmVal = (short)((data[x + 1] << 8) | data[x]);
                                                int absTmpPcmVal = Math.Abs(tmpPcmVal);
                                                if (absTmpPcmVal > maxVal)
                                                {
                                                    maxVal = absTmpPcmVal;
                                                }
                                            }

                                            //Self-made calculation using mean-value
                                            int meanVal = 0;
                                            int sumMeanVal = 0;
                                            for (int x = 0; x < data.Length; x += 2)
                                            {
                                                tmpPcmVal = (short)((data[x + 1] << 8) | data[x]);
                                                int absTmpPcmVal = Math.Abs(tmpPcmVal);
                                                sumMeanVal += absTmpPcmVal;
                                            }
                                            //calculating the mean, meanVal / (rxData.Length / 2) number of elements in the array
                                            meanVal = sumMeanVal / (data.Length / 2);

                                            if (ConfigManager.calcAvgPcmSampleValue)
                                                calcVal = meanVal;
                                            else
                                                calcVal = maxVal;

                                            if ((ConfigManager.logRxAddDataToBuf == true))
                                            {
                                                ClientWarningManager.get().reportTrace("RX54 getBuf SHRINK_calcVal " + calcVal + " ( meanVal " + meanVal + " maxVal " + maxVal + " border " + ConfigManager.pcmSilenceLevel + " ) snd " + m_senderId + " ch " + channel);
                                            }

                                            if (calcVal < ConfigManager.pcmSilenceLevel)
                                            {
                                                getNext = true;

                                                ret = false;
                                                if ((ConfigManager.logRxAddDataToBuf == true))
                                                {
                                                    ClientWarningManager.get().reportTrace("RX51 getBuf SHRINK_SKIP_SILENCE  sn " + seqNo + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                                }
                                                playStats.shrinkFrameDeleted++;
                                            }
                                        }
                                        else
                                        {
                                            shrinkToPrefetchOngoing = false;
                                            TimeSpan diffTs = DateTime.Now - shrinkToPrefetchTime;
                                            if (ConfigManager.logRxGetDataFromBuff == true)
                                            {
                                                ClientWarningManager.get().reportTrace("RX52 getBuf SHRINK_END " + diffTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                            }
                                        }
                                    }


                                    // Post-processing runs only for a frame that will be returned.
                                    if (ret == true)
                                    {
                                        //Fading in for new buffer after silence or at start-up
                                        if ((!playSilence) && (soundFilter.lastBufferWasSilent))
                                        {
                                            soundFilter.initFadeSound();
                                        }

                                        // Fading needs float samples. The Speex and Opus paths
                                        // already left them in tmpsnd, and other formats convert
                                        // the byte data now; the faded floats are then converted
                                        // back to bytes.
                                        if (soundFilter.fadingSound)
                                        {
                                            //Prevent an additional conversion
                                            switch (fType)
                                            {
                                                case VoiceConfTypes.SoundFormatterType.SPEEX:
                                                    break;

                                                // supposedly there will be no OPUS uncompressed sound
                                                case VoiceConfTypes.SoundFormatterType.OPUS:
                                                    break;

                                                default:
                                                    tmpsnd = buffOwner.ConvertByteArrayToFloatArray(data);
                                                    break;
                                            }

                                            tmpsnd = soundFilter.fadeSound(tmpsnd, 25, SoundFilter.FadeDirection.In);
                                            data = buffOwner.ConvertFloatArrayToByteArray(tmpsnd);
                                            playStats.fadeSound++;
                                        }

                                        // Frames flagged as silence are replaced through the
                                        // filter's getSilentBuffer. The flag is then remembered so
                                        // the next sounding frame fades in.
                                        if (playSilence == true)
                                        {
                                            data = soundFilter.getSilentBuffer(data);
                                            playStats.silenceFrames++;
                                        }

                                        if (data.Length > 0)
                                        {
                                            ret = true;
                                        }
                                        soundFilter.lastBufferWasSilent = playSilence;
                                    }
                                }
                                else
                                {
                                    // Frames were decoded before buffering. This branch writes a
                                    // trace for every frame, whatever the logging switches say.
                                    ClientWarningManager.get().reportTrace("RX93 getBuf JB after decoder sn " + seqNo + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                    data = rxData;
                                    ret = true;
                                }


                                // For each real frame returned, the read interval is traced and a
                                // copy is kept in lastData for concealment. Because it is a copy,
                                // later changes to the returned array do not reach it.
                                if (ret == true)
                                {
                                    TimeSpan currentTs = (DateTime.Now - VoiceManager.appStartTime);
                                    TimeSpan diff = DateTime.Now - getDataFromBufTime;
                                    if (ConfigManager.logRxGetDataFromBuff == true)
                                    {
                                        ClientWarningManager.get().reportTrace("RX60 getBuf OK " + diff.TotalMilliseconds + " sn " + seqNo + " ts " + currentTs.TotalMilliseconds + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                                    }
                                    getDataFromBufTime = DateTime.Now;

                                    //keep last frame in buffer for later compensation in case of loss
                                    lastData = (byte[])data.Clone();
                                }
                            }
                        }
                        else
                        {
                            if (ConfigManager.logRxGetDataFromBuff == true)
                            {
                                ClientWarningManager.get().reportTrace("RX62 getBuf BUF_WAS_EMPTY snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                            }
                            ret = false;
                        }
                    }
                } //End of lock

                // The following steps run outside the lock and use only data and channel.
                if (ret)
                {
                    //Align returning byte-array to even count, workaround for SlimDX Error
                    if ((data.Length % 2) == 1)
                    {
                        byte[] corrData = new byte[data.Length + 1];
                        data.CopyTo(corrData, 0);
                        corrData[corrData.Length - 2] = corrData[corrData.Length - 4];
                        corrData[corrData.Length - 1] = corrData[corrData.Length - 3];
                        data = corrData;
                    }

                    // During a remote recording on a LINKBOX channel type, each returned frame and
                    // its channel are also queued for getDataFromFifoBuff.
                    if ((buffOwner.vm.RecordingStatus.IsRecordingFromRemote == true) && (buffOwner.vm.getCurrentChannelType() == ChannelType.LINKBOX))
                    {
                        // -> may permit to cache ; for later added to Linkbox
                        cachedChannelName = channel;
                        cachedAudioData.Enqueue(data);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported and the call returns false; the out parameters keep whatever
                // they held when the failure occurred.
                ClientWarningManager.get().reportException(ex, "PlaySnd getDataFromBuff exception: ");
                ret = false;
            }

            return ret;
        }

        /*
         * This method is called to read the cached fifo buf , this is done in order not to unlock the jbQueue for
         * too long and then the squeezeBox thread call ...
         * 
         */
        public bool getDataFromFifoBuff(out byte[] data, out string channel)
        { 
            // lets empty the cashed fifo buf just as we got out of the jbQueue
            // later this can be expanded to read multiple cached frames, bundle them 
            // resulting byte[] together to the Linkbox in one one call ...
                if (cachedAudioData.Count > 0)
                {
                    // Returns frames in the order getDataFromBuff queued them; channel is the name
                    // stored by the most recent enqueue. No lock is taken here.
                    data = cachedAudioData.Dequeue();
                    channel = cachedChannelName;
                }
                else
                {
                    // An empty queue yields an empty array, an empty channel name and false.
                    data = new byte[0];
                    channel = "";
                    return false;
                }
                return true;  
        }

        /// <summary>
        /// Adapts currentPrefetchSize one frame at a time. The jitter branch runs when
        /// dynJbPrefetchFromJitter is set and then returns, so the empty-buffer branch runs only
        /// with that flag off. Each branch counts calls in a window, grows the size once more than
        /// dynPrefetchUpNos votes are pending, and shrinks it when a window closes with the buffer
        /// full enough. Both calls in this class happen under soundBufferLock.
        /// </summary>
        public void dynPrefetchHandling(string channel)
        {
            if (ConfigManager.dynJbPrefetchFromJitter == true)
            {
                int newPrefSize;
                if (ConfigManager.dynJbPrefetchFromJitterUseLast)
                {
                    // Target prefetch is the minimum plus the jitter in whole frames, rounded up.
                    // Example: minDynJbPrefetchSize 2, jitter 45 ms and frameInterval 20 give 2 +
                    // ceil(2.25) = 5. dynJbPrefetchFromJitterUseLast selects the latest absolute
                    // sample instead of the smoothed jitter.
                    newPrefSize = ConfigManager.minDynJbPrefetchSize + (int)Math.Ceiling(newAbsJitter / ConfigManager.frameInterval);
                }
                else
                {
                    newPrefSize = ConfigManager.minDynJbPrefetchSize + (int)Math.Ceiling(jitter / ConfigManager.frameInterval);
                }

                playStats.lastCalcPrefetch = newPrefSize;

                // Tracks the smallest and largest buffer length of the current window for the
                // shrink and down decisions and for the statistics.
                dynPrefetchFrameCount++;
                if (jBuf.Count < minJbSizeLastInterval)
                {
                    minJbSizeLastInterval = jBuf.Count;
                }
                playStats.minJbLenLastInt = minJbSizeLastInterval;
                if (jBuf.Count > playStats.maxJbLenLastInt)
                    playStats.maxJbLenLastInt = jBuf.Count;

                //start Dynamic prefetch with level shrink-to-prefetch
                if (!shrinkToPrefetchOngoing && ConfigManager.shrinkDynPrefetch && (dynPrefetchFrameCount > ConfigManager.dynPrefetchDownInt) && ((minJbSizeLastInterval > currentPrefetchSize)))
                {
                    if (ConfigManager.shrinkToPrefetchDelSilence || ConfigManager.shrinkToPrefetchDelOldest)
                    {
                        shrinkToPrefetchOngoing = true;
                        TimeSpan diffTs = DateTime.Now - shrinkToPrefetchTime;
                        if ((ConfigManager.logRxAddDataToBuf == true) && ConfigManager.shrinkToPrefetchDelOldest)
                        {
                            ClientWarningManager.get().reportTrace("RX55 SHRINK_START shrinkDynPrefetch " + diffTs.TotalMilliseconds + " prefetchSize " + currentPrefetchSize + " avgJbLen " + avgJbLen + " jBufMaxSize " + ConfigManager.jBufMaxSize + " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + " shrinkDelOldest " + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        else if ((ConfigManager.logRxAddDataToBuf == true) && ConfigManager.shrinkToPrefetchDelSilence)
                        {
                            ClientWarningManager.get().reportTrace("RX55 SHRINK_START shrinkDynPrefetch " + diffTs.TotalMilliseconds + " prefetchSize " + currentPrefetchSize + " avgJbLen " + avgJbLen + " jBufMaxSize " + ConfigManager.jBufMaxSize + " shrinkToPrefetchBorder " + ConfigManager.shrinkToPrefetchBorder + " shrinkOnSilence " + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count + " " + getSeqNosInJBuf());
                        }
                        shrinkToPrefetchTime = DateTime.Now;
                        playStats.shrinkJbStarted++;
                    }
                }

                //Check parameters to goto next state
                if (dynPrefetchFrameCount % ConfigManager.dynPrefetchUpInt == 0)
                {
                    if (dynPrefetchUpCount > 0)
                    {
                        dynPrefetchUpCount--;
                    }
                }

                // A target above the current size adds a vote unless a loss was flagged. More than
                // dynPrefetchUpNos votes raise the size by one, capped at maxDynJbPrefetchSize,
                // and restart the window. Example: dynPrefetchUpNos 3 needs a fourth vote before
                // decays bring the count back down.
                if ((newPrefSize > currentPrefetchSize) && (dynPrefetchPacketLoss == false))
                {
                    dynPrefetchUpCount++;
                    if (dynPrefetchUpCount > ConfigManager.dynPrefetchUpNos)
                    {
                        dynPrefetchUpCount = 0;
                        dynPrefetchFrameCount = 0;
                        minJbSizeLastInterval = ConfigManager.jBufMaxSize;
                        playStats.maxJitterLastInt = 0;
                        playStats.maxJbLenLastInt = 0;
                        if (currentPrefetchSize < ConfigManager.maxDynJbPrefetchSize)
                        {
                            currentPrefetchSize++;
                            if (ConfigManager.logRxAddDataToBuf == true)
                            {
                                ClientWarningManager.get().reportTrace("RX95 DYN_PREFETCH UP prefetchSize " + currentPrefetchSize + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count);
                            }
                        }
                    }
                }
                // When a window closes, the size drops by one if the smoothed length rounds up
                // below it or the minimum stayed above minDynJbPrefetchSize, provided no votes are
                // pending. The window statistics then restart.
                if (dynPrefetchFrameCount > ConfigManager.dynPrefetchDownInt)
                {
                    if ((Math.Ceiling(avgJbLen) < currentPrefetchSize) || (minJbSizeLastInterval > ConfigManager.minDynJbPrefetchSize))
                    {
                        if ((currentPrefetchSize > ConfigManager.minDynJbPrefetchSize) && (dynPrefetchUpCount == 0))
                        {
                            currentPrefetchSize--;
                            if (ConfigManager.logRxAddDataToBuf == true)
                            {
                                ClientWarningManager.get().reportTrace("RX96 DYN_PREFETCH DOWN prefetchSize " + currentPrefetchSize + " jbLen " + jBuf.Count + " snd " + m_senderId + " ch " + channel);
                            }
                        }
                    }
                    dynPrefetchFrameCount = 0;
                    minJbSizeLastInterval = ConfigManager.jBufMaxSize;
                    playStats.maxJitterLastInt = 0;
                    playStats.maxJbLenLastInt = 0;
                }

                playStats.prefetchSize = currentPrefetchSize;
                // The loss flag blocks growth only until the next evaluation.
                dynPrefetchPacketLoss = false;
                return;
            }

            // Empty-buffer mode runs from getDataFromBuff on each read attempt: empty reads vote
            // for a larger prefetch, and a window without any empty read lowers it.
            if (ConfigManager.dynJbPrefetchFromEmptyBuf == true)
            {
                //Dejitter buffer fidler algorithm started;

                dynPrefetchFrameCount++;

                //register minimum buffer length to evaluate shrink/grow of prefetchSize
                if (jBuf.Count < minJbSizeLastInterval)
                {
                    minJbSizeLastInterval = jBuf.Count;
                }

                if (jBuf.Count > 0)
                {
                    // With frames waiting, one vote decays and the loss flag clears every
                    // dynPrefetchUpInt calls.
                    if (dynPrefetchFrameCount % ConfigManager.dynPrefetchUpInt == 0)
                    {
                        dynPrefetchUpCount = (dynPrefetchUpCount <= 0 ? 0 : --dynPrefetchUpCount);
                        dynPrefetchPacketLoss = false;
                    }
                    // After more than dynPrefetchDownInt calls, if no votes are pending and jBuf
                    // never ran empty in the window (minimum above zero), the size drops by one
                    // down to minDynJbPrefetchSize. The window then restarts from the current
                    // length.
                    if (dynPrefetchFrameCount > ConfigManager.dynPrefetchDownInt)
                    {
                        if ((dynPrefetchUpCount == 0) && (minJbSizeLastInterval > 0))
                        {
                            if (currentPrefetchSize > ConfigManager.minDynJbPrefetchSize)
                            {
                                currentPrefetchSize--;
                                if (ConfigManager.logRxAddDataToBuf == true)
                                {
                                    ClientWarningManager.get().reportTrace("RX96 DYN_PREFETCH DOWN prefetchSize " + currentPrefetchSize + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count);
                                }

                            }
                            playStats.prefetchSize = currentPrefetchSize;
                        }
                        dynPrefetchFrameCount = 0;
                        minJbSizeLastInterval = jBuf.Count;
                    }
                }
                else
                {
                    dynPrefetchFrameCount++;
                    if (jBuf.Count < minJbSizeLastInterval)
                    {
                        minJbSizeLastInterval = jBuf.Count;
                    }
                    //At getData() - if minJbSizeLastInterval == 0 - this is an indication of a packet loss or very high transmission latency
                    if (dynPrefetchPacketLoss == false)
                    {
                        dynPrefetchUpCount++;
                        if (dynPrefetchUpCount > ConfigManager.dynPrefetchUpNos)
                        {
                            dynPrefetchUpCount = 0;
                            dynPrefetchFrameCount = 0;
                            minJbSizeLastInterval = jBuf.Count;
                            if (currentPrefetchSize < ConfigManager.maxDynJbPrefetchSize)
                            {
                                currentPrefetchSize++;
                                if (ConfigManager.logRxAddDataToBuf == true)
                                {
                                    ClientWarningManager.get().reportTrace("RX95 DYN_PREFETCH UP prefetchSize " + currentPrefetchSize + " snd " + m_senderId + " ch " + channel + " jbLen " + jBuf.Count);
                                }
                            }
                            playStats.prefetchSize = currentPrefetchSize;
                        }
                    }
                }
                //Dejitter buffer fidler algorithm ended;
            }
        }

        /// <summary>
        /// One buffered frame: a private copy of its bytes plus the channel, format and silence
        /// flag that getDataFromBuff uses at playout.
        /// </summary>
        private class SoundData
        {
            private int size;
            private byte[] data;
            private string Channel;
            private VoiceConfTypes.SoundFormatterType fType;
            private bool playSilence;

            public SoundData(byte[] _data, string _channel, VoiceConfTypes.SoundFormatterType _fType, bool _playSilence)
            {
                // Copies the input, so later changes to the caller's array do not reach the
                // buffered frame; a null array throws here, which addDataToBuff's catch reports.
                size = _data.Length;
                data = new byte[size];
                _data.CopyTo(data, 0);

                this.channel = _channel;
                this.fType = _fType;
                this.playSilence = _playSilence;
            }

            /// <summary>
            /// Returns the stored array itself, not a copy; for uncompressed frames getDataFromBuff
            /// passes this same array on to its caller.
            /// </summary>
            public byte[] getSoundDataFromBuff()
            {
                return data;
            }

            public string channel
            {
                get { return this.Channel; }
                set { this.Channel = value; }
            }

            public int Size
            {
                get { return size; }
            }

            public VoiceConfTypes.SoundFormatterType FType
            {
                get { return fType; }
                set { fType = value; }
            }

            public bool PlaySilence
            {
                get { return playSilence; }
                set { playSilence = value; }
            }
        }
    }
}
