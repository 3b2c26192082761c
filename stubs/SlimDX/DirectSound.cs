// Stand-in for SlimDX.DirectSound (DirectSound through SlimDX; Windows-only). Sound devices are
// devices: here one capture device reads 16-bit PCM from the WAV file named by the environment
// variable VCA_CAPTURE_WAV, and one output device writes what is played to the WAV file named by
// VCA_PLAYBACK_WAV. Buffer positions advance in real time, notifications fire as in DirectSound,
// so the caller's own buffering runs unchanged.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SlimDX.Multimedia;

namespace SlimDX.DirectSound
{
    [Flags]
    public enum BufferFlags { None = 0, ControlPan = 0x40, ControlPositionNotify = 0x100, GlobalFocus = 0x8000 }
    public enum CooperativeLevel { Normal = 1, Priority = 2 }
    [Flags]
    public enum LockFlags { None = 0 }
    [Flags]
    public enum PlayFlags { None = 0, Looping = 1 }

    public struct NotificationPosition
    {
        public int Offset { get; set; }
        public WaitHandle Event { get; set; }
    }

    public class DeviceInformation
    {
        public string Description { get; set; }
        public Guid DriverGuid { get; set; }
    }

    public class DeviceCollection : List<DeviceInformation> { }

    public class CaptureBufferDescription
    {
        public int BufferBytes { get; set; }
        public WaveFormat Format { get; set; }
    }

    public class SoundBufferDescription
    {
        public BufferFlags Flags { get; set; }
        public int SizeInBytes { get; set; }
        public WaveFormat Format { get; set; }
    }

    public class DirectSound : IDisposable
    {
        internal static readonly Guid OutputGuid = new Guid("5ca1ab1e-0000-4000-8000-000000000001");

        /// <summary>
        /// The device GUID is ignored in this stub, and no sound device is opened, whereas
        /// DirectSound opens the device that the GUID names.
        /// </summary>
        public DirectSound(Guid device) { }

        public static DeviceCollection GetDevices()
        {
            // This stub always lists one fixed entry, whereas DirectSound enumeration lists the
            // machine's actual output devices.
            return new DeviceCollection { new DeviceInformation { Description = "WAV file output", DriverGuid = OutputGuid } };
        }

        /// <summary>
        /// This does nothing in this stub. DirectSound needs the cooperative level set for a window
        /// before its buffers can play.
        /// </summary>
        public void SetCooperativeLevel(IntPtr windowHandle, CooperativeLevel level) { }
        public void Dispose() { }
    }

    public class DirectSoundCapture : IDisposable
    {
        internal static readonly Guid InputGuid = new Guid("5ca1ab1e-0000-4000-8000-000000000002");

        public DirectSoundCapture(Guid device) { }

        public static DeviceCollection GetDevices()
        {
            // This stub always lists one fixed capture entry, whereas DirectSoundCapture lists the
            // machine's actual capture devices.
            return new DeviceCollection { new DeviceInformation { Description = "WAV file input", DriverGuid = InputGuid } };
        }

        public void Dispose() { }
    }

    /// <summary>Clock of a looping buffer: the position advances with the format's byte rate.</summary>
    public abstract class ClockedBuffer : IDisposable
    {
        protected readonly int size;
        protected readonly WaveFormat format;
        readonly Stopwatch clock = new Stopwatch();
        long consumed;                 // bytes the clock has passed since Start
        Timer timer;
        protected readonly object sync = new object();

        protected ClockedBuffer(int size, WaveFormat format)
        {
            this.size = size;
            this.format = format;
        }

        public bool Disposed { get; private set; }

        protected int Position { get { lock (sync) return (int)(consumed % size); } }

        protected bool Running { get { return timer != null; } }

        protected void StartClock()
        {
            lock (sync)
            {
                if (timer != null)
                    return;
                clock.Restart();
                consumed = 0;
                timer = new Timer(_ => Tick(), null, 0, 5);
            }
        }

        public void Stop()
        {
            lock (sync)
            {
                if (timer != null)
                    timer.Dispose();
                timer = null;
            }
        }

        void Tick()
        {
            lock (sync)
            {
                if (timer == null)
                    return;
                long due = clock.ElapsedTicks * format.AverageBytesPerSecond / Stopwatch.Frequency;
                due -= due % format.BlockAlignment;
                if (due > consumed)
                {
                    Passed(consumed, due);
                    consumed = due;
                }
            }
        }

        /// <summary>The clock went from absolute byte 'from' to 'to'.</summary>
        protected abstract void Passed(long from, long to);

        public virtual void Dispose()
        {
            Stop();
            Disposed = true;
        }
    }

    /// <summary>
    /// Capture from a WAV file: each Read hands out the next bytes of the file in the buffer's
    /// format (mono is doubled to stereo), then silence. A Read after a pause of more than 0.2 s,
    /// or the first after Start, begins the file again, as a speaker who starts talking.
    /// </summary>
    public class CaptureBuffer : ClockedBuffer
    {
        short[] samples = new short[0];
        int wavChannels = 1;
        long nextSample;
        DateTime lastRead = DateTime.MinValue;

        public CaptureBuffer(DirectSoundCapture device, CaptureBufferDescription description)
            : base(description.BufferBytes, description.Format) { }

        public bool Capturing { get { return Running; } }
        /// <summary>
        /// Both positions here return the same clock value. In DirectSound, the read position lags
        /// behind the capture position.
        /// </summary>
        public int CurrentCapturePosition { get { return Position; } }
        public int CurrentReadPosition { get { return Position; } }

        /// <summary>
        /// The looping argument is ignored, so the capture clock always wraps. DirectSound capture
        /// started without looping stops at the end of the buffer.
        /// </summary>
        public void Start(bool looping)
        {
            string path = Environment.GetEnvironmentVariable("VCA_CAPTURE_WAV");
            samples = new short[0];
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                samples = WavFile.Read(path, out wavChannels);
            lastRead = DateTime.MinValue;
            StartClock();
        }

        /// <summary>
        /// Unlike SlimDX, this stub accepts only byte arrays and ignores bufferOffset. The bytes
        /// come from the WAV file in sequence, not from the buffer memory at that offset.
        /// </summary>
        public void Read<T>(T[] data, int offset, int count, int bufferOffset) where T : struct
        {
            byte[] bytes = data as byte[];
            if (bytes == null)
                throw new ArgumentException("byte buffers only");
            lock (sync)
            {
                if ((DateTime.Now - lastRead).TotalSeconds > 0.2)
                    nextSample = 0;
                lastRead = DateTime.Now;
                int channels = format.Channels;
                for (int i = 0; i + 1 < count; i += 2)
                {
                    int frame = (int)(nextSample / channels), ch = (int)(nextSample % channels);
                    int src = frame * wavChannels + Math.Min(ch, wavChannels - 1);
                    short v = src < samples.Length ? samples[src] : (short)0;
                    bytes[offset + i] = (byte)v;
                    bytes[offset + i + 1] = (byte)(v >> 8);
                    nextSample++;
                }
            }
        }

        protected override void Passed(long from, long to) { }
    }

    /// <summary>
    /// Playback into a WAV file: as the play position passes over the looping buffer, the bytes
    /// it passes are appended to the file, and notification events at those offsets are set.
    /// </summary>
    public class SecondarySoundBuffer : ClockedBuffer
    {
        static int opened;
        readonly byte[] ring;
        NotificationPosition[] notifications = new NotificationPosition[0];
        readonly WavFile output;

        public SecondarySoundBuffer(DirectSound device, SoundBufferDescription description)
            : base(description.SizeInBytes, description.Format)
        {
            ring = new byte[description.SizeInBytes];
            string path = Environment.GetEnvironmentVariable("VCA_PLAYBACK_WAV");
            if (!string.IsNullOrEmpty(path))
            {
                int n = Interlocked.Increment(ref opened);
                output = new WavFile(n == 1 ? path : Path.ChangeExtension(path, "." + n + ".wav"), description.Format);
            }
        }

        /// <summary>
        /// Pan is only stored here, so no panning reaches the output file, unlike a DirectSound
        /// buffer created with ControlPan.
        /// </summary>
        public int Pan { get; set; }
        public int CurrentPlayPosition { get { return Position; } }

        /// <summary>
        /// This stub accepts positions at any time, while DirectSound rejects the call when the
        /// buffer is playing.
        /// </summary>
        public void SetNotificationPositions(NotificationPosition[] positions)
        {
            notifications = positions;
        }

        public void Write(byte[] data, int offset, int count, int bufferOffset, LockFlags flags)
        {
            lock (sync)
            {
                for (int i = 0; i < count; i++)
                    ring[(bufferOffset + i) % size] = data[offset + i];
            }
        }

        /// <summary>
        /// The priority and flags arguments are ignored, so playback always loops. DirectSound
        /// without the Looping flag plays once and stops at the end of the buffer.
        /// </summary>
        public void Play(int priority, PlayFlags flags)
        {
            StartClock();
        }

        protected override void Passed(long from, long to)
        {
            for (long p = from; p < to; )
            {
                int start = (int)(p % size);
                int n = (int)Math.Min(to - p, size - start);
                if (output != null)
                    output.Append(ring, start, n);
                foreach (NotificationPosition np in notifications)
                    if (np.Offset >= start && np.Offset < start + n && np.Event is EventWaitHandle)
                        ((EventWaitHandle)np.Event).Set();
                p += n;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            if (output != null)
                output.Close();
        }
    }

    /// <summary>Plain RIFF/WAVE PCM reading and writing for the device stand-ins.</summary>
    internal class WavFile
    {
        readonly FileStream stream;

        public WavFile(string path, WaveFormat format)
        {
            stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            var w = new BinaryWriter(stream);
            w.Write(0x46464952); w.Write(36); w.Write(0x45564157);
            w.Write(0x20746d66); w.Write(16); w.Write((short)1); w.Write(format.Channels);
            w.Write(format.SamplesPerSecond); w.Write(format.AverageBytesPerSecond);
            w.Write(format.BlockAlignment); w.Write(format.BitsPerSample);
            w.Write(0x61746164); w.Write(0);
            w.Flush();
        }

        public void Append(byte[] data, int offset, int count)
        {
            lock (stream)
            {
                if (!stream.CanWrite)
                    return;
                stream.Seek(0, SeekOrigin.End);
                stream.Write(data, offset, count);
                int length = (int)stream.Length;
                stream.Seek(4, SeekOrigin.Begin);
                stream.Write(BitConverter.GetBytes(length - 8), 0, 4);
                stream.Seek(40, SeekOrigin.Begin);
                stream.Write(BitConverter.GetBytes(length - 44), 0, 4);
                stream.Flush();
            }
        }

        public void Close()
        {
            lock (stream)
                stream.Close();
        }

        /// <summary>16-bit PCM samples of a WAV file (interleaved) and its channel count.</summary>
        public static short[] Read(string path, out int channels)
        {
            channels = 1;
            byte[] b = File.ReadAllBytes(path);
            int pos = 12;
            short[] result = new short[0];
            while (pos + 8 <= b.Length)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, pos, 4);
                int len = BitConverter.ToInt32(b, pos + 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(b, pos + 10);
                    if (BitConverter.ToInt16(b, pos + 22) != 16)
                        throw new InvalidDataException("only 16-bit PCM WAV files can be captured");
                }
                else if (id == "data")
                {
                    len = Math.Min(len, b.Length - pos - 8);
                    result = new short[len / 2];
                    Buffer.BlockCopy(b, pos + 8, result, 0, result.Length * 2);
                }
                pos += 8 + len + (len & 1);
            }
            return result;
        }
    }
}
