using System;
using System.IO;	// Streamming.

namespace VoiceConf
{
    /// <summary>
    /// Class for playing audiofiles and streaming with VCA.
    /// Fills VCA stream API's audiostream for autostream IL:s.
    /// </summary>
    public class AudioPlayer
    {
        private PlaySnd player;
        private FileStream audioFile;

        private byte[] fileData;
        private byte[] buffer;
        private int BUFFERSIZE;
        private int bytesRead;
        private int srcIndex;
        private String filename;

        private long packetId;
        private bool paused;
        private bool lastBufferWasSilence;

        /***********************************************************************************************************/
        /***********************************************************************************************************
        * PUBLIC FUNCTIONS
        ***********************************************************************************************************/
        /***********************************************************************************************************/
        public AudioPlayerChannel Channel { get; set; }
        private bool isStopping;

        /// <summary>
        /// constructor initializes and allocates members for raw data objects in
        /// audio player instances.
        /// </summary>
        public AudioPlayer(PlaySnd playerObj, AudioPlayerChannel channel, string filename, out long soundlength)
        {
            player = playerObj;
            BUFFERSIZE = playerObj.PlaybackBufferSize;

            buffer = new byte[BUFFERSIZE];

            packetId = 0;
            this.filename = filename;
            this.Channel = channel;

            soundlength = 0;

            try
            {
                audioFile = new FileStream(WavHandler.GetConvertedVersion(filename), FileMode.Open, FileAccess.Read);
                SlimDX.Multimedia.WaveFormat wf;
                Byte[] fileContents;
                WavHandler.loadWavFile(audioFile, out wf, out fileContents);

                // Add zeroes for Lead Delay
                fileData = new byte[fileContents.Length + 1280];
                // A new byte array starts zeroed, so copying to offset 1280 leaves 1280 zero bytes
                // in front of the sound.
                Array.Copy(fileContents, 0, fileData, 1280, fileContents.Length);

                // Worked example: 65536 bytes at 16000 average bytes per second gives 65536 * 1000
                // / 16000 = 4096 ms.
                soundlength = ((long)fileData.Length * 1000) / wf.AverageBytesPerSecond;

                bytesRead = fileData.Length;
            }
            catch (Exception )
            {
                // Any failure while opening or parsing ends up as this one message.
                throw new System.Exception("ERROR in VCA AudioPlayer: Audio inputfile " + filename + " not found!!");
            }
            finally
            {
                // audioFile is closed but stays non-null, because addAudioData uses null to mean
                // that no file is loaded.
                if (audioFile != null)
                    audioFile.Close();
            }
        }

        ~AudioPlayer()
        {
        }

        /// <summary>
        /// Feeds the next buffer of the loaded sound data to the player.
        /// </summary>
        /// <returns> OK, NO_FILE_SPECIFIED or FINISHED </returns>
        public AudioPlayerStatus addAudioData()
        {
            AudioPlayerStatus retVal = AudioPlayerStatus.OK;
            if (audioFile == null)
            {
                return AudioPlayerStatus.NO_FILE_SPECIFIED;
            }

            String CHANNEL = Channel.ToString();

            // Check to make sure there still is data to be read in the file
            if (!paused && !isStopping)
            {
                // Test fileposition
                int count = Math.Min(BUFFERSIZE, fileData.Length - srcIndex);
                Array.Copy(fileData, srcIndex, buffer, 0, count);

                // If we reached end of data - but not completely filled the buffer, we add the non-null bytes
                if (count < BUFFERSIZE)
                {
                    // Zeroes what the previous buffer left behind, so a short final buffer ends in
                    // silence.
                    for (int i = count; i < BUFFERSIZE; i++)
                        buffer[i] = 0;
                }

                srcIndex += count;

                // Add the data to the master speaker
                player.AddData(buffer, CHANNEL, packetId++, CHANNEL, VoiceConfTypes.SoundFormatterType.PCM_UNCOMPRESSED, false);

                lastBufferWasSilence = false;

                if (count == 0)
                    isStopping = true;
            }
            else if (paused && !lastBufferWasSilence)
            {
                // The channel is removed once per pause; lastBufferWasSilence blocks repeated
                // removals until playback resumes.
                player.RemoveFromList(Channel.ToString());

                lastBufferWasSilence = true;
            }
            else if (isStopping)
            {
                player.RemoveFromList(Channel.ToString());
                audioFile = null;
                srcIndex = 0;
                retVal = AudioPlayerStatus.FINISHED;
            }

            return retVal;
        }

        internal void Pause()
        {
            // Toggles, so a second call resumes from srcIndex where playback stopped.
            paused = !paused;
        }

        public void Stop()
        {
            isStopping = true;
        }
    }
}
