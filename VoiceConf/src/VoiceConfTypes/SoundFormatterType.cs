namespace VoiceConfTypes
{
    /// <summary>
    /// Codec of the audio carried in a packet (ContentsData.mFormatterType). The values are sent
    /// as numbers, so their order is fixed: RecordSound casts the active codec to and from int.
    /// </summary>
    public enum SoundFormatterType
    {
        PCM_UNCOMPRESSED = 0,
        MS_ADPCM = 1,
        GSM_6_10 = 2,
        SPEEX = 3,
        OPUS = 4
    }
}
