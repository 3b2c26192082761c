/*
 * A serializable message that names its purpose with infoType and carries optional echo-canceller,
 * volume and sound-quality settings; the constructor always creates an empty VolumeOpInfo, while
 * soundQualityInfo stays null until a caller sets it.
 */
using System;

namespace VoiceConf
{
    [Serializable()]
    public class VolumeOpInfo
    {
        public VolumeOperations volumeSetting;
        public uint volumeLevel;
    }

    [Serializable()]
    public class SoundQualityInfo
    {
        public uint sampleRate;
        public uint bufferSize;
    }

    [Serializable()]
    public class ClientServerCommInfo
    {
        public CommInfoType infoType;
        public EchoCancellerOperation echoCancellerOperation;
        public VolumeOpInfo volumeOpInfo;
        public SoundQualityInfo soundQualityInfo;

        public ClientServerCommInfo(CommInfoType InfoType)
        {
            infoType = InfoType;
            volumeOpInfo = new VolumeOpInfo();
        }
    }
}
