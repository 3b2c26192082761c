// Stand-in for NetDataLib (the maker's networking library): the contents of a packet (serializable:
// DataPacket is sent over WCF and BinaryFormatter).
using System;
using VoiceConfTypes;

namespace NetDataLib
{
    [Serializable]
    public class ContentsData
    {
        public ContentsType mType;
        public LayoutKind mLayoutKind;
        public SoundFormatterType mFormatterType;
        public string mFormatterVersion;
        public string[] mReceivers;
        public int mSequenceNumber;
        public int mSequenceEndNumber;
        byte[] mBinary;

        public void SetBinary(byte[] data) { mBinary = data; }
        public byte[] GetBinary() { return mBinary; }
    }
}
