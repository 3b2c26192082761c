/*
 * Loads WAV audio, converts it to 16-bit mono at WaveParameters.SAMPLESEC, and mixes it sample by
 * sample into caller-supplied 16-bit audio blocks, either looping or playing once. SetWavFile and
 * PlayOnce fill the shared wavBytes, waveFormat and byteCount fields. MixNextBytes reads those
 * fields and advances byteCount under threadLock on each block, and PlayFinished fires when a
 * one-shot sound ends. Files not yet in usable form are first turned into 16 kHz mono WAV by
 * running sox (with opusdec in front for .opus) through cmd.exe, and the results are cached in a
 * per-user conversion folder that can be emptied on a background thread. Recorded audio can also
 * be written out as a WAV file on its own thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using SlimDX.DirectSound;
using SlimDX.Multimedia;
using NetDataLib;
using POpusCodec.Enums;
using System.Runtime.InteropServices;
using System.IO;
using System.Linq;
using System.Diagnostics;
using System.Security.Permissions;
using System.Text;

namespace VoiceConf
{
    /// <summary>
    /// Holds one loaded sound and the read position into it; the loading methods and MixNextBytes
    /// change byteCount and the play flags inside threadLock.
    /// </summary>
    public class WavHandler
    {
        #region Variables
        /// <summary>
        /// After a successful loadWavFile this describes wavBytes as 16-bit mono at
        /// WaveParameters.SAMPLESEC; SaveWaveFile overwrites it with the format being recorded.
        /// </summary>
        private WaveFormat waveFormat;
        private string fileName;
        /// <summary>
        /// When true, MixNextBytes restarts at the start of wavBytes on reaching the end instead of
        /// stopping, and it enables mixing on its own.
        /// </summary>
        private bool repeat = true;
        /// <summary>
        /// Loaded 16-bit PCM samples as byte pairs, read by MixNextBytes from byteCount onward.
        /// </summary>
        private byte[] wavBytes;
        private object threadLock = new Object();
        /// <summary>
        /// Byte offset into wavBytes of the next sample to mix; reset to 0 on each load and each
        /// time a looping sound restarts.
        /// </summary>
        private int byteCount;
        #endregion

        #region Playing finished event
        public delegate void PlayFinishedHandler(object sender);
        public event PlayFinishedHandler PlayFinished;
        /// <summary>
        /// Raises PlayFinished with this handler as sender, whatever sender is passed; MixNextBytes
        /// calls it while threadLock is held.
        /// </summary>
        public void OnPlayFinished(object sender)
        {
            if (PlayFinished != null)
                PlayFinished(this);
        }
        /// <summary>
        /// Set by PlayOnce, cleared when a one-shot sound ends, and toggled by Pause.
        /// </summary>
        public bool isPlaying
        {
            get;
            set;
        }
        #endregion

        #region shortcut
        /// <summary>
        /// Declares the Win32 ShellExecute function from Shell32.dll so it can be called from
        /// managed code.
        /// </summary>
        [DllImport("Shell32.dll",// declare the dll and use
      CharSet = CharSet.Auto)]

        public static extern uint ShellExecute(
            int hwnd,// a windows handle to the rogram
            string operation,// open(wav file) print

            string file,//file name, can be dll name or full path

            string parameters,//the params you need to pass into

            string directory,//the working dir

            uint showCmd//display status, like max,min windows

            );
        #endregion
        #region Init
        public WavHandler()
        {
        }

        /// <summary>
        /// Loads the fixed test file for 8000 or 16000 Hz and sets it to loop, returning false if
        /// the file cannot be read or its rate differs. Because loadWavFile resamples to
        /// WaveParameters.SAMPLESEC, the check passes only when sampleRate equals that value.
        /// </summary>
        public bool SetWavFile(int sampleRate)
        {
            //reset play state variables
            lock (threadLock)
            {
                // Restarts the read position so mixing begins at the start of the newly loaded
                // data.
                byteCount = 0;

            } // lock
            FileStream fs = null;
            try
            {
                //find a wav file which has the correct sampling rate
                if (sampleRate == 16000)
                    fileName = "Test16kHz.wav";
                else if (sampleRate == 8000)
                    fileName = "Test8kHz.wav";       

                // A bare file name resolves against the process working directory.
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                loadWavFile(fs, out waveFormat, out wavBytes);

                if (waveFormat.SamplesPerSecond == sampleRate)
                {
                    ClientWarningManager.get().reportTrace("Wav input file set to: " + fileName);
                    // Looping makes MixNextBytes mix the file continuously, and PlayFinished is
                    // never raised for it.
                    repeat = true;
                    return true;
                }
                else
                {
                    ClientWarningManager.get().reportTrace("Samplerate mismatch for Wav input file: " + fileName);
                    return false;
                }
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportTrace(String.Format("Could not open/read wav file {0}. Error {1}", fileName, ex.Message));
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            
        }

        /// <summary>
        /// Loads a sound for a single play-through and reports its length in milliseconds through
        /// soundlength, which is 0 on failure. The name is first mapped to a converted WAV by
        /// GetConvertedVersion, which may run the external converter and block for up to about 10
        /// seconds.
        /// </summary>
        internal bool PlayOnce(string fileName, out long soundlength)
        {
            this.fileName = GetConvertedVersion(fileName);
            //reset play state variables
            lock (threadLock)
            {
                // Clearing isPlaying and repeat first stops MixNextBytes from mixing the old sound
                // while the new one loads, unless ConfigManager.wavTxFromFile is set.
                byteCount = 0;
                isPlaying = false;
                repeat = false;
            } // lock
            FileStream fs = null;
            try
            {
                fs = new FileStream(this.fileName, FileMode.Open, FileAccess.Read);
                loadWavFile(fs, out waveFormat, out wavBytes);
                // Short sounds are padded with zero bytes (silence) up to 10000 bytes, so a
                // 4000-byte sound is followed by 6000 bytes of silence and soundlength includes
                // the padding.
                if (wavBytes.Length < 10000)
                {
                    byte[] wavBytesNew = new byte[10000];
                    Buffer.BlockCopy(wavBytes, 0, wavBytesNew, 0, wavBytes.Length);
                    wavBytes = wavBytesNew;
                }
                ClientWarningManager.get().reportTrace("Wav input file set to: " + this.fileName);
                //reset play state variables
                lock (threadLock)
                {
                    byteCount = 0;
                    isPlaying = true;
                    repeat = false;
                    // Length in ms from the byte rate: 10000 bytes at 32000 bytes per second give
                    // 10000 * 1000 / 32000 = 312 ms, with integer division dropping the fraction.
                    // The long cast keeps the product from overflowing for data over about 2 MB.
                    soundlength = ((long)wavBytes.Length * 1000) / waveFormat.AverageBytesPerSecond;
                } // lock
                return true;
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportTrace(String.Format("Could not open/read wav file {0}. Error {1}", this.fileName, ex.Message));
                soundlength = 0;
                return false;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }
        
        #endregion
        #region Wav mix
        /// <summary>
        /// Returns a copy of data with the next part of the loaded sound added sample by sample, or
        /// data itself when nothing is playing. Both buffers are read as 16-bit samples at the same
        /// offsets.
        /// </summary>
        public byte[] MixNextBytes(byte[] data, WaveFormat VCAwaveFormat)
        {
            
            int dataBlocklength = data.Length;
            // Working on a clone leaves the caller's buffer untouched, so the early returns can
            // hand back data itself.
            byte[] mixedData = (byte[])data.Clone();
            // Any exception, for example wavBytes still being null when
            // ConfigManager.wavTxFromFile enables mixing before any file has loaded, returns the
            // input unmixed.
            try
            {
                lock (threadLock)
                {
                    // Mixing runs while a one-shot sound plays, while a looping file is set, or
                    // whenever ConfigManager.wavTxFromFile is on.
                    if (isPlaying || this.repeat || ConfigManager.wavTxFromFile)
                    {
                        // Only the first mixlength bytes are mixed; any rest of mixedData keeps
                        // the input data.
                        int mixlength = Math.Min(dataBlocklength, wavBytes.Length - byteCount);
                        for (int i = 0; i < mixlength; i += 2)
                        {
                            // The sum is clamped to the Int16 range. For example, 30000 + 10000
                            // becomes 32767.
                            BitConverter.GetBytes((Int16)Math.Max(Int16.MinValue, Math.Min(Int16.MaxValue, Math.Round((float)BitConverter.ToInt16(data, i) + BitConverter.ToInt16(wavBytes, byteCount + i))))).CopyTo(mixedData, i);
                        } //for i

                        // Advances by the bytes actually mixed, so a short final block moves
                        // byteCount to the end of wavBytes.
                        byteCount += mixlength;

                        // The end test looks one block ahead: with 10000 bytes and 640-byte
                        // blocks, byteCount is 9600 after the 15th block and 9600 + 640 >= 10000,
                        // so play restarts or ends there.
                        if ((byteCount + mixlength) >= wavBytes.Length)
                        {
                            if (this.repeat)
                            {
                                byteCount = 0;
                            }
                            else
                            {
                                isPlaying = false;
                                // PlayFinished handlers run here inside threadLock, on the thread
                                // that called MixNextBytes.
                                OnPlayFinished(this);
                            }
                        }

                    }
                    else
                    {
                        return data;
                    } //if started playing

                } //lock
            }
            catch (Exception ex)
            {
                //ignore mixing exceptions
                return data;
            } //try
            return mixedData;
        } // MixNextBytes()
        
        #endregion

        #region Wav record
        /// <summary>
        /// Writes a buffer as a WAV file on a low-priority background thread, so the caller does
        /// not wait for disk I/O. It stores the format, name and bytes in the same fields used for
        /// playback, which replaces the sound MixNextBytes was mixing.
        /// </summary>
        public void SaveWaveFile(WaveFormat wf, byte[] wavBytes, string fileName)
        {
            this.waveFormat = wf;
            this.fileName = fileName;
            this.wavBytes = wavBytes;

            Thread t = new Thread(new ParameterizedThreadStart(saveWaveFileProc));
            // As a background thread it does not keep the process alive, so a save still running
            // at exit is cut off.
            t.IsBackground = true;
            t.Name = "WavSave";
            t.Priority = ThreadPriority.BelowNormal;
            t.Start();
        }

        private void saveWaveFileProc(object state)
        {           
            // The standard 44-byte PCM header is built in memory and written ahead of the samples.
            byte[] header = new byte[44];
            MemoryStream ms = new MemoryStream(header, 0, 44, true);
            UTF8Encoding Encoding = new UTF8Encoding();
            FileStream fs = null;
            // Format tag 1 marks uncompressed PCM.
            short Riff16 = 1;

            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                fs = new FileStream(fileName, FileMode.Create);

                // Set up file with RIFF chunk info.
                ms.Write(Encoding.GetBytes("RIFF"), 0, 4);
                // The RIFF size counts everything after this field, which is 36 header bytes plus
                // the data; 1000 data bytes give 1036.
                ms.Write(BitConverter.GetBytes(wavBytes.Length + 0x24), 0, 4);
                ms.Write(Encoding.GetBytes("WAVE"), 0, 4);
                ms.Write(Encoding.GetBytes("fmt "), 0, 4);
                // The fmt chunk size is 16 for plain PCM with no extension field.
                ms.Write(BitConverter.GetBytes(16), 0, 4);
                ms.Write(BitConverter.GetBytes(Riff16), 0, 2);

                ms.Write(BitConverter.GetBytes(waveFormat.Channels), 0, 2);
                ms.Write(BitConverter.GetBytes(waveFormat.SamplesPerSecond), 0, 4);
                ms.Write(BitConverter.GetBytes(waveFormat.AverageBytesPerSecond), 0, 4);
                ms.Write(BitConverter.GetBytes(waveFormat.BlockAlignment), 0, 2);
                ms.Write(BitConverter.GetBytes(waveFormat.BitsPerSample), 0, 2);
                ms.Write(Encoding.GetBytes("data"), 0, 4);
                ms.Write(BitConverter.GetBytes(wavBytes.Length), 0, 4);

                // Write WAV data to file.
                fs.Write(header, 0, header.Length);
                fs.Write(wavBytes, 0, wavBytes.Length);
            }
            catch (Exception ex)
            {
                ClientWarningManager.get().reportError(String.Format("Error saving file {0}. Error {1}", fileName, ex.Message));
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                ms.Close();
                ms.Dispose();
                ClientWarningManager.get().reportTrace("RX Rec Wav file saved to: " + fileName);
            }
         }
        #endregion

        /// <summary>
        /// Toggles isPlaying, so one call pauses a one-shot sound and the next resumes it from
        /// byteCount; a looping file keeps mixing because repeat alone enables mixing.
        /// </summary>
        internal void Pause()
        {
            isPlaying = !isPlaying;
        }

        /// <summary>
        /// Parses a RIFF WAV stream and returns its samples as 16-bit mono at
        /// WaveParameters.SAMPLESEC, with waveFormat describing that result. Header fields are read
        /// in fixed order, so the fmt chunk must directly follow WAVE. On any exception it reports
        /// the error and returns a default WaveFormat and null data; fs is closed in every case.
        /// </summary>
        public static void loadWavFile(FileStream fs, out WaveFormat waveFormat, out byte[] fileWavData)
        {            
            try
            {
                BinaryReader br = new BinaryReader(fs);
                int RIFF = br.ReadInt32();
                int WAVElength = br.ReadInt32();
                int WAVE = br.ReadInt32();
                int FMT = br.ReadInt32();
                int fmtChunkLength = br.ReadInt32();
                short formatTag = br.ReadInt16(); //PCM coding
                short channels = br.ReadInt16();
                int samplesPerSec = br.ReadInt32();
                int avgBytesPerSec = br.ReadInt32();
                short blockAlign = br.ReadInt16();
                short bitsPerSample = br.ReadInt16();
                int bytesRead = 16;
                // An 18-byte fmt chunk carries a size field followed by that many extra bytes,
                // which are skipped.
                if (fmtChunkLength == 18)
                {
                    int extraSize = br.ReadInt16();
                    br.ReadBytes(extraSize);
                    bytesRead += 2;
                }
                int dataSize = 0;
                int DATA = 0;
                // Skips other chunks until the data chunk id is read or the counter reaches the
                // RIFF length; dataSize is then the size of the data chunk.
                while (DATA != 0x61746164 && bytesRead < WAVElength)
                {
                    DATA = br.ReadInt32();
                    dataSize = br.ReadInt32();
                    if (DATA != 0x61746164) // i ==  data
                    {
                        br.ReadBytes(dataSize);
                        bytesRead += 8 + dataSize;
                    }
                }

                waveFormat = new WaveFormat();
                // 8 bit -> 16 bit
                if (bitsPerSample == 8)
                {
                    // Unsigned 8-bit samples are centred and scaled to signed 16-bit: 200 becomes
                    // (200 - 128) << 8 = 18432, 128 becomes 0 and 0 becomes -32768.
                    byte[] wavBytes = br.ReadBytes(dataSize);
                    fileWavData = new byte[wavBytes.Length * 2];
                    bytesRead = 0;
                    foreach (byte b in wavBytes)
                    {
                        BitConverter.GetBytes((Int16)(((int)b - 128) << 8)).CopyTo(fileWavData, bytesRead);
                        bytesRead += 2;
                    }
                    // Each sample now takes twice as many bytes, so the block alignment doubles,
                    // for example from 1 to 2 for mono.
                    waveFormat.BlockAlignment = (short)(blockAlign * 2);
                }
                else
                {
                    fileWavData = br.ReadBytes(dataSize);
                    waveFormat.BlockAlignment = blockAlign;
                }
                waveFormat.BitsPerSample = (short)16;
                

                //stereo - > mono
                if (channels > 1)
                {
                    // Channels are averaged, so 20000 and 20000 give 20000. For stereo, output
                    // byte i reads the input frame at byte i * 2.
                    byte[] mixChannelsData = new byte[fileWavData.Length / channels];
                    for (int i = 0; i < mixChannelsData.Length; i += 2)
                    {
                        float sum = 0;
                        for (int j = 0; j < channels; j++)
                            sum += BitConverter.ToInt16(fileWavData, i * channels + j * 2);
                        BitConverter.GetBytes((Int16)Math.Round(sum / channels)).CopyTo(mixChannelsData, i);
                    }
                    fileWavData = mixChannelsData;
                }
                // Set to mono in both cases, since single-channel data passes through unchanged.
                waveFormat.Channels = (short)1;



                //sample up or down
                waveFormat.SamplesPerSecond = WaveParameters.SAMPLESEC;
                // Rates are compared with the file's own rate, and equal rates leave the data
                // unchanged.
                if (samplesPerSec < waveFormat.SamplesPerSecond)
                {
                    //First sample the data up
                    float factorUp = (float)waveFormat.SamplesPerSecond / samplesPerSec;
                    // The length scales by the rate ratio and is rounded down to an even byte
                    // count so every output sample is whole: 1003 bytes at factor 1.5 give 1504.5,
                    // which becomes 1504.
                    byte[] upSampledWav = new byte[(int)(fileWavData.Length * factorUp) / 2 * 2];
                    for (bytesRead = 0; bytesRead < upSampledWav.Length; bytesRead += 2)
                    {
                        //linear interpolation
                        float sampledIndexFactor = ((bytesRead/2) / factorUp);
                        // Output sample k maps to source position k / factorUp; at factor 2, k = 3
                        // gives 1.5, so samples 1 and 2 are weighted 0.5 each. The second index is
                        // clamped to the last sample so the final outputs stay inside the array.
                        int sampledIndexInt1 = (Int32)sampledIndexFactor;
                        float indexFactor2 = sampledIndexFactor - sampledIndexInt1;
                        BitConverter.GetBytes((Int16)Math.Round
                            (BitConverter.ToInt16(fileWavData, sampledIndexInt1*2) * (1 - indexFactor2) +
                            BitConverter.ToInt16(fileWavData, Math.Min(sampledIndexInt1 * 2 + 2, fileWavData.Length - 2)) * (indexFactor2)))
                            .CopyTo(upSampledWav,bytesRead);
                    }
                    fileWavData = upSampledWav;
                }
                else if (samplesPerSec > waveFormat.SamplesPerSecond)
                {
                    //Sample the data down
                    float factorDown = (float)samplesPerSec / waveFormat.SamplesPerSecond;
                    // Downsampling keeps the source sample at or before each output position,
                    // without averaging: going from 48000 Hz to a 16000 Hz target gives factor 3,
                    // so output sample k takes source sample 3k.
                    byte[] downSampledWav = new byte[(int)(fileWavData.Length / factorDown) / 2 * 2];
                    for (bytesRead = 0; bytesRead < downSampledWav.Length; bytesRead += 2)
                    {
                        BitConverter.GetBytes((Int16)Math.Round((float)BitConverter.ToInt16(fileWavData, ((int)((bytesRead / 2) * factorDown)) * 2))).CopyTo(downSampledWav, bytesRead);
                    }
                    fileWavData = downSampledWav;
                }
                // 16-bit mono uses 2 bytes per sample, so 16000 Hz gives 32000 bytes per second;
                // PlayOnce divides by this value to get soundlength.
                waveFormat.AverageBytesPerSecond = waveFormat.SamplesPerSecond * 2;
            }
            catch (Exception ex)
            {
                // Callers then see a default format and null data; PlayOnce then fails on
                // wavBytes.Length and returns false from its own catch.
                ClientWarningManager.get().reportException(ex, "Error opening/reading.");
                waveFormat = new WaveFormat();
                fileWavData = null;
            }      
           finally
            {
                fs.Close();
                fs.Dispose();
            }

        }

        /// <summary>
        /// Looks for a cached WAV with the same base name in the conversion folder and converts
        /// only when none exists. The cache key is the base name alone, so a\song.mp3 and
        /// b\song.ogg both map to song.wav.
        /// </summary>
        public static string GetConvertedVersion(string filename)
        {
            string convertedFilename = GetConvertedAudioFolderPath() + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filename) + ".wav";
            if (!File.Exists(convertedFilename))
            {
                //Convert audio
                convertedFilename = ConvertAudio(filename);
            }
            return convertedFilename;
        }

        /// <summary>
        /// Runs sox, with opusdec in front for .opus, to make a 16 kHz, 16-bit mono WAV in the
        /// conversion folder, and returns its path. On every failure it returns the input filename
        /// unchanged, so callers go on to read the original file.
        /// </summary>
        public static string ConvertAudio(string filename)
        {
            string audioConverter = GetAudioConverterPath();
            string opusDecoder = GetOpusDecoderPath();
            if (audioConverter == null)
            {
                ClientWarningManager.get().reportTrace("File could not be converted to standard format. Audio conversion application not found");
                return filename;
            }
            string convertedAudioFolderPath = GetConvertedAudioFolderPath();
            //File will be a wav file
            string convertedFilename = Path.Combine(convertedAudioFolderPath, Path.GetFileNameWithoutExtension(filename) + ".wav");
            //Check if directory exists
            if(!Directory.Exists(convertedAudioFolderPath))
            {
                Directory.CreateDirectory(convertedAudioFolderPath);
            }
            //Check if file name is only alphabetical
            bool containsUnicode = ContainsUnicodeCharacters(filename);
            string filenameToSox = filename; //Use actual filename
            string convertedFilenameToSox = convertedFilename;
            // Names containing characters above code 255 are not passed to the tools: the file is
            // copied to a fixed temp name, converted to a second fixed name, and then moved to the
            // real target name.
            if(containsUnicode)
            {
                filenameToSox = Path.Combine(convertedAudioFolderPath, "SoundToConvert.wav");
                convertedFilenameToSox = Path.Combine(convertedAudioFolderPath, "SoundConverted.wav");
                try
                {
                //Copy file to temp directory with correct name
                  if (File.Exists(filenameToSox))
                  {
                      File.Delete(filenameToSox);
                  }
                   if (File.Exists(convertedFilenameToSox))
                   {
                       File.Delete(convertedFilenameToSox);
                   }
                   File.Copy(filename, filenameToSox);
                }
                catch (Exception ex)
                {
                    ClientWarningManager.get().reportTrace(String.Format("File could not be converted to standard format. Access denied.", ex.ToString()));
                    return filename;
                }

            }
            var oProcessStartInfo = new ProcessStartInfo();

            oProcessStartInfo.CreateNoWindow = true; 
            oProcessStartInfo.UseShellExecute = false;
            // The command runs through cmd.exe /C so that the .opus case can pipe opusdec output
            // into sox.
            oProcessStartInfo.FileName = "cmd.exe";
            //Next, set the working directory, this is needed so that
            //sox.exe will be able to find the LAME executable
            oProcessStartInfo.WorkingDirectory = Path.GetDirectoryName(filenameToSox);

            //Normal window visibility
            oProcessStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            //Redirect output to .NET for monitoring if needed(not right now)
            oProcessStartInfo.RedirectStandardOutput = true;
            
            // The extension test is case-sensitive, so a .OPUS file goes straight to sox.
            if(Path.GetExtension(filename) == ".opus")
            {
                // opusdec writes 16 kHz WAV to stdout (-), and sox reads it from stdin as WAV and
                // writes it at 16 kHz, 16 bits, one channel.
                oProcessStartInfo.Arguments = String.Format("/C \"\"{0}\" \"{1}\" --force-wav --rate 16000 --quiet - | \"{2}\" -t wav - --rate 16k -b 16 -c 1 \"{3}\"\"", opusDecoder, filenameToSox, audioConverter, convertedFilenameToSox);
            }
            else
            {
                //Set arguments to pass to sox.exe part
                oProcessStartInfo.Arguments = String.Format("/C \"\"{0}\" \"{1}\" --rate 16k -b 16 -c 1 \"{2}\"\"", audioConverter, filenameToSox, convertedFilenameToSox);
            }
            try
            {
                using (Process proc = new Process())
                {
                    DateTime startTime = DateTime.Now;
                    // A zero TimeSpan that starts the timeout count.
                    TimeSpan timePassed = startTime - startTime;
                    //Start conversion
                    proc.StartInfo = oProcessStartInfo;
                    proc.Start();
                    // Polls without sleeping until the process exits or 10 s pass. The exit
                    // within time and the exit code are checked.
                    while (!proc.HasExited && timePassed.TotalMilliseconds < 10000)
                    {
                        timePassed = DateTime.Now - startTime;
                    }
                    // On timeout the process is left running and the original name is returned.
                    if (timePassed.TotalMilliseconds >= 10000)
                    {
                        ClientWarningManager.get().reportTrace("File could not be converted to standard format. Timeout.");
                        return filename;
                    }
                    // cmd.exe passes on the tool's exit code, and any non-zero code counts as
                    // failure.
                    if (proc.ExitCode != 0)
                    {
                        ClientWarningManager.get().reportTrace("File could not be converted to standard format.");
                        return filename;
                    }
                }
            }
            catch 
            {
                return filename;
            }
            // For renamed copies the result is moved to the real target name; among other cases,
            // Move fails when that target already exists.
            if (containsUnicode && !Move(convertedFilenameToSox, convertedFilename))
            {
                ClientWarningManager.get().reportTrace("File could not be converted to standard format. Access denied");
                return filename;
            }
            GC.Collect();
            return convertedFilename;
        }

        /// <summary>
        /// Wraps File.Move and turns any exception into false.
        /// </summary>
        private static bool Move(string from, string to)
        {
            try
            {
                File.Move(from, to);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any character above code 255 counts: 'é' (233) does not, while 'ł' (322) does.
        /// </summary>
        public static bool ContainsUnicodeCharacters(string input)
        {
            const int maxAnsiCode = 255;

            return input.Any(c => c > maxAnsiCode);
        }

        /// <summary>
        /// Expects sox.exe in a converters folder under the application base directory; the path is
        /// returned whether or not the file exists.
        /// </summary>
        public static string GetAudioConverterPath()
        {
            string appFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "converters\\sox.exe");
            return appFolder;
        }
        /// <summary>
        /// opusdec.exe is expected in the same folder as sox.exe.
        /// </summary>
        public static string GetOpusDecoderPath()
        {
            string audioConverter = GetAudioConverterPath();
            if (audioConverter == null) return null;
            return Path.GetDirectoryName(audioConverter) + Path.DirectorySeparatorChar + @"opusdec.exe";
        }

        /// <summary>
        /// The per-user conversion cache sits under the roaming ApplicationData folder and is
        /// shared by GetConvertedVersion, ConvertAudio and ClearAudioConversionFolder.
        /// </summary>
        public static string GetConvertedAudioFolderPath()
        {
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            return Path.Combine(localAppData, "temp\\VCA\\AudioConversion");

        }

        /// <summary>
        /// Clears the cache on a background thread so the caller does not wait on the deletes.
        /// </summary>
        public static void StartClearingAudioConversionFolder()
        {
            Thread t = new Thread(new ThreadStart(ClearAudioConversionFolder));
            t.IsBackground = true;
            t.Name = "WavClear";
            t.Start();
        }

        /// <summary>
        /// Deletes only files directly in the folder, not subfolders; files that cannot be deleted,
        /// such as ones in use, are skipped without any report.
        /// </summary>
        private static void ClearAudioConversionFolder()
        {
            DirectoryInfo di = new DirectoryInfo(GetConvertedAudioFolderPath());
            if (di.Exists)
            {
                foreach (FileInfo file in di.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception ex) { }
                }
            }
        }
    }
}
