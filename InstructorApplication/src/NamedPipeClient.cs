/*
 * A client for a local named pipe that the server must already have created. Start connects once
 * without waiting and then keeps one asynchronous read running: each completed read is decoded as
 * UTF-16 and raised through MessageReceived, and the next read is queued. Send writes a UTF-16
 * string. _connected is cleared when a read fails or the other end closes, and ErrorOccured
 * reports "PipeDisconnected" or "PipeException". Start must run before Stop or Send, because both
 * use _stream. _running is only ever set to false here.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace InstructorApplication
{
    public class NamedPipeClient
    {
        public const UInt32 DUPLEX = 0x00000003;
        public const UInt32 GENERIC_READ = 0x80000000;
        public const UInt32 GENERIC_WRITE = 0x40000000;
        public const UInt32 OPEN_EXISTING = 3;
        public const UInt32 FILE_FLAG_OVERLAPPED = 0x40000000;

        private const int BUFFER_SIZE = 65536;
        private const string PipePrefix = @"\\.\pipe\";

        private class AsyncReadInfo
        {
            public byte[] _readBuffer { get; set; }
            public Stream _fstream { get; set; }
        }

        /// <summary>
        /// Called when a client reads a string from a named pipe.
        /// </summary>
        public event Action<NamedPipeClient, String> MessageReceived;

        /// <summary>
        /// Called when an error occurs during a native Windows API call.
        /// </summary>
        public event Action<NamedPipeClient, String> ErrorOccured;

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateNamedPipe(
        String pipeName,
        uint dwOpenMode,
        uint dwPipeMode,
        uint nMaxInstances,
        uint nOutBufferSize,
        uint nInBufferSize,
        uint nDefaultTimeOut,
        IntPtr lpSecurityAttributes);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int ConnectNamedPipe(
           SafeFileHandle hNamedPipe,
           IntPtr lpOverlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateFile(
            String pipeName,
            uint dwDesiredAccess,
            uint dwShareMode,
            IntPtr lpSecurityAttributes,
            uint dwCreationDisposition,
            uint dwFlagsAndAttributes,
            IntPtr hTemplate);

        private NamedPipeClientStream _stream;
        private String _pipeName;
        private bool _connected;
        private bool _running;
        
        public String PipeName
        {
            get { return _pipeName; }
        }

        /// <summary>
        /// Indicates whether this client is connected to the server.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
        }

        public bool Running
        {
            get { return _running; }
        }

        public NamedPipeClient(String pipeName)
        {
            // For "vcaLivePipe" this stores "\\.\pipe\vcaLivePipe"; Start strips the prefix again,
            // because the stream class wants the bare name.
            _pipeName = PipePrefix + pipeName;
        }

        /// <summary>
        /// Connect to the server.
        /// </summary>
        public bool Start()
        {
            // The server must already have created the pipe. A missing server or a busy pipe gives
            // a false result. The .NET pipe stream opens the same pipe as CreateFile with
            // OPEN_EXISTING and the overlapped flag, and also runs where kernel32 does not (Mono).
            _stream = new NamedPipeClientStream(".", _pipeName.Substring(PipePrefix.Length), PipeDirection.InOut, PipeOptions.Asynchronous);
            try {
                // A timeout of 0 means one attempt with no wait, so a server that is not ready yet
                // makes Start fail at once.
                _stream.Connect(0);
            } catch (Exception e) when (e is TimeoutException || e is IOException) {
                return false;
            }

            _connected = true;

            try {
                // The buffer has two bytes more than a read can fill, so ReadDone can write a
                // two-byte terminator even after a full 65536-byte read.
                var a = new AsyncReadInfo {_readBuffer = new byte[BUFFER_SIZE + 2], _fstream = _stream};
                a._fstream.BeginRead(a._readBuffer, 0, BUFFER_SIZE, ReadDone, a);
            } catch (Exception) {
                _connected = false;

                if (this.ErrorOccured != null) {
                    this.ErrorOccured(this, "PipeException");
                }
            }

            // This returns true even when the first read could not be started; Connected is false
            // and ErrorOccured has fired in that case.
            return true;
        }

        /// <summary>
        /// Shutdown the client.
        /// </summary>
        public void Stop()
        {
            _running = false;
            _stream.Close();
        }
        
        /// <summary>
        /// Runs on the read-completion callback, not on the caller's thread, so MessageReceived and
        /// ErrorOccured handlers run there too.
        /// </summary>
        private void ReadDone(IAsyncResult ar)
        {
            var res = (AsyncReadInfo)ar.AsyncState;
            var nBytesRead = 0;
            try
            {
                // A caught exception leaves nBytesRead at 0, so a broken pipe, a Stop on this side
                // and a normal end of stream all end the same way.
                nBytesRead = res._fstream.EndRead(ar);
            }
            catch (IOException)
            {
                // The other end was closed
            }
            catch (ObjectDisposedException)
            {
                // Stopped on this side
            }

            if (nBytesRead == 0)
            {
                _connected = false;
                if (this.ErrorOccured != null)
                {
                    this.ErrorOccured(this, "PipeDisconnected");
                }
                return;
            }

            // GetString below reads only nBytesRead bytes, so these zero bytes are not part of the
            // decoded string.
            res._readBuffer[nBytesRead] = 0;
            res._readBuffer[nBytesRead + 1] = (byte)0;

            // Each read is decoded on its own, so one message can arrive as two strings and
            // several messages can arrive as one.
            var readString = System.Text.Encoding.Unicode.GetString(res._readBuffer, 0, nBytesRead);
            try
            {
                // The next read is queued before the handlers run, so an exception thrown by a
                // handler does not stop reading.
                res._fstream.BeginRead(res._readBuffer, 0, BUFFER_SIZE, ReadDone, res);
            }
            catch (Exception)
            {
                _connected = false;
                if (this.ErrorOccured != null)
                {
                    this.ErrorOccured(this, "PipeException");
                }
            }
            try
            {
                if (this.MessageReceived != null)
                {
                    this.MessageReceived(this, readString);
                }
            }
            catch (Exception e)
            {
                // Handler exceptions are reported and swallowed, so they do not escape the
                // callback.
                NetDataLib.ClientWarningManager.@get().reportException(e);
            }
        }

        /// <summary>
        /// Send a string to the server.
        /// </summary>
        public bool Send(String msg)
        {
            try {
                var unicodeEncoder = new UnicodeEncoding();
                var toServer = unicodeEncoder.GetBytes(msg);

                // Write failures return false without raising ErrorOccured; only the read path
                // changes the connection state.
                if (_connected) {
                    _stream.Write(toServer, 0, toServer.Length);
                    _stream.Flush();
                } else {
                    return false;
                }
            } catch (ObjectDisposedException) {
                return false;
            } catch (IOException) {
                return false;
            }

            return true;
        }
    }
}
