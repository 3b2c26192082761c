// Stand-in for NetDataLib (outside library): text encoding of parameter values on the wire, and the
// wire form of voice packets and sound data (little-endian, strings as flag + UTF-8; a packet starts with "VCD1").
using System;
using System.IO;
using System.Text;
using VoiceConfTypes;

namespace NetDataLib
{
    public static class DataSerialization
    {
        public static readonly Encoding DefaultEncoding = Encoding.UTF8;

        const int PacketMagic = 0x31444356;

        public static byte[] SerializePacket(DataPacket p)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            ContentsData c = p.mContentsData;
            w.Write(PacketMagic);
            Write(w, p.mSenderId);
            w.Write((int)c.mType);
            w.Write((int)c.mLayoutKind);
            w.Write((int)c.mFormatterType);
            Write(w, c.mFormatterVersion);
            w.Write(c.mReceivers == null ? -1 : c.mReceivers.Length);
            if (c.mReceivers != null)
                foreach (string r in c.mReceivers)
                    Write(w, r);
            w.Write(c.mSequenceNumber);
            w.Write(c.mSequenceEndNumber);
            byte[] b = c.GetBinary();
            w.Write(b == null ? -1 : b.Length);
            if (b != null)
                w.Write(b);
            return ms.ToArray();
        }

        /// <summary>The packet in the data, or null when the data is no packet.</summary>
        public static DataPacket DeserializePacket(byte[] data)
        {
            try
            {
                var r = new BinaryReader(new MemoryStream(data));
                if (r.ReadInt32() != PacketMagic)
                    return null;
                var p = new DataPacket { mSenderId = ReadString(r), mContentsData = new ContentsData() };
                ContentsData c = p.mContentsData;
                c.mType = (ContentsType)r.ReadInt32();
                c.mLayoutKind = (LayoutKind)r.ReadInt32();
                c.mFormatterType = (SoundFormatterType)r.ReadInt32();
                c.mFormatterVersion = ReadString(r);
                int n = r.ReadInt32();
                if (n >= 0)
                {
                    c.mReceivers = new string[n];
                    for (int i = 0; i < n; i++)
                        c.mReceivers[i] = ReadString(r);
                }
                c.mSequenceNumber = r.ReadInt32();
                c.mSequenceEndNumber = r.ReadInt32();
                n = r.ReadInt32();
                if (n >= 0)
                    c.SetBinary(r.ReadBytes(n));
                return p;
            }
            catch (EndOfStreamException)
            {
                return null;
            }
        }

        public static byte[] SerializeSoundData(SoundData s)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            Write(w, s.mSender);
            w.Write(s.mSenderIsManikin);
            w.Write(s.mSenderIsManikinWithFirstGenLinkbox);
            w.Write(s.mSenderIsManikinWithSecondGenLinkbox);
            w.Write(s.mSenderIsVirtualManikin);
            w.Write(s.mChannelStatus == null ? -1 : s.mChannelStatus.Length);
            if (s.mChannelStatus != null)
                foreach (ChannelStatus c in s.mChannelStatus)
                {
                    Write(w, c.mName);
                    w.Write(c.mStatus);
                }
            return ms.ToArray();
        }

        public static SoundData DeserializeSoundData(byte[] data)
        {
            var r = new BinaryReader(new MemoryStream(data));
            var s = new SoundData
            {
                mSender = ReadString(r),
                mSenderIsManikin = r.ReadBoolean(),
                mSenderIsManikinWithFirstGenLinkbox = r.ReadBoolean(),
                mSenderIsManikinWithSecondGenLinkbox = r.ReadBoolean(),
                mSenderIsVirtualManikin = r.ReadBoolean()
            };
            int n = r.ReadInt32();
            if (n >= 0)
            {
                s.mChannelStatus = new ChannelStatus[n];
                for (int i = 0; i < n; i++)
                    s.mChannelStatus[i] = new ChannelStatus { mName = ReadString(r), mStatus = r.ReadByte() };
            }
            return s;
        }

        static void Write(BinaryWriter w, string s)
        {
            w.Write(s != null);
            if (s != null)
                w.Write(s);
        }

        static string ReadString(BinaryReader r)
        {
            return r.ReadBoolean() ? r.ReadString() : null;
        }
    }
}
