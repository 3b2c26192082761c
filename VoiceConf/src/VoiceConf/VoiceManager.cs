/*
 * Runs voice conferencing for this machine, whether it acts as an instructor or a manikin, through
 * one lazily created shared instance. At construction it fixes the local identity and audio
 * devices and sets up codecs and WebRTC. startNetwork then brings up the TCP listener, the
 * broadcast send link and the periodic status timers. Peers found in Bonjour (mDNS) data go into
 * mConnectedClients and get a TCP connection; TCP connect and disconnect events update their
 * status and, with directed UDP, add or remove UDP audio jobs. processTcpPackets keeps per-peer
 * flags and channel membership in mChannels current, processChat queues received audio for the
 * player, and sendMessage sends recorded audio to the active channel's attendees. The methods that
 * lock both shared maps take mChannels before mConnectedClients, and Stop tears everything down
 * and marks the instance disposed so sGet stops creating new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetDataLib;
using System.Threading;
using Speex;
using System.Net;
using System.Diagnostics;
using System.Windows.Forms;
using System.Collections;
using Aldetra.Threading;
using VoiceConfTypes;
using WaveLib.MixerLib;
using WebRTC_CSWrapper;
using POpusCodec;
using POpusCodec.Enums;
using System.Timers;

namespace VoiceConf
{
  /// <summary>
  /// Holds the network, channel, device and codec state behind one instance that other classes
  /// reach through sGet.
  /// </summary>
  public class VoiceManager : IDisposable
  {
    /// <summary>
    /// The shared instance; the constructor assigns it and Stop clears it.
    /// </summary>
    private static VoiceManager sThis = null;
    /// <summary>
    /// Set by Stop; once true, sGet returns null instead of building a new instance.
    /// </summary>
    private static bool sDisposed = false;
    /// <summary>
    /// Reference point for the elapsed-time values printed in the RX and TX audio trace lines.
    /// </summary>
    public static DateTime appStartTime = DateTime.Now;
    /// <summary>
    /// Upper bound for channel numbers: PeekFirstAvailableChannelNumber only hands out 0 to 7.
    /// </summary>
    public const int MAXCHANNELS = 8;

    private ClientFacade mClientFacade;
    private ServerFacade mServerFacade;

    /// <summary>
    /// Chat audio over UDP, assigned by addSendJob for non-link-box "udp" URIs; sendMessage uses it
    /// first when it exists.
    /// </summary>
    private DataTransmitJob mVoiceSendJobChatUDP;
    /// <summary>
    /// Link box audio job, assigned by addSendJob for "udp" URIs flagged as link box; used by
    /// sendMessageToLinkBox and the keep-alive timer.
    /// </summary>
    private DataTransmitJob mVoiceSendJobLinkBoxUDP;
    /// <summary>
    /// Chat audio over TCP, assigned by addSendJob for "tcp" URIs; sendMessage uses it only without
    /// directed UDP and when no UDP chat job exists.
    /// </summary>
    private DataTransmitJob mVoiceSendJobChatTCP;
    private RecordSound recorder;
    private ServiceData serviceData;
    private SoundData mSoundData;
    private String jobNameChat;
    private string jobNameTcpChannel;
    private ConfigManager configMngr;
    private TcpManager mTcpManager;
    /// <summary>
    /// Job name shared by the link box send job and the link box receive job, so both sides of that
    /// stream are registered under one name.
    /// </summary>
    private string JobNameLinkBoxChat = "LinkBoxChat";

    /// <summary>
    /// Known peers. ProcessBonjourData adds them under the lower-cased host name, and the lookups
    /// in processTcpPackets and removeChannelAttendees lower-case the name too. Guarded with
    /// TimedLock on the dictionary itself.
    /// </summary>
    private Dictionary<string, ClientInfo> mConnectedClients = new Dictionary<string,ClientInfo>();
    /// <summary>
    /// Channel this machine currently speaks into; getSendList puts it first in every outgoing
    /// receiver list, and it stays null until a channel is selected.
    /// </summary>
    private string mActiveChannel = null;
    private ChannelType mChannelType = ChannelType.UNAVAILABLE;
    private VoiceConfTypes.Delegates.DisplayNewConnectionsCallback displayInstructorConnections;
    private VoiceConfTypes.Delegates.DisplayNewConnectionsCallback displayManikinConnections;
    private VoiceConfTypes.Delegates.DisplayNewConnectionsCallback displayChannelUpdate;
    public VoiceConfTypes.Delegates.DisplayNewConnectionsCallback updateGui;
    public VoiceConfTypes.Delegates.LinkBoxPacketReceivedCallBack linkBoxPacketReceived;
    /// <summary>
    /// Channel name to its attendees by name. updateChannelAttendee stores lower-cased attendee
    /// keys, while processTcpPackets adds the sender id and local machine name as given.
    /// </summary>
    Dictionary<string, Dictionary<string, VoiceConfTypes.Attendee>> mChannels = new Dictionary<string, Dictionary<string, VoiceConfTypes.Attendee>>();
    /// <summary>
    /// Status of the channels this machine takes part in, published to peers in each sound status
    /// packet and in the mDNS service record.
    /// </summary>
    private Dictionary<string, ChannelStatus> mChannelsData = new Dictionary<string, ChannelStatus>();
    /// <summary>
    /// Per-attendee and per-channel playback volumes; the getters store and return 1 the first time
    /// an unknown name is read.
    /// </summary>
    private Dictionary<string, float> mAttendeeVolume = new Dictionary<string, float>();
    private Dictionary<string, float> mChannelVolume = new Dictionary<string, float>();
    private object threadLock = new object();
    /// <summary>
    /// Stored and returned by the getter and setter below; no other method in this class reads it.
    /// </summary>
    private int muteMicThresholdLevel = 300;

    private System.Windows.Forms.Timer mSendUpdatedSoundQualityTimer;
    private System.Windows.Forms.Timer soundStatusTimer;
    public VolumeMeter volumeMeter;
    public DeviceConf mAudioDeviceConfiguration;
    public bool UseGain;
    public Speaker masterSpeaker;
    public MicPhone Mic;
    public PlaySnd player;
    public bool useAutoMicMute;
    public bool useAutoSpeakerMute;
    public EventWaitHandle speakEvent;
    public EchoCanceller echoCanceller;
    public SoundPreprocessor soundPreprocessor;
    public SoundCompressor speexCompressor;
    public OpusEncoder opusCompressor;
    public OpusEncoder opusCompressorLinkBox;
    public bool newWebRTCInitRequired;
    public bool wantsDelayMetrics;
    public string audioUdpPort;
    public string linkBoxAudioUdpPort;
    public bool muteManikinAudioWhenSpeaking;
    /// <summary>
    /// Sequence counters for chat audio and link box audio; both are uint, so after 4294967295 they
    /// wrap to 0.
    /// </summary>
    private uint sendAudioSeqNo;
    private uint sendLBAudioSeqNo;

    // Used for different codecs
    private Dictionary<string, SoundDecompressor> speexDecompressors = new Dictionary<string, SoundDecompressor>();
    private Dictionary<string, OpusDecoder> opusDecompressors = new Dictionary<string, OpusDecoder>();

    //WebRTC
    public WebRTC_VoiceEngine webrtc_voe = new WebRTC_VoiceEngine();

    ///<Summary>When set, audio is sent over directed UDP to each connected client.</Summary>
    public bool useDirectedUDP = ConfigManager.useDirectedUDP;

    public bool disablePlayback = ConfigManager.disablePlayback;
    public bool WLAN_DisableBackgroundScan = ConfigManager.WLAN_DisableBackgroundScan;
    public bool WLAN_EnableMultimediaStreaming = ConfigManager.WLAN_EnableMultimediaStreaming;
    private bool disablePeerInstructorAudioInManikinChannel = ConfigManager.disablePeerInstructorAudioInManikinChannel;

    /// <summary>
    /// Millisecond part of the start time, 0 to 999. It goes unchanged into mSequenceEndNumber of
    /// every audio packet from this instance.
    /// </summary>
    private Int32 sendSessionNumber = DateTime.Now.Millisecond;
    DateTime lastSpeexReceiveTime = System.DateTime.Now;
    DateTime lastSpeexSendTime = System.DateTime.Now;
    /// <summary>
    /// Host name to IP of non-manikin peers that reached us over TCP before being known; the first
    /// IP recorded for a host is kept.
    /// </summary>
    private Dictionary<string, string> connectBack = new Dictionary<string, string>();
    /// <summary>
    /// Host name to an IP to use instead of the connect-back IP; RemovePreferredIP clears the whole
    /// map.
    /// </summary>
    private Dictionary<string, string> preferredIP = new Dictionary<string, string>();
    /// <summary>
    /// Host names, IPs (port stripped) and channel names that pass the wanted-client filter; only
    /// filled when ConfigManager.allowOnlyWantedClients is set.
    /// </summary>
    private List<string> WantedClientsList = new List<string>();

    /// <summary>
    /// Private so instances come only from sGet. Assigning sThis first means any sGet call made
    /// while this constructor runs returns this partly built instance instead of creating a second
    /// one.
    /// </summary>
    private VoiceManager()
    {
      sThis = this;
      configMngr = ConfigManager.sGet();
      mIsManikin = configMngr.IsManikin;
      audioUdpPort = configMngr.getAudioUdpPort();
      linkBoxAudioUdpPort = configMngr.getLinkBoxAudioUdpPort();
      string mute = ConfigManager.muteManikinAudioWhenSpeaking;
      if (mute != null)
        muteManikinAudioWhenSpeaking = Convert.ToBoolean(mute);
      // Whatever was parsed above, two-way communication sets this to false and one-way sets it to
      // true; checkDiscardPacket reads it to drop a manikin's audio while we record to that
      // manikin.
      if (configMngr.TwoWayCommunicationEnabled)
        muteManikinAudioWhenSpeaking = false;
      else
        muteManikinAudioWhenSpeaking = true;
      localMachineName = getLocalMachineName();

      // Instructors show themselves under the translated "You" text; a manikin shows its machine
      // name.
      if (!mIsManikin)
        localTrivialName = StringTranslations.You;
      else
        localTrivialName = localMachineName;

      // Advertised in the local mDNS service so peers can tell instructors from manikins;
      // ProcessBonjourData on the other side accepts only these two values.
      myType = mIsManikin ? "Manikin" : "Instructor";
      mDNSForVCA.get().LocalService.VcaType = myType;
      mDNSForVCA.get().RefreshLocalService();
      mServerFacade = ServerFacade.sGet();
      mServerFacade.mReadyToSend = true;
      mClientFacade = ClientFacade.sGet();
      mAudioDeviceConfiguration = new DeviceConf();
      player = new PlaySnd(this, mAudioDeviceConfiguration.outputDevice, mAudioDeviceConfiguration.audioRouteOutputDevice);
      recorder = new RecordSound(this, mAudioDeviceConfiguration.inputDevice);
      // The recorder gets the player so the two can work together on the same audio path.
      recorder.registerPlayer(player);
      masterSpeaker = new Speaker(mAudioDeviceConfiguration.outputDevice.ToString(), mAudioDeviceConfiguration.audioRouteOutputDevice.ToString());
      Mic = new MicPhone(mAudioDeviceConfiguration.inputDevice.ToString());
      volumeMeter = new VolumeMeter();
      // A manikin can take its input from line-in instead of the microphone, and its mic level
      // comes from configuration; instructors keep their device defaults.
      if (mIsManikin && ConfigManager.UseAudioSourceLineIn)
      {
        Mic.selectInputSource(MicPhone.INPUT_SOURCE.LINE_IN);
      }
      if (mIsManikin)
        Mic.SetMicVolume(configMngr.getConfigMicVolume());
      usedChannels = new List<int>();
      // The named event is shared across processes: open it if another process already made it,
      // otherwise create it manual-reset and unsignalled. PlayFileOnceOnLinkBoxChannel sets it and
      // ResetStatusAfterPlayingWav resets it.
      try
      {
        speakEvent = EventWaitHandle.OpenExisting("INSTRUCTORVOICEAPPLICATIONSPEAKEVENT");
      }
      catch (WaitHandleCannotBeOpenedException)
      {
        speakEvent = new EventWaitHandle(false, EventResetMode.ManualReset, "INSTRUCTORVOICEAPPLICATIONSPEAKEVENT");
      }
      // Codecs and the WebRTC engine are built before the event handlers below are attached.
      initCodec();
      initWebRTC();

      // Both the recorder and the player report finished playback to OnPlayFinished, which
      // restores the state saved before a wav file was played.
      recorder.PlayFinished += new RecordSound.PlayFinishedHandler(OnPlayFinished);
      player.PlayFinished += OnPlayFinished;
      // The player reports each received packet's channel so OnPacketReceieved can start remote
      // recording for the link box channel.
      player.PacketReceieved += OnPacketReceieved;

      configMngr.InitCutOffFrequency();
    }

    /// <summary>
    /// Releases nothing; the teardown of devices, jobs and the shared instance happens in Stop.
    /// </summary>
    public void Dispose()
    {
    }

    /// <summary>
    /// After Stop has cleared the recorder, this reports not recording from any source instead of
    /// failing.
    /// </summary>
    public RecordingStatus RecordingStatus
    {
      get
      {
        if (recorder != null)
          return recorder.RecordingStatus;
        return new RecordingStatus(false, false, false);
      }
    }

    /// <summary>
    /// True only once getLinkBox2ndGenChannelName has cached the name, which needs localMachineName
    /// to be set.
    /// </summary>
    public bool HasLinkBoxChannel
    {
      get { return linkBoxChannelName != null; }
    }

    public int getMuteMicThresholdLevel()
    {
      return muteMicThresholdLevel;
    }

    public void setMuteMicThresholdLevel(int newLevel)
    {
      muteMicThresholdLevel = newLevel;
    }

    public VolumeMeter getVolumeMeter()
    {
      return volumeMeter;
    }

    /// <summary>
    /// Reads the audio configuration from registry and sets the current values
    /// </summary>
    private void ResetAudioDevices()
    {
      if (ConfigManager.logDispose)
        ClientWarningManager.get().reportTrace("ResetAudioDevices");
      try
      {
        DeviceConf cfg = getDeviceConfiguration();
        player.SetAudioDevice(cfg.outputDevice);
        recorder.SetAudioDevice(cfg.inputDevice);
      }
      catch (Exception e)
      {
        ClientWarningManager.get().reportException(e, "ResetAudioDevices failed: " + e.Message);
      }
    }

    /// <summary>
    /// Reads the Audio Route configuration from registry and sets the current values
    /// </summary>
    private void ResetAudioRoute()
    {
      if (ConfigManager.logDispose)
        ClientWarningManager.get().reportTrace("ResetAudioRoute");
      try
      {
        DeviceConf cfg = getDeviceConfiguration();
        if (cfg.EnableAudioRoute)
        {
          player.SetAudioRouteDevice(cfg.audioRouteOutputDevice);
          player.setAudioRoutePan(cfg.audioRouteDevicePan.PanString);
          player.StartPlayingAudioRoute();
        }
      }
      catch (Exception e)
      {
        ClientWarningManager.get().reportException(e, "ResetAudioRoute failed: " + e.Message);
      }
    }

    public void setSenderIsManikinWithFirstGenLinkbox(bool value)
    {
      if (ConfigManager.logAudioRouting)
        ClientWarningManager.get().reportTrace("setSenderIsManikinWithFirstGenLinkbox:  " + value);
      // mSoundData is created in startNetwork, so these setters need startNetwork to have run. The
      // flags go out to peers in the next status packet.
      mSoundData.mSenderIsManikinWithFirstGenLinkbox = value;
    }

    public void setSenderIsManikinWithSecondGenLinkbox(bool value)
    {
      if (ConfigManager.logAudioRouting)
        ClientWarningManager.get().reportTrace("setSenderIsManikinWithSecondGenLinkbox:  " + value);
      mSoundData.mSenderIsManikinWithSecondGenLinkbox = value;
    }
    public void setSenderIsVirtualManikin(bool value)
    {
      if (ConfigManager.logAudioRouting)
        ClientWarningManager.get().reportTrace("setSenderIsVirtualManikin:  " + value);
      mSoundData.mSenderIsVirtualManikin = value;
    }

    public DeviceConf getDeviceConfiguration()
    {
      return mAudioDeviceConfiguration;
    }

    /// <summary>
    /// Device changes are passed straight to the player or recorder; mAudioDeviceConfiguration is
    /// not changed here.
    /// </summary>
    public void outputDeviceChanged(AudioDevice dev)
    {
      player.SetAudioDevice(dev);
    }

    public void audioRouteOutputDeviceChanged(AudioDevice dev)
    {
      player.SetAudioRouteDevice(dev);
    }

    public void inputDeviceChanged(AudioDevice dev)
    {
      recorder.SetAudioDevice(dev);
    }

    /// <summary>
    /// Disposes the mixer wrapper and builds a new one from the devices currently in
    /// mAudioDeviceConfiguration. It returns true whenever no exception is thrown.
    /// </summary>
    public bool reinitiateMasterSpeaker()
    {
      masterSpeaker.Dispose();
      masterSpeaker = new Speaker(mAudioDeviceConfiguration.outputDevice.ToString(), mAudioDeviceConfiguration.audioRouteOutputDevice.ToString());
      return true;
    }

    /// <summary>
    /// Same as reinitiateMasterSpeaker, but for the input mixer.
    /// </summary>
    public bool reinitiateMic()
    {
      Mic.Dispose();
      Mic = new MicPhone(mAudioDeviceConfiguration.inputDevice.ToString());
      return true;
    }

    /// <summary>
    /// Repeats the identity steps of the constructor for the new role and republishes the mDNS
    /// service so peers see the new type.
    /// </summary>
    public void ChangeToManikin(bool isManikin)
    {
      mIsManikin = isManikin;
      // Just in case the machine name has changed
      localMachineName = getLocalMachineName();
      if (!mIsManikin)
        localTrivialName = StringTranslations.You;
      else
        localTrivialName = localMachineName;
      myType = mIsManikin ? "Manikin" : "Instructor";
      mDNSForVCA.get().LocalService.VcaType = myType;
      mDNSForVCA.get().RefreshLocalService();
      
      if (mIsManikin && ConfigManager.UseAudioSourceLineIn)
      {
        Mic.selectInputSource(MicPhone.INPUT_SOURCE.LINE_IN);
      }
      if (mIsManikin)
        Mic.SetMicVolume(configMngr.getConfigMicVolume());
    }

    public void initCodec()
    {
      // The preprocessor works on frames of half of BufferSize, the same frame size the Speex
      // codec uses; e.g. a BufferSize of 640 gives frames of 320.
      if (ConfigManager.useNoiseReduction)
        soundPreprocessor = new SoundPreprocessor(ConfigManager.BufferSize / 2, ConfigManager.SampleRate, ConfigManager.EchoSupressionAmount, ConfigManager.NoiseSuppressionAmount, echoCanceller, false, ConfigManager.useNoiseReduction);

      // Opus is used only when Compression is exactly "opus"; any other value, null included,
      // selects Speex.
      if (ConfigManager.Compression == "opus")
        initOpus();
      else
        initSpeex();
    }

    /// <summary>
    /// Initializes all the webrtc settings.
    /// </summary>
    public void initWebRTC()
    {
      // Creating a new echo canceller instance in webrtc
      int res = webrtc_voe.Create();
      // Both Create and Init signal failure with a non-zero result; failures are reported and
      // construction goes on without the engine.
      if (res != 0)
        ClientWarningManager.get().reportError("Failed creating echo canceller");

      // Initializing the echo cancellation instance with the desired values
      res = webrtc_voe.Init(
        ConfigManager.echoDelayCorrectionActiveNewEchoCancellation,
        ConfigManager.echoSuppressionLevelNewEchoCancellation,
        ConfigManager.noiseSuppressionActiveNewEchoCancellation,
        ConfigManager.noiseSuppressionLevelNewEchoCancellation);

      if (res != 0)
        ClientWarningManager.get().reportError("Failed initializing echo canceller");
    }

    public void webRTC_ConfigChanged()
    {
      // Only sets a flag; updateWebRTCInit clears it and applies the new settings.
      newWebRTCInitRequired = true;
    }

    public void updateWebRTCInit()
    {
      newWebRTCInitRequired = false;
      // Initializing the echo cancellation instance with the desired values
      int noiseSuppression = ConfigManager.useNoiseReduction ? 1 : 0;
      int res = webrtc_voe.Init(
        ConfigManager.echoDelayCorrectionActiveNewEchoCancellation,
        ConfigManager.echoSuppressionLevelNewEchoCancellation,
        noiseSuppression,
        ConfigManager.noiseSuppressionLevelNewEchoCancellation);

      if (res != 0)
        ClientWarningManager.get().reportError("Failed initializing echo canceller");

      ClientWarningManager.get().reportTrace("Reinitialized WebRTC: Echo delay correction=" + ConfigManager.echoDelayCorrectionActiveNewEchoCancellation + " Noise suppression=" + noiseSuppression
        + " Echo suppression level=" + ConfigManager.echoSuppressionLevelNewEchoCancellation + " TwoWayCommunicationEnabled=" + ConfigManager.twoWayCommunicationEnabled
        + " EchoCancellingEnabled=" + ConfigManager.useNewEchoCancellation);
    }

    private void initSpeex()
    {
      // A fresh compressor; the decoders are dropped so each sender's decoder is rebuilt with the
      // new settings on its next packet.
      speexCompressor = new SoundCompressor(ConfigManager.BufferSize / 2, ConfigManager.CompressionQuality);
      this.speexDecompressors.Clear();
    }

    private void initOpus()
    {
      // Two encoders with the same settings, one for chat and one for the link box, so each stream
      // keeps its own encoder state.
      opusCompressor = new OpusEncoder(
      (SamplingRate)ConfigManager.SampleRate,
      POpusCodec.Enums.Channels.Mono,
      ConfigManager.opusBitRate, //Bitrate: can init to 100 - 1000000
      OpusApplicationType.Voip, //Application type: optimize signal processing for voip
      Delay.Delay40ms); //Library signal processing delay

      opusCompressorLinkBox = new OpusEncoder(
      (SamplingRate)ConfigManager.SampleRate,
      POpusCodec.Enums.Channels.Mono,
      ConfigManager.opusBitRate, //Bitrate: can init to 100 - 1000000
      OpusApplicationType.Voip, //Application type: optimize signal processing for voip
      Delay.Delay40ms); //Library signal processing delay

      #region OpusSpecificStuff

      //OPUS codec configuration
      opusCompressor.ExpectedPacketLossPercentage = ConfigManager.opusExpectedPacketLossPercentage;
      opusCompressor.UseInbandFEC = ConfigManager.opusUseInbandFEC;
      opusCompressor.UseUnconstrainedVBR = ConfigManager.opusUseUnconstrainedVBR;
      opusCompressor.DtxEnabled = ConfigManager.opusDtxEnabled;
      opusCompressor.Complexity = ConfigManager.opusComplexity;

      opusCompressorLinkBox.ExpectedPacketLossPercentage = ConfigManager.opusExpectedPacketLossPercentage;
      opusCompressorLinkBox.UseInbandFEC = ConfigManager.opusUseInbandFEC;
      opusCompressorLinkBox.UseUnconstrainedVBR = ConfigManager.opusUseUnconstrainedVBR;
      opusCompressorLinkBox.DtxEnabled = ConfigManager.opusDtxEnabled;
      opusCompressorLinkBox.Complexity = ConfigManager.opusComplexity;
      #endregion

      // Decoders are dropped so getOpusDecompressor rebuilds them on each sender's next packet.
      this.opusDecompressors.Clear();
    }

    /// <summary>
    /// Lazy per-sender lookup: TryGetValue leaves sd null on a miss, and a new decoder is then
    /// stored and returned. Later calls for the same sender reuse it.
    /// </summary>
    public SoundDecompressor getSpeexDecompressor(String senderId)
    {
      SoundDecompressor sd = null;
      speexDecompressors.TryGetValue(senderId, out sd);
      if (sd == null)
      {
        sd = new SoundDecompressor(ConfigManager.BufferSize / 2, ConfigManager.UseSpeexPerceptualEnhancement);
        speexDecompressors.Add(senderId, sd);
      }
      return sd;
    }

    /// <summary>
    /// Same lazy per-sender pattern as getSpeexDecompressor, for Opus decoders at the configured
    /// sample rate, mono.
    /// </summary>
    public OpusDecoder getOpusDecompressor(String senderId)
    {
      OpusDecoder od = null;
      opusDecompressors.TryGetValue(senderId, out od);
      if (od == null)
      {
        od = new OpusDecoder(
          (SamplingRate)ConfigManager.SampleRate,
          POpusCodec.Enums.Channels.Mono);

        opusDecompressors.Add(senderId, od);
      }
      return od;
    }

    /// <summary>
    /// Must run after construction and before audio is exchanged: it tunes the WLAN, starts the TCP
    /// listener, registers the service and broadcast link, creates mSoundData and starts the status
    /// timers.
    /// </summary>
    public void startNetwork()
    {
      // First try to start wlanapi 
      WLan wlan = new WLan();

      ClientWarningManager.get().reportTrace("WLanApi initializing");
      // The WLAN calls return 1 for success; failure to initialise is only traced, and the rest of
      // the network setup continues.
      if (wlan.initWLan() == 1)
      {
        ClientWarningManager.get().reportTrace("WLanApi initialized");

        if (WLAN_DisableBackgroundScan)
        {
          if (wlan.setBackgroundScanEnabled(false) == 1)
          {
            ClientWarningManager.get().reportTrace("setBackgroundScanEnabled returned true");
          }
        }

        if (WLAN_EnableMultimediaStreaming)
        {
          if (wlan.setStreamingMediaModeEnabled(true) == 1)
          {
            ClientWarningManager.get().reportTrace("setStreamingMediaModeEnabled returned true");
          }
        }

        if (wlan.GetBackgroundScanEnabled() == 0)
          ClientWarningManager.get().reportTrace("GetBackgroundScanEnabled returned false");

        if (wlan.GetStreamingModeEnabled() == 1)
          ClientWarningManager.get().reportTrace("GetStreamingModeEnabled returned true");
      }
      else
      {
        ClientWarningManager.get().reportTrace("Could not initialize WLanApi");
      }

      // These job names are used again by addSendJob, AddReceiverJob and Stop when jobs are added
      // or deleted.
      jobNameChat = "VChatChannel";
      jobNameTcpChannel = "VCTcpChannel";

      // The TCP listener comes up before the old client connections are removed and the new
      // service is registered.
      StartConnectionListener();

      mClientFacade.RemoveAllConnections();
      mClientFacade.SetReceiveContentFilter(227u);
      serviceData = new ServiceData();
      serviceData.mName = "VoiceConfService";
      serviceData.mContentsType = ContentsType.CONTENT_TYPE_CHAT;
      // Advertises the payload formats this service can handle: Speex, Opus and text.
      serviceData.mFormatterTypeList = new FormatterType[3] { FormatterType.FORMATTER_TYPE_SPEEX, FormatterType.FORMATTER_TYPE_OPUS, FormatterType.FORMATTER_TYPE_TEXT };
      // SEND
      mServerFacade.AddTransportationLink(ConfigManager.BroadcastAddress, serviceData);

      // SoundData to be sent in status info
      mSoundData = new SoundData();
      mSoundData.mSender = NetDataLib.HostNameInfo.GetLocalNameGiven();
      mSoundData.mSenderIsManikin = mIsManikin;
      mSoundData.mSenderIsManikinWithFirstGenLinkbox = getDeviceConfiguration().EnableAudioRoute;

      // Update current connection status
      soundStatusTimer = new System.Windows.Forms.Timer();
      soundStatusTimer.Tick += new EventHandler(soundStatusTimer_Tick);
      soundStatusTimer.Interval = 5000;
      soundStatusTimer.Start();

      // Update the sound quality
      mSendUpdatedSoundQualityTimer = new System.Windows.Forms.Timer();
      mSendUpdatedSoundQualityTimer.Interval = 5000;
      mSendUpdatedSoundQualityTimer.Tick += sendUpdatedSoundQuality;
      mSendUpdatedSoundQualityTimer.Start();

      mClientFacade.SetLocalAddress(IPAddress.Any);
    }

    /// <summary>
    /// Returns the singleton instance of this class.
    /// </summary>
    /// <returns>The instance</returns>
    public static VoiceManager sGet()
    {
      if (sThis == null && !sDisposed)
      {
        sThis = new VoiceManager();
      }
      return sThis;
    }

    /// <summary>
    /// Static so forms can reach the main window without holding the instance.
    /// </summary>
    private static System.Windows.Forms.Form formHandle = null;
    /// <summary>
    /// VoiceConfForm
    /// </summary>
    public static System.Windows.Forms.Form VoiceConfForm
    {
      get { return formHandle; }
      set { formHandle = value; }
    }

    /// <summary>
    /// Returns true if the singleton instance has been disposed
    /// and will return false if it has never been disposed or created.
    /// </summary>
    public static bool isDisposed()
    {
      return sDisposed;
    }

    /// <summary>
    /// Returns the list of channels and attendees
    /// </summary>
    public Dictionary<string, Dictionary<string, VoiceConfTypes.Attendee>> getChannels()
    {
      return mChannels;
    }

    /// <summary>
    /// Returns what we believe that the local machine name is.
    /// </summary>
    public string getLocalMachineName()
    {
      return NetDataLib.HostNameInfo.GetLocalNameGiven();
    }

    /// <summary>
    /// Regularly sends sound quality configurations to the slave applications
    /// </summary>
    private void sendUpdatedSoundQuality(object sender, EventArgs eventArgs)
    {
      if (!isDisposed())
      {
        configMngr.sendSoundQualityConfigUpdate();
      }
    }


    /// <summary>
    /// Reports the first attendee of the channel whose lower-cased name matches the sender of a
    /// connected client flagged as manikin, and returns that lower-cased name. An unknown channel
    /// or a lock timeout gives false and an empty name.
    /// </summary>
    private bool manikinPresentInChannel(string channel, out string manikinName)
    {
      manikinName = "";
      bool manikinPresent = false;
      try
      {
        // mChannels is locked before mConnectedClients, the same order used by the other methods
        // here that hold both locks.
        using (TimedLock tlAttendees = TimedLock.Lock(mChannels))
        {

          if (mChannels.Count > 0 && mChannels.ContainsKey(channel) && mChannels[channel].Keys != null)
          {
            foreach (KeyValuePair<string, Attendee> attendee in mChannels[channel])
            {
              string name = attendee.Value.getName();
              if (name != null) { name = name.ToLower(); }

              using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
              {
                foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
                {
                  string sender = client.Value.clientSoundInfo.mSender;
                  if (sender != null)
                  {
                    sender = sender.ToLower();
                  }

                  if (client.Value.clientSoundInfo.mSenderIsManikin == true && name == sender)
                  {
                    manikinPresent = true;
                    manikinName = name;
                    break;
                  }
                }
              }
              if (manikinPresent == true)
                break;
            }
          }
        }
      }
      catch (LockTimeoutException e)
      {
        ClientWarningManager.get().reportTrace("manikinPresentInChannel(), lock timeout" + e.Message);
      }
      if (manikinPresent)
        return true;

      return false;
    }

    /// <summary>
    /// Null channel names are ignored. Leaving the link box channel also stops its keep-alive, even
    /// when the channel had no status entry.
    /// </summary>
    public void removeChannelData(string channel)
    {
      if (channel == null || mChannelsData == null)
        return;
      using (TimedLock tlc = TimedLock.Lock(mChannelsData))
      {
        if (mChannelsData.ContainsKey(channel))
        {
          mChannelsData.Remove(channel);
          // No need to update status on disposal
          if (!stopping)
          {
            updateSoundStatus();
            mDNSForVCA.get().LocalService.Channels = getSoundDataList();
            mDNSForVCA.get().RefreshLocalService();
          }
        }
      }

      if (channel == getLinkBox2ndGenChannelName())
      {
        StopLinkBoxKeepAlive();
      }
    }

    /// <summary>
    /// Updates the status of a given channel, or adds it if not existing
    /// </summary>
    /// <param name="channel">Name of the channel</param>
    /// <param name="status">On-/Off-Line</param>
    public void setChannelData(string channel, int status)
    {
      using (TimedLock tlc = TimedLock.Lock(mChannelsData))
      {
        ChannelStatus channelStat;
        if (!mChannelsData.ContainsKey(channel))
        {
          channelStat = new ChannelStatus();
          channelStat.mName = channel;
          channelStat.mStatus = (byte)status;
          mChannelsData.Add(channel, channelStat);
        }
        else
        {
          mChannelsData[channel].mStatus = (byte)status;
        }
        updateSoundStatus();
        mDNSForVCA.get().LocalService.Channels = getSoundDataList();
        mDNSForVCA.get().RefreshLocalService();
      }
    }

    /// <summary>
    /// True only when the channel has a status entry equal to 1; null or unknown channels give
    /// false.
    /// </summary>
    public bool isChannelOnLine(string channel)
    {
      bool result = false;
      using (TimedLock tlc = TimedLock.Lock(mChannelsData))
      {
        if (channel != null && mChannelsData.Count > 0 && mChannelsData.ContainsKey(channel))
          result = (mChannelsData[channel].mStatus == 1);
      }
      return result;
    }

    /// <summary>
    /// Returns all information about the channels
    /// </summary>
    /// <returns>The list of channel info</returns>
    public NetDataLib.ChannelStatus[] getSoundDataList()
    {
      try
      {
        using (TimedLock tl = TimedLock.Lock(mChannelsData))
        {
          NetDataLib.ChannelStatus[] soundDataArray;
          Dictionary<string, NetDataLib.ChannelStatus>.ValueCollection valuecol = mChannelsData.Values;
          soundDataArray = new NetDataLib.ChannelStatus[valuecol.Count];
          valuecol.CopyTo(soundDataArray, 0);
          return soundDataArray;
        }
      }
      catch (LockTimeoutException e)
      {
        ClientWarningManager.get().reportTrace("getSoundDataList(), lock timeout" + e.Message);
      }
      return new NetDataLib.ChannelStatus[0];
    }

    /// <summary>
    /// Returns a string list of the names of those who the local instructor should
    /// send voice to if speaking
    /// </summary>
    public string[] getSendList()
    {
      ArrayList sendList = new ArrayList();
      using (TimedLock tl = TimedLock.Lock(mChannels))
      {
        if (mActiveChannel != null
            && mChannels.Count > 0
            && mChannels.ContainsKey(mActiveChannel)
            && mChannels[mActiveChannel].Keys != null)
        {
          sendList.AddRange(mChannels[mActiveChannel].Keys);
        }
      }
      string[] sendArray = new string[sendList.Count + 1];

      //Equal to mActiveChannel to ensure ordering is the same
      //It is important for the remote parser.
      sendArray[0] = mActiveChannel;
      sendList.CopyTo(sendArray, 1);
      return sendArray;
    }

    /// <summary>
    /// Sets the channel that you are speaking with
    /// </summary>
    /// <param name="name">Name of channel</param>
    public void setActiveChannel(string name)
    {
      mActiveChannel = name;
    }

    /// <summary>
    /// Returns the name of the channel you are speaking with
    /// </summary>
    /// <returns>The channel name</returns>
    public string getActiveChannel()
    {
      return mActiveChannel;
    }

    /// <summary>
    /// Set from which HMI type the channel is referring to
    /// </summary>
    /// <param name="channelType">Channel Type</param>
    public void setCurrentChannelType(ChannelType channelType)
    {
      mChannelType = channelType;
    }

    /// <summary>
    /// Get from which HMI type the channel is referring to
    /// </summary>
    /// <returns>Channel Type</returns>
    public ChannelType getCurrentChannelType()
    {
      return mChannelType;
    }

    /// <summary>
    /// Saved by PlayFileOnceOnLinkBoxChannel and restored by ResetStatusAfterPlayingWav once the
    /// wav file ends.
    /// </summary>
    private string previousActiveChannel = null;
    private ChannelType previourChannelType = ChannelType.UNAVAILABLE;
    private bool shouldSendWhenNotSpeaking = false;
    public void setShouldSendWhenNotSpeaking(bool shouldSend)
    {
      shouldSendWhenNotSpeaking = shouldSend;
    }

    /// <summary>
    /// True only when the current channel type is LINKBOX and the flag has been set.
    /// </summary>
    public bool getShouldSendWhenNotSpeaking()
    {
      return (getCurrentChannelType() == ChannelType.LINKBOX && shouldSendWhenNotSpeaking);
    }

    /// <summary>
    /// Sets the callback for display of connections for instructors.
    /// </summary>
    /// <param name="callback">callback method</param>
    public void setInstructorConnectionDelegate(VoiceConfTypes.Delegates.DisplayNewConnectionsCallback callback)
    {
      displayInstructorConnections = callback;
    }

    public void setManikinConnectionDelegate(VoiceConfTypes.Delegates.DisplayNewConnectionsCallback callback)
    {
      displayManikinConnections = callback;
    }

    public void setChannelUpdateDelegate(VoiceConfTypes.Delegates.DisplayNewConnectionsCallback callback)
    {
      displayChannelUpdate = callback;
    }

    public void setGuiUpdateDelegate(VoiceConfTypes.Delegates.DisplayNewConnectionsCallback callback)
    {
      updateGui = callback;
    }

    public void setLinkBoxPacketReceivedDelegate(VoiceConfTypes.Delegates.LinkBoxPacketReceivedCallBack callback)
    {
      linkBoxPacketReceived = callback;
    }

    /// <summary>
    /// Invoked without a null check by updatedClientStatus, processTcpPackets, AcceptRandomClients
    /// and AddWantedClient, so it has to be assigned before any of these runs.
    /// </summary>
    public VoiceConfTypes.Delegates.ReEvaluateBonjourData reEvaluateBonjourData;
    public void setReEvaluateBonjourDataDelegate(VoiceConfTypes.Delegates.ReEvaluateBonjourData callback)
    {
      reEvaluateBonjourData = callback;
    }

    /// <summary>
    /// Adds a voice chat channel
    /// </summary>
    /// <param name="name">Channel name</param>
    /// <param name="attendees">List of attendee names and their local time
    /// </param>
    public void addChannel(string name, Dictionary<string, VoiceConfTypes.Attendee> attendees)
    {
      using (TimedLock tlc = TimedLock.Lock(mChannels))
      {
        if (!mChannels.ContainsKey(name))
        {
          mChannels.Add(name, attendees);
        }
      }
    }

    /// <summary>
    /// Removes a voice chat channel
    /// </summary>
    /// <param name="name">Channel name</param>
    public void removePrivateChannel(string name, int channelNumber)
    {
      using (TimedLock tlc = TimedLock.Lock(mChannels))
      {
        if (mChannels.ContainsKey(name))
        {
          mChannels.Remove(name);
        }
      }
      ReleaseChannelNumber(channelNumber);
      removeChannelData(name);
    }

    /// <summary>
    /// Removes an attendee from a service
    /// </summary>
    /// <param name="channel">Service name</param>
    /// <param name="attendee">Attendee name</param>
    public void removeChannelAttendee(string channel, string attendee)
    {
      using (TimedLock tlc = TimedLock.Lock(mChannels))
      {
        if (mChannels.ContainsKey(channel))
        {
          Dictionary<string, VoiceConfTypes.Attendee> attendees = mChannels[channel];
          if (attendees.ContainsKey(attendee))
            attendees.Remove(attendee);
        }
      }
    }

    /// <summary>
    /// Updates an attendee in a service or adds it to the list 
    /// if it doesn't exist 
    /// </summary>
    /// <param name="channel">Channel name</param>
    /// <param name="attendee">Attendee name</param>
    /// <param name="status">Status of the attendee (On-/Off-line)</param>
    public bool updateChannelAttendee(string channel, string attendee, int status, string type, string address, string calledBy)
    {
      bool updated = false;

      using (TimedLock tl = TimedLock.Lock(mChannels))
      {
        if (mChannels.ContainsKey(channel))
        {
          Dictionary<string, VoiceConfTypes.Attendee> attendees = mChannels[channel];
          Attendee tmp = null;
          if (attendee != null) { attendee = attendee.ToLower(); }
          if (!attendees.ContainsKey(attendee))
          {
            tmp = new Attendee(attendee, status, type, address);
          }
          else if (attendees[attendee].getStatus() != status)
          {
            tmp = attendees[attendee];
            tmp.setStatus(status);
            tmp.setIP(address);
            attendees[attendee] = tmp;
          }
          if (tmp != null)
          {
            if (ConfigManager.logSignalling)
            {
              NetDataLib.ClientWarningManager.get().reportTrace(string.Format(__Function() + " attendees updated: "
                                       + "attendee: " + attendee + " status: " + status + " address: " + address + " called by: " + calledBy));
            }
            attendees[attendee] = tmp;
            updated = true;
          }
        }
      }
      return updated;
    }

    /// <summary>
    /// Copies every non-manikin client whatever its connection status; link boxes registered by
    /// enableLinkBoxUDPConnection are included because they are flagged as non-manikin.
    /// </summary>
    public Dictionary<String, ClientInfo> getAliveInstructors()
    {
      Dictionary<string, ClientInfo> instructorTable = new Dictionary<string, ClientInfo>();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> instructor in mConnectedClients)
        {
          if (instructor.Value.clientSoundInfo.mSenderIsManikin == false)
            instructorTable.Add(instructor.Key, instructor.Value);
        }
      }
      return instructorTable;
    }

    /// <summary>
    /// The break means at most one entry is returned: the first non-manikin client flagged with a
    /// second-generation link box.
    /// </summary>
    public Dictionary<String, ClientInfo> getAliveRemoteLinkBoxInstructors()
    {
      Dictionary<string, ClientInfo> instructorTable = new Dictionary<string, ClientInfo>();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> instructor in mConnectedClients)
        {
          if (instructor.Value.clientSoundInfo.mSenderIsManikinWithSecondGenLinkbox == true &&
                !instructor.Value.clientSoundInfo.mSenderIsManikin)
          {
            instructorTable.Add(instructor.Key, instructor.Value);
            break;
          }
        }
      }
      return instructorTable;
    }

    /// <summary>
    /// Like getAliveRemoteLinkBoxInstructors, returning at most the first non-manikin client
    /// flagged with a first-generation link box.
    /// </summary>
    public Dictionary<String, ClientInfo> getAliveARInstructors()
    {
      Dictionary<string, ClientInfo> instructorTable = new Dictionary<string, ClientInfo>();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> instructor in mConnectedClients)
        {
          if (instructor.Value.clientSoundInfo.mSenderIsManikinWithFirstGenLinkbox == true &&
                !instructor.Value.clientSoundInfo.mSenderIsManikin)
          {
            instructorTable.Add(instructor.Key, instructor.Value);
            break;
          }
        }
      }
      return instructorTable;
    }

    /// <summary>
    /// At most one entry: the first non-manikin client flagged as a virtual manikin.
    /// </summary>
    public Dictionary<String, ClientInfo> getAliveVirtualManikinInstructors()
    {
      Dictionary<string, ClientInfo> manikinTable = new Dictionary<string, ClientInfo>();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> manikin in mConnectedClients)
        {
          if (manikin.Value.clientSoundInfo.mSenderIsVirtualManikin == true &&
                !manikin.Value.clientSoundInfo.mSenderIsManikin)
          {
            manikinTable.Add(manikin.Key, manikin.Value);
            break;
          }
        }
      }
      return manikinTable;
    }
    /// <summary>
    /// Unlike the methods above, returns every client flagged as manikin, with no break and no
    /// status check.
    /// </summary>
    public Dictionary<String, ClientInfo> getAliveManikins()
    {
      Dictionary<string, ClientInfo> manikinTable = new Dictionary<string, ClientInfo>();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> manikin in mConnectedClients)
        {
          if (manikin.Value.clientSoundInfo.mSenderIsManikin)
          {
            if (ConfigManager.logSignalling)
            {
              NetDataLib.ClientWarningManager.get().reportTrace(__Function() + " add: " + manikin.Value.clientSoundInfo.mSender);
            }

            manikinTable.Add(manikin.Key, manikin.Value);
          }
        }
      }
      return manikinTable;
    }

    /// <summary>
    /// Unlike the getters below, entries are the KeyValuePair items themselves rather than the
    /// keys, and only CONNECTED clients are included.
    /// </summary>
    public ArrayList getConnectedClients()
    {
      ArrayList instructorsList = new ArrayList();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
        {
          if (client.Value.connectionStatus == ConnectionStatus.CONNECTED)
            instructorsList.Add(client);
        }
      }

      return instructorsList;
    }

    /// <summary>
    /// Keys of connected clients not flagged as manikin; link boxes registered as non-manikin count
    /// here too.
    /// </summary>
    public ArrayList getConnectedInstructors()
    {
      ArrayList instructorsList = new ArrayList();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> instructor in mConnectedClients)
        {
          if (instructor.Value.clientSoundInfo.mSenderIsManikin == false &&
                instructor.Value.connectionStatus == ConnectionStatus.CONNECTED)
            instructorsList.Add(instructor.Key);
        }
      }

      return instructorsList;
    }

    /// <summary>
    /// Keys of connected clients flagged with a first-generation link box or as virtual manikin,
    /// whatever their manikin flag.
    /// </summary>
    public ArrayList getConnectedARInstructors()
    {
      ArrayList instructorsList = new ArrayList();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> instructor in mConnectedClients)
        {
          if (instructor.Value.clientSoundInfo.mSenderIsManikinWithFirstGenLinkbox == true ||
            instructor.Value.clientSoundInfo.mSenderIsVirtualManikin == true)
            if (instructor.Value.connectionStatus == ConnectionStatus.CONNECTED)
              instructorsList.Add(instructor.Key);
        }
      }

      return instructorsList;
    }

    /// <summary>
    /// isRecordingToManikin checks send list names against these keys.
    /// </summary>
    public ArrayList getConnectedManikins()
    {
      ArrayList instructorsList = new ArrayList();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
        {
          if (client.Value.clientSoundInfo.mSenderIsManikin == true &&
                client.Value.connectionStatus == ConnectionStatus.CONNECTED)
            instructorsList.Add(client.Key);
        }
      }

      return instructorsList;
    }

    /// <summary>
    /// IPs are collected under the lock and the connections are closed after it is released.
    /// CloseClientIP is called up to twice per IP, and the second call happens only when the first
    /// reported success; the log calls these the 1st and 2nd connection.
    /// </summary>
    public void removeConnectedManikins()
    {
      ArrayList iPList = new ArrayList();

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
        {
          if (client.Value.clientSoundInfo.mSenderIsManikin == true &&
                client.Value.connectionStatus == ConnectionStatus.CONNECTED)
            iPList.Add(client.Value.ipAddress);
        }
      }

      foreach (string ip in iPList)
      {
        bool firstResult = mTcpManager.CloseClientIP(ip);
        if (firstResult)
        {
          if (ConfigManager.logAudioRouting)
            ClientWarningManager.get().reportTrace(String.Format("Closing 1st connection to manikin IP {0} success", ip));
          bool secondResult = mTcpManager.CloseClientIP(ip);
          if (secondResult)
          {
            if (ConfigManager.logAudioRouting)
              ClientWarningManager.get().reportTrace(String.Format("Closing 2nd connection to manikin IP {0} success", ip));
          }
          else
          {
            if (ConfigManager.logAudioRouting)
              ClientWarningManager.get().reportTrace(String.Format("Closing 2nd connection to manikin IP {0} failed", ip));
          }
        }
        else
        {
          if (ConfigManager.logAudioRouting)
            ClientWarningManager.get().reportTrace(String.Format("Closing 1st connection to manikin IP {0} failed", ip));
        }
      }
    }

    /// <summary>
    /// The scheme prefix picks the job, case-insensitively: "tcp" gives the chat TCP job, "udp"
    /// with isLinkBox gives the link box job, any other "udp" gives the chat UDP job, and other
    /// schemes are ignored. Each call replaces the stored job reference.
    /// </summary>
    public void addSendJob(string adr, bool isLinkBox)
    {
      if (mServerFacade == null)
        return;
      if (adr.ToLower().StartsWith("tcp"))
      {
        Trace(ConfigManager.logSignalling, String.Format("addSendJob tcp: " + adr));
        mVoiceSendJobChatTCP = mServerFacade.AddSendJob(
        jobNameChat,
        adr,
        null,
        null,
        FormatterType.FORMATTER_TYPE_UNKNOWN,
        false, -1, false, serviceData, false);
      }
      else if (adr.ToLower().StartsWith("udp") && isLinkBox)
      {
        Trace(ConfigManager.logSignalling, String.Format("addSendJob udp Link Box: " + adr));
        mVoiceSendJobLinkBoxUDP = mServerFacade.AddSendJob(
        JobNameLinkBoxChat,
        adr,
        null,
        null,
        FormatterType.FORMATTER_TYPE_UNKNOWN,
        false, -1, false, serviceData, true);
      }
      else if (adr.ToLower().StartsWith("udp"))
      {
        Trace(ConfigManager.logSignalling, String.Format("addSendJob udp: " + adr));
        mVoiceSendJobChatUDP = mServerFacade.AddSendJob(
        jobNameChat,
        adr,
        null,
        null,
        FormatterType.FORMATTER_TYPE_UNKNOWN,
        false, -1, false, serviceData, false);
      }
    }

    /// <summary>
    /// Chat and link box packets both arrive at processChat, told apart only by job name; nothing
    /// happens after Stop has cleared mClientFacade.
    /// </summary>
    public void AddReceiverJob(string addr, bool isLinkBoxJob)
    {
      Trace(ConfigManager.logSignalling, String.Format("AddReceiverJob " + addr));


      if (mClientFacade == null)
        return;
      mClientFacade.AddReceiveJob(
              addr,
              isLinkBoxJob ? JobNameLinkBoxChat : jobNameChat,
              new DataPacketDelegate(processChat),
              false,
              IPAddress.Any,
              FormatterType.FORMATTER_TYPE_UNKNOWN, isLinkBoxJob);
    }

    /// <summary>
    /// Skips connecting to itself when the remote name equals the local one, and connects to the
    /// peer's TCP port. RequestManualConnection passes "MANUAL" as the name so this check lets it
    /// through.
    /// </summary>
    private void AddTcpConnection(string addr, string remoteName)
    {
      if (addr != null)
        if (remoteName != NetDataLib.HostNameInfo.GetLocalNameGiven())
        {
          string tcpURI = "tcp://" + addr + ":" + ConfigManager.peerTcpPort;
          Uri uri = new Uri(tcpURI);
          mTcpManager.Connect(uri);
        }
    }

    /// <summary>
    /// Listens on all interfaces at the local TCP port. Every received packet goes to
    /// processTcpPackets, and connection events drive updatedClientStatus.
    /// </summary>
    public void StartConnectionListener()
    {

      string localAddress = "tcp://" + IPAddress.Any.ToString() + ":" + ConfigManager.tcpPort;
      mTcpManager = new TcpManager(new ByteArrayFromDelegate(processTcpPackets));
      mTcpManager.StartSetupSocket(new Uri(localAddress));
      mTcpManager.ConnectionAdded += new TcpManager.ConnectionChangedHandler(OnConnectionAdded);
      mTcpManager.ConnectionLost += new TcpManager.ConnectionChangedHandler(OnConnectionLost);
      mTcpManager.ConnectionFailed += new TcpManager.ConnectionChangedHandler(mTcpManager_ConnectionFailed);

      configMngr.registerTcpManager(mTcpManager);
    }

    /// <summary>
    /// A failed attempt is treated like a lost connection, so the client is removed from
    /// mConnectedClients.
    /// </summary>
    private void mTcpManager_ConnectionFailed(string ip)
    {
      Trace(true, "Failed connecting to client. Diconnecting from IP: " + ip);
      updatedClientStatus(ip, ConnectionStatus.DISCONNECTED);
    }

    private void OnConnectionAdded(string ip)
    {
      //Some connections gets lost at start up when the connectedClient List is not yet populated. 
      //Sleep some time to allow connectedClientList to populate 
      Thread.Sleep(500);
      Trace(true, "Connection to client succeeded. IP: " + ip);
      // The IP is added as a wanted client (any ":port" suffix stripped) so later Bonjour data
      // from this peer passes the filter.
      AddWantedClient(ip);
      if (ConfigManager.logSignalling)
      {
        NetDataLib.ClientWarningManager.get().reportTrace(String.Format("{0} IP: {1} CONNECTED", __Function(), ip));
      }
      updatedClientStatus(ip, ConnectionStatus.CONNECTED);
      if (ConfigManager.logSignalling)
      {
        dumpConnectionStatusInfo();
      }
    }

    private void OnConnectionLost(string ip)
    {
      Trace(true, "Connection to client was lost. IP: " + ip);
      if (ConfigManager.logSignalling)
      {
        NetDataLib.ClientWarningManager.get().reportTrace(String.Format("{0} IP: {1} DISCONNECTED", __Function(), ip));
      }
      updatedClientStatus(ip, ConnectionStatus.DISCONNECTED);
      if (ConfigManager.logSignalling)
      {
        dumpConnectionStatusInfo();
      }
    }

    public void forceDisplayManikinConnections()
    {
      if (displayManikinConnections != null)
      {
        displayManikinConnections();
        NetDataLib.ClientWarningManager.get().reportTrace("forceDisplayManikinConnections: displayManikinConnections performed");
      }
      else
      {
        NetDataLib.ClientWarningManager.get().reportTrace("forceDisplayManikinConnections: displayManikinConnections was Null !!");
      }
    }

    /// <summary>
    /// Logs every client with its channels, the TCP sockets, connected manikins and the UDP job
    /// counters while holding the clients lock.
    /// </summary>
    public void dumpConnectionStatusInfo()
    {
      NetDataLib.ClientWarningManager.get().reportTrace("-------------------------Connection Status Dump start----------------------------");
      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
        {
          NetDataLib.ClientWarningManager.get().reportTrace("ClientInfo:");
          NetDataLib.ClientWarningManager.get().reportTrace("Key: " + client.Key + " ipadress: " + client.Value.ipAddress
                                   + " connectionStatus " + client.Value.connectionStatus
                                   + " sender: " + client.Value.clientSoundInfo.mSender
                                   + " isManikin: " + client.Value.clientSoundInfo.mSenderIsManikin);
          if (client.Value.clientSoundInfo != null && client.Value.clientSoundInfo.mChannelStatus != null)
          {
            foreach (ChannelStatus channel in client.Value.clientSoundInfo.mChannelStatus)
            {
              NetDataLib.ClientWarningManager.get().reportTrace("channel name: " + channel.mName + " channel status: " + channel.mStatus);
            }
          }
        }
        NetDataLib.ClientWarningManager.get().reportTrace("Tcp connection status: Connected = " + mTcpManager.IsConnected() + " ready to receive = " + mTcpManager.IsReadyToReceive() + " ready to send = " + mTcpManager.IsReadyToSend());
        NetDataLib.ClientWarningManager.get().reportTrace("TCP Clients:");
        foreach (SocketReceiver item in mTcpManager.getClientList())
          NetDataLib.ClientWarningManager.get().reportTrace("Socket remote endpoint: " + item.GetSocket().RemoteEndPoint.ToString() 
                                   + " local endpoint: " + item.GetSocket().LocalEndPoint.ToString() 
                                   + " Connected = " + item.GetSocket().Connected + " received " + item.GetReceiveCounter());

        NetDataLib.ClientWarningManager.get().reportTrace("Connected manikins: ");
        foreach (string s in getConnectedManikins())
          NetDataLib.ClientWarningManager.get().reportTrace(s);

        if (mVoiceSendJobChatUDP != null)
        {
          NetDataLib.ClientWarningManager.get().reportTrace("Udp Send connection status: No of jobs = "
                                   + mVoiceSendJobChatUDP.GetJobData().mJobsTotalCounter
                                   + " name = " + mVoiceSendJobChatUDP.GetJobData().mName
                                   + " sent = " + mVoiceSendJobChatUDP.GetJobData().mSendTotalCounter
                                   + " received = " + mVoiceSendJobChatUDP.GetJobData().mReceiveTotalCounter);
        }

        DataTransmitJob job = mClientFacade.GetJob(jobNameChat);
        if (job != null)
        {
          NetDataLib.ClientWarningManager.get().reportTrace("Udp Receive connection status: No of jobs = "
                                   + job.GetJobData().mJobsTotalCounter
                                   + " name = " + job.GetJobData().mName
                                   + " sent = " + job.GetJobData().mSendTotalCounter
                                   + " received = " + job.GetJobData().mReceiveTotalCounter
                                   + " errors = " + job.GetTotalReceiveErrorCount());
        }
      }
      NetDataLib.ClientWarningManager.get().reportTrace("============================Connection Status Dump end============================");
    }

    /// <summary>
    /// Registers the link box as a non-manikin client flagged isLinkBox, then marks its IP
    /// CONNECTED. With directed UDP that adds the link box send and receive jobs.
    /// </summary>
    public void enableLinkBoxUDPConnection(Attendee attendee)
    {
      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        if (!mConnectedClients.ContainsKey(attendee.getName()))
        {
          ClientInfo clientInfo = new ClientInfo();
          clientInfo.connectionStatus = ConnectionStatus.CONNECTING;
          clientInfo.ipAddress = attendee.getIP();
          clientInfo.clientSoundInfo = new SoundData();
          clientInfo.clientSoundInfo.mSender = attendee.getName();
          clientInfo.clientSoundInfo.mSenderIsManikin = false;
          clientInfo.isLinkBox = true;

          mConnectedClients.Add(attendee.getName(), clientInfo);
        }
      }
      updatedClientStatus(attendee.getIP(), ConnectionStatus.CONNECTED);
    }

    /// <summary>
    /// Only drops the client entry; the UDP jobs added for it are left in place.
    /// </summary>
    public void disableLinkBoxUDPConnection(string attendeeName)
    {
      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        if (mConnectedClients.ContainsKey(attendeeName))
        {
          mConnectedClients.Remove(attendeeName);
        }
      }
    }

    /// <summary>
    /// Changes only the first client whose IP matches and whose status differs, sorting it as
    /// manikin, link box or instructor. The return value ignores link boxes: e.g. a link box going
    /// CONNECTED returns false, a manikin going CONNECTED returns true.
    /// </summary>
    private bool updatedClientStatus(string ip, ConnectionStatus newStatus)
    {
      if (ip == null || mConnectedClients == null)
        return false;

      bool manikins = false;
      bool instructors = false;
      bool linkBox = false;

      using (TimedLock tlClients = TimedLock.Lock(mConnectedClients))
      {
        foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
        {
          if (client.Value.ipAddress == ip &&
              client.Value.connectionStatus != newStatus)
          {
            // Update the status for Manikin, Instructor
            client.Value.connectionStatus = newStatus;
            if (client.Value.clientSoundInfo.mSenderIsManikin)
              manikins = true;
            else if (client.Value.isLinkBox)
              linkBox = true;
            else
              instructors = true;
            // Remove disconnected client
            if (newStatus == ConnectionStatus.DISCONNECTED)
            {
              NetDataLib.ClientWarningManager.get().reportTrace("Removing disconnected client: " + client.Key + " ip: " + client.Value.ipAddress);
              // The loop breaks right after this removal, so the enumerator is never advanced over
              // the changed dictionary.
              mConnectedClients.Remove(client.Key);
              reEvaluateBonjourData();
            }
            else if (newStatus == ConnectionStatus.CONNECTED && useDirectedUDP)
            {
              NetDataLib.ClientWarningManager.get().reportTrace("Add Directed UDP Send Receive client: " + client.Key + " ip: " + client.Value.ipAddress);
              addUdpSendReceiveAddr(client.Value.ipAddress, client.Value.isLinkBox);
            }
            break;
          }
        }
      }
      // The callbacks run after the lock is released. Link boxes refresh the manikin view and
      // manikin state just like manikins do.
      if (manikins)
      {
        if (displayManikinConnections != null)
          displayManikinConnections();
        configMngr.manikinStateChanged(newStatus);
      }
      if (linkBox)
      {
        if (displayManikinConnections != null)
          displayManikinConnections();
        configMngr.manikinStateChanged(newStatus);
      }
      if (instructors)
      {
        if (displayInstructorConnections != null)
          displayInstructorConnections();
        configMngr.instructorStateChanged(newStatus);
        if (newStatus == ConnectionStatus.DISCONNECTED)
        {
          // Built the same way as dstUri in addUdpSendReceiveAddr, so the job added for this peer
          // is the one deleted.
          string newJobUri = "udp://" + ip + configMngr.getPeerAudioUdpPort();
          mServerFacade.DeleteFromSendJob(jobNameChat, newJobUri);
        }
      }
      return instructors || manikins;
    }

    /// <summary>
    /// The send side targets the peer's audio port and the receive side listens on the local audio
    /// port; a link box uses linkBoxAudioUdpPort for both.
    /// </summary>
    public void addUdpSendReceiveAddr(string ipAddress, bool isLinkBox)
    {
      string dstUri = "udp://" + ipAddress + (isLinkBox ? linkBoxAudioUdpPort : configMngr.getPeerAudioUdpPort());
      string srcUri = "udp://" + ipAddress + (isLinkBox ? linkBoxAudioUdpPort : audioUdpPort);
      Trace(true, "Adding send and receive jobs to: " + dstUri + " isLinkBox: " + isLinkBox);
      addSendJob(dstUri, isLinkBox);
      AddReceiverJob(srcUri, isLinkBox);
    }

    #region Connect To Clients
    /// <summary>
    /// created must not be null. The handler stored below is one-shot: the first TCP packet from
    /// this IP passes its sender id as host name, then the handler clears itself. A second request
    /// before that replaces the first.
    /// </summary>
    public void RequestManualConnection(string ip, Action<string, string> created)
    {
      if (created == null)
      {
        throw new ArgumentException("created");
      }
      AddTcpConnection(ip, "MANUAL");
      resolveNameForIp = (hostname, ipresolve) =>
      {
        if (ip == ipresolve)
        {
          resolveNameForIp = null;
          if (created != null)
            created(hostname, ipresolve);
        }
      };
    }

    /// <summary>
    /// Pending handler from RequestManualConnection, called by processTcpPackets with each packet's
    /// sender id and IP.
    /// </summary>
    private Action<string, string> resolveNameForIp;
    #endregion Connect To Clients 

    /// <summary>
    /// This method is being run by the callback passed on to the transport layer in processManager,
    /// Don't run your own tcp listener with a callback to this method.
    /// </summary>
    /// <param name="aData"></param>
    /// <param name="aLocalEndPoint"></param>
    /// <param name="aRemoteEndPoint"></param>
    private void processTcpPackets(byte[] aData, System.Net.EndPoint aLocalEndPoint, System.Net.EndPoint aRemoteEndPoint)
    {
      var contentsPacket = NetDataLib.DataSerialization.DeserializePacket(aData);

      if (contentsPacket == null)
        return;

      byte[] soundDataArray = contentsPacket.mContentsData.GetBinary();
      SoundData receivedSoundData = null;
      // AUXDATA payloads are configuration, not sound data, so they are not parsed as SoundData.
      if (soundDataArray != null && soundDataArray.Length > 0 && contentsPacket.mContentsData.mType != ContentsType.CONTENT_TYPE_AUXDATA)
        receivedSoundData = NetDataLib.DataSerialization.DeserializeSoundData(soundDataArray);
      // Get remote ip address
      string senderip = aRemoteEndPoint.ToString();
      if (senderip.IndexOf(":") > 0)
        senderip = senderip.Substring(0, senderip.IndexOf(":"));
      contentsPacket.mSenderIp = senderip;
      if (resolveNameForIp != null)
      {
        resolveNameForIp(contentsPacket.mSenderId, contentsPacket.mSenderIp);
      }
      // Discover the clients
      if (contentsPacket.mContentsData.mType == ContentsType.CONTENT_TYPE_CHAT)
      {
        if (receivedSoundData != null)
        {
          using (TimedLock tli = TimedLock.Lock(mConnectedClients))
          {
            string senderKey = contentsPacket.mSenderId.ToLower();
            // For a known sender only the link box and virtual manikin flags are refreshed. An
            // unknown non-manikin is put on the connect-back list and Bonjour data is re-evaluated
            // so it can be connected to.
            if (mConnectedClients.ContainsKey(senderKey))
            {
              mConnectedClients[senderKey].clientSoundInfo.mSenderIsManikinWithFirstGenLinkbox = receivedSoundData.mSenderIsManikinWithFirstGenLinkbox;
              mConnectedClients[senderKey].clientSoundInfo.mSenderIsManikinWithSecondGenLinkbox = receivedSoundData.mSenderIsManikinWithSecondGenLinkbox;
              mConnectedClients[senderKey].clientSoundInfo.mSenderIsVirtualManikin = receivedSoundData.mSenderIsVirtualManikin;
            }
            else
            {
              if (!receivedSoundData.mSenderIsManikin)
              {
                ClientWarningManager.get().reportTrace("processTcpPackets: Adding to ConnectBackList, senderID: " + contentsPacket.mSenderId + " senderIp: " + contentsPacket.mSenderIp);
                AddToConnectBackList(contentsPacket.mSenderId, contentsPacket.mSenderIp);
                reEvaluateBonjourData();
              }
            }
          }
        }
        // Check for channel information
        if (contentsPacket.mContentsData.mReceivers != null
            && contentsPacket.mContentsData.mReceivers.Length >= 3)
        {
          string soundClient = contentsPacket.mContentsData.mReceivers[1].ToLower();
          string manikinChannelWithFirstGenLinkbox = localMachineName.ToLower() + ConfigManager.manikinChWithFirstGenLinkboxString.ToLower();
          string manikinChannelWithSecondGenLinkbox = localMachineName.ToLower() + ConfigManager.manikinChWithSecondGenLinkboxString.ToLower();
          string virtualChanName = localMachineName.ToLower() + ConfigManager.manikinChWithVirtualString.ToLower();
          // The invitation is for us when the attendee is the local machine name, or the local
          // name followed by one of the configured manikin channel suffixes.
          if (soundClient.Equals(localMachineName.ToLower())
              || manikinChannelWithFirstGenLinkbox.Equals(soundClient)
              || manikinChannelWithSecondGenLinkbox.Equals(soundClient) || virtualChanName.Equals(soundClient))
          {
            string chName = contentsPacket.mContentsData.mReceivers[0];
            Dictionary<string, Attendee> tmpAttendees = new Dictionary<string, Attendee>();
            Attendee itemOne = new Attendee(contentsPacket.mSenderId, 0, receivedSoundData.mSenderIsManikin ? "Manikin" : "Instructor", senderip);
            Attendee itemTwo = new Attendee(localMachineName, 0, mIsManikin ? "Manikin" : "Instructor", configMngr.getLocalIpAddress());
            tmpAttendees.Add(contentsPacket.mSenderId, itemOne);
            tmpAttendees.Add(localMachineName, itemTwo);
            // The new channel holds the sender and this machine, both with status 0; addChannel
            // ignores it if the channel name already exists.
            addChannel(chName, tmpAttendees);
            if (ConfigManager.logSignalling)
            {
              NetDataLib.ClientWarningManager.get().reportTrace(String.Format("processTcpPackets Ch: {0} added SenderId: {1} : {2}", chName, contentsPacket.mSenderId, mIsManikin ? "Manikin" : "Instructor"));
            }
            if (displayChannelUpdate != null)
            {
              if (ConfigManager.logSignalling)
              {
                NetDataLib.ClientWarningManager.get().reportTrace("processTcpPackets calling displayChannelUpdate.Invoke");
              }
              displayChannelUpdate();
            }
          }
        }
        // Update the client list with the recieved information
        if (receivedSoundData != null)
        {
          if (ConfigManager.logSignalling && receivedSoundData.mChannelStatus != null && receivedSoundData.mChannelStatus.Length > 0)
            foreach (ChannelStatus ch in receivedSoundData.mChannelStatus)
              NetDataLib.ClientWarningManager.get().reportTrace(String.Format("processTcpPackets: ChannelStatus: Name:{0} Status:{1}", ch.mName, ch.mStatus));
          // The peer counts as "Manikin" if any of its manikin or link box flags is set, which
          // decides the attendee type stored by checkChannelInformation.
          checkChannelInformation(receivedSoundData.mSender, contentsPacket.mSenderIp, (receivedSoundData.mSenderIsManikin || receivedSoundData.mSenderIsManikinWithFirstGenLinkbox || receivedSoundData.mSenderIsManikinWithSecondGenLinkbox || receivedSoundData.mSenderIsVirtualManikin) ? "Manikin" : "Instructor", receivedSoundData.mChannelStatus, "processTcpPackets()");
        }
      }
      else if (contentsPacket.mContentsData.mType == ContentsType.CONTENT_TYPE_AUXDATA)
      {
        configMngr.handleConfigParams(contentsPacket);
      }
    }

    /// <summary>
    /// Sends an invitation through the TCP manager whose receivers are [channel, attendee, local
    /// IP], with the current sound status attached; processTcpPackets on the peer turns it into a
    /// channel.
    /// </summary>
    public void establishChannelConnection(string channelName, string attendee)
    {
      if (mTcpManager != null)
      {
        ContentsData cd = new ContentsData();
        cd.mType = ContentsType.CONTENT_TYPE_CHAT;
        cd.mLayoutKind = LayoutKind.LAYOUT_KIND_MULTI_RECIPIENT;
        cd.mFormatterVersion = "";
        cd.mReceivers = new string[3] { channelName, attendee, configMngr.getLocalIpAddress() };
        mSoundData.mChannelStatus = getSoundDataList();
        cd.SetBinary(NetDataLib.DataSerialization.SerializeSoundData(mSoundData));

        DataPacket packet = new DataPacket();
        packet.mSenderId = NetDataLib.HostNameInfo.GetLocalNameGiven();
        packet.mContentsData = cd;
        mTcpManager.SendDataPacket(packet);
      }
    }

    /// <summary>
    /// Same packet as an invitation but with no receivers, so peers only update this machine's
    /// flags and channel status. Before startNetwork has made mSoundData it is sent without a
    /// payload.
    /// </summary>
    public void updateSoundStatus()
    {
      if (mTcpManager != null)
      {
        ContentsData cd = new ContentsData();
        cd.mType = ContentsType.CONTENT_TYPE_CHAT;
        cd.mLayoutKind = LayoutKind.LAYOUT_KIND_MULTI_RECIPIENT;
        cd.mFormatterVersion = "";
        if (mSoundData != null)
        {
          mSoundData.mChannelStatus = getSoundDataList();
          cd.SetBinary(NetDataLib.DataSerialization.SerializeSoundData(mSoundData));
        }
        DataPacket packet = new DataPacket();
        packet.mSenderId = NetDataLib.HostNameInfo.GetLocalNameGiven();
        packet.mContentsData = cd;
        mTcpManager.SendDataPacket(packet);
      }
    }

    private void soundStatusTimer_Tick(object sender, EventArgs e)
    {
      updateSoundStatus();
    }

    /// <summary>
    /// Opens no connection itself: it adds or removes the IP from the connect-back list in the
    /// local mDNS record and republishes it with the current channels. connectBack also makes the
    /// IP a wanted client.
    /// </summary>
    public void ConnectManually(string ipAddress, bool connectBack)
    {
      Trace(ConfigManager.logSignalling, String.Format("ProcessAliveData Call: ConnectManually {0}", connectBack));
      if (mServerFacade != null)
      {
        if (!VoiceManager.isDisposed())
        {
          try
          {
            // Add the IP's in the Bonjour Service TXT property so they will be connected back to if initiated from the server
            if (connectBack)
            {
              AddWantedClient(ipAddress);
              mDNSForVCA.get().LocalService.AddConnectBack(ipAddress);
            }
            else
            {
              mDNSForVCA.get().LocalService.RemoveConnectBack(ipAddress);
            }
            mDNSForVCA.get().LocalService.Channels = getSoundDataList();
            mDNSForVCA.get().RefreshLocalService();
          }
          catch (Exception e)
          {
            Trace(true, "Exception in ConnectManually: " + e.ToString());
          }
        }
      }
    }

    /// <summary>
    /// If set to true the APP will connect to all instructor/manikin with VoiceConf
    /// </summary>
    public bool AcceptRandomClients
    {
      get { return acceptRandomClients; }
      set
      {
        if (acceptRandomClients != value)
        {
          acceptRandomClients = value;
          Trace(true, "AcceptRandomClients = " + value);
          reEvaluateBonjourData();
        }
      }
    }

    /// <summary>
    /// The first IP recorded for a host name is kept; later calls for the same host are ignored.
    /// </summary>
    public void AddToConnectBackList(string hostName, string ip)
    {
      if (!connectBack.ContainsKey(hostName))
      {
        connectBack.Add(hostName, ip);
      }
    }

    public Dictionary<string, string> GetConnectBackList()
    {
      return connectBack;
    }

    /// <summary>
    /// Since preferredIP can only contain new values for existing hostnames
    /// this function replaces active connecback ips with the new preferred. Then
    /// controller will be able to connect over the desired interface
    /// </summary>
    /// <param name="hostName"></param>
    /// <param name="ip"></param>
    public void AddPreferredIP(string hostName, string ip)
    {
      preferredIP[hostName] = ip;
    }

    public bool GetPreferredIP(string hostName, out string ip)
    {
      return preferredIP.TryGetValue(hostName, out ip);
    }

    public bool HasPreferredIP()
    {
      return preferredIP.Count > 0;
    }

    /// <summary>
    /// Clears every entry, not just the matching one, when any host's preferred IP equals the given
    /// IP.
    /// </summary>
    public void RemovePreferredIP(string ip)
    {
      if (preferredIP.ContainsValue(ip))
      {
        preferredIP.Clear();
      }
    }

    public void AddWantedClient(string wantedClient)
    {
      if (!ConfigManager.allowOnlyWantedClients)
        return;
      int ind1 = wantedClient.IndexOf(':');
      if (ind1 > 0)
        wantedClient = wantedClient.Substring(0, ind1);

      if (!WantedClientsList.Contains(wantedClient))
      {
        WantedClientsList.Add(wantedClient);
        Trace(true, "Added wanted client: " + wantedClient);
        reEvaluateBonjourData();
      }
    }

    /// <summary>
    /// Accepts the item if random clients are allowed, its name or IP is on the wanted list, we
    /// must connect back, or its connect-back list holds "AllClientsRespond". Wanted or
    /// connect-back items also put their channel names on the wanted list.
    /// </summary>
    private bool checkIfWantedClient(VcaServiceItem item, bool connectBack)
    {
      string itemSender = item.Sender.ToLower();
      bool wantedClientFlag = false;
      foreach (string client in WantedClientsList)
      {
        string lClient = "";
        if (client != null)
          lClient = client.ToLower();
        if (itemSender == lClient || item.SenderIp == lClient)
          wantedClientFlag = true;
      }
      bool anyClient = false;
      if (item.ConnectBackTo.Count > 0)
      {
        foreach (string client in item.ConnectBackTo)
          if (client == "AllClientsRespond")
            anyClient = true;
      }

      if (!AcceptRandomClients && !wantedClientFlag && !connectBack && !anyClient)
      {
        return false;
      }
      if (wantedClientFlag || connectBack)
      {
        foreach (ChannelStatus ch in item.Channels)
        {
          AddWantedClient(ch.mName);
        }
      }
      return true;
    }

    /// <summary>
    /// Used for checking if this machine has an ip were we should connectback to i.e. Link Box
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private bool checkConnectBack(VcaServiceItem item)
    {
      int numberOfConnectBackIps = item.ConnectBackTo.Count;
      bool connectBackFlag = false;
      if (numberOfConnectBackIps > 0)
      {
        var IPList = ClientFacade.sGet().getAvailableLocalIPFromString(ClientFacade.sGet().getAvailableLocalIPAsString());
        foreach (System.Net.IPAddress ip in IPList)
        {
          var ipstring = ip.ToString();
          foreach (string ips in item.ConnectBackTo)
          {
            if (ips == ipstring)
              connectBackFlag = true;
          }
        }
      }
      return connectBackFlag;
    }

    /// <summary>
    /// Off by default, so with the wanted-client filter active only listed or connect-back peers
    /// are accepted.
    /// </summary>
    private bool acceptRandomClients = false;

    /// <summary>
    /// Processes incoming bonjour (mDNS) data, 
    /// connects to an instructor or manikin if found
    /// </summary>
    public void ProcessBonjourData(string name, VcaServiceItem item)
    {
      bool aliveManikins = false, aliveInstructors = false, aliveLB = false;
      bool newClientFlag = false;
      if (item.Sender == null || item.Sender == "")
      {
        return;
      }
      if (item.SenderIp == null || item.SenderIp == "")
      {
        return;
      }
      if (item.VcaType == null || item.VcaType == "")
      {
        return;
      }

      string itemSender = item.Sender, itemLower = item.Sender.ToLower();
      Trace(true, "ProcessBonjourData, sender: " + itemSender + " ip: " + item.SenderIp);
      // Discard local machine
      if (item.Sender.ToLower() == mDNSForVCA.get().LocalService.Sender.ToLower())
        return;
      if (item.VcaType != "Manikin" && item.VcaType != "Instructor")
        return;

      bool manikins = item.VcaType == "Manikin";
      // Check if this machine is supposed to connect back 
      bool connectBack = checkConnectBack(item);

      if (ConfigManager.allowOnlyWantedClients)
      {
        if (!checkIfWantedClient(item, connectBack))
          return;
      }

      // Discard my manikin when I'm an instructor
      if (!mIsManikin || !manikins)
      {
        // Don't connect back to your linkbox
        if (!(manikins && getDeviceConfiguration().EnableAudioRoute))
        {
          ClientInfo clientInfo;
          using (TimedLock tli = TimedLock.Lock(mConnectedClients))
          {
            if (mConnectedClients.ContainsKey(itemLower))
            {
              clientInfo = mConnectedClients[itemLower];
            }
            else
            {
              // Set for every new client, so a new instructor is marked CONNECTED right away below
              // rather than waiting for the TCP connection event.
              aliveLB = true;
              clientInfo = new ClientInfo();
              clientInfo.connectionStatus = ConnectionStatus.CONNECTING;
              clientInfo.ipAddress = item.SenderIp;
              clientInfo.clientSoundInfo = new SoundData();
              clientInfo.clientSoundInfo.mSender = itemSender;
              clientInfo.clientSoundInfo.mSenderIsManikin = manikins;

              mConnectedClients.Add(itemLower, clientInfo);
              if (manikins)
                aliveManikins = true;
              else
                aliveInstructors = true;
              Trace(true, "ProcessBonjourData - AddTcpConnection: " + clientInfo.ipAddress + " sender: " + itemSender);
              AddTcpConnection(clientInfo.ipAddress, itemSender);
              AddWantedClient(itemLower);
            }
            // Known and new clients alike get the advertised channels and a fresh alive time; the
            // flag below is true only for a client that is already CONNECTED.
            clientInfo.clientSoundInfo.mChannelStatus = item.Channels;
            clientInfo.timeForLastAlivePacket = DateTime.Now.Ticks;
            newClientFlag = clientInfo.connectionStatus == ConnectionStatus.CONNECTED;
          }
        }
      }
      // Check for channel updates and send them to listeners
      checkChannelInformation(itemSender, item.SenderIp, item.VcaType, item.Channels, "ProcessBonjourData()");

      // Let GUI know about new instructor
      if (aliveInstructors && displayInstructorConnections != null)
      {
        Trace(ConfigManager.logSignalling, "ProcessBonjourData: displayInstructorConnections.Invoke");
        displayInstructorConnections();
        if (aliveLB)
          updatedClientStatus(item.SenderIp, ConnectionStatus.CONNECTED);
      }
      // Let GUI know about new manikin
      if (aliveManikins && displayManikinConnections != null)
      {
        Trace(ConfigManager.logSignalling, "ProcessBonjourData: displayManikinConnections.Invoke");
        displayManikinConnections();
      }
      // When this machine must connect back, a peer that is not yet connected is added to the
      // connect-back list, and a connected one is removed from it.
      if (connectBack)
      {
        if (!newClientFlag && itemLower != localMachineName.ToLower())
        {
          ConnectManually(item.SenderIp, true);
        }
        else
        {
          // Remove unused entries
          ConnectManually(item.SenderIp, false);
        }
      }
    }

    /// <summary>
    /// Logs through ClientWarningManager only when the flag passed in is true.
    /// </summary>
    private void Trace(bool logThis, string msg)
    {
      if (logThis)
        ClientWarningManager.get().reportTrace(msg);
    }

    /// <summary>
    /// Brings channel membership in line with a peer's advertised channel list and refreshes the
    /// channel view when anything changed. An empty list from a manikin removes it from the
    /// clients; a null list does not.
    /// </summary>
    private void checkChannelInformation(string soundClient, string ip, string chanType,
                                          ChannelStatus[] newSoundDataList, string calledBy)
    {
      bool update = false;

      Trace(ConfigManager.logSignalling, string.Format("checkChannelInformation sender {0} chanType {1} Called by {2} ",
        soundClient, chanType, calledBy));
      if (chanType.Equals("Manikin"))
      {
        bool emptyManikinChannel = (newSoundDataList != null && newSoundDataList.Length == 0);
        // Remove manikins that do not have any channels
        if (emptyManikinChannel)
        {
          using (TimedLock tli = TimedLock.Lock(mConnectedClients))
          {
            if (mConnectedClients.ContainsKey(soundClient.ToLower()))
            {
              Trace(true, "Removing from connected clients since manikin has no channels: Name=" + soundClient + " IP=" + ip);
              mConnectedClients.Remove(soundClient.ToLower());
            }
          }
          if (displayManikinConnections != null)
            displayManikinConnections();
        }
      }

      bool attendeesRemoved = removeChannelAttendees(soundClient, newSoundDataList);
      if (newSoundDataList != null)
      {
        Trace(ConfigManager.logSignalling, "checkChannelInformation newSoundDataList. Called by: " + calledBy);
        // Each listed channel adds or updates the peer as attendee; channels not in mChannels are
        // skipped by updateChannelAttendee.
        for (int z = 0; z < newSoundDataList.Length; z++)
        {
          if (updateChannelAttendee(
              newSoundDataList[z].mName,
              soundClient,
              newSoundDataList[z].mStatus,
              chanType, ip, "VM.checkChannelInformation newSoundDataList"))
          {
            update = true;
          }
        }
      }

      if (update || attendeesRemoved)
      {
        if (displayChannelUpdate != null)
        {
          Trace(ConfigManager.logSignalling, "checkChannelInformation call displayChannelUpdate.Invoke updated: " + update + " removed: " + attendeesRemoved);
          displayChannelUpdate();
        }
      }
    }

    /// <summary>
    /// Compares the peer's stored channel list with the new one. A null or empty new list removes
    /// the peer from all old channels; otherwise it is removed from old channels that exist in
    /// mChannels but are missing from the new list. E.g. old [A,B], new [B] removes it from A.
    /// </summary>
    private bool removeChannelAttendees(string soundClient, ChannelStatus[] newSoundDataList)
    {
      bool foundAttToRemove = true;
      bool atLeastOneRemove = false;
      if (soundClient != null) { soundClient = soundClient.ToLower(); }

      using (TimedLock tc = TimedLock.Lock(mChannels))
      {
      using (TimedLock tlc = TimedLock.Lock(mConnectedClients))
      {
        if (mConnectedClients.ContainsKey(soundClient) &&
          mConnectedClients[soundClient] != null &&
          mConnectedClients[soundClient].clientSoundInfo.mChannelStatus != null)
        {
          ChannelStatus[] oldSoundDataList = mConnectedClients[soundClient].clientSoundInfo.mChannelStatus;

          foreach (ChannelStatus oldSoundData in oldSoundDataList)
          {
            string name = oldSoundData.mName;

            if (newSoundDataList != null && newSoundDataList.Length > 0)
            {
              if (mChannels.ContainsKey(name))
              {
                foundAttToRemove = true;
                foreach (ChannelStatus n in newSoundDataList)
                {
                  if (name == n.mName)
                    foundAttToRemove = false;
                }
              }
              else
              {
                foundAttToRemove = false;
              }
            }

            if (foundAttToRemove)
            {
              removeChannelAttendee(name, soundClient);
              atLeastOneRemove = true;
            }
          }
        }
      }
      }
      return atLeastOneRemove;
    }

    #region Start / Stop player and recorder

    /// <summary>
    /// start player if Playback is enabled, according to registry settings.
    /// </summary>
    public void startPlaying()
    {
      if (!disablePlayback || mIsManikin)
      {
        player.StartPlaying();
      }
      if (player.vm.getDeviceConfiguration().EnableAudioRoute)
        player.StartPlayingAudioRoute();
    }

    /// <summary>
    /// Stop playing
    /// </summary>
    public void stopPlaying()
    {
      player.StopPlaying();
    }

    /// <summary>
    /// Start recording
    /// </summary>
    /// <param name="mic">From mic buttom (PTT, Speak, Speak to Manikin)</param>
    /// <param name="wav">From wav file (PlayWav)</param>
    /// <param name="remote">From external UDP device</param>
    public void startRecording(bool mic, bool wav, bool remote)
    {
      recorder.StartRecording(mic, wav, remote);
    }

    /// <summary>
    /// Stop recording
    /// </summary>
    /// <param name="mic">From mic buttom (Release, Stop speaking, Stop speak to Manikin  )</param>
    /// <param name="wav">From wav file (stop PlayWav )</param>
    /// <param name="remote">From external UDP device</param>
    public void stopRecording(bool mic, bool wav, bool remote)
    {
      recorder.StopRecording(mic, wav, remote);
    }
    #endregion

    #region Statistics

    /// <summary>
    /// Get recording statistics
    /// </summary>
    /// <returns></returns>
    public RecordingStatisticsInfo getRecordingStats()
    {
      return recorder.getRecordingStats;
    }

    /// <summary>
    /// Get playback statistics
    /// </summary>
    /// <returns></returns>
    public PlayStatisticsInfo getPlayStats()
    {
      return player.getPlayStats;
    }

    /// <summary>
    /// Reset counters in playback driver group.
    /// </summary>
    public void resetPlaybackDriverCounter()
    {
      player.resetPlaybackDriverCount();
    }

    /// <summary>
    /// Reset counters in playback buffers group.
    /// </summary>
    public void resetPlaybackCounters()
    {
      player.resetPlaybackCounters();
    }

    /// <summary>
    /// reset DataReceived counter.
    /// </summary>
    public void resetDataReceivedCounter()
    {
      player.resetDataReceivedCounter();
    }

    /// <summary>
    /// reset RecordedFrames counter.
    /// </summary>
    public void resetRecordedFramesCounter()
    {
      recorder.resetRecordedFrames();
    }

    /// <summary>
    /// reset the Record frame stat counters (ReceivedFrames, DeliveredFrames)
    /// </summary>
    public void resetRecordFrameStat()
    {
      recorder.resetFrameStats();
    }
    #endregion

    //Used for disposing all instances
    private bool stopping = false;
    /// <summary>
    /// Order matters: stopping is set first so removeChannelData skips its broadcasts, the jobs are
    /// deleted before the facades are cleared, and each device is nulled in finally even if Dispose
    /// throws. sDisposed is set last so sGet never recreates the instance.
    /// </summary>
    public void Stop()
    {
      stopping = true;
      if (soundStatusTimer != null)
      {
        soundStatusTimer.Stop();
      }
      mAudioDeviceConfiguration.Stop();
      // getSoundDataList returns a copy, so entries can be removed while it is walked.
      foreach (ChannelStatus status in getSoundDataList())
      {
        removeChannelData(status.mName);
      }
      mServerFacade.DeleteFromSendJob(jobNameChat);
      mServerFacade.DeleteFromSendJob(jobNameTcpChannel);
      mClientFacade.DeleteFromReceiveJob("UDP_ALIVESTATUSJOB");
      mServerFacade.DeleteFromSendJob("UDP_ALIVESTATUSJOB");
      mClientFacade.RemoveAllConnections();
      mClientFacade = null;
      mServerFacade = null;
      displayInstructorConnections = null;
      displayManikinConnections = null;
      displayChannelUpdate = null;
      if (recorder != null)
      {
        try
        {
          recorder.Dispose();
        }
        finally
        {
          recorder = null;
        }
      }
      if (player != null)
      {
        try
        {
          player.Dispose();
        }
        finally
        {
          player = null;
        }
      }
      if (masterSpeaker != null)
      {
        try
        {
          masterSpeaker.Dispose();
        }
        finally
        {
          masterSpeaker = null;
        }
      }
      if (Mic != null)
      {
        try
        {
          Mic.Dispose();
        }
        finally
        {
          Mic = null;
        }
      }
      sDisposed = true;
      sThis = null;
    }

    /// <summary>
    /// True while recording and some send list entry equals the manikin name case-insensitively and
    /// also appears, with that exact case, among the connected manikins.
    /// </summary>
    private bool isRecordingToManikin(string manikinName)
    {
      if (!recorder.RecordingStatus.IsRecording)
        return false;

      bool isRecordingToManikin = false;
      // If any of the sendlist attendees actively selected is a manikin we are recording
      foreach (string senduser in getSendList())
      {
        if (senduser != null &&
            manikinName != null &&
            senduser.ToLower() == manikinName.ToLower() &&
            getConnectedManikins().Contains(senduser))
          isRecordingToManikin = true;
      }
      return isRecordingToManikin;
    }

    /// <summary>
    /// If we are an instructor check if sound should be played or not:
    /// Sound from manikin is discarded if we are recording to that manikin else it is played
    /// Sound from instructor is discarded if we are recording to a manikin else it is played
    /// </summary>
    /// <param name="aPacket"></param>
    /// <returns></returns>
    public bool checkDiscardPacket(NetDataLib.DataPacket aPacket)
    {
      //Only discard data for Instructors
      if (!mIsManikin)
      {
        // Element 0 of the receivers is the channel name, as laid out by getSendList on the
        // sending side.
        string attendee = aPacket.mContentsData.mReceivers[0];

        string manikinName = "";
        bool manikinPresent;
        if (mIsManikin)
          manikinPresent = true;
        else
          manikinPresent = manikinPresentInChannel(attendee, out manikinName);

        using (TimedLock tl = TimedLock.Lock(mChannels))
        {
        using (TimedLock tli = TimedLock.Lock(mConnectedClients))
        {
          foreach (KeyValuePair<string, ClientInfo> client in mConnectedClients)
          {
            string sendId = aPacket.mSenderId;
            if (sendId != null) { sendId = sendId.ToLower(); }

            string sender = client.Value.clientSoundInfo.mSender;
            if (sender != null) { sender = sender.ToLower(); }

            if (muteManikinAudioWhenSpeaking &&
                client.Value.clientSoundInfo.mSenderIsManikin &&
                sendId == sender)
            {
              if (manikinPresent && isRecordingToManikin(manikinName))
                return true;
            }

            if (disablePeerInstructorAudioInManikinChannel &&
                !client.Value.clientSoundInfo.mSenderIsManikin &&
                sendId == sender)
            {
              if (manikinPresent && !isRecordingToManikin(manikinName))
                return true;
            }
          }
        }
        }
      }
      return false;
    }

    public void SetEnableDisablePeerInstructorAudioInManikinChannel(bool enableDisable)
    {
      disablePeerInstructorAudioInManikinChannel = enableDisable;
    }

    /// <summary>
    /// This method is the callback for rec job in VoiceManager.addReceiverJob().
    /// It runs in the network thread and queues the audio for playback.
    /// Important to remember, don't do heavy calculations in this method.
    /// </summary>
    /// <param name="aPacket"></param>
    /// <returns></returns>
    public long processChat(NetDataLib.DataPacket aPacket)
    {
      if (!mIsSpeakerMuted)
      {
        string attendee = aPacket.mContentsData.mReceivers[0];
        if (isChannelOnLine(attendee))
        {
          Boolean checkRecordStreamFlag = false;
          // Link box packets notify linkBoxPacketReceived, which is invoked without a null check,
          // and set the flag from microphone recording.
          if (attendee == getLinkBox2ndGenChannelName())
          {
            linkBoxPacketReceived.Invoke(aPacket.mSenderIp);
            checkRecordStreamFlag = recorder.RecordingStatus.IsRecordingFromMic;
          }

          //Check if this packet was from an instructor talking to a manikin.
          //If we are an instructor the packet can then be discarded.
          if (checkDiscardPacket(aPacket))
            checkRecordStreamFlag = true;

          if (player != null && aPacket.mContentsData.mFormatterType == SoundFormatterType.SPEEX)
          {
            TimeSpan sincestart = (DateTime.Now - appStartTime);
            TimeSpan diff = DateTime.Now - lastSpeexReceiveTime;
            if (ConfigManager.logRxProcChatSpeexFrames)
              ClientWarningManager.get().reportTrace("RX10" + " prChat " + diff.TotalMilliseconds + 
                " sn " + (uint)aPacket.mContentsData.mSequenceNumber + " ses " + aPacket.mContentsData.mSequenceEndNumber + 
                " snd " + aPacket.mSenderId + " ch " + attendee + " ts " + sincestart.TotalMilliseconds);

            lastSpeexReceiveTime = System.DateTime.Now;
            // A sequence number of 0 is logged as a wrap-around, matching the sender's uint
            // counter passing 4294967295.
            if (aPacket.mContentsData.mSequenceNumber == 0)
              ClientWarningManager.get().reportTrace("RX12" + " prChat " + "SEQ_NO_WRAP_AROUND" + " sn " + (uint)aPacket.mContentsData.mSequenceNumber);
          }

          // Save to Queue
          player.OnWriteBuffer(aPacket, attendee, checkRecordStreamFlag);
        }
      }
      return 0;
    }

    /// <summary>
    /// Sends a message with raw content (speex sound).
    /// Settings for packet structure are set here.
    /// This message will be sent to all attendees in the active channel
    /// </summary>
    /// <param name="msg">The speex sound message</param>
    public void sendMessage(byte[] msg, SoundFormatterType fType)
    {
      ContentsData cd = new ContentsData();

      /* Contents data related to ContentsType (CONTENT_TYPE_CHAT) and
      Layout (LAYOUT_KIND_MULTI_RECIPIENT).*/
      cd.mType = ContentsType.CONTENT_TYPE_CHAT;
      cd.mLayoutKind = LayoutKind.LAYOUT_KIND_MULTI_RECIPIENT;
      cd.mFormatterType = fType;
      cd.mFormatterVersion = "";
      cd.SetBinary(msg);
      cd.mReceivers = getSendList();
      sendAudioSeqNo++;
      // Above int.MaxValue the cast makes the sequence number negative, and receivers cast it back
      // to uint for their logs.
      cd.mSequenceNumber = (Int32)sendAudioSeqNo;
      cd.mSequenceEndNumber = sendSessionNumber;
      TimeSpan sincestart = (System.DateTime.Now - appStartTime);
      TimeSpan diff = System.DateTime.Now - lastSpeexSendTime;
      if (ConfigManager.logTxSendMessage)
        ClientWarningManager.get().reportTrace("TX30 sndMsg " + diff.TotalMilliseconds + " sn " + (uint)cd.mSequenceNumber + " ses " + cd.mSequenceEndNumber + " ts " + sincestart.TotalMilliseconds);
      lastSpeexSendTime = System.DateTime.Now;

      // While both jobs exist, the link box URI is added to the chat sender's IP filter on every
      // call.
      if (mVoiceSendJobLinkBoxUDP != null && mVoiceSendJobChatUDP != null)
      {
        ((UdpSender)mVoiceSendJobChatUDP.ActualTransportationLink).AddToIpFilter(((UdpSender)mVoiceSendJobLinkBoxUDP.ActualTransportationLink).GetLinkBoxUri());
      }
      if (useDirectedUDP)
      {
        if (mVoiceSendJobChatUDP != null)
        {
          if (!configMngr.IsManikin)
          {
            if (!Mic.isMicMuted)
              mVoiceSendJobChatUDP.SendRaw(cd);
          }
          else
          {
            mVoiceSendJobChatUDP.SendRaw(cd);
          }
        }
      }
      else
      {
        if (mVoiceSendJobChatUDP != null)
        {
          if (!configMngr.IsManikin)
          {
            if (!Mic.isMicMuted)
              mVoiceSendJobChatUDP.SendRaw(cd);
          }
          else
          {
            mVoiceSendJobChatUDP.SendRaw(cd);
          }
        }
        else if (mVoiceSendJobChatTCP != null)
        {
          mVoiceSendJobChatTCP.SendRaw(cd);
        }
      }
    }

    /// <summary>
    /// Wraps the audio in a SimPacket for the link box; Opus maps to the Opus codec id and every
    /// other type to Speex. The counter is post-incremented, so the first packet gets 0.
    /// </summary>
    public void sendMessageToLinkBox(byte[] msg, SoundFormatterType fType)
    {
      if (mVoiceSendJobLinkBoxUDP != null)
      {
        if (!Mic.isMicMuted)
        {
          SimPacket simPacket = new SimPacket(sendLBAudioSeqNo++, fType == SoundFormatterType.OPUS ? SimCodec.OPUS : SimCodec.SPEEX, msg);

          mVoiceSendJobLinkBoxUDP.SendRaw(SimPacketSerialization.Serialize(simPacket));
        }
      }
    }

    public void emulateOutOfOrder(ContentsData contensData)
    {
    }

    /// <summary>
    /// Set the codec that should be used in the communication. Only one codec can
    /// be used at the same time.
    /// </summary>
    /// <param name="fType"></param>
    public void SetCodec(SoundFormatterType fType)
    {
      recorder.SetActiveCodec(fType);
    }
    #region Muting

    /// <summary>
    /// Completely mutes the speaker
    /// </summary>
    public void muteAll()
    {
      mIsSpeakerMuted = true;
    }

    /// <summary>
    /// Un Mutes the Speaker.
    /// </summary>
    public void unMuteAll()
    {
      mIsSpeakerMuted = false;
    }

    /// <summary>
    /// Returns true if player is Muted
    /// </summary>
    public bool isSpeakerMuted()
    {
      return mIsSpeakerMuted;
    }

    private bool mIsSpeakerMuted = false;

    public bool mIsManikin;

    public string myType;

    /// <summary>
    /// Adds or replaces the volume for the attendee name as given, without case folding.
    /// </summary>
    public void SetAttendeeVolume(string attendee, float vol)
    {
      if (!mAttendeeVolume.ContainsKey(attendee))
      {
        mAttendeeVolume.Add(attendee, vol);
      }
      else
      {
        mAttendeeVolume[attendee] = vol;
      }
    }

    /// <summary>
    /// An unknown attendee is stored with volume 1 and 1 is returned.
    /// </summary>
    public float GetAttendeeVolume(string attendee)
    {
      if (!mAttendeeVolume.ContainsKey(attendee))
      {
        mAttendeeVolume.Add(attendee, 1);
      }
      return mAttendeeVolume[attendee];
    }

    /// <summary>
    /// Returns the volume for the given channel.  
    /// </summary>
    public float GetChannelVolume(string channel)
    {
      if (!mChannelVolume.ContainsKey(channel))
      {
        mChannelVolume.Add(channel, 1);
      }
      return mChannelVolume[channel];
    }

    /// <summary>
    /// Set the volume for all the attendees in a given channel.
    /// </summary>
    public void SetChannelVolume(string channel, float volume)
    {
      if (!mChannelVolume.ContainsKey(channel))
      {
        mChannelVolume.Add(channel, volume);
      }
      else
      {
        mChannelVolume[channel] = volume;
      }
    }

    /// <summary>
    /// Used for finding the lowest volume setting for a given attendee across channels.
    /// </summary>
    public float GetChannelVolumeFromAttendee(string attendee)
    {
      float volume = 1.0f;

      List<string> channels = this.GetChannelsAttendeePresentIn(attendee);

      foreach (string channel in channels)
      {
        if (this.GetChannelVolume(channel) < volume)
        {
          volume = this.GetChannelVolume(channel);
        }
      }

      return volume;
    }

    #endregion

    /// <summary>
    /// Matches the attendee key exactly, so the name must have the same case as the stored key.
    /// </summary>
    private List<string> GetChannelsAttendeePresentIn(string attendee)
    {
      List<string> channelList = new List<string>();

      using (TimedLock tl = TimedLock.Lock(mChannels))
      {
        foreach (KeyValuePair<string, Dictionary<string, Attendee>> channel in mChannels)
        {
          if (channel.Value.ContainsKey(attendee))
            channelList.Add(channel.Key);
        }
      }
      return channelList;
    }

    /// <summary>
    /// Channel numbers currently in use; numbers are only added through
    /// GetFirstAvailableChannelNumber, which never adds one already present.
    /// </summary>
    private List<int> usedChannels;

    //This is the smallest number which is not used. If speaking with channel 0 
    //then firstAvailableChannelNumber = 1 since 0 is in use, and so forth.
    //Returns -1 if all channels are in use.
    public int PeekFirstAvailableChannelNumber()
    {
      // E.g. with 0 and 2 in use this returns 1; with all eight of 0 to 7 in use it returns -1.
      for (int i = 0; i < MAXCHANNELS; i++)
      {
        if (!usedChannels.Contains(i))
          return i;
      }
      return -1;
    }

    // Does the same as Peek number but removes the returned number from the
    // available numbers since it now will be used
    public int GetFirstAvailableChannelNumber()
    {
      int firstAvailableChannelNumber = PeekFirstAvailableChannelNumber();
      if (firstAvailableChannelNumber < 0)
        return -1;
      usedChannels.Add(firstAvailableChannelNumber);
      return firstAvailableChannelNumber;
    }


    // Release an number after a private chat is over.
    public void ReleaseChannelNumber(int channel)
    {
      usedChannels.Remove(channel);
    }

    public int GetNumberOfActiveChannels()
    {
      return usedChannels.Count;
    }

    public void DumpInfo()
    {
      using (TimedLock tlChannel = TimedLock.Lock(mChannels))
      {
        using (TimedLock tl = TimedLock.Lock(mConnectedClients))
        {
          System.Diagnostics.Trace.WriteLine("DumpInfo - mConnectedInstructors");
          foreach (string instructor in mConnectedClients.Keys)
          {
            System.Diagnostics.Trace.WriteLine("mConnectedInstructor contains = " + instructor);
          }
          System.Diagnostics.Trace.WriteLine("DumpInfo - mChannels");
          foreach (string channel in mChannels.Keys)
          {
            foreach (string attendee in mChannels[channel].Keys)
            {
              System.Diagnostics.Trace.WriteLine("mChannels contains channel = " + channel + " with attendee " + attendee);
            }
          }
        }
      }
    }

    /// <summary>
    /// Frame 1 of the stack trace is the caller, so this yields the caller's type and method name
    /// for log lines.
    /// </summary>
    public string __Function()
    {
      StackTrace t = new StackTrace();
      return t.GetFrame(1).GetMethod().ReflectedType + " " + t.GetFrame(1).GetMethod().Name;
    }

    /// <summary>
    /// Prefix, a space and the local machine name; built fresh on every call, unlike the link box
    /// name.
    /// </summary>
    public string getAudioRoutingChannelName()
    {
      return (ConfigManager.audioRoutingChannelNamePrefix + " " + localMachineName);
    }

    public string getLinkBox2ndGenChannelName()
    {
      // Computed once when the machine name is known and cached afterwards, so a later machine
      // name change in ChangeToManikin does not alter it.
      if (linkBoxChannelName == null)
        if (localMachineName != null)
          linkBoxChannelName = (ConfigManager.linkBoxG2ChannelNamePrefix + " " + localMachineName);
      return linkBoxChannelName;
    }

    public string getVirtualManikinChannelName()
    {
      return (ConfigManager.virtualChannelNamePrefix + " " + localMachineName);
    }

    string linkBoxChannelName = null;

    public string localMachineName = null;
    public string localTrivialName = null;

    /// <summary>
    /// Keep-alive timer for the link box. The shared packet has sequence 0, the Speex codec id and
    /// an empty payload, and only its settings fields change between sends.
    /// </summary>
    private System.Timers.Timer linkBoxKeepAlive = null;
    private static NetDataLib.SimPacket KEEP_ALIVE_PACKET = new NetDataLib.SimPacket(0, NetDataLib.SimCodec.SPEEX, new byte[0]);

    /// <summary>
    /// Sends a keep-alive every 500 ms on a thread pool thread; an existing timer is reused instead
    /// of created again.
    /// </summary>
    public void StartLinkBoxKeepAlive()
    {
      if (linkBoxKeepAlive == null)
        linkBoxKeepAlive = new System.Timers.Timer();
      linkBoxKeepAlive.Interval = 500;
      linkBoxKeepAlive.Elapsed += new ElapsedEventHandler(sendLinkBoxKeepAliveMessage);
      linkBoxKeepAlive.Enabled = true;
    }

    /// <summary>
    /// The reference is dropped so the next start creates a new timer.
    /// </summary>
    private void StopLinkBoxKeepAlive()
    {
      if (linkBoxKeepAlive != null)
      {
        linkBoxKeepAlive.Stop();
        linkBoxKeepAlive = null;
      }
    }

    /// <summary>
    /// Pending link box settings go out with one keep-alive and are then cleared. E.g. setting
    /// LinkBoxMicVolume to 40 sends 40 on the next tick and null on the ticks after it.
    /// </summary>
    private void sendLinkBoxKeepAliveMessage(Object sender, EventArgs args)
    {
      if (mVoiceSendJobLinkBoxUDP != null)
      {
        KEEP_ALIVE_PACKET.cutOffFrequency = LinkBoxCutOffFrequency;
        KEEP_ALIVE_PACKET.micVolume = LinkBoxMicVolume;
        KEEP_ALIVE_PACKET.speakerVolume = LinkBoxSpeakerVolume;

        mVoiceSendJobLinkBoxUDP.SendRaw(NetDataLib.SimPacketSerialization.Serialize(KEEP_ALIVE_PACKET));

        LinkBoxCutOffFrequency = null;
        LinkBoxMicVolume = null;
        LinkBoxSpeakerVolume = null;
      }
    }

    /// <summary>
    /// Null means nothing to send; a value set here is sent once by the next keep-alive and then
    /// cleared.
    /// </summary>
    public UInt32? LinkBoxCutOffFrequency { get; set; }
    public UInt32? LinkBoxSpeakerVolume { get; set; }
    public UInt32? LinkBoxMicVolume { get; set; }

    /// <summary>
    /// Start playing a wav file 
    /// </summary>
    /// <param name="path"></param>
    /// <param name="soundLength"></param>
    /// <returns></returns>
    public bool PlayFileOnceOnLinkBoxChannel(string path, out long soundLength)
    {
      bool retVal = false;
      soundLength = (long)0;
      using (TimedLock tl = TimedLock.Lock(mChannels))
      {
        if (mChannels.ContainsKey(getLinkBox2ndGenChannelName()))
        {
          foreach (Attendee a in mChannels[getLinkBox2ndGenChannelName()].Values)
          {
            if (a.getName() == VoiceManager.sGet().localMachineName)
            {
              previousActiveChannel = getActiveChannel();
              previourChannelType = getCurrentChannelType();
              setActiveChannel(getLinkBox2ndGenChannelName());
              setCurrentChannelType(ChannelType.LINKBOX);
              startRecording(recorder.RecordingStatus.IsRecordingFromMic, true, recorder.RecordingStatus.IsRecordingFromRemote);
              VoiceManager.sGet().speakEvent.Set();
              retVal = recorder.PlayFileOnce(path, out soundLength);
              break;
            }
          }
        }
      }
      return retVal;
    }

    public void StopFileOnLinkBoxChannel()
    {
      ResetStatusAfterPlayingWav();
    }

    public void PauseFileOnLinkBoxChannel()
    {
      recorder.PauseFile();
    }

    public delegate void PlayFinishedHandler(object sender);
    public event PlayFinishedHandler PlayFinished;

    /// <summary>
    /// Raises this class's own event, then restores the pre-playback state after 100 ms through a
    /// one-shot timer on a thread pool thread.
    /// </summary>
    public void OnPlayFinished(object sender)
    {
      if (PlayFinished != null)
        PlayFinished.Invoke(this);

      System.Timers.Timer t = new System.Timers.Timer(100.0);
      t.Elapsed += timer_Elapsed;
      t.AutoReset = false;
      t.Enabled = true;
      t.Start();
    }

    void timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      ResetStatusAfterPlayingWav();
    }

    /// <summary>
    /// Stops only the wav source, unmutes, resets the speak event and, when a channel was saved,
    /// restores it along with its type.
    /// </summary>
    private void ResetStatusAfterPlayingWav()
    {
      stopRecording(false, true, false);
      unMuteAll();
      VoiceManager.sGet().speakEvent.Reset();
      if (previousActiveChannel != null)
      {
        setActiveChannel(previousActiveChannel);
        setCurrentChannelType(previourChannelType);
      }
    }

    /// <summary>
    /// A packet on the link box channel starts remote recording unless it already runs or the
    /// recorder is switching devices. The link box becomes the active channel only when no channel
    /// is active.
    /// </summary>
    public void OnPacketReceieved(string channel)
    {
      if (!string.IsNullOrEmpty(channel))
        if (channel == getLinkBox2ndGenChannelName())
        {
          if (!RecordingStatus.IsRecordingFromRemote)
          {
            if (!recorder.IsSettingAudioDevice)
            {
              startRecording(false, false, true);
            }
          }
          if (getActiveChannel() != getLinkBox2ndGenChannelName())
          {
            if (getActiveChannel() == null || getActiveChannel() == "")
            {
              if (!recorder.IsSettingAudioDevice)
              {
                setActiveChannel(getLinkBox2ndGenChannelName());
                setCurrentChannelType(ChannelType.LINKBOX);
              }
            }
          }
        }
    }

    public void AdjustAudioRouteVolume(double percentage)
    {
      // The fraction is scaled to 0 to 65535 and truncated, e.g. 0.5 gives 32767.
      masterSpeaker.SetARSpeakerVolume((uint)(65535 * percentage));
    }

    public void MuteAudioRouteVolume(bool mute)
    {
      if (mute)
      {
        masterSpeaker.MuteARSpeaker();
      }
      else
      {
        masterSpeaker.UnMuteARSpeaker();
      }
    }
  }
}
