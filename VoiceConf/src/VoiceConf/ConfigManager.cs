/*
 * Holds the voice engine's settings as static fields, each read once from the registry with a
 * default when the class is first used, and a lazily created instance that carries the station
 * role and the settings exchange. An instructor station serializes a ClientServerCommInfo into an
 * auxiliary data packet and sends it through the registered TcpManager. A manikin station's
 * handleConfigParams deserializes the same byte layout and applies volumes or echo cancelling, or
 * stores a new sound quality. Registry reads report errors and fall back to defaults; writes
 * report errors and carry on.
 */
using System;
using System.IO;
using System.Net.Sockets;
using Microsoft.Win32;
using NetDataLib;

namespace VoiceConf
{
    /// <summary>
    /// Settings of the voice engine, read once from the registry (HKEY_LOCAL_MACHINE\Software\
    /// Zalrevel\VoiceConferenceApplication; under Mono a file store in /etc/mono/registry or in
    /// MONO_REGISTRY_PATH) with their defaults, and the settings exchange between instructor and
    /// manikin stations.
    /// </summary>
    public class ConfigManager
    {
        const string KeyPath = @"Software\Zalrevel\VoiceConferenceApplication";
        /// <summary>
        /// Created on the first sGet call and returned by every later one.
        /// </summary>
        static ConfigManager sThis;
        /// <summary>
        /// Set by registerTcpManager and used by sendCommInfo to send settings packets.
        /// </summary>
        TcpManager mTcpManager;

        #region Settings
        // Audio format and codecs: BufferSize bytes of 16-bit mono make one frame of frameInterval ms.
        public static int SampleRate = ReadInt("SampleRate", 16000);
        /// <summary>
        /// With the defaults, 1280 bytes of 16-bit mono are 640 samples, which at 16000 Hz last 40
        /// ms and match FrameInterval. Changing one of these without the others breaks that match.
        /// </summary>
        public static int BufferSize = ReadInt("BufferSize", 1280);
        public static int frameInterval = ReadInt("FrameInterval", 40);
        public static string Compression = ReadString("Compression", "opus");
        public static int CompressionQuality = ReadInt("CompressionQuality", 8);
        public static bool UseSpeexPerceptualEnhancement = ReadBool("UseSpeexPerceptualEnhancement", true);
        public static int opusBitRate = ReadInt("OpusBitRate", 24000);
        public static int opusComplexity = ReadInt("OpusComplexity", 5);
        public static int opusExpectedPacketLossPercentage = ReadInt("OpusExpectedPacketLossPercentage", 0);
        public static bool opusUseInbandFEC = ReadBool("OpusUseInbandFEC", false);
        public static bool opusUseUnconstrainedVBR = ReadBool("OpusUseUnconstrainedVBR", true);
        public static bool opusDtxEnabled = ReadBool("OpusDtxEnabled", false);

        // Network: TCP signalling port, UDP audio ports, and the peer's ports (equal on a network
        // of stations; they differ only where two stations share one machine).
        public static int tcpPort = ReadInt("TcpPort", 9898);
        public static int peerTcpPort = ReadInt("PeerTcpPort", 9898);
        public static int audioUdpPort = ReadInt("AudioUdpPort", 9899);
        public static int peerAudioUdpPort = ReadInt("PeerAudioUdpPort", 9899);
        public static int linkBoxAudioUdpPort = ReadInt("LinkBoxAudioUdpPort", 9900);
        public static string BroadcastAddress = ReadString("BroadcastAddress", "udp://255.255.255.255:" + audioUdpPort);
        public static bool useDirectedUDP = ReadBool("UseDirectedUDP", true);
        public static bool allowOnlyWantedClients = ReadBool("AllowOnlyWantedClients", false);
        public static bool WLAN_DisableBackgroundScan = ReadBool("WLAN_DisableBackgroundScan", false);
        public static bool WLAN_EnableMultimediaStreaming = ReadBool("WLAN_EnableMultimediaStreaming", false);

        // Channels.
        public static string audioRoutingChannelNamePrefix = ReadString("AudioRoutingChannelNamePrefix", "AR_AudioRouting");
        public static string linkBoxG2ChannelNamePrefix = ReadString("LinkBoxG2ChannelNamePrefix", "LinkBox");
        public static string virtualChannelNamePrefix = ReadString("VirtualChannelNamePrefix", "Virtual");
        public static string manikinChWithFirstGenLinkboxString = ReadString("ManikinChWithFirstGenLinkbox", "_linkbox1");
        public static string manikinChWithSecondGenLinkboxString = ReadString("ManikinChWithSecondGenLinkbox", "_linkbox2");
        public static string manikinChWithVirtualString = ReadString("ManikinChWithVirtual", "_virtual");
        /// <summary>
        /// Null when the value is not set, unlike most string settings, which have a non-null
        /// default.
        /// </summary>
        public static string muteManikinAudioWhenSpeaking = ReadString("MuteManikinAudioWhenSpeaking", null);
        public static bool disablePeerInstructorAudioInManikinChannel = ReadBool("DisablePeerInstructorAudioInManikinChannel", false);
        public static bool disablePlayback = ReadBool("DisablePlayback", false);

        // Devices and audio routing (-1: as the device configuration says, 0 off, 1 on).
        public static bool UseAudioSourceLineIn = ReadBool("UseAudioSourceLineIn", false);
        public static int enableAudioRouting = ReadInt("EnableAudioRouting", -1);
        /// <summary>
        /// A size in frames, like the jitter buffer settings below.
        /// </summary>
        public static int queueLengthAudioRouting = ReadInt("QueueLengthAudioRouting", 5);
        public static bool copyLastAudioRouting = ReadBool("CopyLastAudioRouting", false);
        /// <summary>
        /// Null when unset. AudioTest then reports that no test file is present.
        /// </summary>
        public static string audioTestFile = ReadString("AudioTestFile", null);

        // Preprocessing and echo cancelling.
        public static bool useNoiseReduction = ReadBool("UseNoiseReduction", false);
        /// <summary>
        /// A negative level, as is EchoSupressionAmount below.
        /// </summary>
        public static int NoiseSuppressionAmount = ReadInt("NoiseSuppressionAmount", -15);
        public static int EchoSupressionAmount = ReadInt("EchoSupressionAmount", -40);
        public static bool twoWayCommunicationEnabled = ReadBool("TwoWayCommunicationEnabled", false);
        public static bool useNewEchoCancellation = ReadBool("UseNewEchoCancellation", false);
        public static int echoDelayNewEchoCancellation = ReadInt("EchoDelayNewEchoCancellation", 0);
        public static int echoDelayCorrectionActiveNewEchoCancellation = ReadInt("EchoDelayCorrectionActiveNewEchoCancellation", 1);
        public static int echoSuppressionLevelNewEchoCancellation = ReadInt("EchoSuppressionLevelNewEchoCancellation", 1);
        public static int noiseSuppressionActiveNewEchoCancellation = ReadInt("NoiseSuppressionActiveNewEchoCancellation", 1);
        public static int noiseSuppressionLevelNewEchoCancellation = ReadInt("NoiseSuppressionLevelNewEchoCancellation", 1);

        // Capture timing (the WinMM timer instead of the recorder thread).
        public static bool useFetchAudioTimer = ReadBool("UseFetchAudioTimer", false);
        public static int fetchAudioTimerDelay = ReadInt("FetchAudioTimerDelay", 10);
        public static int fetchAudioTimerResolution = ReadInt("FetchAudioTimerResolution", 1);
        public static bool fetchOneAudioFramePerInterval = ReadBool("FetchOneAudioFramePerInterval", false);

        // Jitter buffer (sizes in frames, times in seconds).
        public static int BufferAmount = ReadInt("BufferAmount", 4);
        public static int jBufMaxSize = ReadInt("JBufMaxSize", 25);
        public static bool jbPrefetch = ReadBool("JbPrefetch", true);
        public static int jbPrefetchSize = ReadInt("JbPrefetchSize", 2);
        public static bool dynJbPrefetchFromJitter = ReadBool("DynJbPrefetchFromJitter", false);
        public static bool dynJbPrefetchFromJitterUseLast = ReadBool("DynJbPrefetchFromJitterUseLast", false);
        public static bool dynJbPrefetchFromEmptyBuf = ReadBool("DynJbPrefetchFromEmptyBuf", false);
        public static int minDynJbPrefetchSize = ReadInt("MinDynJbPrefetchSize", 1);
        public static int maxDynJbPrefetchSize = ReadInt("MaxDynJbPrefetchSize", 10);
        public static int dynPrefetchUpInt = ReadInt("DynPrefetchUpInt", 25);
        public static int dynPrefetchUpNos = ReadInt("DynPrefetchUpNos", 3);
        public static int dynPrefetchDownInt = ReadInt("DynPrefetchDownInt", 250);
        public static bool shrinkDynPrefetch = ReadBool("ShrinkDynPrefetch", false);
        public static int shrinkToPrefetchBorder = ReadInt("ShrinkToPrefetchBorder", 10);
        public static bool shrinkToPrefetchDelOldest = ReadBool("ShrinkToPrefetchDelOldest", true);
        public static bool shrinkToPrefetchDelSilence = ReadBool("ShrinkToPrefetchDelSilence", false);
        public static int shrinkToPrefetchDelOldestInterval = ReadInt("ShrinkToPrefetchDelOldestInterval", 5);
        /// <summary>
        /// A PCM sample amplitude, in the same units as the 16-bit samples.
        /// </summary>
        public static int pcmSilenceLevel = ReadInt("PcmSilenceLevel", 300);
        public static bool calcAvgPcmSampleValue = ReadBool("CalcAvgPcmSampleValue", false);
        public static bool compensateLostFrames = ReadBool("CompensateLostFrames", true);
        public static int compensateByRepeatNos = ReadInt("CompensateByRepeatNos", 1);
        public static bool reorderCompressedFrames = ReadBool("ReorderCompressedFrames", false);
        public static int recSeqNosListMaxSize = ReadInt("RecSeqNosListMaxSize", 50);
        public static int talksproutEndDetectionTime = ReadInt("TalksproutEndDetectionTime", 2);
        /// <summary>
        /// Read as a whole number and widened to double. A fractional registry value such as 16.5
        /// fails int parsing and gives the default of 16.
        /// </summary>
        public static double calcJitterFactor = ReadInt("CalcJitterFactor", 16);
        public static double calcAvgFramesPerSecFactor = ReadInt("CalcAvgFramesPerSecFactor", 16);
        public static double avgJbLenFactor = ReadInt("AvgJbLenFactor", 16);

        // Recording to files for debugging.
        public static bool wavTxFromFile = ReadBool("WavTxFromFile", false);
        public static bool wavRxRecord = ReadBool("WavRxRecord", false);
        public static bool wavSaveRxRecToFile = ReadBool("WavSaveRxRecToFile", false);
        public static int wavSecondsToRec = ReadInt("WavSecondsToRec", 10);
        public static bool recordPlayedAndRecordedSound = ReadBool("RecordPlayedAndRecordedSound", false);
        public static bool recordWithEchoCancellation = ReadBool("RecordWithEchoCancellation", false);

        // Logging.
        public static bool logSignalling = ReadBool("LogSignalling", false);
        public static bool logAudioRouting = ReadBool("LogAudioRouting", false);
        public static bool logPlayAudioRouting = ReadBool("LogPlayAudioRouting", false);
        public static bool logDispose = ReadBool("LogDispose", false);
        public static bool logExceptionsVerbose = ReadBool("LogExceptionsVerbose", false);
        public static bool logJbContent = ReadBool("LogJbContent", false);
        public static bool logPrefetchStartStop = ReadBool("LogPrefetchStartStop", false);
        public static bool logStartRecording = ReadBool("LogStartRecording", false);
        public static bool logRxAddDataLock = ReadBool("LogRxAddDataLock", false);
        public static bool logRxAddDataToBuf = ReadBool("LogRxAddDataToBuf", false);
        public static bool logRxAddDataToBufOk = ReadBool("LogRxAddDataToBufOk", false);
        public static bool logRxDynPrefetchJitter = ReadBool("LogRxDynPrefetchJitter", false);
        public static bool logRxGetDataFromBuff = ReadBool("LogRxGetDataFromBuff", false);
        public static bool logRxOnWriteBufFrames = ReadBool("LogRxOnWriteBufFrames", false);
        public static bool logRxPlayChunk = ReadBool("LogRxPlayChunk", false);
        public static bool logRxPlaySilence = ReadBool("LogRxPlaySilence", false);
        public static bool logRxProcChatSpeexFrames = ReadBool("LogRxProcChatSpeexFrames", false);
        public static bool logRxStatistics = ReadBool("LogRxStatistics", false);
        public static bool logRxWriteDataToPlayBuffer = ReadBool("LogRxWriteDataToPlayBuffer", false);
        public static bool logRxWriteDataToPlayBufferWithFrame = ReadBool("LogRxWriteDataToPlayBufferWithFrame", false);
        public static bool logTxFetchAudiFrames = ReadBool("LogTxFetchAudiFrames", false);
        public static bool logTxFetchAudiFramesWithFrame = ReadBool("LogTxFetchAudiFramesWithFrame", false);
        public static bool logTxRecSoundSpeexFrames = ReadBool("LogTxRecSoundSpeexFrames", false);
        public static bool logTxSendMessage = ReadBool("LogTxSendMessage", false);
        #endregion

        /// <summary>
        /// Raised by manikinStateChanged after a trace line is written; no handler is needed.
        /// </summary>
        public event Action<ConnectionStatus> ManikinStateChanged;
        public event Action<ConnectionStatus> InstructorStateChanged;

        /// <summary>
        /// The station's role. Nothing is sent from a manikin station, and incoming settings are
        /// applied only on one.
        /// </summary>
        bool isManikin;

        private ConfigManager()
        {
            // Read from the registry when the singleton is built; later changes go through the
            // IsManikin setter.
            isManikin = readRegistryBool("IsManikin", false);
        }

        public static ConfigManager sGet()
        {
            if (sThis == null)
                sThis = new ConfigManager();
            return sThis;
        }

        public bool IsManikin
        {
            get { return isManikin; }
            set
            {
                isManikin = value;
                // Stored as TRUE or FALSE, which ReadBool parses case-insensitively at the next
                // start.
                writeRegistry("IsManikin", value ? "TRUE" : "FALSE");
            }
        }

        public bool TwoWayCommunicationEnabled { get { return twoWayCommunicationEnabled; } }

        /// <summary>
        /// Returns a suffix such as :9899, ready to append to a host.
        /// </summary>
        public string getAudioUdpPort() { return ":" + audioUdpPort; }
        public string getPeerAudioUdpPort() { return ":" + peerAudioUdpPort; }
        public string getLinkBoxAudioUdpPort() { return ":" + linkBoxAudioUdpPort; }

        public uint getConfigMicVolume()
        {
            uint volume;
            // Falls back to 30000 when MicVolume is unset or is not an unsigned integer.
            // handleConfigParams writes this value when a SET_MIC_VOLUME arrives.
            return uint.TryParse(readRegistry("MicVolume"), out volume) ? volume : 30000u;
        }

        /// <summary>The LocalIpAddress setting, else this machine's first IPv4 address that is not loopback.</summary>
        public string getLocalIpAddress()
        {
            // A non-empty LocalIpAddress setting is returned as it stands, without checking it
            // against the machine's addresses.
            string set = readRegistry("LocalIpAddress");
            if (!string.IsNullOrEmpty(set))
                return set;
            // Returns the first address from ClientFacade's list that is not loopback. Only when
            // every address is loopback, or the list is empty, does it fall back to 127.0.0.1.
            foreach (var ip in ClientFacade.sGet().getAvailableLocalIPFromString(ClientFacade.sGet().getAvailableLocalIPAsString()))
                if (!System.Net.IPAddress.IsLoopback(ip))
                    return ip.ToString();
            return "127.0.0.1";
        }

        /// <summary>The link box's speech cut-off frequency (Hz) from the settings, sent with the next keep-alive.</summary>
        public void InitCutOffFrequency()
        {
            uint frequency;
            // When the setting is absent or is not an unsigned integer, the voice manager's
            // cut-off frequency is left as it was.
            if (uint.TryParse(readRegistry("LinkBoxCutOffFrequency"), out frequency))
                VoiceManager.sGet().LinkBoxCutOffFrequency = frequency;
        }

        public void registerTcpManager(TcpManager tcpManager)
        {
            // sendCommInfo uses this manager without a null check, so it has to be registered
            // before sendCommInfo is called directly.
            mTcpManager = tcpManager;
        }

        public void manikinStateChanged(ConnectionStatus status)
        {
            // The trace line is written even when no handler is subscribed.
            ClientWarningManager.get().reportTrace("Manikin connection: " + status);
            if (ManikinStateChanged != null)
                ManikinStateChanged(status);
        }

        public void instructorStateChanged(ConnectionStatus status)
        {
            ClientWarningManager.get().reportTrace("Instructor connection: " + status);
            if (InstructorStateChanged != null)
                InstructorStateChanged(status);
        }

        #region Settings exchange
        /// <summary>An instructor station tells its peers its sample rate and frame size.</summary>
        public void sendSoundQualityConfigUpdate()
        {
            // Manikin stations never send sound quality. Before registerTcpManager has run, the
            // call does nothing instead of failing.
            if (IsManikin || mTcpManager == null)
                return;
            ClientServerCommInfo info = new ClientServerCommInfo(CommInfoType.SOUND_QUALITY);
            // The int settings are cast to uint for the message, the type the manikin compares
            // against in handleConfigParams.
            info.soundQualityInfo = new SoundQualityInfo { sampleRate = (uint)SampleRate, bufferSize = (uint)BufferSize };
            sendCommInfo(info);
        }

        public void sendCommInfo(ClientServerCommInfo info)
        {
            ContentsData cd = new ContentsData();
            cd.mType = ContentsType.CONTENT_TYPE_AUXDATA;
            // Marks the packet for several recipients, so one send reaches every connected peer.
            cd.mLayoutKind = LayoutKind.LAYOUT_KIND_MULTI_RECIPIENT;
            cd.mFormatterVersion = "";
            // The payload is the byte layout written by Serialize, which the receiver reads back
            // with Deserialize.
            cd.SetBinary(Serialize(info));
            DataPacket packet = new DataPacket();
            // The local host name identifies the sender. A manikin station puts it in its trace
            // when it stores a sound quality.
            packet.mSenderId = HostNameInfo.GetLocalNameGiven();
            packet.mContentsData = cd;
            mTcpManager.SendDataPacket(packet);
        }

        /// <summary>
        /// Applies settings sent by an instructor station: a manikin station takes its sound
        /// quality (stored for the next start, as buffers are sized at start), volumes and the
        /// echo canceller's state.
        /// </summary>
        public void handleConfigParams(DataPacket packet)
        {
            // Deserialize returns null for unreadable data. That case and every packet that
            // reaches a station that is not a manikin are dropped here.
            ClientServerCommInfo info = Deserialize(packet.mContentsData.GetBinary());
            if (info == null || !IsManikin)
                return;
            VoiceManager vm = VoiceManager.sGet();
            switch (info.infoType)
            {
                case CommInfoType.SOUND_QUALITY:
                    // Values are written only when they differ from the running ones. Running
                    // buffers are sized at start, so SampleRate and BufferSize stay unchanged
                    // until the process restarts and the static fields are read again.
                    if (info.soundQualityInfo != null && (info.soundQualityInfo.sampleRate != SampleRate || info.soundQualityInfo.bufferSize != BufferSize))
                    {
                        writeRegistry("SampleRate", info.soundQualityInfo.sampleRate.ToString());
                        writeRegistry("BufferSize", info.soundQualityInfo.bufferSize.ToString());
                        ClientWarningManager.get().reportTrace("Sound quality from " + packet.mSenderId + " stored for the next start");
                    }
                    break;
                case CommInfoType.VOLUME:
                    uint level = info.volumeOpInfo.volumeLevel;
                    switch (info.volumeOpInfo.volumeSetting)
                    {
                        // Only the mic volume is also stored. Mute, unmute and the link box
                        // volumes act on the running voice manager and are not written to the
                        // registry.
                        case VolumeOperations.SET_MIC_VOLUME: vm.Mic.SetMicVolume(level); writeRegistry("MicVolume", level.ToString()); break;
                        case VolumeOperations.MUTE_MIC: vm.Mic.MuteMic(); break;
                        case VolumeOperations.UNMUTE_MIC: vm.Mic.UnMuteMic(); break;
                        case VolumeOperations.SET_LINKBOX_MIC_VOLUME: vm.LinkBoxMicVolume = level; break;
                        case VolumeOperations.SET_LINKBOX_SPEAKER_VOLUME: vm.LinkBoxSpeakerVolume = level; break;
                    }
                    break;
                case CommInfoType.ECHO_CANCELLER:
                    if (info.echoCancellerOperation != EchoCancellerOperation.NONE)
                    {
                        // Changes only the in-memory static field; the registry keeps its value,
                        // so a restart returns to the configured setting. NONE is skipped so a
                        // packet without an echo operation leaves the current state alone.
                        useNewEchoCancellation = info.echoCancellerOperation == EchoCancellerOperation.ENABLE;
                        // Called after the field changes, so the voice manager reads the new
                        // value.
                        vm.webRTC_ConfigChanged();
                    }
                    break;
            }
        }

        /// <summary>
        /// The layout is int type, int echo operation, int volume setting, uint volume level, a
        /// one-byte presence flag, then two uints when sound quality is present. That comes to 17
        /// bytes without sound quality and 25 with it, little-endian. Deserialize reads the same
        /// fields in the same order, so any change must be made to both.
        /// </summary>
        static byte[] Serialize(ClientServerCommInfo info)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((int)info.infoType);
            w.Write((int)info.echoCancellerOperation);
            // volumeOpInfo is read without a check, so every message passed in must carry one.
            w.Write((int)info.volumeOpInfo.volumeSetting);
            w.Write(info.volumeOpInfo.volumeLevel);
            w.Write(info.soundQualityInfo != null);
            if (info.soundQualityInfo != null)
            {
                w.Write(info.soundQualityInfo.sampleRate);
                w.Write(info.soundQualityInfo.bufferSize);
            }
            return ms.ToArray();
        }

        static ClientServerCommInfo Deserialize(byte[] data)
        {
            try
            {
                BinaryReader r = new BinaryReader(new MemoryStream(data));
                // Throws EndOfStreamException on data shorter than the layout. The catch below
                // turns that into a null result, while trailing extra bytes are ignored.
                ClientServerCommInfo info = new ClientServerCommInfo((CommInfoType)r.ReadInt32());
                info.echoCancellerOperation = (EchoCancellerOperation)r.ReadInt32();
                info.volumeOpInfo.volumeSetting = (VolumeOperations)r.ReadInt32();
                info.volumeOpInfo.volumeLevel = r.ReadUInt32();
                // The presence flag decides whether the two sound-quality fields follow. Without
                // it the message ends here and soundQualityInfo stays as the constructor left it.
                if (r.ReadBoolean())
                    info.soundQualityInfo = new SoundQualityInfo { sampleRate = r.ReadUInt32(), bufferSize = r.ReadUInt32() };
                return info;
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "handleConfigParams: unreadable settings");
                return null;
            }
        }
        #endregion

        #region Registry
        /// <summary>The setting as text, or null when it is not set.</summary>
        public string readRegistry(string name)
        {
            // Null when the key or the value is missing, or when reading fails, which is reported.
            return ReadValue(name);
        }

        public string readRegistryString(string name, string defaultValue)
        {
            return ReadString(name, defaultValue);
        }

        public bool readRegistryBool(string name, bool defaultValue)
        {
            return ReadBool(name, defaultValue);
        }

        public void writeRegistry(string name, string value)
        {
            try
            {
                // CreateSubKey opens the key, or creates it when it does not exist. A failure, for
                // example missing write rights, is reported and not thrown.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KeyPath))
                    key.SetValue(name, value);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "writeRegistry " + name);
            }
        }

        static string ReadValue(string name)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyPath))
                {
                    // A missing key gives null instead of throwing, the same as a missing value.
                    object value = key == null ? null : key.GetValue(name);
                    // Non-string registry values come back as text; for example, a DWORD 9898
                    // becomes "9898", which ReadInt parses.
                    return value == null ? null : value.ToString();
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "readRegistry " + name);
                return null;
            }
        }

        static string ReadString(string name, string defaultValue)
        {
            return ReadValue(name) ?? defaultValue;
        }

        static int ReadInt(string name, int defaultValue)
        {
            int value;
            // int.TryParse returns false for null, so an unset value gives the default.
            return int.TryParse(ReadValue(name), out value) ? value : defaultValue;
        }

        /// <summary>TRUE/FALSE (any case) or a number, non-zero meaning true.</summary>
        static bool ReadBool(string name, bool defaultValue)
        {
            string value = ReadValue(name);
            bool b;
            int i;
            // bool.TryParse accepts true or false in any case; for example, "TRUE" gives true.
            // Otherwise "0" gives false, any other whole number such as "2" gives true, and
            // anything else gives the default.
            if (bool.TryParse(value, out b))
                return b;
            if (int.TryParse(value, out i))
                return i != 0;
            return defaultValue;
        }
        #endregion
    }
}
