/*
 * Enumerations naming what a settings message between instructor and manikin stations carries and
 * which echo-canceller or volume action it asks for, plus delegates for device and virtual-manikin
 * changes.
 */
namespace VoiceConf
{
    /// <summary>What a ClientServerCommInfo carries between instructor and manikin stations.</summary>
    public enum CommInfoType
    {
        /// <summary>
        /// ConfigManager sends these values as their integer positions, so reordering or inserting
        /// members changes what an older peer reads.
        /// </summary>
        VOLUME,
        ECHO_CANCELLER,
        SOUND_QUALITY
    }

    public enum EchoCancellerOperation
    {
        NONE,
        ENABLE,
        DISABLE
    }

    /// <summary>
    /// NONE is the first member, so it is the value a VolumeOpInfo holds when nothing sets it.
    /// </summary>
    public enum VolumeOperations
    {
        NONE,
        SET_MIC_VOLUME,
        MUTE_MIC,
        UNMUTE_MIC,
        SET_LINKBOX_MIC_VOLUME,
        SET_LINKBOX_SPEAKER_VOLUME
    }

    public delegate void DeviceChangedHandler(AudioDevice device);

    public delegate void VirtualManikinEnabledChangedHandler(bool virtualManikinEnabled);
}
