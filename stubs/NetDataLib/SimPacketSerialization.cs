// Stand-in for NetDataLib (the maker's networking library): wire form of a SimPacket: "SIMP", sequence number,
// codec, three optional settings, data (little-endian).
using System.IO;

namespace NetDataLib
{
    public static class SimPacketSerialization
    {
        public static byte[] Serialize(SimPacket p)
        {
            var ms = new MemoryStream();
            var w = new BinaryWriter(ms);
            w.Write(0x504D4953);
            w.Write(p.seqNo);
            w.Write((byte)p.codec);
            foreach (uint? v in new[] { p.cutOffFrequency, p.micVolume, p.speakerVolume })
            {
                w.Write(v.HasValue);
                w.Write(v.GetValueOrDefault());
            }
            w.Write(p.data.Length);
            w.Write(p.data);
            return ms.ToArray();
        }
    }
}
