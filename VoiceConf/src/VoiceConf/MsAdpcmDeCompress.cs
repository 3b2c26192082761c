namespace VoiceConf
{
    /// <summary>Decodes MS-ADPCM: the defaults of DeCompress; GSMDeCompress sets GSM 6.10.</summary>
    class MsAdpcmDeCompress : DeCompress
    {
        public MsAdpcmDeCompress()
            : base()
        {
        }
    }
}
