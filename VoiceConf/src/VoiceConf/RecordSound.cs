/*
 * Captures 16-bit stereo audio from a DirectSound capture device into a ring buffer, downmixes
 * each frame to mono, and passes it to BufferCompleted. BufferCompleted filters the frame,
 * optionally mixes in wav-file or remote audio, applies fading and preprocessing, encodes it with
 * the active codec and sends it through VoiceManager. Frames are pulled either by a background
 * thread that polls the buffer (ThreadProc) or by a periodic WinMM multimedia timer
 * (FetchAudioTimerEvent), chosen by ConfigManager.useFetchAudioTimer when recording starts.
 * StartRecording and StopRecording switch the mic, wav and remote sources in RecordingStatus
 * individually. The capture pump is set up when recording begins from a stopped state and torn
 * down when the last source goes off. SetAudioDevice rebuilds the device and buffer, and recording
 * restarts from a snapshot of the earlier status; per-frame level statistics accumulate in
 * recordingStats until they are reset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SlimDX.DirectSound;
using SlimDX.Multimedia;
using System.Threading;
using System.Runtime.InteropServices;
using NetDataLib;
using OpenSource.POpus;
using System.Collections;
using System.IO;

namespace VoiceConf
{
    /// <summary>
    /// Dispose, freeAudioResources and the finalizer all stop every source before releasing the
    /// capture buffer and then the device, so no pump is left reading a released buffer.
    /// </summary>
    class RecordSound: IDisposable
    {
        /// <summary>
        /// Returns the identifier of the new timer, which is kept in fetchAudioFrameTimer; WinMM
        /// returns zero when the timer could not be created, and StopRecording only kills a nonzero
        /// identifier.
        /// </summary>
        [DllImport("WinMM.dll", SetLastError = true)]
        private static extern uint timeSetEvent(int msDelay, int msResolution, TimerEventHandler handler, ref int userCtx, int eventType);
        /// <summary>
        /// Stops the periodic timer created by timeSetEvent; StopRecording calls it and then resets
        /// the stored identifier to zero so the kill is not repeated.
        /// </summary>
        [DllImport("WinMM.dll", SetLastError = true)]
        private static extern uint timeKillEvent(uint timerEventId);

        /// <summary>
        /// Matches the WinMM callback signature, so native code can invoke FetchAudioTimerEvent
        /// directly on each timer period.
        /// </summary>
        public delegate void TimerEventHandler(uint id, uint msg, ref int userCtx, int rsv1, int rsv2);

        /// <summary>
        /// Number of stereo frames the capture ring holds. For example, a BufferSize of 1280 gives
        /// a ring of 1280 * 2 * 4 = 10240 bytes.
        /// </summary>
        private const int bufferPositions = 4;
        /// <summary>
        /// Size in bytes of one mono frame as it is sent. initializeAudio reads it again, so
        /// rebuilding the device picks up a changed configuration value.
        /// </summary>
        private int RECBUFFERSIZE = ConfigManager.BufferSize;

        /// <summary>
        /// Mono 16-bit description that is passed to the ADPCM and GSM compressors together with
        /// each frame.
        /// </summary>
        private WaveLib.WaveFormatEx compressWaveFormat;

        private DirectSoundCapture captureDevice = null;
        public CaptureBuffer captureBuffer = null;
        private CaptureBufferDescription captureBufferDescription;
        private WaveFormat waveFormat;
        private NotificationPosition[] positionNotify = new NotificationPosition[bufferPositions + 1];

        private int totalBufferSize;

        private Thread recorderThread = null;
        /// <summary>
        /// Loop guard for ThreadProc. StartRecording clears it before creating the thread and
        /// StopRecording sets it before joining, so the loop can leave on its own.
        /// </summary>
        private bool isFinished = false;
        private VoiceManager vManager = null;
        /// <summary>
        /// Holds the ADPCM and GSM compressors. BufferCompleted searches it by formaterType, and a
        /// codec that is missing from the list falls through to the Speex, Opus or PCM branches.
        /// </summary>
        private ArrayList codecArrayList;

        /// <summary>
        /// Starts as uncompressed PCM. initializeAudio overwrites it only when the configured
        /// compression string matches one of its four names.
        /// </summary>
        private VoiceConfTypes.SoundFormatterType mActiveCodec;

        private RecordingStatisticsInfo recordingStats = new RecordingStatisticsInfo();

        public RecordingStatisticsInfo getRecordingStats
        {
            get { return recordingStats; }
        }

        /// <summary>
        /// Number of consecutive quiet frames that setAutoMute has seen since it last muted; it
        /// unmutes after more than 30.
        /// </summary>
        private int silentCounter = 0;
        /// <summary>
        /// True while setAutoMute holds the speakers muted because speech was detected. Unmuting is
        /// considered only while it is set.
        /// </summary>
        private bool useAutoMute = false;

        /// <summary>
        /// The fade-in ramp is reset whenever the mic is newly enabled, and handleFading applies it
        /// while its fadingSound flag stays set.
        /// </summary>
        private SoundFilter FadeInRecordingSoundFilter = new SoundFilter("fadeInRecording");
        /// <summary>
        /// The fade-out ramp is reset when the mic is turned off. Both pumps keep pulling frames
        /// while it is still fading, so the tail of the ramp is still encoded.
        /// </summary>
        private SoundFilter FadeOutRecordingSoundFilter = new SoundFilter("fadeOutRecording");

        /// <summary>
        /// Holds the mic, wav and remote source flags. Both pumps and BufferCompleted read these
        /// flags on every frame to decide what to read, mix and send.
        /// </summary>
        public RecordingStatus RecordingStatus { get; private set; }
        /// <summary>
        /// Serializes the full start and stop transitions. The early-return paths of StartRecording
        /// and StopRecording change the flags before this lock is taken.
        /// </summary>
        object recordingChangeLock = new object();

        /// <summary>
        /// The last device passed to SetAudioDevice. Both pumps use it to rebuild the capture chain
        /// after an ArgumentException.
        /// </summary>
        private AudioDevice audioDevice;

        /// <summary>
        /// Static timestamps that are shared by every instance and used only to report elapsed
        /// milliseconds in the trace logs.
        /// </summary>
        private static DateTime lastFetchAudioTime = DateTime.Now;
        private static DateTime lastFetchAudioTimerTime = DateTime.Now;
        private DateTime lastAudioSendTime = DateTime.Now;

        /// <summary>
        /// Byte offset in the ring up to which the timer path has already consumed data. It is
        /// always a multiple of RECBUFFERSIZE * 2 and survives from one callback to the next.
        /// </summary>
        int LastReadPos = 0;

        /// <summary>
        /// Together with startRecordingTime, this counts the frames fetched since the last full
        /// start, so StopRecording can log the mean frame rate.
        /// </summary>
        int fetchedAudioFramesLastRecording = 0;
        private DateTime startRecordingTime = DateTime.Now;

        /// <summary>
        /// Static, so a single timer identifier is tracked for the whole process. StopRecording
        /// kills the timer by this value.
        /// </summary>
        static uint fetchAudioFrameTimer;
        static TimerEventHandler TimerDelegate = null;

        /// <summary>
        /// Set through registerPlayer. Remote audio is mixed in only after this is non-null.
        /// </summary>
        private PlaySnd player = null;
        private WavHandler wavHandler = new WavHandler();

        /// <summary>
        /// initializeAudio runs before SetAudioDevice so that the buffer description exists.
        /// SetAudioDevice runs it again and then creates the device and buffer. On this first call
        /// no device exists yet, so no stop or restart happens.
        /// </summary>
        public RecordSound(VoiceManager vm, AudioDevice captureDevice)
        {
            vManager = vm;
            isFinished = false;

            // All three sources start disabled, so nothing is captured until StartRecording is
            // called.
            RecordingStatus = new RecordingStatus(false,false,false);
            codecArrayList = new ArrayList();
            codecArrayList.Add(new MsAdpcmCompress());
            codecArrayList.Add(new GSMCompress());

            mActiveCodec = VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED;

            initializeAudio();
            SetAudioDevice(captureDevice);
            wavHandler.SetWavFile(this.waveFormat.SamplesPerSecond);
            wavHandler.PlayFinished += OnPlayFinished;

            // The stereo debug file is opened only under this flag. BufferCompleted writes to it
            // under the same flag in the echo-cancellation path.
            if (ConfigManager.recordPlayedAndRecordedSound)
            {
                outFile = File.OpenWrite(Path.GetTempPath() + @"\Zalrevel Simulation\vca_stereo_out.pcm");
            }
        }

        /// <summary>
        /// The finalizer closes the debug file and then runs the full Dispose path, including
        /// stopping recording.
        /// </summary>
        ~RecordSound()
        {
            if (outFile != null)
            {
                outFile.Close();
            }
            Dispose();
        }

        /// <summary>
        /// Builds the capture and compression formats, sizes the ring and picks the codec from
        /// configuration; it does not create the device or the buffer.
        /// </summary>
        private void initializeAudio()
        {
            RECBUFFERSIZE = ConfigManager.BufferSize;

            // The capture format is 16-bit stereo PCM. BlockAlignment is 2 * (16 / 8) = 4 bytes,
            // so at a rate of, for example, 16000 Hz the average rate would be 64000 bytes per
            // second.
            waveFormat = new WaveFormat();
            waveFormat.Channels = 2;
            waveFormat.FormatTag = WaveFormatTag.Pcm;
            waveFormat.SamplesPerSecond = WaveParameters.SAMPLESEC;
            waveFormat.BitsPerSample = 16;
            waveFormat.BlockAlignment = (short)(waveFormat.Channels * (waveFormat.BitsPerSample / 8));
            waveFormat.AverageBytesPerSecond = (int)(waveFormat.BlockAlignment * waveFormat.SamplesPerSecond);

            // The capture ring holds bufferPositions stereo frames. Each frame is RECBUFFERSIZE
            // mono bytes doubled for two channels.
            totalBufferSize = RECBUFFERSIZE * 2 * bufferPositions;

            // The DirectSound buffer is sized to the whole ring. Its length, totalBufferSize, is
            // the wrap point for every read position.
            captureBufferDescription = new CaptureBufferDescription();
            captureBufferDescription.BufferBytes = totalBufferSize;
            captureBufferDescription.Format = waveFormat;

            compressWaveFormat.wFormatTag = (UInt16)WaveLib.WaveFormats.Pcm;
            compressWaveFormat.nCHannels = 1;
            compressWaveFormat.nSamplesPerSec = (uint)WaveParameters.SAMPLESEC;
            compressWaveFormat.wBitsPerSample = 16;
            compressWaveFormat.cbSize = 0;
            // One channel of 16 bits gives a block alignment of 1 * (16 / 8) = 2 bytes.
            compressWaveFormat.nBlockAlign = (short)(compressWaveFormat.nCHannels * (compressWaveFormat.wBitsPerSample / 8));
            // This is taken from the stereo capture format, so it is twice the mono rate that the
            // other fields describe.
            compressWaveFormat.nAvgBytesPerSec = (uint)(waveFormat.BlockAlignment * waveFormat.SamplesPerSecond);

            // The comparison is exact and case-sensitive. An unrecognized string keeps the current
            // codec, which is PCM on the first call. A matching string overrides an earlier
            // SetActiveCodec every time the device is rebuilt.
            String compression = ConfigManager.Compression;

            if (compression == "adpcm")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.MS_ADPCM;
            }
            else if (compression == "gsm")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.GSM_6_10;
            }
            else if (compression == "speex")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.SPEEX;
            }
            else if (compression == "opus")
            {
                mActiveCodec = VoiceConfTypes.SoundFormatterType.OPUS;
            }

            if (ConfigManager.wavTxFromFile)
                wavHandler.SetWavFile(this.waveFormat.SamplesPerSecond);
        }

        /// <summary>
        /// Clears only the running frame count; the level and peak statistics are cleared
        /// separately by resetFrameStats.
        /// </summary>
        public void resetRecordedFrames()
        {
            recordingStats.recordedFrames = 0;
        }

        /// <summary>
        /// Zeroes every accumulator, including averageCounter, so the next calculateFrameStats call
        /// averages over that single frame again.
        /// </summary>
        public void resetFrameStats()
        {
            recordingStats.ninetyFivePeekCount = 0;
            recordingStats.ninetyNinePeekCount = 0;
            recordingStats.averageCounter = 0;
            recordingStats.averageLevel = 0;
            recordingStats.totalLevel = 0;
            recordingStats.ninetyFivePeekPercent = 0;
            recordingStats.ninetyNinePeekPercent = 0;
        }

        /// <summary>
        /// All sources are stopped first so neither pump reads the buffer during disposal. The
        /// finally blocks null each reference even when Dispose throws, though the exception still
        /// propagates to the caller.
        /// </summary>
        public void Dispose()
        {
            StopRecording(true, true, true);

            if (captureBuffer != null)
            {
                try
                {
                    captureBuffer.Dispose();
                }
                finally
                {
                    captureBuffer = null;
                }
            }
            if (captureDevice != null)
            {
                try
                {
                    captureDevice.Dispose();
                }
                finally
                {
                    captureDevice = null;
                }
            }
        }

        /// <summary>
        /// Follows the same order as Dispose: stop every source, then release the capture buffer,
        /// then the device. Trace output appears only when logDispose is set.
        /// </summary>
        public void freeAudioResources()
        {
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("RecordSound freeAudioResources");
            }

            StopRecording(true, true, true);

            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("RecordSound freeAudioResources captureBuffer");
            }

            // Unlike Dispose, each disposal failure here is caught and only logged, so both
            // members are always nulled.
            if (captureBuffer != null)
            {
                try
                {
                    try
                    {
                        captureBuffer.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportException(e, ("RecordSound freeAudioResources captureBuffer: " + e.Message));
                        }
                    }
                }
                finally
                {
                    captureBuffer = null;
                }
            }

            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("RecordSound freeAudioResources captureDevice");
            }

            if (captureDevice != null)
            {
                try
                {
                    try
                    {
                        captureDevice.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportException(e, ("RecordSound freeAudioResources captureDevice: " + e.Message));
                        }
                    }
                }
                finally
                {
                    captureDevice = null;
                }
            }
        }

        /// <summary>
        /// Returns the description built by the latest initializeAudio call, which holds the ring
        /// size and the stereo format.
        /// </summary>
        public CaptureBufferDescription getCaptureBufferDescr()
        {
            return captureBufferDescription;
        }

        /// <summary>
        /// The three flags select which sources to enable and are passed to RecordingStatus.Enable.
        /// Sources that are already on stay on.
        /// </summary>
        public void StartRecording(bool mic, bool wav, bool remote)
        {
            // When recording is already running, only the source flags change. A fade-in starts
            // only when the microphone is newly enabled, and the thread or timer is not restarted.
            if (RecordingStatus.IsRecording)
            {
                if (!RecordingStatus.IsRecordingFromMic)
                {
                    if (mic)
                    {
                        FadeInRecordingSoundFilter.initFadeSound();
                    }
                }
                RecordingStatus.Enable(mic, wav, remote);
                return;
            }

            lock (recordingChangeLock)
            {
                // On a fresh start the fade-in ramp is always reset, even when only wav or remote
                // is requested.
                FadeInRecordingSoundFilter.initFadeSound();
                RecordingStatus.Enable(mic, wav, remote);

                // This must be cleared before the thread starts; otherwise a flag left set by the
                // last StopRecording would end the new loop at once.
                isFinished = false;

                if (ConfigManager.useFetchAudioTimer)
                {
                    try
                    {
                        if (ConfigManager.logStartRecording)
                        {
                            ClientWarningManager.get().reportTrace("##### StartRecording - TIMER - fetchOneAudioFramePerInterval " +
                            ConfigManager.fetchOneAudioFramePerInterval +
                            " fetchAudioTimerDelay " + ConfigManager.fetchAudioTimerDelay +
                            " fetchAudioTimerResolution " + ConfigManager.fetchAudioTimerResolution +
                            " totalBufferSize " + totalBufferSize);
                        }
                        int userContext = 0;

                        // One delegate instance is created and reused for every later timer.
                        if (TimerDelegate == null)
                            TimerDelegate = new TimerEventHandler(FetchAudioTimerEvent);

                        // Event type 1 requests a periodic multimedia timer. The delegate is held
                        // in a static field so it is not garbage collected while native code still
                        // calls it.
                        fetchAudioFrameTimer = timeSetEvent(ConfigManager.fetchAudioTimerDelay, ConfigManager.fetchAudioTimerResolution, TimerDelegate, ref userContext, 1);
                    }
                    catch (Exception error)
                    {
                        ClientWarningManager.get().reportException(error, "EXCEPTION RecordSound StartRecording Start timer exception ");
                    }
                }
                else
                {
                    if (ConfigManager.logStartRecording)
                    {
                        ClientWarningManager.get().reportTrace("##### StartRecording SLEEP - totalBufferSize " +
                        totalBufferSize);
                    }
                    // A thread is created only if none exists. StopRecording sets the field back
                    // to null so that the next start creates a fresh one.
                    if (recorderThread == null)
                    {
                        recorderThread = new Thread(ThreadProc);
                        recorderThread.IsBackground = true;
                        recorderThread.Name = "Record";
                        recorderThread.Start();
                    }
                }
                try
                {
                    if (captureBuffer != null)
                    {
                        // Starting in looping mode makes DirectSound wrap around the ring
                        // continuously. Until this call the pumps see Capturing as false and pass
                        // no captured frames on.
                        captureBuffer.Start(true);
                    }
                }
                catch (Exception error)
                {
                    if (ConfigManager.logExceptionsVerbose)
                    {
                        ClientWarningManager.get().reportException(error, "RecordSound StartRecording: " + error.Message);
                    }
                }
                // The statistics counters are reset after capture has started, so the mean logged
                // at stop covers only this recording.
                fetchedAudioFramesLastRecording = 0;
                startRecordingTime = DateTime.Now;
            }
        }
        /**
         * Stop recording
         */
        public void StopRecording(bool mic, bool wav, bool remote)
        {
            if (RecordingStatus.IsRecordingFromMic)
            {
                if (mic)
                {
                    FadeOutRecordingSoundFilter.initFadeSound();
                }
            }
            // Clears only the requested sources. Teardown below runs only once no source remains
            // enabled.
            RecordingStatus.Disable(mic, wav, remote);

            if (RecordingStatus.IsRecording)
            {
                return;
            }

            lock (recordingChangeLock)
            {
                // On a full stop the fade-out is reset again and every flag is cleared, whatever
                // was requested. Because the IsRecording check above looks only at the state after
                // Disable, a call made while already stopped still runs this teardown.
                FadeOutRecordingSoundFilter.initFadeSound();
                RecordingStatus.Disable(true,true,true);

                isFinished = true;
                if (recorderThread != null && recorderThread.IsAlive)
                {
                    // Setting isFinished first lets the loop exit by itself. Abort is used only if
                    // the thread is still alive after the 3 second wait.
                    recorderThread.Join(3000);
                }

                // The timer is killed only when one was started, and the identifier is reset so a
                // later stop does not kill it again.
                if (fetchAudioFrameTimer != 0)
                {
                    timeKillEvent(fetchAudioFrameTimer);
                    fetchAudioFrameTimer = 0;
                }

                // For example, 500 frames over 10 seconds log 50 frames per second and 0.02
                // seconds between frames. The guards give 0 for a zero duration or zero frames.
                TimeSpan timeSpan = DateTime.Now - startRecordingTime;
                double meanFramesPerSec = timeSpan.TotalSeconds > 0 ? fetchedAudioFramesLastRecording / timeSpan.TotalSeconds : 0;
                double meanTimeBetweenFrame = fetchedAudioFramesLastRecording > 0 ? timeSpan.TotalSeconds / fetchedAudioFramesLastRecording : 0;
                if (ConfigManager.logStartRecording)
                {
                    ClientWarningManager.get().reportTrace("##### StopRecording " +
                                                   " fetchedAudioFramesLastRecording " + fetchedAudioFramesLastRecording +
                                                   " timeSpan " + timeSpan.TotalSeconds + "s. " +
                                                   " Mean frames per sec " + meanFramesPerSec +
                                                   " Mean time between frames: " + meanTimeBetweenFrame);
                }

                try
                {

                    if (captureBuffer != null)
                    {
                        // Stopping the capture buffer makes Capturing false, so a pump that is
                        // still running leaves its read branch.
                        captureBuffer.Stop();
                    }
                }
                catch (Exception error)
                {
                    if (ConfigManager.logExceptionsVerbose)
                    {
                        ClientWarningManager.get().reportException(error, "RecordSound StopRecording: " + error.Message);
                    }
                }

                if (recorderThread != null && recorderThread.IsAlive)
                {
                    try
                    {
                        ClientWarningManager.get().reportError("RecordSound.StopRecording aborted a thread");
                        recorderThread.Abort();
                    }
                    catch (Exception stopException)
                    {
                        ClientWarningManager.get().reportException(stopException, "RecordSound.StopRecording exception:");
                    }
                }
                // Cleared whether the thread ended, was aborted or never existed, so
                // StartRecording creates a new one next time.
                recorderThread = null;
            }
        }

        /// <summary>
        /// Both pumps call this once per mono frame, before BufferCompleted, so the statistics
        /// describe the downmixed input before filtering and mixing.
        /// </summary>
        private void calculateFrameStats(byte[] buffer)
        {
            // A long is used because totalLevel can grow across many frames. For example, 640
            // samples at most 32767 each add about 21 million per frame.
            long sum = 0;
            Int16 intVal;
            int peekCount = 0;
            int peek99Count = 0;
            // Walks RECBUFFERSIZE/2 samples, which is the mono frame of RECBUFFERSIZE bytes. The
            // buffer must hold at least RECBUFFERSIZE bytes.
            for (int i = 0; i < RECBUFFERSIZE / 2; i++)
            {
                intVal = BitConverter.ToInt16(buffer, i * 2);
                // Int16.MinValue has no positive counterpart, and Math.Abs would throw
                // OverflowException on it. Clamping it to -32767 keeps the magnitude in 0..32767.
                if (intVal == -32768) intVal = -32767;
                intVal = Math.Abs(intVal);
                // A sample counts as a peak only when it is strictly above each threshold held in
                // recordingStats.
                if (intVal > recordingStats.PERCENT95_PEEK_LEVEL)
                {
                    peekCount++;
                }
                if (intVal > recordingStats.PERCENT99_PEEK_LEVEL)
                {
                    peek99Count++;
                }
                sum += intVal;
            }


            recordingStats.ninetyFivePeekCount += peekCount;
            recordingStats.ninetyNinePeekCount += peek99Count;

            recordingStats.averageCounter++;

            // The percentages are cumulative since the last resetFrameStats, not per frame. The
            // divisor is frames counted times samples per frame.
            recordingStats.ninetyFivePeekPercent = (decimal)recordingStats.ninetyFivePeekCount / (recordingStats.averageCounter * (RECBUFFERSIZE / 2));
            recordingStats.ninetyFivePeekPercent = recordingStats.ninetyFivePeekPercent * 100;
            recordingStats.ninetyNinePeekPercent = (decimal)recordingStats.ninetyNinePeekCount / (recordingStats.averageCounter * (RECBUFFERSIZE / 2));
            recordingStats.ninetyNinePeekPercent = recordingStats.ninetyNinePeekPercent * 100;

            recordingStats.totalLevel += sum;
            // The average magnitude is taken over all samples since reset. The next line rescales
            // it to a percent of full scale; for example, an average of 3277 becomes 10.
            recordingStats.averageLevel = (long)((decimal)recordingStats.totalLevel / (recordingStats.averageCounter * (RECBUFFERSIZE / 2)));
            recordingStats.averageLevel = (long)((decimal)recordingStats.averageLevel / 32767 * 100);
        }

        /// <summary>
        /// IsSettingAudioDevice stays true while the old chain is torn down and the new one is
        /// built, so callers can tell a device switch is in progress.
        /// </summary>
        public void SetAudioDevice(AudioDevice newDevice)
        {
            IsSettingAudioDevice = true;
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace(String.Format("RecordSound SetAudioDevice: {0} isRecording {1} ", newDevice.ToString(), RecordingStatus.ToString()));
            }

            audioDevice = newDevice;
            // The recording state is snapshotted before the stop, because StopRecording clears it.
            // Recording is restarted from this snapshot only if an existing device was torn down.
            RecordingStatus streamCtrlInMicHadStopped = RecordingStatus.GetClone();
            bool isSuccesfulStop = false;
            // On the first call there is no previous device, so isSuccesfulStop stays false and
            // recording is never restarted from here.
            if (captureDevice != null)
            {
                isSuccesfulStop = true;
                // StopRecording is called when recording is active or a thread object remains. It
                // clears every source, which is why the snapshot above was taken first.
                if (recorderThread != null || RecordingStatus.IsRecording)
                {
                    StopRecording(true, true, true);
                }
                // A failure to dispose the old buffer or device is logged only under logDispose.
                // The fields are then replaced by the new objects below.
                try
                {
                    if (captureBuffer != null)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("RecordSound SetAudioDevice call: captureBuffer.Dispose");
                        }
                        captureBuffer.Dispose();
                    }
                    if (captureDevice != null)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("RecordSound SetAudioDevice call: captureDevice.Dispose");
                        }
                        captureDevice.Dispose();
                    }
                }
                catch (Exception error)
                {
                    if (ConfigManager.logDispose)
                    {
                        ClientWarningManager.get().reportException(error, "RecordSound SetAudioDevice dispose failed: " + error.Message);
                    }
                }
            }
            try
            {
                // Rerunning initializeAudio picks up the current BufferSize and compression
                // settings before the new buffer is created.
                initializeAudio();
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("RecordSound SetAudioDevice setting captureDevice");
                }

                // The capture device is opened by the GUID of the chosen audio device, and the
                // buffer is created on it with the current description.
                captureDevice = new DirectSoundCapture(newDevice.Guid());
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("RecordSound SetAudioDevice setting captureBuffer");
                }

                captureBuffer = new CaptureBuffer(captureDevice, captureBufferDescription);
            }
            catch (Exception error)
            {
                if(ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportException(error, "RecordSound SetAudioDevice init failed: " + error.Message);
                }
            }

            // Restart recording if needed
            if (isSuccesfulStop && streamCtrlInMicHadStopped.IsRecording)
            {
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("RecordSound SetAudioDevice Restart Recording");
                }
                StartRecording(streamCtrlInMicHadStopped.IsRecordingFromMic, streamCtrlInMicHadStopped.IsRecordingFromWav, streamCtrlInMicHadStopped.IsRecordingFromRemote);
            }

            IsSettingAudioDevice = false;
        }

        /// <summary>
        /// Public flag that SetAudioDevice sets at its start and clears at its end.
        /// </summary>
        public bool IsSettingAudioDevice;

        /// <summary>
        /// A single filter instance processes every frame in place at the start of BufferCompleted,
        /// whichever pump delivered it.
        /// </summary>
        private BiQuadFilter hiPassFilter = new BiQuadFilter();

        /**
         * Recorder thread
         */
        private void ThreadProc()
        {
            // The read position is local and starts at 0 for each new thread. Unlike the timer
            // path, it is not shared.
            int capturePos = 0;
            int readPos = 0;
            int readableSize = 0;
            try
            {
                while (!isFinished)
                {
                    
                    // The loop keeps running after every source is off while the fade-out is still
                    // in progress, so the end of the ramp is still delivered.
                    if (!RecordingStatus.IsRecording && !FadeOutRecordingSoundFilter.fadingSound)
                    {
                        break;
                    }

                    try
                    {
                        do
                        {
                            // With no buffer the loop sleeps briefly and breaks out of the wait.
                            // The null check below then skips the read, and the outer loop tries
                            // again.
                            if (captureBuffer == null)
                            {
                                Thread.Sleep(5);
                                break;
                            }

                            capturePos = captureBuffer.CurrentCapturePosition;
                            // DirectSound's read cursor marks how far the data can safely be read.
                            // Everything between readPos and this cursor is complete audio.
                            int currentReadPos = captureBuffer.CurrentReadPosition;
                            // The capture buffer is circular. When the hardware read cursor has
                            // wrapped past the end, the readable span is the tail plus the head.
                            // Example: with total 4000, readPos 3500 and cursor 500, 1000 bytes
                            // are readable.
                            if (currentReadPos < readPos)
                            {
                                readableSize = totalBufferSize - readPos + currentReadPos;
                            }
                            else
                            {
                                readableSize = currentReadPos - readPos;
                            }
                        
                            TimeSpan ts = DateTime.Now - lastFetchAudioTimerTime;
                            if (ConfigManager.logTxFetchAudiFrames && readableSize >= totalBufferSize)
                            {
                                ClientWarningManager.get().reportTrace( "TX10 ThrPr " + ts.TotalMilliseconds + " ReadyBytes " + readableSize + " DIRECTSOUND_BUFF_FULL");
                            }
                            else
                            if (ConfigManager.logTxFetchAudiFrames)
                            {
                                ClientWarningManager.get().reportTrace( "TX10 ThPr " + ts.TotalMilliseconds + " ReadyBytes " + readableSize );
                            }
                            lastFetchAudioTimerTime = DateTime.Now;
                            
                            // Polls every 10 ms until one full stereo frame is ready or capture
                            // stops. The loop also exits on a null buffer without waiting.
                            if ( readableSize < RECBUFFERSIZE * 2 )
                            {
                                Thread.Sleep( 10 );
                            }
                        }
                        while (readableSize < RECBUFFERSIZE * 2 && captureBuffer.Capturing);

                        // Called on every pass once the wait is over, so it runs at the pace at
                        // which capture frames become ready.
                        vManager.player.doPlay();

                        if (captureBuffer != null && captureBuffer.Capturing)
                        {
                            // This buffer stays all zeros unless the mic is on or a fade-out is
                            // running. A wav-only or remote-only recording then still consumes
                            // ring data and passes silence on for mixing.
                            byte[] recordData = new byte[RECBUFFERSIZE];

                            if (RecordingStatus.IsRecordingFromMic || FadeOutRecordingSoundFilter.fadingSound)
                            {
                                // Stereo capture needs twice the bytes of the mono frame that is
                                // sent. That is why every readiness check compares against
                                // RECBUFFERSIZE * 2.
                                byte[] s_recordData = new byte[RECBUFFERSIZE * 2];
                                // readPos is always a multiple of RECBUFFERSIZE * 2 and the ring
                                // holds exactly four such frames, so the read never straddles the
                                // wrap point. For example, with 2560-byte stereo frames, readPos
                                // cycles through 0, 2560, 5120 and 7680.
                                captureBuffer.Read<byte>(s_recordData, 0, s_recordData.Length, readPos);

                                // The loop index steps through mono output bytes, two at a time.
                                // Each mono sample at output offset i reads the stereo frame at
                                // offset 2*i, whose left value is at 2*i and right value at 2*i+2.
                                for (int i = 0; i < RECBUFFERSIZE; i += 2)
                                {
                                    // Averages each left/right sample pair into one mono sample.
                                    // The stereo source is read at byte offset i*2, so
                                    // RECBUFFERSIZE stereo bytes become RECBUFFERSIZE/2 bytes of
                                    // mono... actually 2*RECBUFFERSIZE stereo bytes become
                                    // RECBUFFERSIZE mono bytes. Example: left 1000, right 1001
                                    // gives 1000.5, which rounds to 1000 (banker's rounding).
                                    float temp = 0.5f * ((float)BitConverter.ToInt16(s_recordData, (i * 2)) + (float)BitConverter.ToInt16(s_recordData, (i * 2) + 2));
                                    BitConverter.GetBytes((short)Math.Round(temp)).CopyTo(recordData, i);
                                }
                            }

                            TimeSpan ts = DateTime.Now - lastFetchAudioTime;

                            if (ConfigManager.logTxFetchAudiFrames)
                            {
                                ClientWarningManager.get().reportTrace("TX11 ThrPr " + ts.TotalMilliseconds + " Fetch " + RECBUFFERSIZE + " of " + readableSize);
                            }
                            if (ConfigManager.logTxFetchAudiFramesWithFrame)
                            {
                                ClientWarningManager.get().reportTrace("TF ThrPr PCM " + BitConverter.ToString(recordData, 0, 20) + "..." + BitConverter.ToString(recordData, recordData.Length - 11, 10));
                            }
                            lastFetchAudioTime = DateTime.Now;
                            fetchedAudioFramesLastRecording ++;

                            // Statistics are taken on the mono frame, including silent frames when
                            // the mic is off, so those frames lower the average level.
                            calculateFrameStats(recordData);

                            // The read position advances by the stereo bytes consumed and wraps at
                            // totalBufferSize. This keeps it inside the ring of bufferPositions
                            // stereo frames.
                            readPos = (readPos + RECBUFFERSIZE * 2) % totalBufferSize;
                            recordingStats.recordedFrames++;
                            // The frame is handed on synchronously, so encoding and sending run on
                            // this thread before the next wait begins.
                            BufferCompleted(recordData, recordData.Length);

                        }
                        else if (RecordingStatus.IsRecordingFromWav && wavHandler.isPlaying == true)
                        {
                            // While a wav file plays without live capture, silent frames are
                            // pushed so the file still gets mixed and sent at frame pace.
                            byte[] emptyRecordData = new byte[RECBUFFERSIZE];
                            BufferCompleted(emptyRecordData, emptyRecordData.Length);
                        }
                    }
                    catch (System.ArgumentException)
                    {
                        // An ArgumentException from the buffer is handled by rebuilding the
                        // capture device on a pool thread, which restarts recording; this thread
                        // ends. All other per-iteration exceptions are swallowed so the loop keeps
                        // running.
                        ThreadPool.QueueUserWorkItem(state => SetAudioDevice(audioDevice));
                        break;
                    }

                    catch (Exception)
                    {
                    }
                }
            }
            catch (ThreadAbortException)
            {
                //do Nothing
            }
            catch (Exception e)
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportTrace("RecordSound ThreadProc: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Runs on the WinMM timer thread once per period. It reads every full frame that is ready,
        /// or only one frame when fetchOneAudioFramePerInterval is set, and processes each frame
        /// the same way as ThreadProc.
        /// </summary>
        private void FetchAudioTimerEvent(uint id, uint msg, ref int userCtx, int rsv1, int rsv2)
        {
            int capturePos = 0;
            int readPos = 0;
            int readableSize = 0;
            try
            {
                // As in ThreadProc, frames are still pulled during a fade-out after every source
                // has been turned off.
                if (RecordingStatus.IsRecording || FadeOutRecordingSoundFilter.fadingSound)
                {
                    do
                    {
                        if ((captureBuffer == null) || (!captureBuffer.Capturing))
                        {
                            break;
                        }
                        capturePos = captureBuffer.CurrentCapturePosition;
                        // Here readPos holds the hardware read cursor, not the position already
                        // consumed, which is LastReadPos.
                        readPos = captureBuffer.CurrentReadPosition;

                        // Uses the shared LastReadPos field, unlike ThreadProc's local readPos,
                        // because every timer callback must resume where the previous one stopped.
                        // The wrap arithmetic is the same as in ThreadProc.
                        if (readPos < LastReadPos)
                        {
                            readableSize = totalBufferSize - LastReadPos + readPos;
                        }
                        else
                        {
                            readableSize = readPos - LastReadPos;
                        }

                        TimeSpan ts = DateTime.Now - lastFetchAudioTimerTime;
                        if (ConfigManager.logTxFetchAudiFrames && readableSize >= totalBufferSize)
                        {
                            ClientWarningManager.get().reportTrace("TX15 TimerEv " + ts.TotalMilliseconds + " ReadyBytes " + readableSize + " DIRECTSOUND_BUFF_FULL");
                        }
                        else
                        if (ConfigManager.logTxFetchAudiFrames)
                        {
                            ClientWarningManager.get().reportTrace("TX15 TmEv " + ts.TotalMilliseconds + " ReadyBytes " + readableSize);
                        }
                        lastFetchAudioTimerTime = DateTime.Now;
                        // A frame is taken only when a whole stereo frame of RECBUFFERSIZE * 2
                        // bytes is ready. Otherwise the callback leaves and the next period checks
                        // again.
                        if (readableSize >= RECBUFFERSIZE * 2 && captureBuffer.Capturing)
                        {
                            byte[] recordData = new byte[RECBUFFERSIZE];

                            // Real samples are read only while the mic is on; otherwise the mono
                            // frame stays silent but the ring position still advances.
                            if (RecordingStatus.IsRecordingFromMic)
                            {
                                byte[] s_recordData = new byte[RECBUFFERSIZE * 2];
                                captureBuffer.Read<byte>(s_recordData, 0, s_recordData.Length, LastReadPos);

                                for (int i = 0; i < RECBUFFERSIZE; i += 2)
                                {
                                    float temp = 0.5f * ((float)BitConverter.ToInt16(s_recordData, (i * 2)) + (float)BitConverter.ToInt16(s_recordData, (i * 2) + 2));
                                    BitConverter.GetBytes((short)Math.Round(temp)).CopyTo(recordData, i);
                                }
                            }

                            ts = DateTime.Now - lastFetchAudioTime;

                            if (ConfigManager.logTxFetchAudiFrames)
                            {
                                ClientWarningManager.get().reportTrace("TX16 TmEv " + ts.TotalMilliseconds + " Fetch " + RECBUFFERSIZE + " of " + readableSize);
                            }
                            if (ConfigManager.logTxFetchAudiFramesWithFrame)
                            {
                                ClientWarningManager.get().reportTrace("TF TmEv PCM " + BitConverter.ToString(recordData, 0, 20) + "..." + BitConverter.ToString(recordData, recordData.Length - 11, 10));
                            }
                            lastFetchAudioTime = DateTime.Now;
                            fetchedAudioFramesLastRecording ++;

                            calculateFrameStats( recordData );
                            
                            // Wraps in the same way as ThreadProc's readPos. Because it is a
                            // field, the next callback resumes from here.
                            LastReadPos = (LastReadPos + RECBUFFERSIZE * 2) % totalBufferSize;
                            recordingStats.recordedFrames++;
                            BufferCompleted(recordData, recordData.Length);
                            // Subtracting the consumed frame lets the loop drain the backlog. For
                            // example, 6000 ready bytes with 2560-byte frames yield two frames and
                            // leave 880 bytes for the next period.
                            readableSize -= RECBUFFERSIZE * 2;
                        }
                    } while (!ConfigManager.fetchOneAudioFramePerInterval && readableSize >= RECBUFFERSIZE * 2);
                }
            }
            catch (System.ArgumentException aexp)
            {
                // Unlike ThreadProc, the capture chain is rebuilt directly on the timer callback
                // thread rather than on a pool thread.
                SetAudioDevice(audioDevice);
                ClientWarningManager.get().reportException(aexp, "EXCEPTION FetchAudioTimerEvent ArgumentException ");
            }
            catch (Exception exp)
            {
                ClientWarningManager.get().reportException(exp, "EXCEPTION FetchAudioTimerEvent exception EXCEPTION");
            }
        }

        private FileStream outFile;
        /// <summary>
        /// Running count of bytes written to the debug file, increased by 640 per echo-cancellation
        /// chunk.
        /// </summary>
        private int out_fileOffset = 0;

        /// <summary>
        /// Processes one mono frame: high-pass filter, optional wav and remote mixing, a copy to
        /// the audio-route queue, then fading and encoding with the active codec, and finally
        /// sending. The size argument is the original frame length and is passed unchanged to the
        /// ADPCM and GSM compressors.
        /// </summary>
        private void BufferCompleted(byte[] data, int size)
        {
            // Filled only by the remote mix for a LinkBox channel. Only the Opus branch encodes
            // and sends it.
            byte[] DoctorHeadPhoneData = null;

            // Filtering runs before mixing, so wav-file and remote audio added below skip the
            // high-pass stage.
            hiPassFilter.process(data);

            // When a wav file is playing, the frame is replaced by the mix of the mic frame and
            // the next part of the file.
            if (RecordingStatus.IsRecordingFromWav || ConfigManager.wavTxFromFile)
            {
                if (wavHandler.isPlaying)
                    data = wavHandler.MixNextBytes(data, this.waveFormat);
            }

            // Remote audio is mixed in only for the LinkBox channel type and only after a player
            // has been registered.
            if (RecordingStatus.IsRecordingFromRemote && player != null && vManager.getCurrentChannelType() == ChannelType.LINKBOX)
            {
                data = player.MixNextBytes(data, vManager.getLinkBox2ndGenChannelName(), out DoctorHeadPhoneData);
            }

            // The mixed but not yet faded frame is also queued for audio routing when routing is
            // enabled on a routing or virtual channel and the mic is on. A queueing failure is
            // logged and the frame is still encoded.
            if (vManager.getDeviceConfiguration().EnableAudioRoute)
            {
                if (vManager.getCurrentChannelType() == ChannelType.AUDIO_ROUTING ||
                    vManager.getCurrentChannelType() == ChannelType.VIRTUAL)
                {
                    if (RecordingStatus.IsRecordingFromMic)
                    {
                        try
                        {
                            vManager.player.addDataToAudioRouteMicQueue( data );
                        }
                        catch (Exception exp)
                        {
                            ClientWarningManager.get().reportException(exp, "BufferCompleted: addDataToAudioRouteQueue failed" + exp.Message);
                        }
                    }
                }
            }

            int index;
            // The codec value is kept as an int and cast back when sending, so the receiver is
            // told the same format type.
            int p = (int)GetActiveCodec();
            // Linear search of the compressor list. When nothing matches, index ends equal to
            // Count.
            for (index = 0; index < codecArrayList.Count; index++)
            {
                if (((Compress)codecArrayList[index]).formaterType == GetActiveCodec())
                {
                    break;
                }
            }

            // The codec lookup matches the active type against the ADPCM and GSM list. Speex, Opus
            // and PCM are not in the list and fall to the branches below.
            byte[] compressedData = new byte[size];
            // The ADPCM and GSM path fades the frame, rounds it back to 16-bit bytes and
            // compresses it with the mono format before sending.
            if (index < codecArrayList.Count)
            {
                compressedData = ConvertFloatArrayToByteArray(handleFading(data));
                compressedData = ((Compress)codecArrayList[index]).compressSound(compressWaveFormat,
                                                                                  compressedData,
                                                                                  size);
                vManager.sendMessage(compressedData, (VoiceConfTypes.SoundFormatterType)p);
                ClientWarningManager.get().reportTrace("TX20 RecSnd RecSnd-AUDIO");
            }
            else if (GetActiveCodec() == VoiceConfTypes.SoundFormatterType.SPEEX)
            {
                TimeSpan ts = DateTime.Now - lastAudioSendTime;
                if ( ConfigManager.logTxRecSoundSpeexFrames)
                {
                    ClientWarningManager.get().reportTrace("TX21 RecSnd-SPEEX " + ts.TotalMilliseconds);
                }

                // The Speex compressor takes the faded float samples directly. An empty result is
                // not sent.
                compressedData = vManager.speexCompressor.CompressSound(handleFading(data));
                if (ConfigManager.logTxFetchAudiFramesWithFrame)
                {
                    ClientWarningManager.get().reportTrace("TF SPEEX " + BitConverter.ToString(compressedData, 0, 20) + "..." + BitConverter.ToString(compressedData, compressedData.Length - 11, 10));
                }
                if (compressedData.Length > 0)
                {
                    vManager.sendMessage(compressedData, (VoiceConfTypes.SoundFormatterType)p);
                }
                ts = DateTime.Now - lastAudioSendTime;
                ClientWarningManager.get().reportTrace("TX22 RecSnd " + ts.TotalMilliseconds);
                lastAudioSendTime = DateTime.Now;
            }
            else if (GetActiveCodec() == VoiceConfTypes.SoundFormatterType.OPUS)
            {
                // create new webrtc instance if required
                if (vManager.newWebRTCInitRequired)
                {
                    vManager.updateWebRTCInit();
                }

                // The WebRTC echo-cancellation path runs only when two-way communication, the new
                // echo cancellation and the manikin role are all enabled.
                if ((ConfigManager.twoWayCommunicationEnabled) && (ConfigManager.useNewEchoCancellation) && (ConfigManager.sGet().IsManikin))
                {
                    // Echo cancellation works in 160-sample chunks. The 640 samples assume the
                    // frame holds at least 1280 bytes, and BlockCopy reads exactly that many.
                    int elemesPerChunk = 160;
                    int totalElements = 640;
                    short[] recordedAudioProcessed = new short[totalElements];
                    int byteCount = totalElements * 2;
                    short[] recordedAudio = new short[totalElements];
                    System.Buffer.BlockCopy(data, 0, recordedAudio, 0, byteCount);
                    float[] soundplayedAudio = vManager.player.getLastBuffer();
                    // The played reference must match the frame length. If it does not, silence is
                    // fed so the canceller still gets one play chunk per record chunk.
                    if (soundplayedAudio == null || soundplayedAudio.Length != totalElements)
                        soundplayedAudio = new float[totalElements];
                    // The played floats are rounded to 16-bit bytes and then viewed as shorts, so
                    // both inputs to the canceller are 640 samples of 16-bit audio.
                    byte[] soundplayedAudioRaw = ConvertFloatArrayToByteArray(soundplayedAudio);
                    short[] soundplayedAudio16 = new short[totalElements];
                    System.Buffer.BlockCopy(soundplayedAudioRaw, 0, soundplayedAudio16, 0, byteCount);

                    // Four passes cover the frame, with k at 0, 160, 320 and 480.
                    int k = 0;
                    while (k < totalElements)
                    {
                        short[] chunk1 = new short[elemesPerChunk];
                        Array.Copy(soundplayedAudio16, k, chunk1, 0, elemesPerChunk);
                        // Each played chunk is given before the matching recorded chunk, so the
                        // canceller has the far-end reference when it processes the microphone
                        // data.
                        vManager.webrtc_voe.Play_int(chunk1);

                        short[] chunk = new short[elemesPerChunk];
                        short[] chunk_out = new short[elemesPerChunk];
                        Array.Copy(recordedAudio, k, chunk, 0, elemesPerChunk);
                        int delay = ConfigManager.echoDelayNewEchoCancellation;
                        // The configured delay is passed with every recorded chunk, and the
                        // canceller writes its output to chunk_out.
                        vManager.webrtc_voe.Record_int(chunk, chunk_out, delay);
                        Array.Copy(chunk_out, 0, recordedAudioProcessed, k, elemesPerChunk);

                        k += elemesPerChunk;

                        if (ConfigManager.recordPlayedAndRecordedSound)
                        {
                            // Interleaves played and recorded audio as left and right channels of
                            // a stereo debug file. This writes 640 bytes per chunk.
                            int write_count = elemesPerChunk * 2 * 2;// 16 bit * 2 channels
                            byte[] write_temp = new byte[write_count];
                            short[] write_30_temp = new short[elemesPerChunk * 2];
                            for (int j = 0; j < elemesPerChunk; j++)
                            {
                                write_30_temp[j << 1] = chunk1[j];
                                if (ConfigManager.recordWithEchoCancellation)
                                {
                                    write_30_temp[(j << 1) + 1] = chunk_out[j];
                                }
                                else
                                {
                                    write_30_temp[(j << 1) + 1] = chunk[j];
                                }
                            }
                            Buffer.BlockCopy(write_30_temp, 0, write_temp, 0, write_temp.Length);
                            outFile.Write(write_temp, 0, write_count);
                            out_fileOffset += write_count;
                        }
                    }

                    // Only these 640 processed samples reach the encoder in this path; they go
                    // back to bytes so handleFading can fade them like any other frame.
                    byte[] byteArrayRecordedAudio = ConvertShortArrayToByteArray(recordedAudioProcessed);


                    compressedData = vManager.opusCompressor.Encode(ConvertFloatArrayToShortArray(handleFading(byteArrayRecordedAudio)));

                    // get vqe delay metrics
                    if (vManager.wantsDelayMetrics)
                    {
                        vManager.wantsDelayMetrics = false;
                        int median = 0;
                        int std = 0;
                        float poor_delays=0f;
                        vManager.webrtc_voe.Get_delay_metrics(ref median,ref std,ref poor_delays);
                        ClientWarningManager.get().reportTrace("DelayMetrics: Median=" + median + " Std=" + std + " Fraction poor delays=" + poor_delays);
                    }
                }
                else
                {
                    // Without echo cancellation the whole frame is faded, converted to shorts and
                    // encoded.
                    compressedData = vManager.opusCompressor.Encode(ConvertFloatArrayToShortArray(handleFading(data)));
                }
                if (compressedData.Length > 0)
                {
                    // Frames are still sent during fade-in or fade-out so the ramp reaches the
                    // receiver. Otherwise the active channel is cleared instead.
                    if (RecordingStatus.IsRecordingFromMic ||
                        vManager.getShouldSendWhenNotSpeaking() ||
                        FadeInRecordingSoundFilter.fadingSound ||
                        FadeOutRecordingSoundFilter.fadingSound)
                    {
                        vManager.sendMessage(compressedData, (VoiceConfTypes.SoundFormatterType)p);
                    }
                    else
                    {
                        vManager.setActiveChannel("");
                    }
                }
                // The headphone audio from the remote mix is faded and encoded with a separate
                // encoder for the LinkBox. Unlike the main stream, it is also sent while only wav
                // is recording.
                if (DoctorHeadPhoneData != null && DoctorHeadPhoneData.Length > 0)
                {
                    compressedData = vManager.opusCompressorLinkBox.Encode(ConvertFloatArrayToShortArray(handleFading(DoctorHeadPhoneData)));
                    if (RecordingStatus.IsRecordingFromMic ||
                        vManager.getShouldSendWhenNotSpeaking() ||
                        FadeInRecordingSoundFilter.fadingSound ||
                        FadeOutRecordingSoundFilter.fadingSound ||
                        RecordingStatus.IsRecordingFromWav)
                    {
                        vManager.sendMessageToLinkBox(compressedData, (VoiceConfTypes.SoundFormatterType)p);
                    }
                    else
                    {
                        vManager.setActiveChannel("");
                    }
                }
                // Updated only in the Speex and Opus branches, since only they report the time
                // between sends.
                lastAudioSendTime = DateTime.Now;
            }
            else
            {
                // For PCM the frame is faded and rounded back to 16-bit bytes, then sent without
                // compression.
                compressedData = ConvertFloatArrayToByteArray(handleFading(data));
                ClientWarningManager.get().reportTrace("TX23 RecSnd-PCM");
                vManager.sendMessage(compressedData, VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED);
            }

        }

        private short Float2Int16(float flSample)
        {
            // Maps -1..1 onto 16-bit values with rounding half up. For example, 0.5 gives 16384.
            // An input of exactly 1.0 gives 32768, which overflows the short.
            return (short)Math.Floor(32768.0f * flSample + 0.5f);
        }

        /// <summary>
        /// Maps 16-bit values onto -1..1; for example, -32768 gives -1.0 and 16384 gives 0.5.
        /// </summary>
        private float IntToFloat( int iSample )
        {
            return (float)((float)iSample / 32768.0f );
        }
        /// <summary>
        /// Returns the frame as floats on the 16-bit scale. It runs auto-mute detection, then the
        /// fade-out, then the fade-in, and finally the noise preprocessor when it applies.
        /// </summary>
        private float[] handleFading(byte[] data)
        {
            // Works on a copy so auto-mute inspection and fading never alter the caller's buffer.
            byte[] newdata = new byte[data.Length];
            data.CopyTo(newdata, 0);

            if (vManager.useAutoSpeakerMute)
                setAutoMute(newdata);

            float[] newData = ConvertByteArrayToFloatArray(newdata);


            float[] returning = newData;

            // Both ramps apply in turn when both are in progress, fade-out first.
            if (FadeOutRecordingSoundFilter.fadingSound)
            {
                returning = FadeOutRecordingSoundFilter.fadeSound(returning, 15, SoundFilter.FadeDirection.Out);
            }
            if (FadeInRecordingSoundFilter.fadingSound)
            {
                returning = FadeInRecordingSoundFilter.fadeSound(returning, 5, SoundFilter.FadeDirection.In);
            }

            if ((ConfigManager.sGet().IsManikin) && (ConfigManager.useNoiseReduction))
            {
                // The preprocessor is skipped when the WebRTC echo path already processed the
                // frame, so noise reduction is not applied twice.
                if (!ConfigManager.twoWayCommunicationEnabled || !ConfigManager.useNewEchoCancellation)
                {
                    vManager.soundPreprocessor.Preprocess( returning );
                }
            }

            return returning;
        }

        /// <summary>
        /// Works on raw bytes, not samples, so both bytes of each zero sample count. For example,
        /// an all-silent 1280-byte frame counts 1280 zeros, far above 100.
        /// </summary>
        private void setAutoMute(byte[] recdata)
        {
            int numberOfNullValues = 0;

            foreach (byte b in recdata)
            {
                if (b == 0)
                    numberOfNullValues++;
            }

            // Counts zero bytes as a crude speech detector. Fewer than 60 zeros is treated as
            // talking and mutes the speakers. Between 60 and 100 zeros leaves the state unchanged.
            if (numberOfNullValues < 60)
            {
                useAutoMute = true;
                if (vManager.isSpeakerMuted() == false)
                {
                    vManager.muteAll(); //No need to hear yourself talk since the sim will too.
                    silentCounter = 0;
                    vManager.updateGui();
                }
            }
            else if (useAutoMute == true && numberOfNullValues > 100)
            {
                // Unmuting only happens after more than 30 consecutive quiet frames, so short
                // pauses do not toggle the speakers. Any loud frame resets the count only when it
                // newly mutes.
                if (++silentCounter > 30)
                {
                    useAutoMute = false;
                    if (vManager.isSpeakerMuted())
                    {
                        vManager.unMuteAll();
                        vManager.updateGui();
                    }
                }
            }
        }

        /// <summary>
        /// The chosen codec takes effect on the next frame. initializeAudio replaces it whenever
        /// the configured compression string is recognized.
        /// </summary>
        public void SetActiveCodec( VoiceConfTypes.SoundFormatterType fType )
        {
            mActiveCodec = fType;
        }

        public VoiceConfTypes.SoundFormatterType  GetActiveCodec()
        {
            return mActiveCodec;
        }

        /// <summary>
        /// Reads little-endian byte pairs. An odd trailing byte is ignored; for example, 3 bytes
        /// give 1 float.
        /// </summary>
        private float[] ConvertByteArrayToFloatArray(byte[] byteArray)
        {
            float[] floatArr = new float[byteArray.Length / 2];
            for (int i = 0; i < floatArr.Length; i++)
            {
                floatArr[i] = (float)BitConverter.ToInt16(byteArray, i * 2);
            }
            return floatArr;
        }

        /// <summary>
        /// Each short becomes two little-endian bytes at offset 2 * i, which reverses
        /// ConvertByteArrayToFloatArray apart from the float step.
        /// </summary>
        private byte[] ConvertShortArrayToByteArray(short[] shortArray)
        {
            byte[] byteArr = new byte[shortArray.Length * 2];
            for (int i = 0; i < shortArray.Length; i++)
            {
                BitConverter.GetBytes(shortArray[i]).CopyTo(byteArr, 2 * i);
            }

            return byteArr;
        }

        private byte[] ConvertFloatArrayToByteArray(float[] convertee)
        {
            byte[] byteArr = new byte[convertee.Length * 2];
            for (int i = 0; i < convertee.Length; i++)
            {
                // The floats here are already on the 16-bit scale, not -1..1. Math.Round uses
                // banker's rounding, so 2.5 becomes 2.
                BitConverter.GetBytes((short)Math.Round(convertee[i])).CopyTo(byteArr, 2 * i);
            }
            return byteArr;
        }

        /// <summary>
        /// Uses the same rounding as ConvertFloatArrayToByteArray, so the Opus encoder and the byte
        /// paths receive identical sample values.
        /// </summary>
        private short[] ConvertFloatArrayToShortArray(float[] convertee)
        {
            short[] shortArray = new short[convertee.Length ];
            for (int i = 0; i < convertee.Length; i++)
            {
                shortArray[i] = (short)Math.Round( convertee[i] );
            }
            return shortArray;
        }

        public delegate void PlayFinishedHandler(object sender);
        /// <summary>
        /// Raised by OnPlayFinished with this instance as the sender when the wav handler reports
        /// that playback has finished.
        /// </summary>
        public event PlayFinishedHandler PlayFinished;

        /// <summary>
        /// The call is passed to the wav handler, which also supplies the length of the sound.
        /// </summary>
        internal bool PlayFileOnce(string path, out long soundLength)
        {
            return wavHandler.PlayOnce(path, out soundLength);
        }

        internal void PauseFile()
        {
            wavHandler.Pause();
        }

        /// <summary>
        /// Subscribed to the wav handler in the constructor. The event is raised only when it has
        /// subscribers.
        /// </summary>
        public void OnPlayFinished(object sender)
        {
            if (PlayFinished != null)
                PlayFinished(this);
        }

        /// <summary>
        /// Registering a player enables remote mixing in BufferCompleted for LinkBox channels.
        /// </summary>
        internal void registerPlayer(PlaySnd player)
        {
            this.player = player;
        }
    }
}
