// Stand-in for NetDataLib (the maker's networking library): an audio packet to a simulator link box, with the
// link box's settings (null leaves a setting as it is).
namespace NetDataLib
{
    public class SimPacket
    {
        public uint seqNo;
        public SimCodec codec;
        public byte[] data;
        public uint? cutOffFrequency;
        public uint? micVolume;
        public uint? speakerVolume;

        public SimPacket(uint seqNo, SimCodec codec, byte[] data)
        {
            this.seqNo = seqNo;
            this.codec = codec;
            this.data = data;
        }
    }
}
