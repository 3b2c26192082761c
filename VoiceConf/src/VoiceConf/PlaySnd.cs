/*
 * Mixes decoded voice from remote senders into a looping 16-bit mono DirectSound buffer, and
 * optionally into a second "audio route" buffer on another device. Incoming packets enter through
 * OnWriteBuffer. There they are decoded, faded or silenced, and passed to AddData, which queues
 * them in one SoundBuffer per sender in listOfUsers. On the output side, doPlay waits for
 * DirectSound to pass a chunk boundary and then calls Play, which lets PlayChunk mix one chunk per
 * free quarter of the buffer and write it at writePos. For the route, PlayChunk pushes its route
 * mix onto the UDP queue and mic frames arrive through addDataToAudioRouteMicQueue;
 * PThreadProcAudioRoute then sums both queues into the second buffer. SetAudioDevice must build
 * the buffer and notifications before StartPlaying, and StopPlaying runs before any buffer or
 * device is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Threading;

using SlimDX.DirectSound;
using SlimDX.Multimedia;

using System.Diagnostics;
using NetDataLib;
using WaveLib;

using VoiceConfTypes;
using System.Runtime.InteropServices;


namespace VoiceConf
{
    public partial class PlaySnd : IDisposable
    {
        /// <summary>
        /// Size in bytes of one chunk, the unit of every write to either DirectSound buffer. At
        /// 16-bit mono a chunk holds PLAYBUFFERSIZE / 2 samples, which is why every float mix
        /// buffer here has half this length. initializeAudio re-reads it, so a device change picks
        /// up a changed ConfigManager.BufferSize.
        /// </summary>
        private int PLAYBUFFERSIZE = ConfigManager.BufferSize;
        /// <summary>
        /// Each DirectSound buffer holds this many chunks back to back, with one notification at
        /// the end of each chunk.
        /// </summary>
        const int bufferPositions = 4;
        const int silentBoundary = 135;

        public WaveFormatEx compressWaveFormat;

        Thread playThread;
        DirectSound playbackDevice;
        /// <summary>
        /// Main speaker buffer, four chunks long and played looping from StartPlaying; PlayChunk
        /// fills it chunk by chunk through writeDataToPlayBuffer.
        /// </summary>
        public SecondarySoundBuffer playbackBuffer;
        object jBufLock = new object();
        SoundBufferDescription playbackBufferDescription;

        WaveFormat waveFormat;
        AutoResetEvent notificationEvent;

        /// <summary>
        /// setNotifications replaces this with a four-entry array before handing it to DirectSound.
        /// </summary>
        NotificationPosition[] positionNotify = new NotificationPosition[bufferPositions + 1];
        /// <summary>
        /// PLAYBUFFERSIZE * bufferPositions, the byte length of both DirectSound buffers; getSpace
        /// and the write cursors wrap modulo this value.
        /// </summary>
        int totalBufferSize;
        /// <summary>
        /// Byte offset of the next chunk in playbackBuffer. It advances by PLAYBUFFERSIZE modulo
        /// totalBufferSize after each successful write and stays on a chunk boundary, because
        /// writeDataToPlayBuffer only writes chunks of exactly that length.
        /// </summary>
        int writePos;

        /// <summary>
        /// Set by StopPlaying to end PThreadProc's wait loop and to make Play return at once;
        /// StartPlaying clears it again.
        /// </summary>
        bool isFinished;

        /// <summary>
        /// Holds one SoundBuffer per remote sender ID, in order of first arrival. The list object
        /// itself is the lock that AddData, PlayChunk, RemoveFromList and MixNextBytes take before
        /// touching it.
        /// </summary>
        ArrayList listOfUsers;
        /// <summary>
        /// OnWriteBuffer looks these decoders up by formaterType; formats not found here fall
        /// through to the per-sender Speex and Opus decoders held by VoiceManager.
        /// </summary>
        public DeCompress[] decompArrayList;
        public VoiceManager vm;
        /// <summary>
        /// Together with silentCounter, this is the state of the auto mic mute in setAutoMicMute.
        /// The mic is muted while loud remote audio plays and unmuted after enough quiet chunks.
        /// </summary>
        bool micMuted;

        float[] fBuffer;

        public PlayStatisticsInfo playStats = new PlayStatisticsInfo();
        object audioPlayerLock = new object();
        /// <summary>
        /// Keyed by channel + senderId for per-sender fading and silence, plus the fixed keys
        /// "lastWasReplay" and "underrun" that PlayChunk uses for the mixed output; entries are
        /// created on first use and never removed.
        /// </summary>
        Dictionary<string, SoundFilter> soundFilters = new Dictionary<string, SoundFilter>();

        /// <summary>
        /// Time of the previous call or lock entry; used only to log elapsed milliseconds in the RX
        /// trace lines.
        /// </summary>
        DateTime lastPlayTime = DateTime.Now;
        DateTime lastPlayLockTime = DateTime.Now;
        DateTime lastAddDataTime = DateTime.Now;
        DateTime lastAddDataLockTime = DateTime.Now;
        /// <summary>
        /// Updated on every packet in OnWriteBuffer; PlayChunk compares it with the current time to
        /// detect five seconds with no input from anyone.
        /// </summary>
        DateTime lastPacketRecTime = DateTime.Now;

        /// <summary>
        /// Counts quiet chunks while the mic is auto-muted; it is reset only when muting, so the
        /// quiet chunks need not be consecutive.
        /// </summary>
        int silentCounter;
        public bool IsPlaying { get { return isPlaying; } }

        /// <summary>
        /// Copy of the last mixed chunk sent to the speaker. It is replayed through the underrun
        /// filter when no sender has data, and getLastBuffer exposes it.
        /// </summary>
        float[] lastAudioBuffer;
        /// <summary>
        /// Counts underrun chunks since the last chunk with real data; the first three replay
        /// lastAudioBuffer and later ones write silence.
        /// </summary>
        int nofReplayLastBuffer;
        /// <summary>
        /// True after a replayed or silent chunk, so that the next real chunk is faded in rather
        /// than starting abruptly.
        /// </summary>
        bool lastBufferWasReplayOrSilent = false;

        /// <summary>
        /// When ConfigManager.wavRxRecord is set, wavBytesList keeps a rolling copy of the PCM sent
        /// to the speaker, and wh saves it as a WAV file on request.
        /// </summary>
        WavHandler wh = new WavHandler();
        List<byte> wavBytesList = new List<byte>();

        public SoundBufferDescription getPlayBufferDescr { get { return playbackBufferDescription; } }
        public PlayStatisticsInfo getPlayStats { get { return playStats; } }

        private bool isPlaying = false;

        private AudioTest audioTest = null;

        public delegate void SamplePlayFinishedHandler(object sender);
        public event SamplePlayFinishedHandler PlayFinished;

        /// <summary>
        /// Local file playback mixed into the output; it is replaced, paused or stopped only under
        /// audioPlayerLock, and Play drops it once it reports FINISHED.
        /// </summary>
        AudioPlayer audioPlayer = null;

        public delegate void RemoteAudioPacketReceivedHandler(string channel);
        public event RemoteAudioPacketReceivedHandler PacketReceieved;

        /// <summary>
        /// Global flag, set once after five seconds without packets so that the statistics line is
        /// logged only once; OnWriteBuffer clears it on the next packet.
        /// </summary>
        bool rxNoFramePacketsReceived = false;
        long lastPacketId = 0;

        Thread audioRoutePlayThread;
        DirectSound audioRoutePlaybackDevice;
        public SecondarySoundBuffer audioRoutePlaybackBuffer;
        bool isPlayingAudioRoute = false;
        NotificationPosition[] audioRoutePositionNotify = new NotificationPosition[bufferPositions + 1];
        AutoResetEvent audioRouteNotificationEvent;
        int audioRouteWritePos;
        bool audioRouteIsFinished;
        /// <summary>
        /// Local mic frames for the audio route, filled by addDataToAudioRouteMicQueue and drained
        /// one frame per chunk by PlayAudioRoute.
        /// </summary>
        Queue<byte[]> audioRouteMicQueue = new Queue<byte[]>();
        object audioRouteMicQueueLock = new object();
        /// <summary>
        /// Frames mixed from the routing channel, filled by PlayChunk through
        /// addDataToUDPAudioRouteQueue and drained by PlayAudioRoute alongside the mic queue.
        /// </summary>
        Queue<byte[]> audioRouteUDPQueue = new Queue<byte[]>();
        object audioRouteUDPQueueLock = new object();
        /// <summary>
        /// Guards audioRouteWritePos and the route buffer's cursor read, so that the free space and
        /// the write position are taken together.
        /// </summary>
        object audioRoutePlayBufLock = new object();
        int audioRouteUnderruns = 0;
        int audioRoutePlayedFrames = 0;
        /// <summary>
        /// One chunk of zero bytes, which is silence in 16-bit PCM; PlayAudioRoute writes it when
        /// both route queues are empty.
        /// </summary>
        byte[] silenceAudioRouteBuffer;
        public bool IsPlayingAudioRoute { get { return isPlayingAudioRoute; } }

        public int PlaybackBufferSize { get { return PLAYBUFFERSIZE; } }

        /// <summary>
        /// initializeAudio builds the formats, then SetAudioDevice opens the playback device,
        /// creates the looping buffer and attaches its notifications. Playback does not start here;
        /// StartPlaying does that. The route device is opened later, when StartPlayingAudioRoute
        /// calls SetAudioRouteDevice.
        /// </summary>
        public PlaySnd(VoiceManager vManager, AudioDevice playbackDevice, AudioDevice audioRoutePlaybackDevice)
        {
            isFinished = false;
            listOfUsers = new ArrayList();
            vm = vManager;

            initializeAudio();
            this.SetAudioDevice(playbackDevice);
            audioRouteIsFinished = false;
        }

        /// <summary>
        /// If the object is collected without an explicit call, the finalizer runs the same
        /// teardown as Dispose.
        /// </summary>
        ~PlaySnd()
        {
            this.Dispose();
        }

        /// <summary>
        /// Stops each playback thread before disposing its buffer and then the device that created
        /// it. The finally blocks null each field even when its Dispose throws, so a later call
        /// skips objects that are already released.
        /// </summary>
        public void Dispose()
        {
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd Dispose");
            }
            StopPlaying();
            if (playbackBuffer != null)
            {
                try
                {
                    this.playbackBuffer.Dispose();
                }
                finally
                {
                    this.playbackBuffer = null;
                }
            }
            if (playbackDevice != null)
            {
                try
                {
                    this.playbackDevice.Dispose();
                }
                finally
                {
                    this.playbackDevice = null;
                }
            }
            StopPlayingAudioRoute();
            if (audioRoutePlaybackBuffer != null)
            {
                try
                {
                    this.audioRoutePlaybackBuffer.Dispose();
                }
                finally
                {
                    this.audioRoutePlaybackBuffer = null;
                }
            }
            if (audioRoutePlaybackDevice != null)
            {
                try
                {
                    this.audioRoutePlaybackDevice.Dispose();
                }
                finally
                {
                    this.audioRoutePlaybackDevice = null;
                }
            }
        }

        /// <summary>
        /// Same teardown order as Dispose, but each Dispose call sits in a catch that only logs. A
        /// failure on one object therefore does not stop the others from being released. Afterwards
        /// all four DirectSound fields are null until SetAudioDevice or SetAudioRouteDevice
        /// rebuilds them.
        /// </summary>
        public void freeAudioResources()
        {
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources");
            }
            StopPlaying();
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources for playbackBuffer");
            }
            if (playbackBuffer != null)
            {
                try
                {
                    try
                    {
                        this.playbackBuffer.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources playbackBuffer.Dispose() " + e.Message);
                        }
                    }
                }
                finally
                {
                    this.playbackBuffer = null;
                }
            }
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources for playbackDevice");
            }
            if (playbackDevice != null)
            {
                try
                {
                    try
                    {
                        this.playbackDevice.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources playbackDevice.Dispose() " + e.Message);
                        }
                    }
                }
                finally
                {
                    this.playbackDevice = null;
                }
            }
            StopPlayingAudioRoute();
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources for audioRoutePlaybackBuffer");
            }
            if (audioRoutePlaybackBuffer != null)
            {
                try
                {
                    try
                    {
                        this.audioRoutePlaybackBuffer.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources audioRoutePlaybackBuffer.Dispose() " + e.Message);
                        }
                    }
                }
                finally
                {
                    this.audioRoutePlaybackBuffer = null;
                }
            }
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources for audioRoutePlaybackDevice");
            }
            if (audioRoutePlaybackDevice != null)
            {
                try
                {
                    try
                    {
                        this.audioRoutePlaybackDevice.Dispose();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logDispose)
                        {
                            ClientWarningManager.get().reportTrace("PlaySnd freeAudioResources audioRoutePlaybackDevice.Dispose() " + e.Message);
                        }
                    }
                }
                finally
                {
                    this.audioRoutePlaybackDevice = null;
                }
            }
        }

        /// <summary>
        /// Re-reads the chunk size and rebuilds everything derived from it: the replay and silence
        /// buffers, the 16-bit mono PCM format, the buffer description sized to four chunks, the
        /// decoder array and the optional AudioTest. The DirectSound objects are left alone, so
        /// callers dispose and recreate them afterwards.
        /// </summary>
        private void initializeAudio()
        {
            PLAYBUFFERSIZE = ConfigManager.BufferSize;
            lastAudioBuffer = new float[PLAYBUFFERSIZE / 2];
            silenceAudioRouteBuffer = new byte[PLAYBUFFERSIZE];

            waveFormat = new WaveFormat();
            waveFormat.Channels = 1;
            waveFormat.FormatTag = WaveFormatTag.Pcm;
            waveFormat.SamplesPerSecond = WaveParameters.SAMPLESEC;
            waveFormat.BitsPerSample = 16;
            // One 16-bit channel gives 2 bytes per frame, so AverageBytesPerSecond becomes 2 *
            // SAMPLESEC.
            waveFormat.BlockAlignment = (short)(waveFormat.Channels * (waveFormat.BitsPerSample / 8));
            waveFormat.AverageBytesPerSecond = waveFormat.BlockAlignment * waveFormat.SamplesPerSecond;
            // With a 640-byte chunk, for example, the buffer is 2560 bytes and has notification
            // points at the end of each 640-byte quarter.
            totalBufferSize = PLAYBUFFERSIZE * bufferPositions;
            playbackBufferDescription = new SoundBufferDescription();
            // ControlPositionNotify is needed for SetNotificationPositions, and ControlPan for the
            // Pan property set by the pan methods. GlobalFocus keeps the buffer audible when the
            // application window loses focus.
            playbackBufferDescription.Flags = BufferFlags.ControlPositionNotify |
                                                                BufferFlags.ControlPan | BufferFlags.GlobalFocus;
            playbackBufferDescription.SizeInBytes = totalBufferSize;
            playbackBufferDescription.Format = waveFormat;



            // The same PCM layout, expressed in the WAVEFORMATEX structure; it is passed to the
            // DeCompress decoders as the target format.
            compressWaveFormat.wFormatTag = 1;
            compressWaveFormat.nCHannels = 1;
            compressWaveFormat.nSamplesPerSec = (uint)WaveParameters.SAMPLESEC;
            compressWaveFormat.wBitsPerSample = 16;
            compressWaveFormat.cbSize = 0; //Extra size.
            compressWaveFormat.nBlockAlign = (short)(compressWaveFormat.nCHannels * (compressWaveFormat.wBitsPerSample / 8));
            compressWaveFormat.nAvgBytesPerSec = (uint)(compressWaveFormat.nBlockAlign * (long)compressWaveFormat.nSamplesPerSec);

            decompArrayList = new DeCompress[] { new MsAdpcmDeCompress(), new GSMDeCompress() };

            fBuffer = new float[PLAYBUFFERSIZE / 2];
            for (int i = 0; i < PLAYBUFFERSIZE / 2; i++)
            {
                fBuffer[i] = 0;
            }

            // AudioTest is kept only when its test file exists; Play checks for null before
            // feeding test data.
            audioTest = new AudioTest(this, PLAYBUFFERSIZE);
            
            if(!audioTest.audioTestFilePresent())
            {
                audioTest = null;
            }
        }

        //Playstats Setters
        public void setQueueLengthRead(int length) { playStats.queueLengthRead = length; }
        public void setQueueLengthWrite(int length) { playStats.queueLengthWrite = length; }
        public void setPacketId(long length) { playStats.packetId = length; }
        public void resetPlaybackDriverCount() { playStats.plackbackDriverCount = 0; }
        public void resetDataReceivedCounter() { playStats.dataReceived = 0; }

        /// <summary>
        /// Clears the global counters, and the per-sender counters of every buffer now in
        /// listOfUsers. packetId, plackbackDriverCount and the queue lengths keep their values.
        /// </summary>
        public void resetPlaybackCounters()
        {
            playStats.playedFrames = 0;
            playStats.silenceFrames = 0;
            playStats.underruns = 0;
            playStats.writeDataToPlayBuffer_Exception_Counter = 0;
            playStats.writeDataToPlayBuffer_Length_Error = 0;

            playStats.dataReceived = 0;
            playStats.fadeSound = 0;
            playStats.playLastFrameAgain = 0;
            playStats.unknownId = 0;
            playStats.uknownIdWasThis = "";
            playStats.sequenceError = 0;
            playStats.skippedPackage = 0;
            playStats.packageRepeated = 0;

            foreach (SoundBuffer sndBfr in listOfUsers)
            {
                resetPlaybackCountersForOneSender(sndBfr);
            }
        }

        /// <summary>
        /// Zeroes the listed per-sender counters. PlayChunk also calls this after logging them at
        /// the end of each talkspurt. prefetchSize, packetId and silenceFrames are left as they
        /// are.
        /// </summary>
        private void resetPlaybackCountersForOneSender(SoundBuffer currentBuffer)
        {
            currentBuffer.playStats.playedFrames = 0;
            currentBuffer.playStats.overruns = 0;
            currentBuffer.playStats.underruns = 0;
            currentBuffer.playStats.fadeSound = 0;
            currentBuffer.playStats.playLastFrameAgain = 0;
            currentBuffer.playStats.queueLengthWrite = 0;
            currentBuffer.playStats.queueLengthRead = 0;
            currentBuffer.playStats.avgJbLen = 0;
            currentBuffer.playStats.lastCalcPrefetch = 0;
            currentBuffer.playStats.jitter = 0;
            currentBuffer.playStats.lastJitter = 0;
            currentBuffer.playStats.maxJitterLastInt = 0;
            currentBuffer.playStats.prefetchStarted = 0;
            currentBuffer.playStats.shrinkJbStarted = 0;
            currentBuffer.playStats.shrinkFrameDeleted = 0;
            currentBuffer.playStats.avgFramesPerSec = 0;
            currentBuffer.playStats.newFramesPerSec = 0;
            currentBuffer.playStats.packetLoss = 0;
            currentBuffer.playStats.sequenceError = 0;
            currentBuffer.playStats.skippedPackage = 0;
            currentBuffer.playStats.packageRepeated = 0;
        }


        /// <summary>
        /// Moves the main output to another device. It stops the play thread if it was running,
        /// disposes the old buffer and device, rebuilds formats, then opens the new device and
        /// creates a buffer with pan and notifications. Finally it restarts the threads. Errors
        /// during the swap are only logged when verbose logging is on, and the restart still runs.
        /// </summary>
        public void SetAudioDevice(AudioDevice newDevice)
        {
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice: " + newDevice.ToString());
            }
            bool playThreadWasKilledhere = false;
            // Records whether the play thread was alive, so that playback resumes on the new
            // device after the swap.
            if (playbackDevice != null && playThread != null)
            {
                playThreadWasKilledhere = playThread.IsAlive;
            }
            // This sets isPlayingAudioRoute from whether the route thread is alive; the flag
            // decides at the end whether StartPlayingAudioRoute runs.
            if (audioRoutePlaybackDevice != null && audioRoutePlayThread != null)
            {
                isPlayingAudioRoute = audioRoutePlayThread.IsAlive;
            }
            if (playThreadWasKilledhere)
            {
                StopPlaying();
            }
            try
            {
                if (playbackBuffer != null)
                {
                    if (ConfigManager.logDispose)
                    {
                        ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice call: playbackBuffer.Dispose");
                    }
                    playbackBuffer.Dispose();
                }
                if (playbackDevice != null)
                {
                    if (ConfigManager.logDispose)
                    {
                        ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice call: playbackDevice.Dispose");
                    }
                    playbackDevice.Dispose();
                }
                // Rebuilds the formats and buffer description before the new buffer is created, so
                // that a changed ConfigManager.BufferSize takes effect.
                initializeAudio();
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice setting playbackDevice");
                }
                playbackDevice = new DirectSound(newDevice.Guid());
                // DirectSound needs a cooperative level tied to a window before its buffers play;
                // this one uses the main form's handle at Priority level.
                playbackDevice.SetCooperativeLevel(VoiceManager.VoiceConfForm.Handle, CooperativeLevel.Priority);
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice setting playbackBuffer");
                }
                playbackBuffer = new SlimDX.DirectSound.SecondarySoundBuffer(playbackDevice, playbackBufferDescription);
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioDevice setting outputDevicePan");
                }
                setOutputPan(vm.getDeviceConfiguration().outputDevicePan.PanString);
                // Notifications are attached only after the buffer exists; without them, doPlay
                // would wait on an event that never fires.
                setNotifications();
            }
            catch (Exception ex)
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportException(ex, "PlaySnd SetAudioDevice: " + ex.Message);
                }
            }

            if (playThreadWasKilledhere)
            {
                //Thread has been killed in StopPlaying before
                StartPlaying();
            }
            if (this.isPlayingAudioRoute)
            {
                this.StartPlayingAudioRoute();
            }
        }

        /// <summary>
        /// Moves the audio route output to another device, following the same stop, dispose,
        /// rebuild and restart steps as SetAudioDevice, but only while routing is enabled in the
        /// device configuration.
        /// </summary>
        public void SetAudioRouteDevice(AudioDevice newDevice)
        {
            if (ConfigManager.logDispose)
            {
                ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice: " + newDevice.ToString());
            }
            bool playThreadWasKilledhere = false;
            if (audioRoutePlaybackDevice != null && audioRoutePlayThread != null)
            {
                playThreadWasKilledhere = audioRoutePlayThread.IsAlive;
            }
            if (playThreadWasKilledhere)
            {
                StopPlayingAudioRoute();
            }


            try
            {
                if (audioRoutePlaybackBuffer != null)
                {
                    if (ConfigManager.logDispose)
                    {
                        ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice call: audioRoutePlaybackBuffer.Dispose");
                    }
                    audioRoutePlaybackBuffer.Dispose();
                }
                if (audioRoutePlaybackDevice != null)
                {
                    if (ConfigManager.logDispose)
                    {
                        ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice call: audioRoutePlaybackDevice.Dispose");
                    }
                    audioRoutePlaybackDevice.Dispose();
                }
                DeviceConf conf = vm.getDeviceConfiguration();
                // With routing disabled, the method returns here after releasing the old buffer
                // and device. No new ones are created, and the restart at the end is skipped
                // because the return leaves the method.
                if (!conf.EnableAudioRoute)
                {
                    return;
                }
                // initializeAudio is shared with the main output, so opening a route device also
                // rebuilds the main side's formats, replay buffer and decoders.
                initializeAudio();
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice setting audioRoutePlaybackDevice");
                }
                audioRoutePlaybackDevice = new DirectSound(newDevice.Guid());
                audioRoutePlaybackDevice.SetCooperativeLevel(VoiceManager.VoiceConfForm.Handle, CooperativeLevel.Priority);
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice setting audioRoutePlaybackBuffer");
                }
                // The route buffer reuses playbackBufferDescription, so both outputs have the same
                // size and notification layout, and getSpaceAudioRoute can use totalBufferSize.
                audioRoutePlaybackBuffer = new SlimDX.DirectSound.SecondarySoundBuffer(audioRoutePlaybackDevice, playbackBufferDescription);
                if (ConfigManager.logDispose)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd SetAudioRouteDevice setting setAudioRoutePan");
                }
                setAudioRoutePan(conf.audioRouteDevicePan.PanString);
                setNotificationsAudioRoute();
            }
            catch (Exception ex)
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportException(ex, "PlaySnd SetAudioRouteDevice: " + ex.Message);
                }
            }
            if (playThreadWasKilledhere)
            {
                //Thread has been killed in StopPlaying before
                StartPlayingAudioRoute();
            }
        }

        /// <summary>
        /// Reads the route pan from the device configuration and applies its DirectSoundPanValue as
        /// an int. Nothing is set when the route buffer is null or disposed, and failures are
        /// logged.
        /// </summary>
        public void setAudioRoutePan(string panString)
        {

            DeviceConf conf = vm.getDeviceConfiguration();
            try
            {
                if (this.audioRoutePlaybackBuffer != null && !this.audioRoutePlaybackBuffer.Disposed)
                {
                    if (ConfigManager.logAudioRouting)
                    {
                        ClientWarningManager.get().reportTrace("setAudioRoutePan: " + conf.audioRouteDevicePan.PanString + " " + (int)conf.audioRouteDevicePan.DirectSoundPanValue);
                    }
                    this.audioRoutePlaybackBuffer.Pan = (int)conf.audioRouteDevicePan.DirectSoundPanValue;
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "setAudioRoutePan: " + ex.Message);
            }
        }

        /// <summary>
        /// Applies the outputDevicePan from the device configuration to the main buffer as an int
        /// pan value. A null or disposed buffer throws inside the try, and the exception is only
        /// reported.
        /// </summary>
        public void setOutputPan(string panString)
        {
            DeviceConf conf = vm.getDeviceConfiguration();
            try
            {
                if (ConfigManager.logAudioRouting)
                {
                    ClientWarningManager.get().reportTrace("setOutputPan: " + conf.outputDevicePan.PanString + " " + (int)conf.outputDevicePan.DirectSoundPanValue);
                }
                playbackBuffer.Pan = (int)conf.outputDevicePan.DirectSoundPanValue;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportException(ex, "setOutputPan: " + ex.Message);
            }
        }

        /// <summary>
        /// Puts one notification at the last byte of each chunk, all signalling the same
        /// AutoResetEvent, and attaches them to the main buffer. A new event is created on every
        /// call, so doPlay must read notificationEvent afresh each time.
        /// </summary>
        public void setNotifications()
        {
            notificationEvent = new AutoResetEvent(false);
            positionNotify = new NotificationPosition[bufferPositions];
            for (int i = 0; i < bufferPositions; i++)
            {
                // For i = 0..3 with a 640-byte chunk, the offsets are 639, 1279, 1919 and 2559.
                // Each fires when the play cursor leaves a chunk, so that chunk can be refilled.
                positionNotify[i].Offset = PLAYBUFFERSIZE * i + PLAYBUFFERSIZE - 1;
                positionNotify[i].Event = notificationEvent;
            }
            if (playbackBuffer != null)
            {
                playbackBuffer.SetNotificationPositions(positionNotify);
            }
            else
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportTrace(string.Format("setNotifications failed, playbackBuffer is null"));
                }
            }
        }

        /// <summary>
        /// Same notification layout as setNotifications, but for the route buffer and its own
        /// event, which PThreadProcAudioRoute waits on.
        /// </summary>
        public void setNotificationsAudioRoute()
        {
            if (ConfigManager.logAudioRouting)
            {
                ClientWarningManager.get().reportTrace("setNotificationsAudioRoute");
            }
            audioRouteNotificationEvent = new AutoResetEvent(false);
            audioRoutePositionNotify = new NotificationPosition[bufferPositions];
            for (int i = 0; i < bufferPositions; i++)
            {
                audioRoutePositionNotify[i].Offset = PLAYBUFFERSIZE * i + PLAYBUFFERSIZE - 1;
                audioRoutePositionNotify[i].Event = audioRouteNotificationEvent;
                if (ConfigManager.logAudioRouting)
                {
                    ClientWarningManager.get().reportTrace(string.Format("setNotificationsAudioRoute Offset: {0}", audioRoutePositionNotify[i].Offset));
                }
            }
            if (audioRoutePlaybackBuffer != null)
            {
                audioRoutePlaybackBuffer.SetNotificationPositions(audioRoutePositionNotify);
            }
            else
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportTrace(string.Format("setNotificationsAudioRoute failed, audioRoutePlaybackBuffer is null"));
                }
            }
        }


        /// <summary>
        /// Only sleeps in 500 ms steps until isFinished is set; it writes no audio. The main buffer
        /// is filled by each call to doPlay, while this thread gives StopPlaying something to join.
        /// </summary>
        private void PThreadProc()
        {
            do
            {
                Thread.Sleep(500);
            }
            while (!isFinished);
        }

        /// <summary>
        /// Performs one wait-and-fill step of main playback. It blocks until the next chunk
        /// notification, counts it in plackbackDriverCount and lets Play refill the free chunks.
        /// When no event exists yet, it sleeps 500 ms and returns. Exceptions are logged and
        /// swallowed, so the caller can keep calling.
        /// </summary>
        public void doPlay()
        {
            if (isPlaying)
            {
                try
                {
                    if (notificationEvent == null)
                    {
                        Thread.Sleep(500);
                        return;
                    }
                    // Waits without a timeout; the true argument means the thread leaves the
                    // synchronization context while it waits.
                    notificationEvent.WaitOne(-1, true);
                    playStats.plackbackDriverCount++;

                    Play();
                }
                catch (Exception e)
                {
                    if (ConfigManager.logExceptionsVerbose)
                    {
                        ClientWarningManager.get().reportException(e, "PlaySnd PThreadProc: " + e.Message);
                    }
                }
            }
        }




        /// <summary>
        /// Unlike the main path, this thread drives itself: each pass waits for a route
        /// notification and fills the freed chunks with PlayAudioRoute, until audioRouteIsFinished
        /// is set. Exceptions are caught per pass, so one failure does not end the thread.
        /// </summary>
        private void PThreadProcAudioRoute()
        {
            if (ConfigManager.logAudioRouting)
            {
                ClientWarningManager.get().reportTrace("PlaySnd PThreadProcAudioRoute: START Thread");
            }
            do
            {
                if (isPlayingAudioRoute)
                {
                    try
                    {
                        // Waits without a timeout; StopPlayingAudioRoute relies on its 3-second
                        // Join, followed by Abort, when no notification wakes the thread.
                        audioRouteNotificationEvent.WaitOne(-1, true);
                        PlayAudioRoute();
                    }
                    catch (Exception e)
                    {
                        if (ConfigManager.logExceptionsVerbose)
                        {
                            ClientWarningManager.get().reportTrace("PlaySnd PThreadProcAudioRoute: " + e.Message);
                        }
                    }
                }
            }
            while (
                        !audioRouteIsFinished
                    );
        }
        /// <summary>
        /// Creates the play thread if needed, starts the main buffer looping, then sets the flags
        /// and starts the thread. It expects SetAudioDevice to have created playbackBuffer and its
        /// notifications first.
        /// </summary>
        public void StartPlaying()
        {
            if (playThread == null)
            {
                playThread = new Thread(new ThreadStart(PThreadProc));
                playThread.IsBackground = true;
                playThread.Name = "Play";
            }
            try
            {
                // Looping play from offset 0 makes DirectSound cycle through the four chunks and
                // raise the notifications that doPlay waits on. A failure here is only logged, and
                // the flags are still set.
                playbackBuffer.Play(0, PlayFlags.Looping);
            }
            catch (Exception e)
            {
                if (ConfigManager.logExceptionsVerbose)
                {
                    ClientWarningManager.get().reportException(e, "PlaySnd StartPlaying failed: " + e.Message);
                }
            }
            isFinished = false;
            isPlaying = true;
            if (playThread != null)
            {
                playThread.Start();
            }
        }

        /// <summary>
        /// Stops main playback in a fixed order: flags first, then a bounded wait for the thread,
        /// then the buffer is stopped, and the thread is aborted as a last resort.
        /// </summary>
        public void StopPlaying()
        {
            isPlaying = false;
            // isFinished must be set before the Join, because PThreadProc checks it only between
            // its 500 ms sleeps; the Join of up to 3 seconds allows for that.
            isFinished = true;
            //Wait to allow thread to end normally
            if (playThread != null && playThread.IsAlive)
            {
                playThread.Join(3000);
            }
            //now stop any play in progress
            if (playbackBuffer != null)
            {
                try
                {
                    playbackBuffer.Stop();
                }
                catch (Exception e)
                {
                    if (ConfigManager.logExceptionsVerbose)
                    {
                        ClientWarningManager.get().reportException(e, "PlaySnd StopPlaying failed: " + e.Message);
                    }
                }
            }
            // A thread still alive after the Join is aborted and an error is reported. playThread
            // is then cleared, so the next StartPlaying creates a fresh thread.
            if (playThread != null && playThread.IsAlive)
            {
                ClientWarningManager.get().reportError("PlaySnd.StopPlaying aborted a thread");
                try
                {
                    playThread.Abort();
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e, "PlaySnd.StopPlaying exception: " + e);
                }
            }
            playThread = null;
        }

        /// <summary>
        /// Starts the route output, or stops it when routing is disabled in the configuration. The
        /// first start creates the thread and opens the configured route device through
        /// SetAudioRouteDevice. The method then sets the flags, plays the route buffer looping and
        /// starts the thread if it is not running.
        /// </summary>
        public void StartPlayingAudioRoute()
        {
            if (ConfigManager.logAudioRouting)
            {
                ClientWarningManager.get().reportTrace("PlaySnd StartPlayingAudioRoute");
            }
            if (!vm.getDeviceConfiguration().EnableAudioRoute)
            {
                if (ConfigManager.logAudioRouting)
                {
                    ClientWarningManager.get().reportTrace("PlaySnd StartPlayingAudioRoute AudioRoute disabled. Stop playing.");
                }
                StopPlayingAudioRoute();
                return;
            }
            // A missing thread means the route device has not been set up for this run, so it is
            // opened from the configured output device before the buffer is played.
            if (audioRoutePlayThread == null)
            {
                audioRoutePlayThread = new Thread(new ThreadStart(PThreadProcAudioRoute));
                audioRoutePlayThread.IsBackground = true;
                audioRoutePlayThread.Name = "AudioRoutePlay";
                if (vm.getDeviceConfiguration().audioRouteOutputDevice != null)
                {
                    SetAudioRouteDevice(vm.getDeviceConfiguration().audioRouteOutputDevice);
                }
                else
                {
                    ClientWarningManager.get().reportError("PlaySnd StartPlayingAudioRoute: audioRouteOutputDevice could not be set");
                }
            }
            audioRouteIsFinished = false;
            isPlayingAudioRoute = true;
            try
            {
                // If no route buffer was created, this call throws, the exception is reported and
                // the thread is not started.
                audioRoutePlaybackBuffer.Play(0, PlayFlags.Looping);
                if (audioRoutePlayThread != null && !audioRoutePlayThread.IsAlive)
                {
                    audioRoutePlayThread.Start();
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "PlaySnd StartPlayingAudioRoute failed: " + e.Message);
            }
        }

        /// <summary>
        /// Stops the route output. Pending frames are dropped first, then the thread is signalled,
        /// joined for up to 3 seconds and aborted if still alive. The buffer is stopped and the
        /// route counters are zeroed.
        /// </summary>
        public void StopPlayingAudioRoute()
        {
            if (ConfigManager.logAudioRouting)
            {
                ClientWarningManager.get().reportTrace("PlaySnd StopPlayingAudioRoute");
            }
            // Pending mic and UDP frames are cleared here, so that a later start does not play
            // frames queued before this stop.
            lock (audioRouteMicQueueLock)
            {
                audioRouteMicQueue.Clear();
                audioRouteUDPQueue.Clear();
            }
            isPlayingAudioRoute = false;
            audioRouteIsFinished = true;
            //Wait to allow thread to end normally
            if (audioRoutePlayThread != null && audioRoutePlayThread.IsAlive)
            {
                audioRoutePlayThread.Join(3000);
            }
            //now stop any play in progress
            if (audioRoutePlaybackBuffer != null && !audioRoutePlaybackBuffer.Disposed)
            {
                try
                {
                    audioRoutePlaybackBuffer.Stop();
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e, "PlaySnd StopPlayingAudioRoute: " + e.Message);
                }
            }
            if (audioRoutePlayThread != null && audioRoutePlayThread.IsAlive)
            {
                ClientWarningManager.get().reportError("PlaySnd.StopPlayingAudioRoute aborted a thread");
                try
                {
                    audioRoutePlayThread.Abort();
                }
                catch (Exception e)
                {
                    ClientWarningManager.get().reportException(e, "PlaySnd.StopPlayingAudioRoute exception: " + e);
                }
            }
            // Clearing the thread reference makes the next StartPlayingAudioRoute create a new
            // thread and reopen the route device.
            audioRoutePlayThread = null;
            audioRouteUnderruns = 0;
            audioRoutePlayedFrames = 0;
            playStats.audioRoutePlayUnderrunsCounter = audioRouteUnderruns;
        }

        /// <summary>
        /// Returns how many bytes lie between writePos and the play cursor, going forward around
        /// the ring; that region has already been played and can be overwritten. Example with a
        /// 2560-byte buffer: writePos 1920 and playPos 640 give 2560 - 1920 + 640 = 1280, which is
        /// two free chunks. If reading the cursor throws, playPos is taken as 0.
        /// </summary>
        private int getSpace()
        {
            int playPos = 0;
            try
            {
                playPos = playbackBuffer.CurrentPlayPosition;
            }
            catch (Exception)
            {
            }
            // playPos equal to writePos gives 0, so that state counts as no free space rather than
            // a full free buffer.
            if (playPos < writePos)
            {
                return (totalBufferSize - writePos + playPos);
            }
            else
            {
                return (playPos - writePos);
            }
        }

        /// <summary>
        /// Same ring calculation as getSpace, for the route buffer and audioRouteWritePos;
        /// PlayAudioRoute calls it under audioRoutePlayBufLock.
        /// </summary>
        private int getSpaceAudioRoute()
        {
            int playPos = 0;
            try
            {
                playPos = audioRoutePlaybackBuffer.CurrentPlayPosition;
            }
            catch (Exception)
            {
            }
            if (playPos < audioRouteWritePos)
            {
                return (totalBufferSize - audioRouteWritePos + playPos);
            }
            else
            {
                return (playPos - audioRouteWritePos);
            }
        }

        /// <summary>
        /// Refills the main buffer after a notification. Test data and any file playback are fed in
        /// first, then PlayChunk mixes the senders into the free chunks. Nothing happens after
        /// StopPlaying or while less than one chunk is free.
        /// </summary>
        public void Play()
        {
            if (!isFinished)
            {
                int space = getSpace();
                // Only a whole free chunk triggers work; a wake-up with less room than that is
                // skipped until the next notification.
                if (space >= PLAYBUFFERSIZE)
                {
                    if (audioTest != null)
                    {
                        audioTest.addTestData();
                    }

                    // The player is advanced once per refill, under the same lock that
                    // PlayAudioFile and the pause and stop calls use. When it reports FINISHED,
                    // PlayFinished is raised and the player is dropped.
                    lock (audioPlayerLock)
                    {
                        if (audioPlayer != null)
                        {
                            AudioPlayerStatus status = audioPlayer.addAudioData();
                            if (status == AudioPlayerStatus.FINISHED)
                            {
                                if (PlayFinished != null)
                                    PlayFinished(this);
                                audioPlayer = null;
                            }
                        }
                    }
                    PlayChunk(space);
                }
            }
        }

        /// <summary>
        /// Fills every free chunk of the route buffer. For each chunk it takes at most one frame
        /// from the mic queue and one from the UDP queue, sums and clips them, and writes the
        /// result. When both queues are empty it writes silence, or repeats the last mic frame, and
        /// counts an underrun.
        /// </summary>
        public void PlayAudioRoute()
        {
            if (ConfigManager.logPlayAudioRouting)
            {
                ClientWarningManager.get().reportTrace("PlayAudioRoute");
            }
            if (audioRouteIsFinished)
            {
                return;
            }
            int space = 0;
            // The cursor is read under the same lock as the writes, so the free space and
            // audioRouteWritePos belong to the same moment.
            lock (audioRoutePlayBufLock)
            {
                space = getSpaceAudioRoute();
            }
            int playedChunks = 0;
            byte[] audioRouteMicData = null;
            byte[] audioRouteUDPData = null;
            bool audioWaiting = false;
            bool audioUDPWaiting = false;
            // One pass per free chunk: with space 1280 and 640-byte chunks, two chunks are written
            // unless a dequeue fails or a frame has the wrong length.
            while (space >= PLAYBUFFERSIZE)
            {
                if (ConfigManager.logPlayAudioRouting)
                {
                    ClientWarningManager.get().reportTrace("PlayAudioRoute: loop through: space=" + space);
                }
                
                // Each queue is locked only while one frame is taken, so producers can keep adding
                // while this chunk is mixed.
                lock (audioRouteMicQueueLock)
                {
                    audioWaiting = false;
                    if(audioRouteMicQueue.Count > 0)
                    {
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("PlayAudioRoute: audioRouteMicQueue.Count: " + audioRouteMicQueue.Count);
                        }
                        audioWaiting = true;
                        try
                        {
                            audioRouteMicData = audioRouteMicQueue.Dequeue();
                        }
                        catch (Exception e)
                        {
                            if (ConfigManager.logAudioRouting)
                            {
                                ClientWarningManager.get().reportException(e, "PlayAudioRoute. Mic Dequeue failed: " + e.Message);
                            }
                            break;
                        }
                    }
                }

                lock (audioRouteUDPQueueLock)
                {
                    audioUDPWaiting = false;
                    if (audioRouteUDPQueue.Count > 0)
                    {
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("PlayAudioRoute: audioRouteUDPQueue.Count: " + audioRouteUDPQueue.Count);
                        }
                        audioUDPWaiting = true;
                        try
                        {
                            audioRouteUDPData = audioRouteUDPQueue.Dequeue();
                        }
                        catch (Exception e)
                        {
                            if (ConfigManager.logAudioRouting)
                            {
                                ClientWarningManager.get().reportException(e, "PlayAudioRoute. UDP Dequeue failed: " + e.Message);
                            }
                            break;
                        }
                    }
                }

                // The sum starts from zeros, so a chunk that has only one source carries that
                // source unchanged apart from clipping.
                float[] fPlayBuffer = new float[PLAYBUFFERSIZE / 2];
                float[] floatData = new float[0];
                if (audioWaiting && audioRouteMicData != null)
                {
                    if (ConfigManager.logPlayAudioRouting)
                    {
                        ClientWarningManager.get().reportTrace("PlayAudioRoute: audioRouteMicData exist");
                    }
                    floatData = ConvertByteArrayToFloatArray(audioRouteMicData);
                    // resizeBuf only grows the buffer, so a frame longer than half a chunk still
                    // fits; the length checks below then reject it.
                    resizeBuf(ref fPlayBuffer, floatData.Length);
                    for (int i = 0; i < floatData.Length; i++)
                    {
                        fPlayBuffer[i] += floatData[i];
                    }
                }

                if (audioRouteUDPData != null)
                {
                    if (ConfigManager.logPlayAudioRouting)
                    {
                        ClientWarningManager.get().reportTrace("PlayAudioRoute: audioRouteUDPData exist");
                    }
                    floatData = ConvertByteArrayToFloatArray(audioRouteUDPData);
                    resizeBuf(ref fPlayBuffer, floatData.Length);
                    for (int i = 0; i < floatData.Length; i++)
                    {
                        fPlayBuffer[i] += floatData[i];
                    }
                }
                // The length checks run after mixing. A frame that is not exactly one chunk long
                // ends the loop, so this chunk and the remaining free chunks stay unwritten until
                // the next notification.
                if (audioRouteMicData != null && audioRouteMicData.Length != PLAYBUFFERSIZE)
                {
                    if (ConfigManager.logAudioRouting)
                    {
                        ClientWarningManager.get().reportError("PlayAudioRoute invalid audioRouteMicData length: " + audioRouteMicData.Length);
                    }
                    break;
                }
                if (audioRouteUDPData != null && audioRouteUDPData.Length != PLAYBUFFERSIZE)
                {
                    if (ConfigManager.logAudioRouting)
                    {
                        ClientWarningManager.get().reportError("PlayAudioRoute invalid audioRouteUDPData length: " + audioRouteUDPData.Length);
                    }
                    break;
                }
                // Clipping before conversion keeps the sum of two loud sources within the 16-bit
                // range used by ConvertFloatArrayToByteArray.
                clipSound(fPlayBuffer);
                byte[] data = ConvertFloatArrayToByteArray(fPlayBuffer);

                // Both queues empty for this chunk counts as a route underrun and is published in
                // playStats.
                if ( !audioWaiting && !audioUDPWaiting)
                {
                    if (ConfigManager.logPlayAudioRouting)
                    {
                        ClientWarningManager.get().reportTrace("PlayAudioRoute: no audioWaiting || audioUDPWaiting");
                    }
                    playStats.audioRoutePlayUnderrunsCounter = ++audioRouteUnderruns;
                    // With copyLastAudioRouting on, the frame held in audioRouteMicData is written
                    // again and the method returns, so at most one chunk per call is filled this
                    // way.
                    if (ConfigManager.copyLastAudioRouting && audioRouteMicData!=null)
                    {
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("PlayAudioRoute: Replay last copied frame");
                        }
                        WriteAudioRoutePlayBuffer(ref playedChunks, audioRouteMicData, space);
                        return;
                    }
                    else
                    {
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("PlayAudioRoute: Play Silence");                        
                        }
                        // Writing silence still advances the write position, so the route buffer
                        // never replays stale data left from an earlier pass of the ring.
                        WriteAudioRoutePlayBuffer(ref playedChunks, silenceAudioRouteBuffer, space);
                    }
                }
                else
                {
                    WriteAudioRoutePlayBuffer(ref playedChunks, data, space);
                }
                // After each written chunk the remaining space drops by one chunk; the loop ends
                // once less than a chunk remains.
                space -= PLAYBUFFERSIZE;
            }
        }

        #region Audio Route play
        /// <summary>
        /// Writes one frame at audioRouteWritePos and advances it by one chunk under
        /// audioRoutePlayBufLock. The log line reads the queue counts without their locks.
        /// </summary>
        private void WriteAudioRoutePlayBuffer(ref int playedChunks, byte[] audioRouteData, int spaceAvailable)
        {
            lock (audioRoutePlayBufLock)
            {
                audioRoutePlaybackBuffer.Write(audioRouteData, 0, audioRouteData.Length, audioRouteWritePos, LockFlags.None);
                // Example with a 2560-byte buffer: position 1920 + 640 = 2560, and 2560 % 2560
                // wraps it to 0.
                audioRouteWritePos = (audioRouteWritePos + PLAYBUFFERSIZE) % (totalBufferSize);

                playedChunks++;
                audioRoutePlayedFrames++;
            }
            if (ConfigManager.logPlayAudioRouting)
            {
                ClientWarningManager.get().reportTrace(string.Format("PlayAudioRoute written: Chunks: {0} WritePos: {1} Space: {2} Mic Queue: {3} UDP Queue: {4} Played: {5}", playedChunks, audioRouteWritePos, spaceAvailable, audioRouteMicQueue.Count, audioRouteUDPQueue.Count, audioRoutePlayedFrames));
            }
        }

        /// <summary>
        /// Queues one mic frame for the route output unless routing has been stopped. When the
        /// queue already holds more than queueLengthAudioRouting frames, the oldest frame is
        /// dropped first, so the queue holds at most queueLengthAudioRouting + 1 frames.
        /// </summary>
        public void addDataToAudioRouteMicQueue(byte[] data)
        {
            if (audioRouteIsFinished )
            {
                return;
            }
            try
            {
                lock (audioRouteMicQueueLock)
                {
                    // Example with a limit of 5: at count 6 one frame is dropped and the new one
                    // is added, which leaves 6; at count 5 the frame is simply added.
                    if (audioRouteMicQueue.Count > ConfigManager.queueLengthAudioRouting)
                    {
                        audioRouteMicQueue.Dequeue();
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("addDataToAudioRouteMicQueue. Deleted 1 frame. New Count:" + audioRouteMicQueue.Count);
                        }
                    }
                    audioRouteMicQueue.Enqueue(data);
                }
                if (ConfigManager.logPlayAudioRouting)
                {
                    ClientWarningManager.get().reportTrace("addDataToAudioRouteMicQueue Count:" + audioRouteMicQueue.Count);
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "addDataToAudioRouteMicQueue:" + e.Message);
            }
        }

        /// <summary>
        /// Same bounded queue as the mic queue, for the routing-channel mix that PlayChunk
        /// produces; frames are dropped from the front once the count exceeds
        /// queueLengthAudioRouting.
        /// </summary>
        public void addDataToUDPAudioRouteQueue(byte[] data)
        {
            if (audioRouteIsFinished)
            {
                return;
            }
            try
            {
                lock (audioRouteUDPQueueLock)
                {
                    if (audioRouteUDPQueue.Count > ConfigManager.queueLengthAudioRouting)
                    {
                        audioRouteUDPQueue.Dequeue();
                        if (ConfigManager.logPlayAudioRouting)
                        {
                            ClientWarningManager.get().reportTrace("addDataToUDPAudioRouteQueue. Deleted 1 frame. New Count:" + audioRouteUDPQueue.Count);
                        }
                    }
                    audioRouteUDPQueue.Enqueue(data);
                }
                if (ConfigManager.logPlayAudioRouting)
                {
                    ClientWarningManager.get().reportTrace("addDataToUDPAudioRouteQueue Count:" + audioRouteUDPQueue.Count);
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "addDataToUDPAudioRouteQueue:" + e.Message);
            }
        }

        #endregion

        /// <summary>
        /// Returns the live array, not a copy; PlayChunk overwrites or replaces it with each new
        /// chunk.
        /// </summary>
        public float[] getLastBuffer()
        {
            return lastAudioBuffer;
        }

        /// <summary>
        /// Mixes all senders into the speaker, one chunk per loop pass, while more than a chunk is
        /// free. Each sender with a playable frame adds it scaled by attendee times channel volume.
        /// Routing-channel frames are also summed into a separate route mix. Without any data, the
        /// pass replays the last chunk reversed up to three times and then writes silence. The loop
        /// stops early once no sender has waiting frames, and the return value is always false.
        /// </summary>
        bool PlayChunk(int space)
        {

            /* Fill chunk with audio data from users. */

            //Record timestamps for avg time between calls analysis
            TimeSpan chunkTime = System.DateTime.Now - lastPlayTime;
            if (ConfigManager.logRxPlayChunk)
            {
                ClientWarningManager.get().reportTrace("RX70 PlChunk1 " + chunkTime.TotalMilliseconds);
            }
            lastPlayTime = System.DateTime.Now;
            // Speaker mix for the current chunk; fPlayBufferAudioRoute collects the route mix in
            // parallel, and both are cleared at the start of each pass.
            float[] fPlayBuffer = new float[PLAYBUFFERSIZE / 2];
            // Holding the list lock for the whole mix keeps AddData and RemoveFromList from
            // changing the list while it is indexed.
            lock (listOfUsers)
            {
                TimeSpan lockTime = System.DateTime.Now - lastPlayLockTime;
                if (ConfigManager.logRxPlayChunk)
                {
                    ClientWarningManager.get().reportTrace("RX71 PlChunk2 " + lockTime.TotalMilliseconds);
                }
                lastPlayLockTime = System.DateTime.Now;
                bool bufferHasData = false;
                float[] floatData = new float[0];
                bool audioRouteBufferExist = false;
                bool currentBufferIsAudioRouteChannel;
                float[] fPlayBufferAudioRoute = new float[PLAYBUFFERSIZE / 2];
                // The first pass always runs, so even with no sender data one replay or silence
                // chunk is written per call.
                do
                {
                    bufferHasData = false;
                    audioRouteBufferExist = false;
                    Array.Clear(fPlayBuffer, 0, fPlayBuffer.Length);
                    Array.Clear(fPlayBufferAudioRoute, 0, fPlayBufferAudioRoute.Length);
                    for (int i = 0; i < listOfUsers.Count; i++)
                    {
                        SoundBuffer currentBuf = (SoundBuffer)listOfUsers[i];
                        lock (currentBuf.soundBufferLock)
                        {
                            string currentSenderId = currentBuf.senderId;
                            // The local machine's own buffer is skipped, so its audio is never
                            // mixed into its own speaker.
                            if (currentSenderId == vm.localMachineName)
                            {
                                continue;
                            }
                            // Example: attendee volume 0.5 and channel volume 0.8 give 0.4, so a
                            // sample of 10000 adds 4000 to the mix.
                            float usersVolume = vm.GetAttendeeVolume(currentSenderId) * vm.GetChannelVolumeFromAttendee(currentSenderId);
                            string channel = "";
                            //If the buffer is empty and it was flagged the user has left remove from list
                            if (currentBuf.getWaitingChunks() == 0 && currentBuf.removeWhenEmpty == true)
                            {
                                currentBuf.removeWhenEmpty = false;
                                listOfUsers.RemoveAt(i);
                                // Stepping back after RemoveAt keeps the loop from skipping the
                                // entry that moved into slot i.
                                i--;
                                continue;
                            }

                            if (currentBuf.getWaitingChunks() > 0)
                            {
                                // we have a frame which can be played in the buffer
                                float frameAudioLevel = 0;

                                // While a buffer is still prefetching, it plays nothing until its
                                // waiting frames reach currentPrefetchSize; the frame is then
                                // taken in this same pass.
                                if (currentBuf.getBuffering())
                                {
                                    //Abort prefetching as soon as we have enough for prefetchSize
                                    if (currentBuf.getBuffering() && currentBuf.getWaitingChunks() >= currentBuf.currentPrefetchSize)
                                    {
                                        currentBuf.setBuffering(false);
                                        if (ConfigManager.logPrefetchStartStop)
                                        {
                                            ClientWarningManager.get().reportTrace("RX72 StopPrefetch  snd " + currentBuf.senderId + " ch " + channel + " jbLen " + currentBuf.getWaitingChunks() + " " + currentBuf.getSeqNosInJBuf());
                                        }
                                    }
                                }

                                //get next audio packet to be played and play it
                                if (!currentBuf.getBuffering())
                                {
                                    byte[] byteData;
                                    // channel is filled from the frame itself and decides below
                                    // whether the frame goes to the speaker, the route, or both.
                                    if (currentBuf.getDataFromBuff(out byteData, out channel))
                                    {
                                        //get audio data in byte format
                                        floatData = ConvertByteArrayToFloatArray(byteData);
                                        resizeBuf(ref fPlayBuffer, floatData.Length);

                                        // Frames on a channel starting with "AR_" are kept out of
                                        // the speaker mix and only feed the route mix.
                                        bool currentBufferIsAudioRouteBuffer = channel.StartsWith("AR_");
                                        // && binds tighter than ||, so this reads (routing enabled
                                        // and channel equals the routing channel) or an "AR_"
                                        // channel. An "AR_" frame therefore counts even when
                                        // routing is disabled, but its mix is then dropped,
                                        // because the push further down requires EnableAudioRoute.
                                        if (vm.getDeviceConfiguration().EnableAudioRoute && vm.getAudioRoutingChannelName().Equals(channel) || currentBufferIsAudioRouteBuffer)
                                        {
                                            audioRouteBufferExist = true;
                                            currentBufferIsAudioRouteChannel = true;
                                            resizeBuf(ref fPlayBufferAudioRoute, floatData.Length);
                                            if (ConfigManager.logPlayAudioRouting)
                                            {
                                                ClientWarningManager.get().reportTrace(string.Format("PlayChunk AR ch: {0}, arcExist: {1} curIsAR: {2}", channel, audioRouteBufferExist.ToString(), currentBufferIsAudioRouteChannel.ToString()));
                                            }
                                        }
                                        else
                                        {
                                            currentBufferIsAudioRouteChannel = false;
                                        }
                                        // The routing channel itself, without the "AR_" prefix, is
                                        // added to both mixes; other channels go only to the
                                        // speaker.
                                        for (int j = 0; j < floatData.Length; j++)
                                        {
                                            float v = floatData[j] * usersVolume;
                                            frameAudioLevel += v;
                                            if (!currentBufferIsAudioRouteBuffer)
                                            {
                                                fPlayBuffer[j] += v;
                                            }
                                            if (currentBufferIsAudioRouteChannel)
                                            {
                                                fPlayBufferAudioRoute[j] += v;
                                            }
                                        }
                                        // Mean of the signed scaled samples; for example, samples
                                        // 300 and 100 at volume 1 give 200. The meter receives its
                                        // absolute value per channel.
                                        frameAudioLevel /= (floatData.Length);
                                        vm.getVolumeMeter().AddValue(channel, Math.Abs(frameAudioLevel));
                                        bufferHasData = true;
                                        currentBuf.playStats.playedFrames++;
                                    }
                                }
                                else
                                {
                                    if (
                                        (ConfigManager.logRxGetDataFromBuff && currentBuf.rxNoFramePacketsReceived == false)
                                        ||
                                        ConfigManager.logRxPlaySilence
                                       )
                                    {
                                        ClientWarningManager.get().reportTrace("RX73 getBuf BUT_PREFETCH_ONGOING snd " + currentBuf.senderId + " ch " + channel + " jbLen " + currentBuf.getWaitingChunks() + " " + currentBuf.getSeqNosInJBuf());
                                    }
                                }
                            }
                            else //no waiting chunks, buffer empty
                            {
                                //dynamic jitter prefetch from empty buffer sets all needed values in the soundbuffer object
                                //new prefetch size or decrease of prefetch size
                                if (ConfigManager.dynJbPrefetchFromEmptyBuf)
                                {
                                    currentBuf.dynPrefetchHandling(channel);
                                }

                                currentBuf.playStats.underruns++;
                                if (
                                    (ConfigManager.logRxGetDataFromBuff && currentBuf.rxNoFramePacketsReceived == false)
                                    ||
                                    ConfigManager.logRxPlaySilence
                                   )
                                {
                                    ClientWarningManager.get().reportTrace("RX74 getBuf BUF_WAS_EMPTY snd " + currentBuf.senderId + " ch " + channel + " jbLen " + currentBuf.getWaitingChunks() + " " + currentBuf.getSeqNosInJBuf());
                                }
                            }
                            //reset Statistics if no packets have been received for a longer time period
                            //RX_NO_FRAME
                            TimeSpan endsproutDetection = System.DateTime.Now - currentBuf.lastPacketIntoJbTime;
                            // If this sender sent nothing for longer than
                            // talksproutEndDetectionTime seconds, its statistics are logged once
                            // and reset. The flag stops this from repeating until a new packet
                            // arrives.
                            if (endsproutDetection.TotalSeconds > ConfigManager.talksproutEndDetectionTime && !currentBuf.rxNoFramePacketsReceived)
                            {
                                currentBuf.rxNoFramePacketsReceived = true;
                                if (ConfigManager.logRxStatistics)
                                {
                                    ClientWarningManager.get().reportTrace(
                                        "##### RX STAT snd " + currentBuf.senderId + " ch " + channel + " packetId " + currentBuf.playStats.packetId + " playedFrames " + currentBuf.playStats.playedFrames + " overruns " + currentBuf.playStats.overruns + " underruns " + currentBuf.playStats.underruns + " fadeSound " + currentBuf.playStats.fadeSound + " silenceFrames " + currentBuf.playStats.silenceFrames + " playLastFrameAgain " + currentBuf.playStats.playLastFrameAgain
                                        + " prefetchSize " + currentBuf.playStats.prefetchSize + " jitter " + String.Format("{0:0.000}", currentBuf.playStats.jitter) + " prefetchStarted " + currentBuf.playStats.prefetchStarted + " shrinkJbStarted " + currentBuf.playStats.shrinkJbStarted + " shrinkFrameDeleted " + currentBuf.playStats.shrinkFrameDeleted + " avgFramesPerSec " + String.Format("{0:0.000}", currentBuf.playStats.avgFramesPerSec) 
                                        + " packetLoss " + currentBuf.playStats.packetLoss 
                                        + " sequenceError " + currentBuf.playStats.sequenceError 
                                        + " skippedPackage " + currentBuf.playStats.skippedPackage 
                                        + " packageRepeated " + currentBuf.playStats.packageRepeated
                                    );
                                }
                                resetPlaybackCountersForOneSender(currentBuf);
                            }
                        }
                    }
                    // At least one sender contributed, so a real chunk is written; clipping keeps
                    // sums of several senders within ±32767.
                    if (bufferHasData)
                    {
                        //Clipall to dest buffer
                        clipSound(fPlayBuffer);
                        clipSound(fPlayBufferAudioRoute);

                        //Limits mic level based on media activity
                        if (vm.useAutoMicMute)
                        {
                            setAutoMicMute(fPlayBuffer);
                        }

                        // Only the first real chunk after a replay or silence enters this block,
                        // because the flag is cleared once the chunk is written; both mixes are
                        // faded in with step 1.
                        if (lastBufferWasReplayOrSilent)
                        {
                            //audio has to be faded in

                            //create soundfilter if it does not exist
                            if (!soundFilters.ContainsKey("lastWasReplay"))
                            {
                                soundFilters.Add("lastWasReplay", new SoundFilter("lastWasReplay"));
                            }
                            SoundFilter currentSoundFilter;
                            soundFilters.TryGetValue("lastWasReplay", out currentSoundFilter);

                            if (!currentSoundFilter.fadingSound)
                            {
                                currentSoundFilter.initFadeSound();
                            }
                            if (currentSoundFilter.fadingSound)
                            {
                                fPlayBuffer = currentSoundFilter.fadeSound(fPlayBuffer, 1, SoundFilter.FadeDirection.In);
                            }
                            if (currentSoundFilter.fadingSound)
                            {
                                fPlayBufferAudioRoute = currentSoundFilter.fadeSound(fPlayBufferAudioRoute, 1, SoundFilter.FadeDirection.In);
                            }
                            playStats.fadeSound++;
                        }

                        // lastAudioBuffer grows if needed and then takes the faded mix, which is
                        // the audio an underrun will replay.
                        if (lastAudioBuffer.Length < fPlayBuffer.Length)
                        {
                            resizeBuf(ref lastAudioBuffer, fPlayBuffer.Length);
                        }
                        fPlayBuffer.CopyTo(lastAudioBuffer, 0);

                        //feed windows every 10ms
                        int currentLength = 160;
                        for (int fromPos = 0; fromPos < fPlayBuffer.Length; fromPos += currentLength)
                        {
                            float[] sendBuffer = new float[currentLength];
                            System.Array.Copy(fPlayBuffer, fromPos, sendBuffer, 0, currentLength);
                        }

                        // The mix becomes 16-bit PCM here; writeDataToPlayBuffer writes it only
                        // when the byte length equals one chunk.
                        byte[] dataToSpeaker = ConvertFloatArrayToByteArray(fPlayBuffer);
                        writeDataToPlayBuffer(dataToSpeaker);

                        playStats.playedFrames++;
                        nofReplayLastBuffer = 0;
                        lastBufferWasReplayOrSilent = false;
                        // The route mix reaches the route output only through the UDP route queue,
                        // and only while routing is enabled and some routing-channel frame was
                        // mixed.
                        if (this.vm.getDeviceConfiguration().EnableAudioRoute)
                        {
                            //write data to the audioRoute out buffer
                            if (audioRouteBufferExist)
                            {
                                if (ConfigManager.logPlayAudioRouting)
                                {
                                    ClientWarningManager.get().reportTrace("PlayChunk addDataToUDPAudioRouteQueue");
                                }
                                addDataToUDPAudioRouteQueue(ConvertFloatArrayToByteArray(fPlayBufferAudioRoute));
                            }
                        }
                    }
                    else
                    {
                        // No sender had a playable frame for this chunk, so the chunk counts as a
                        // global underrun.
                        playStats.underruns++;
                        // Post-increment: the counter values 0, 1 and 2 pass, so three replays
                        // happen before the silence branch.
                        if (nofReplayLastBuffer++ < 3)
                        {
                            //Replay the last buffer reversed a few times before playing silence

                            //create soundfilter if it does not exist
                            if (!soundFilters.ContainsKey("underrun"))
                            {
                                soundFilters.Add("underrun", new SoundFilter("underrun"));
                            }
                            SoundFilter currentSoundFilter;
                            soundFilters.TryGetValue("underrun", out currentSoundFilter);

                            // The reversed buffer replaces lastAudioBuffer, so each further replay
                            // starts from the previous replay's result.
                            lastAudioBuffer = currentSoundFilter.reverseBuffer(lastAudioBuffer);

                            if (ConfigManager.logRxGetDataFromBuff)
                            {
                                ClientWarningManager.get().reportTrace("RX76 getBuf REPLAY_LAST");
                            }
                            byte[] lastBufferToSpeaker = ConvertFloatArrayToByteArray(lastAudioBuffer);
                            writeDataToPlayBuffer(lastBufferToSpeaker);
                            lastBufferWasReplayOrSilent = true;
                            playStats.playLastFrameAgain++;
                        }
                        else //Play silence
                        {
                            if (ConfigManager.logRxPlaySilence)
                            {
                                ClientWarningManager.get().reportTrace("RX77 getBuf PLAY_SILENCE");
                            }
                            // fPlayBuffer is all zeros here, because it was cleared at the start
                            // of the pass and no sender added to it, so this writes one chunk of
                            // silence.
                            byte[] silentBuffer = ConvertFloatArrayToByteArray(fPlayBuffer);
                            writeDataToPlayBuffer(silentBuffer); //silence
                            playStats.silenceFrames++;
                            lastBufferWasReplayOrSilent = true;

                            //No packets were received for 5 seconds or more
                            //This means that all buffers are empty and we only play silence frames
                            TimeSpan timeToLastPacket = System.DateTime.Now - lastPacketRecTime;
                            // Five seconds without any packet means every buffer is idle; the
                            // global statistics are logged once until a packet clears the flag.
                            if (timeToLastPacket.TotalSeconds > 5 && rxNoFramePacketsReceived == false)
                            {
                                rxNoFramePacketsReceived = true;
                                if (ConfigManager.logRxStatistics)
                                {
                                    ClientWarningManager.get().reportTrace("##### RX STAT plackbackDriverCount " + playStats.plackbackDriverCount + " playedFrames " + playStats.playedFrames + " underruns " + playStats.underruns + " silenceFrames " + playStats.silenceFrames + " dataReceived " + playStats.dataReceived + " fadeSound " + playStats.fadeSound + " playLastFrameAgain " + playStats.playLastFrameAgain + " unknownId " + playStats.unknownId
                                                                        + " sequenceError " + playStats.sequenceError
                                                                        + " packageRepeated " + playStats.packageRepeated
                                                                        + " writeDataToPlayBuffer_Exception_Counter " + playStats.writeDataToPlayBuffer_Exception_Counter
                                                                        + " writeDataToPlayBuffer_Length_Error " + playStats.writeDataToPlayBuffer_Length_Error)
                                                                        ;
                                }
                            }
                        }
                    }
                    //End of chunk loop
                    bufferHasData = false;
                    // After each pass, a new pass is mixed only if some remote sender still has
                    // waiting frames and at least one more chunk is free.
                    foreach (SoundBuffer curBuff in listOfUsers)
                    {
                        lock (curBuff.soundBufferLock)
                        {
                            string currentSenderId = curBuff.senderId;
                            if (currentSenderId == vm.localMachineName)
                            {
                                continue;
                            }
                            if (curBuff.getWaitingChunks() > 0)
                            {
                                bufferHasData = true;
                            }
                        }
                    }
                    space -= PLAYBUFFERSIZE;
                }
                while (space >= PLAYBUFFERSIZE && bufferHasData != false);

                return false;
            }
        }

        /// <summary>
        /// Clamps each sample in place to ±32767; for example, 40000 becomes 32767 and -40000
        /// becomes -32767.
        /// </summary>
        private static void clipSound(float[] fPlayBuffer)
        {
            for (int i = 0; i < fPlayBuffer.Length; i++)
            {
                if (fPlayBuffer[i] > 32767.0)
                {
                    fPlayBuffer[i] = 32767;
                }
                else if (fPlayBuffer[i] < -32767.0)
                {
                    fPlayBuffer[i] = -32767;
                }
            }
        }

        /// <summary>
        /// Writes one PCM chunk to the speaker buffer at writePos, optionally keeping a rolling WAV
        /// copy of what is played. Callers must pass exactly PLAYBUFFERSIZE bytes.
        /// </summary>
        public void writeDataToPlayBuffer(byte[] data)
        {
            //record wav file for analysis
            if (ConfigManager.wavRxRecord)
            {
                //delete old data if list is getting too long
                if (wavBytesList.Count / (2 * this.waveFormat.SamplesPerSecond) >= ConfigManager.wavSecondsToRec)
                {
                    // Once the list holds wavSecondsToRec seconds at 2 bytes per sample, the
                    // oldest data.Length bytes are dropped before the new ones are added. At 8000
                    // samples/s and 10 seconds, for example, the limit is 160000 bytes.
                    wavBytesList.RemoveRange(0, data.Length);
                }

                //add data
                foreach (byte b in data)
                {
                    wavBytesList.Add(b);
                }

                //write to file if requested
                if (ConfigManager.wavSaveRxRecToFile)
                {
                    // The flag is cleared before saving, so each request writes the file once.
                    ConfigManager.wavSaveRxRecToFile = false;
                    wh.SaveWaveFile(this.waveFormat, wavBytesList.ToArray(), "VCArx.wav");
                }
            }

            //Check length and write data
            if (data.Length == PLAYBUFFERSIZE)
            {
                // Only full chunks are written; any other length is counted as a length error and
                // writePos does not move, which keeps writes on chunk boundaries. A failed Write
                // is counted and also leaves writePos where it was.
                try
                {
                    this.playbackBuffer.Write(data, 0, data.Length, writePos, LockFlags.None);
                    writePos = (writePos + PLAYBUFFERSIZE) % (totalBufferSize);
                    if (ConfigManager.logRxWriteDataToPlayBuffer)
                    {
                        ClientWarningManager.get().reportTrace("RX80 Play");
                    }
                    if (ConfigManager.logRxWriteDataToPlayBufferWithFrame)
                    {
                        ClientWarningManager.get().reportTrace("RF PCM " + BitConverter.ToString(data, 0, 20) + "..." + BitConverter.ToString(data, data.Length - 11, 10));
                    }
                }
                catch (Exception)
                {
                    playStats.writeDataToPlayBuffer_Exception_Counter++;
                }
            }
            else
            {
                playStats.writeDataToPlayBuffer_Length_Error++;
            }
        }

        /// <summary>
        /// Entry point for each received voice packet. With reorderCompressedFrames on, the
        /// still-encoded payload goes to AddData unchanged. Otherwise the payload is decoded here
        /// by format, faded in after silence or replaced by silence, and then queued. Either way,
        /// PacketReceieved is raised for the channel afterwards, except when the format is unknown.
        /// </summary>
        public void OnWriteBuffer(DataPacket aPacket, string channel, bool playSilence)
        {

            if (ConfigManager.reorderCompressedFrames)
            {

                string senderId = aPacket.mSenderId;
                // Casting to uint before widening keeps the sequence number non-negative; an int
                // value of -1, for example, becomes 4294967295.
                long sequenceNo = (uint)aPacket.mContentsData.mSequenceNumber;
                SoundFormatterType formatType = aPacket.mContentsData.mFormatterType;
                byte[] originalData = aPacket.mContentsData.GetBinary();


                TimeSpan timeToLastPacket = System.DateTime.Now - lastPacketRecTime;
                if (ConfigManager.logRxOnWriteBufFrames)
                {
                    ClientWarningManager.get().reportTrace("RX23 onWBuf " + timeToLastPacket.TotalMilliseconds + " sn " + sequenceNo + " snd " + senderId + " ch " + aPacket.mContentsData.mReceivers[0]);
                }
                if (ConfigManager.logRxWriteDataToPlayBufferWithFrame)
                {
                    ClientWarningManager.get().reportTrace("RF SPEEX " + BitConverter.ToString(originalData, 0, 20) + "..." + BitConverter.ToString(originalData, originalData.Length - 11, 10));
                }
                lastPacketRecTime = System.DateTime.Now;
                rxNoFramePacketsReceived = false;
                playStats.dataReceived++;
                if (!soundFilters.ContainsKey(channel + senderId))
                {
                    soundFilters.Add(channel + senderId, new SoundFilter(channel + senderId));
                }
                // Empty payloads are not queued, but they still count in dataReceived and still
                // raise PacketReceieved.
                if (originalData.Length > 0)
                {
                    AddData(originalData, senderId, sequenceNo, channel, formatType, playSilence);
                }
            }
            else
            {
                string senderId = aPacket.mSenderId;
                long sequenceNo = (uint)aPacket.mContentsData.mSequenceNumber;
                SoundFormatterType formatType = aPacket.mContentsData.mFormatterType;
                byte[] originalData = aPacket.mContentsData.GetBinary();


                TimeSpan timeToLastPacket = System.DateTime.Now - lastPacketRecTime;
                // lastPacketId is updated only in this decoding branch, not in the reorder branch
                // above.
                lastPacketId = sequenceNo;
                if (ConfigManager.logRxOnWriteBufFrames)
                {
                    ClientWarningManager.get().reportTrace("RX23 onWBuf " + timeToLastPacket.TotalMilliseconds + " sn " + sequenceNo + " snd " + senderId + " ch " + aPacket.mContentsData.mReceivers[0]);
                }
                if (ConfigManager.logRxWriteDataToPlayBufferWithFrame)
                {
                    ClientWarningManager.get().reportTrace("RF SPEEX " + BitConverter.ToString(originalData, 0, 20) + "..." + BitConverter.ToString(originalData, originalData.Length - 11, 10));
                }
                lastPacketRecTime = System.DateTime.Now;
                rxNoFramePacketsReceived = false;

                
                byte[] decompBuf;
                float[] audioArray = new float[1];
                playStats.dataReceived++;
                if (!soundFilters.ContainsKey(channel + senderId))
                {
                    soundFilters.Add(channel + senderId, new SoundFilter(channel + senderId));
                }

                //If the frame is not silence and the sender was silence until now, fade the first frames in to compensate clicks
                SoundFilter currentSoundFilter = getSoundFilter(channel, senderId);
                if (formatType == SoundFormatterType.PCM_UNCOMPRESSED)
                {
                    decompBuf = originalData;
                }
                else
                {
                    int i;
                    // Searches the DeCompress table first; if it has no match for the format,
                    // Speex and Opus use the sender's own decoder obtained from VoiceManager.
                    for (i = 0; i < decompArrayList.Length; i++)
                    {
                        if (decompArrayList[i].formaterType == formatType)
                        {
                            break;
                        }
                    }
                    if (i < decompArrayList.Length)
                    {
                        decompBuf = (byte[])decompArrayList[i].DeCompSound(this.compressWaveFormat, originalData, originalData.Length);
                    }
                    else if (formatType == SoundFormatterType.SPEEX)
                    {
                        Speex.SoundDecompressor currentDecomp = vm.getSpeexDecompressor(senderId);
                        audioArray = currentDecomp.DecompressSound(originalData);
                        decompBuf = ConvertFloatArrayToByteArray(audioArray);
                    }
                    else if (formatType == SoundFormatterType.OPUS)
                    {
                        POpusCodec.OpusDecoder currentDecomp = vm.getOpusDecompressor(senderId);
                        audioArray = currentDecomp.DecodePacketFloat(originalData);
                        decompBuf = ConvertFloatArrayToByteArray(audioArray);
                    }
                    else
                    {
                        // An unknown format ends the call here, so nothing is queued and
                        // PacketReceieved is not raised.
                        return;
                    }
                }

                // A real frame after a silent one starts a fade-in, which softens the jump in
                // level at the start of speech.
                if (playSilence == false && currentSoundFilter.lastBufferWasSilent)
                {
                    currentSoundFilter.initFadeSound();
                }
                if (currentSoundFilter.fadingSound)
                {
                    // Speex and Opus already produced floats in audioArray; other formats convert
                    // the decoded bytes first.
                    switch (formatType)
                    {
                        case SoundFormatterType.SPEEX:
                            break;//audioArray are valid!
                        case SoundFormatterType.OPUS:
                            break;//audioArray are valid!
                        default:
                            audioArray = ConvertByteArrayToFloatArray(decompBuf);
                            break;
                    }
                    // The fade uses step 25 per frame, whereas the mixed output in PlayChunk fades
                    // with step 1.
                    audioArray = currentSoundFilter.fadeSound(audioArray, 25, SoundFilter.FadeDirection.In);
                    decompBuf = ConvertFloatArrayToByteArray(audioArray);
                    playStats.fadeSound++;
                }
                if (playSilence)
                {
                    // A frame marked as silence is swapped for the filter's silent buffer and
                    // counted in silenceFrames.
                    decompBuf = currentSoundFilter.getSilentBuffer(decompBuf);
                    playStats.silenceFrames++;
                }
                if (decompBuf.Length > 0)
                {
                    AddData(decompBuf, senderId, sequenceNo, channel, formatType, playSilence);
                }
                // Stores this frame's silence state, so that the next frame knows whether to start
                // a fade-in.
                currentSoundFilter.lastBufferWasSilent = playSilence;
            }
            if (this.PacketReceieved != null)
            {
                this.PacketReceieved(channel);
            }
        }

        /// <summary>
        /// Returns the filter for this channel and sender pair, creating it on first use; both
        /// OnWriteBuffer paths also create it.
        /// </summary>
        public SoundFilter getSoundFilter(string channel, string senderId)
        {
            if (!soundFilters.ContainsKey(channel + senderId))
            {
                soundFilters.Add(channel + senderId, new SoundFilter(channel + senderId));
            }
            SoundFilter current;
            soundFilters.TryGetValue(channel + senderId, out current);
            return current;
        }

        /// <summary>
        /// Queues a frame in the sender's SoundBuffer under the listOfUsers lock. A sender ID not
        /// yet in the list gets a new buffer appended, which is counted in unknownId and described
        /// in uknownIdWasThis. Buffers are keyed by sender only, so one sender's frames from
        /// several channels share a buffer.
        /// </summary>
        public void AddData(byte[] data, string id, long packetId, string channel, SoundFormatterType fType, bool playSilence)
        {
            TimeSpan chunkTime = System.DateTime.Now - lastAddDataTime;
            if (ConfigManager.logRxAddDataLock)
            {
                ClientWarningManager.get().reportTrace("RX30 AddData1 " + chunkTime.TotalMilliseconds + " sn " + packetId);
            }
            lastAddDataTime = System.DateTime.Now;
            lock (listOfUsers)
            {
                TimeSpan lockTime = System.DateTime.Now - lastAddDataLockTime;
                if (ConfigManager.logRxAddDataLock)
                {
                    ClientWarningManager.get().reportTrace("RX31 AddData2 " + lockTime.TotalMilliseconds + " sn " + packetId);
                }
                lastAddDataLockTime = System.DateTime.Now;

                int i;
                for (i = 0; i < listOfUsers.Count; i++)
                {
                    if (((SoundBuffer)listOfUsers[i]).senderId == id)
                    {
                        break;
                    }
                }
                // The search leaves i equal to listOfUsers.Count when the sender is new.
                if (i < listOfUsers.Count)
                {
                    ((SoundBuffer)listOfUsers[i]).addDataToBuff(data, packetId, channel, fType, playSilence);
                    //PlayStats updated in method
                }
                else
                {
                    SoundBuffer currentBuf = new SoundBuffer(this, id);
                    currentBuf.addDataToBuff(data, packetId, channel, fType, playSilence);
                    //PlayStats updated in method
                    listOfUsers.Add(currentBuf);
                    playStats.unknownId++;
                    playStats.uknownIdWasThis = id + " index: " + i + " channel:" + channel + " users Count:" + listOfUsers.Count;
                }
            }
        }


        /// <summary>
        /// Reads 16-bit samples two bytes at a time in machine byte order, which is little-endian
        /// on Windows; bytes 0x10 0x27, for example, give 10000. An odd trailing byte is ignored.
        /// </summary>
        public float[] ConvertByteArrayToFloatArray(byte[] byteArray)
        {
            float[] soundArray = new float[byteArray.Length / 2];
            for (int i = 0; i < soundArray.Length; i++)
            {
                soundArray[i] = BitConverter.ToInt16(byteArray, i * 2);
            }
            return soundArray;
        }

        /// <summary>
        /// Rounds each sample with Math.Round, whose default rounds halves to even (2.5 becomes 2),
        /// and stores it as two bytes in machine byte order. Callers clip to ±32767 first where
        /// sums can overflow.
        /// </summary>
        public byte[] ConvertFloatArrayToByteArray(float[] convertee)
        {
            byte[] byteArray = new byte[convertee.Length * 2];
            for (int i = 0; i < convertee.Length; i++)
            {
                BitConverter.GetBytes((short)Math.Round(convertee[i])).CopyTo(byteArray, 2 * i);
            }
            return byteArray;
        }

        /// <summary>
        /// Widens each 16-bit sample to float without scaling.
        /// </summary>
        public float[] ConvertShortArrayToFloatArray(short[] convertee)
        {
            float[] byteArray = new float[convertee.Length];
            for (int i = 0; i < convertee.Length; i++)
            {
                byteArray[i] = (float)convertee[i];
            }
            return byteArray;
        }

        /// <summary>
        /// Grows buf to neededSize, keeping the existing samples and zero-filling the tail; a
        /// larger buffer is never shrunk. Example: a 320-sample buffer with neededSize 480 becomes
        /// 480 samples with the first 320 copied.
        /// </summary>
        private void resizeBuf(ref float[] buf, int neededSize)
        {
            if (buf.Length < neededSize)
            {
                float[] newBuf = new float[neededSize];
                buf.CopyTo(newBuf, 0);
                buf = newBuf;
            }
        }

        /// <summary>
        /// Mutes the local mic when the mean absolute level of the speaker mix rises above the
        /// VoiceManager threshold, and updates the GUI.
        /// </summary>
        private void setAutoMicMute(float[] fPlayBuffer)
        {
            float temp = 0;
            for (int i = 0; i < fPlayBuffer.Length; i++)
            {
                temp = temp + Math.Abs(fPlayBuffer[i]);
            }
            temp = temp / fPlayBuffer.Length;

            if (!micMuted && temp > vm.getMuteMicThresholdLevel())
            {
                Trace.WriteLine("Muting mic");
                vm.Mic.MuteMic();
                this.micMuted = true;
                this.silentCounter = 0;
                vm.updateGui();
            }
            else if (micMuted && temp < 300)
            {
                // While muted, every chunk with a mean level below 300 counts, and the 101st such
                // chunk unmutes the mic.
                if (++silentCounter > 100)
                {
                    Trace.WriteLine("Unmuting mic");
                    vm.Mic.UnMuteMic();
                    this.micMuted = false;
                    vm.updateGui();
                }
            }
        }

        /// <summary>
        /// Removes every buffer that has no waiting frames, one per recursive call, so the
        /// recursion depth equals the number removed. It takes no lock of its own.
        /// </summary>
        private void CleanUpList()
        {
            int i = 0;
            for (i = 0; i < listOfUsers.Count; i++)
            {
                if (((SoundBuffer)listOfUsers[i]).getWaitingChunks() == 0)
                {
                    break;
                }
            }
            if (i != listOfUsers.Count)
            {
                listOfUsers.RemoveAt(i);
                CleanUpList();
            }
        }

        /// <summary>
        /// Marks the sender's buffer with removeWhenEmpty instead of removing it, so PlayChunk
        /// drops it after its remaining frames have played; unknown IDs are ignored.
        /// </summary>
        public void RemoveFromList(string id)
        {
            int i = 0;
            lock (listOfUsers)
            {
                for (i = 0; i < listOfUsers.Count; i++)
                {
                    if (((SoundBuffer)listOfUsers[i]).senderId == id)
                    {
                        //The entry is removed in PlayChunk once its buffer is empty
                        ((SoundBuffer)listOfUsers[i]).removeWhenEmpty = true; 
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns one statistics object per sender buffer, in list order, as the buffers hand them
        /// out.
        /// </summary>
        public List<PlayStatisticsInfo> getPlayStatList()
        {
            List<PlayStatisticsInfo> psil = new List<PlayStatisticsInfo>();
            PlayStatisticsInfo currentPlayStatInfo;
            foreach (SoundBuffer currentSoundBuffer in listOfUsers)
            {
                currentPlayStatInfo = currentSoundBuffer.getPlayStats;
                psil.Add(currentPlayStatInfo);
            }
            return psil;
        }

        /// <summary>
        /// Returns the sender IDs in the same order as getPlayStatList, so entries at the same
        /// index belong together.
        /// </summary>
        public List<string> getSenderIdList()
        {
            List<string> sil = new List<string>();
            string currentSenderId;
            foreach (SoundBuffer currentSoundBuffer in listOfUsers)
            {
                currentSenderId = currentSoundBuffer.senderId;
                sil.Add(currentSenderId);
            }
            return sil;
        }

        /// <summary>
        /// Replaces any running file playback: the old player is stopped and advanced once more
        /// before a new AudioPlayer is created. soundLength comes from the new player's
        /// constructor, and Play advances the player on each refill.
        /// </summary>
        public void PlayAudioFile(string filename, AudioPlayerChannel channel, out long soundLength)
        {
            lock (audioPlayerLock)
            {
                if (audioPlayer != null)
                {
                    audioPlayer.Stop();
                    audioPlayer.addAudioData();
                }
                audioPlayer = new AudioPlayer(this, channel, filename, out soundLength);
            }
        }

        /// <summary>
        /// Pauses the current file playback, if any, under the player lock.
        /// </summary>
        public void PauseAudioPlayer()
        {
            lock (audioPlayerLock)
            {
                if (audioPlayer != null)
                {
                    audioPlayer.Pause();
                }
            }
        }

        /// <summary>
        /// Stops the current file playback, if any, under the player lock; Play drops the player
        /// once it reports FINISHED.
        /// </summary>
        public void StopAudioPlayer()
        {
            lock (audioPlayerLock)
            {
                if (audioPlayer != null)
                {
                    audioPlayer.Stop();
                }
            }
        }

        /// <summary>
        /// Builds two outgoing mixes from the same input chunk. dataToLinkBox starts as a copy of
        /// the input, and each sender buffer whose FIFO yields a frame on the given channel is
        /// added sample by sample. Frames from the sender "LinkBoxG2" go into dataToRemoteVCA and
        /// all others into dataToLinkBox, so neither side hears itself back.
        /// </summary>
        internal byte[] MixNextBytes(byte[] dataToRemoteVCA, string channel, out byte[] dataToLinkBox)
        {
            dataToLinkBox = new byte[dataToRemoteVCA.Length];
            dataToRemoteVCA.CopyTo(dataToLinkBox, 0);

            byte[] dataFromUser;
            string currentChannel;

            lock (listOfUsers)
            {
                for (int i = 0; i < listOfUsers.Count; i++)
                {
                    if (((SoundBuffer)listOfUsers[i]).getDataFromFifoBuff(out dataFromUser, out currentChannel))
                    {
                        if (channel == currentChannel)
                        {
                            // The target array is chosen by sender ID, and the sum is written
                            // straight into it.
                            bool isLinkBox = (((SoundBuffer)listOfUsers[i]).senderId == "LinkBoxG2");
                            byte[] dataByUser = isLinkBox ? dataToRemoteVCA : dataToLinkBox;

                            int count = Math.Min(dataFromUser.Length, dataByUser.Length);
                            for (int k = 0; k < count; k += 2)
                            {
                                // Saturating 16-bit addition over the shorter of the two lengths,
                                // two bytes per sample; for example, 30000 + 10000 = 40000 becomes
                                // 32767.
                                BitConverter.GetBytes((short)Math.Max((int)short.MinValue, Math.Min((int)short.MaxValue, BitConverter.ToInt16(dataByUser, k) + BitConverter.ToInt16(dataFromUser, k)))).CopyTo(dataByUser, k);
                            }
                        }
                    }
                }
            }

            // The returned array is the one passed in, which has been changed in place by the
            // mixing above.
            return dataToRemoteVCA;
        }

    }
}
