/*
 * Subclasses that select a different codec: each constructor runs the base constructor first, then
 * replaces its codec name, format tag and formatter type, which the driver search and format query
 * read later.
 */
using CompressLib;
using WaveLib;


namespace VoiceConf
{
    /// <summary>
    /// This class is for compressing voice stream into GSM 6.10 format.
    /// </summary>
    class GSMCompress : Compress
    {
        
        public GSMCompress()
            : base()
        {
            codecname = "Microsoft GSM 6.10";
            wFormatTagID = 0x31;
            formaterType = VoiceConfTypes.SoundFormatterType.GSM_6_10;

        }
        

    }

    class GSMDeCompress : DeCompress
    {
        public GSMDeCompress()
            : base()
        {
            codecname = "Microsoft GSM 6.10";
            wFormatTagID = 0x31;
            formaterType = VoiceConfTypes.SoundFormatterType.GSM_6_10;
        }
    }
}
