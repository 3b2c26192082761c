using System;
using System.IO;

namespace VoiceConf
{
    /// <summary>
    /// Plays the audio test file (setting AudioTestFile: 16-bit mono PCM, WAV or raw) through the
    /// player, one play buffer per call, from start again at its end.
    /// </summary>
    class AudioTest
    {
        public const string SenderId = "AudioTest";
        readonly PlaySnd player;
        readonly int bufferSize;
        byte[] data;
        int position;
        long packetId;

        public AudioTest(PlaySnd player, int bufferSize)
        {
            this.player = player;
            this.bufferSize = bufferSize;
        }

        public bool audioTestFilePresent()
        {
            string file = ConfigManager.audioTestFile;
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return false;
            data = File.ReadAllBytes(file);
            position = data.Length > 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F' ? 44 : 0;
            return data.Length - position >= bufferSize;
        }

        public void addTestData()
        {
            byte[] chunk = new byte[bufferSize];
            if (position + bufferSize > data.Length)
                position = data.Length > 44 && data[0] == 'R' ? 44 : 0;
            Array.Copy(data, position, chunk, 0, bufferSize);
            position += bufferSize;
            player.AddData(chunk, SenderId, packetId++, SenderId, VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED, false);
        }
    }
}
