// Stand-in for NetDataLib (the maker's networking library): one TCP connection's receiving side. Frames are
// a 4-byte little-endian length and the data. A read is started for a frame header; the rest of
// that frame (and of any frames already waiting) is read when the transport handles the read.
using System;
using System.Net.Sockets;

namespace NetDataLib
{
    public class SocketReceiver
    {
        readonly Socket mSocket;
        readonly TcpTransportation mTransport;
        readonly byte[] mHeader = new byte[4];
        IAsyncResult mEnded;
        int mHeaderRead;
        long mReceiveCounter;

        public SocketReceiver(Socket aSocket, TcpTransportation aTransport, bool aStartReceiving)
        {
            mSocket = aSocket;
            mTransport = aTransport;
            if (aStartReceiving)
                SetupReceiveDataCallback(0);
        }

        public Socket GetSocket() { return mSocket; }

        public long GetReceiveCounter() { return mReceiveCounter; }

        public static byte[] BuildPacketFrameFromData(byte[] aData)
        {
            byte[] frame = new byte[aData.Length + 4];
            BitConverter.GetBytes(aData.Length).CopyTo(frame, 0);
            aData.CopyTo(frame, 4);
            return frame;
        }

        /// <summary>Starts reading the next frame; aContentLeft is what the last read left waiting.</summary>
        public void SetupReceiveDataCallback(int aContentLeft)
        {
            try
            {
                mHeaderRead = 0;
                mSocket.BeginReceive(mHeader, 0, 4, SocketFlags.None, mTransport.OnRead, this);
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "SocketReceiver: receive failed");
            }
        }

        /// <summary>
        /// The next whole frame of this read, or null when the connection has closed or nothing
        /// more is there; aContentLeft is set to the bytes still waiting on the socket.
        /// </summary>
        public byte[] GetReceivedData(IAsyncResult aResult, ref int aContentLeft)
        {
            try
            {
                if (mEnded != aResult)
                {
                    mEnded = aResult;
                    mHeaderRead = mSocket.EndReceive(aResult);
                    if (mHeaderRead == 0)
                        return null;
                }
                else if (aContentLeft > 0)
                    mHeaderRead = 0;
                else
                    return null;
                ReadFully(mHeader, mHeaderRead, 4 - mHeaderRead);
                byte[] data = new byte[BitConverter.ToInt32(mHeader, 0)];
                ReadFully(data, 0, data.Length);
                mHeaderRead = 0;
                mReceiveCounter++;
                aContentLeft = mSocket.Available;
                return data;
            }
            catch (Exception)
            {
                aContentLeft = 0;
                return null;
            }
        }

        void ReadFully(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = mSocket.Receive(buffer, offset, count, SocketFlags.None);
                if (n == 0)
                    throw new SocketException((int)SocketError.ConnectionReset);
                offset += n;
                count -= n;
            }
        }
    }
}
