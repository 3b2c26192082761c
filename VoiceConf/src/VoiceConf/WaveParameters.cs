namespace VoiceConf
{
    /// <summary>Capture and playback format of the sound devices.</summary>
    public static class WaveParameters
    {
        /// <summary>Samples per second; ConfigManager.SampleRate, which the codecs use, must match.</summary>
        public const int SAMPLESEC = 16000;
    }
}
